/*
 * Contract with a single operation that returns one service provider's view model, looked up by
 * user id and user type.
 */
using CydaRel.DataAccessLayer.Member;
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Member
{
    [ServiceContract]
    public interface IServiceProvider_WCF
    {
        [OperationContract]
        ServiceProviderViewModel getServiceProviderByMemId(int userId, string userType);
    }
}
