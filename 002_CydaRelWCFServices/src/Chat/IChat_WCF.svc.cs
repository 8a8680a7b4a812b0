/*
 * WCF service contract for chat, declaring only the parameterless DoWork operation.
 */
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Chat
{
    [ServiceContract]
    public interface IChat_WCF
    {
        [OperationContract]
        void DoWork();
    }
}
