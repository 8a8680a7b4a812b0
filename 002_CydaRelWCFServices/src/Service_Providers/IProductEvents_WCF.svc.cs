/*
 * Product events WCF contract with DoWork as its single, parameterless, void operation.
 */
using System.ServiceModel;
using ViewModels;
using ViewModels.Products;

namespace CydaRel.WCFServices.Service_Providers
{
    [ServiceContract]
    public interface IProductEvents_WCF
    {
        [OperationContract]
        void DoWork();
    }

}
