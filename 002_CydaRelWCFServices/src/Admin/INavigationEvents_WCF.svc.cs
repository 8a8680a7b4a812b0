/*
 * WCF service contract for navigation whose only declared operation is DoWork.
 */
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Admin
{
    [ServiceContract]
    public interface INavigationEvents_WCF
    {
        [OperationContract]
        void DoWork();
    }

}
