/*
 * Service contract whose one operation, DoWork, has no parameters and returns void.
 */
using System.ServiceModel;
using ViewModels.Commans;

namespace CydaRel.WCFServices.Common
{
    [ServiceContract]
    public interface IProduct_Comman_WCF
    {
        [OperationContract]
        void DoWork();
    }
}
