/*
 * WCF contract for filter events, declaring a single parameterless operation, DoWork.
 */
using System.ServiceModel;
using ViewModels;
using ViewModels.Products;

namespace CydaRel.WCFServices.Admin
{
    [ServiceContract]
    public interface IAdminFilterEvents_WCF
    {
        [OperationContract]
        void DoWork();
    }

}
