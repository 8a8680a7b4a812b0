/*
 * Community WCF contract; clients can call only DoWork, which takes no input.
 */
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Community
{
    [ServiceContract]
    public interface ICommunity_WCF
    {
        [OperationContract]
        void DoWork();
    }

}
