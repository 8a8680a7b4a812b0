/*
 * Service-provider side of requests: listing services and products, updating request history
 * status, reading request details, availability and visitors, and exporting submitted requests,
 * visitors and users. All methods but one forward to a new Request_ServiceProvider_WCF instance
 * and return its result unchanged. The exception, updateServiceProviderStatus, uses the member
 * UserEvent_WCF instead. No state is held between calls.
 */
using CydaRel.WCFServices.Requests;using System;
using System.Collections.Generic;

namespace CydaRel.Repository.Requests
{
    public class ServiceProvider_Repository
    {
        /// <summary>
        /// keyword, page and pageSize come after serviceCat and are forwarded positionally.
        /// </summary>
        public List<ViewModels.RequestDetailViewModel> _getServicesBySerProId(int ServiceProId, int serviceCat, string keyword, int page, int pageSize)
        {
            return new Request_ServiceProvider_WCF()._getServicesBySerProId(ServiceProId, serviceCat, keyword, page, pageSize);
        }

        /// <summary>
        /// reason and UserType are passed with the new statusId, and the int result comes back
        /// unchanged.
        /// </summary>
        public int _updateReqHisStatusByServProv(int reqHisId, int statusId, int userid, string reason, string UserType)
        {
            return new Request_ServiceProvider_WCF()._updateReqHisStatusByServProv(reqHisId, statusId, userid, reason, UserType);
        }

        public List<ViewModels.RequestDetailViewModel> _getRequestDetailsByHisId(int reqHisId)
        {
            return new Request_ServiceProvider_WCF()._getRequestDetailsByHisId(reqHisId);
        }

        public List<ViewModels.ServiceProviderAvailability> _getServiceProviderAvailability(int serviceProviderId)
        {
            return new Request_ServiceProvider_WCF()._getServiceProviderAvailability(serviceProviderId);
        }

        public List<ViewModels.RequestDetailViewModel> _getVisitorDetailList(int serviceID)
        {
            return new Request_ServiceProvider_WCF()._getVisitorDetailList(serviceID);
        }
        /// <summary>
        /// _getAllProductsBySerProId, _getAllServicesBySerProId and _getAllTravelsBySerProId share
        /// one signature and return type. They differ only in the WCF method called.
        /// </summary>
        public List<ViewModels.RequestDetailViewModel> _getAllProductsBySerProId(int serviceProviderId, int catId)
        {
            return new Request_ServiceProvider_WCF()._getAllProductsBySerProId(serviceProviderId, catId);
        }
        public List<ViewModels.RequestDetailViewModel> _getAllServicesBySerProId(int serviceProviderId, int catId)
        {
            return new Request_ServiceProvider_WCF()._getAllServicesBySerProId(serviceProviderId, catId);
        }

        public List<ViewModels.RequestDetailViewModel> _getAllTravelsBySerProId(int serviceProviderId, int catId)
        {
            return new Request_ServiceProvider_WCF()._getAllTravelsBySerProId(serviceProviderId, catId);
        }
        /// <summary>
        /// The export methods only fetch lists; no file is written in this layer.
        /// </summary>
        public List<ViewModels.RequestDetailViewModel> exportAllSubmittedRequest(int serviceProviderId)
        {
            return new Request_ServiceProvider_WCF().exportAllSubmittedRequest(serviceProviderId);
        }
        public List<ViewModels.RequestDetailViewModel> exportVisitors(int serviceProviderId, int CatId)
        {
            return new Request_ServiceProvider_WCF().exportVisitors(serviceProviderId, CatId);
        }
        /// <summary>
        /// Returns UsersListWithRoles items, the only method here with that type.
        /// </summary>
        public List<ViewModels.UsersListWithRoles> exportUserList(int serviceProviderId)
        {
            return new Request_ServiceProvider_WCF().exportUserList(serviceProviderId);
        }

        /// <summary>
        /// Calls CydaRel.WCFServices.Member.UserEvent_WCF, named in full because only the Requests
        /// namespace is imported here.
        /// </summary>
        public int updateServiceProviderStatus(int memId, int status)
        {
            return new CydaRel.WCFServices.Member.UserEvent_WCF().updateServiceProviderStatus(memId, status);
        }


    }

}
