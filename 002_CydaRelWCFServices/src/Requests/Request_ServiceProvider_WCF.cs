/*
 * Serves service-provider request views: services, request history, availability, visitors,
 * products, travels and exports. Each is handed to a new Request_Event_Service_Provider with its
 * arguments in the same order. One method takes a status, a reason and a user type for a request
 * history id and returns an int, and the rest return lists.
 */
using CydaRel.DataAccessLayer.Requests;
using System.Collections.Generic;
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Requests
{
    public class Request_ServiceProvider_WCF : IRequest_ServiceProvider_WCF
    {
        public void DoWork()
        {

        }
        /// <summary>
        /// keyword comes before page and pageSize. All are forwarded unchecked, so paging bounds
        /// are left to the data layer.
        /// </summary>
        public List<RequestDetailViewModel> _getServicesBySerProId(int ServiceProId, int serviceCat, string keyword, int page, int pageSize)
        {
            return new Request_Event_Service_Provider()._getServicesBySerProId(ServiceProId, serviceCat, keyword, page, pageSize);
        }

        /// <summary>
        /// reason and UserType travel with the status id and the acting user id. The int result
        /// comes straight from the data layer.
        /// </summary>
        public int _updateReqHisStatusByServProv(int reqHisId, int statusId, int userid, string reason, string UserType)
        {
            return new Request_Event_Service_Provider()._updateReqHisStatusByServProv(reqHisId, statusId, userid, reason, UserType);
        }

        public List<RequestDetailViewModel> _getRequestDetailsByHisId(int reqHisId)
        {
            return new Request_Event_Service_Provider()._getRequestDetailsByHisId(reqHisId);
        }

        /// <summary>
        /// Returns ServiceProviderAvailability items rather than a view model, and it is the only
        /// list of that type in this class.
        /// </summary>
        public List<ServiceProviderAvailability> _getServiceProviderAvailability(int serviceProviderId)
        {
            return new Request_Event_Service_Provider()._getServiceProviderAvailability(serviceProviderId);
        }

        public List<RequestDetailViewModel> _getVisitorDetailList(int serviceID)
        {
            return new Request_Event_Service_Provider()._getVisitorDetailList(serviceID);
        }

        public List<RequestDetailViewModel> _getAllProductsBySerProId(int serviceProviderId, int catId)
        {
            return new Request_Event_Service_Provider()._getAllProductsBySerProId(serviceProviderId, catId);
        }
        public List<RequestDetailViewModel> _getAllServicesBySerProId(int serviceProviderId, int catId)
        {
            return new Request_Event_Service_Provider()._getAllServicesBySerProId(serviceProviderId, catId);
        }

        public List<RequestDetailViewModel> _getAllTravelsBySerProId(int serviceProviderId, int catId)
        {
            return new Request_Event_Service_Provider()._getAllTravelsBySerProId(serviceProviderId, catId);
        }
        public List<RequestDetailViewModel> exportAllSubmittedRequest(int serviceProviderId)
        {
            return new Request_Event_Service_Provider().exportAllSubmittedRequest(serviceProviderId);
        }

        /// <summary>
        /// Unlike exportAllSubmittedRequest, this export also takes a category id.
        /// </summary>
        public List<RequestDetailViewModel> exportVisitors(int serviceProviderId, int CatId)
        {
            return new Request_Event_Service_Provider().exportVisitors(serviceProviderId, CatId);
        }

        /// <summary>
        /// Returns UsersListWithRoles rather than request rows.
        /// </summary>
        public List<UsersListWithRoles> exportUserList(int serviceProviderId)
        {
            return new Request_Event_Service_Provider().exportUserList(serviceProviderId);
        }
    }
}
