/*
 * Product service contract exposing just DoWork, which has no parameters or result.
 */
using System.ServiceModel;

namespace CydaRel.WCFServices.Shop
{
    [ServiceContract]
    public interface IProduct_WCF
    {
        [OperationContract]
        void DoWork();
    }
}
