/*
 * Order management service contract whose sole declared operation is DoWork.
 */
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Shop
{
    [ServiceContract]
    public interface IOrderManagement_WCF
    {
        [OperationContract]
        void DoWork();
    }
}
