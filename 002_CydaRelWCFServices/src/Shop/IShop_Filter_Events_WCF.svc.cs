/*
 * Shop filter service contract, declaring a single void DoWork operation.
 */
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Shop
{
    [ServiceContract]
    public interface IShop_Filter_Events_WCF
    {
        [OperationContract]
        void DoWork();
    }
}
