/*
 * Cart WCF contract; its only operation, DoWork, takes and returns nothing.
 */
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Shop
{
    [ServiceContract]
    public interface ICartEvent_WCF
    {
        [OperationContract]
        void DoWork();
    }
}
