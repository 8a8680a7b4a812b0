/*
 * Exposes request, document, photo, movie, visitor, notification and search operations as one
 * service. Each method creates one of three data classes (Request_Event_Service_Provider,
 * request_events or RequestFiles) and returns its result unchanged, so calls share no state.
 * Several methods declare default parameter values, which apply only to direct C# calls through
 * this class. The void methods discard any outcome, so callers cannot tell here whether a removal
 * or a readDocById call took effect.
 */
using CydaRel.DataAccessLayer.Requests;
using Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Requests
{
    public class request_event_wcf : Irequest_event_wcf
    {
        #region Service Provider functions for admn use 
        /// <summary>
        /// Paging and search are forwarded with the provider and status ids. This list comes from
        /// Request_Event_Service_Provider, not request_events.
        /// </summary>
        public List<RequestDetailViewModel> getAllSubmittedRequest(int serviceProviderId, int statusid, string searchKey, int page, int pageSize)
        {
            return new Request_Event_Service_Provider().getAllSubmittedRequest(serviceProviderId, statusid, searchKey, page, pageSize);
        }
        #endregion

        #region Requester Information (Request&Event) functions
        public List<RequestDetailViewModel> getAllScheduledRequest(string searchKey, int page, int pageSize)
        {
            return new Request_Event_Service_Provider().getAllScheduledRequest(searchKey, page, pageSize);
        }

        /* Always requests created by user and mark as public */
        public List<RequestDetailViewModel> _public_request(string keyword)
        {
            // Only the keyword is exposed, and the second data-layer argument is fixed at 0, so
            // callers of this method cannot choose it.
            return new DataAccessLayer.Requests.request_events()._public_request(keyword, 0);
        }

        /* This function return login user request which ask your public request and mark as public*/
        public List<RequestDetailViewModel> _my_public_request(string keyword = "", int userId = 0)
        {
            // With the defaults, a direct C# call passes userId 0 to the data layer.
            return new DataAccessLayer.Requests.request_events()._my_public_request(keyword, userId);
        }
        // this function returns all users login user as a friends
        public List<RequestDetailViewModel> _Friends_Request(string keyword = "", int userId = 0, int currUserId = 0)
        {
            // userId and currUserId are separate ints forwarded in that order, so mixing them up
            // compiles without error.
            return new DataAccessLayer.Requests.request_events()._Friends_Request(keyword, userId, currUserId);
        }

        /* This function return login user request which ask your public request, mark as public and also mark as freinds*/
        public List<RequestDetailViewModel> _my_public_and_Friends_Request(string keyword, int userId, int page, int pageSize, int currUserId = 0)
        {
            // Unlike _public_request, _my_public_request and _Friends_Request, this method pages.
            // Its page and pageSize sit between userId and currUserId, and only currUserId has a
            // default.
            return new DataAccessLayer.Requests.request_events()._my_public_and_Friends_Request(keyword, userId, page, pageSize, currUserId);
        }
        #endregion

        #region Visitor Information

        public List<RequestDetailViewModel> getAllVisitorRecords(int statusid, string searchKey, int page, int pageSize, int ServiceCatID, int ServiceProviderId)
        {
            return new Request_Event_Service_Provider().getAllVisitorRecords(statusid, searchKey, page, pageSize, ServiceCatID, ServiceProviderId);
        }

        #endregion

        #region Profile Files part

        /// <summary>
        /// For direct calls the defaults give page 1 and size 10, with frndId and docTypeId set to
        /// 0.
        /// </summary>
        public List<RequestFileDataViewModel> getRequestDocById(int Mem_id, int frndId = 0, string keywords = "", int docTypeId = 0, int page = 1, int pageSize = 10)
        {
            return new RequestFiles().getRequestDocById(Mem_id, frndId, keywords, docTypeId, page, pageSize);
        }

        /// <summary>
        /// Get request document record count
        /// </summary>
        /// <param name="Mem_id">Current logged in user Id</param>
        /// <param name="frndId">Friend Id</param>
        /// <param name="keywords">Search keywords</param>
        /// <param name="docTypeId">Document type id based on selection drop down</param>
        /// <returns>Number of Record</returns>
        public int getDocumentCount(int Mem_id, int frndId = 0, string keywords = "", int docTypeId = 0)
        {
            // Uses the same filter arguments as getRequestDocById, without page and pageSize.
            return new RequestFiles().getDocumentCount(Mem_id, frndId, keywords, docTypeId);
        }
        /// <summary>
        /// sentTo and folderId are forwarded with the uploader's userId. The string result is
        /// returned exactly as RequestFiles produces it.
        /// </summary>
        public string add_request_document(string docName, string title, string Doc_type, int userId, int sentTo, int folderId)
        {
            return new RequestFiles().add_request_document(docName, title, Doc_type, userId, sentTo, folderId);
        }
        public string add_request_movie(string docName, int Req_id, string movieTitle)
        {
            return new RequestFiles().add_request_movie(docName, Req_id, movieTitle);
        }
        #endregion

        #region , Service Provider and Service Provider Member function  | Only for Admin use 
        /* This function returns requests which are closed successfully as well as cancelled*/
        public List<RequestDetailViewModel> _completed_close_requests(string keyword = "", int userId = 0, int skip = 0, int pageSize = 0)
        {
            // The third argument is named skip rather than page and is forwarded as is. With the
            // defaults, a direct call passes 0 for both skip and pageSize.
            return new DataAccessLayer.Requests.request_events()._completed_close_requests(keyword, userId, skip, pageSize);
        }

        #endregion



        /// <summary>
        /// optionId is the first argument of this lookup and the two below, and only this one also
        /// takes a userId.
        /// </summary>
        public List<RequestDetailViewModel> _get_request_status_by_id(int optionId, int userId)
        {
            return new DataAccessLayer.Requests.request_events()._get_request_status_by_id(optionId,userId);
        }
        public List<RequestDetailViewModel> _get_request_detail_by_id(int optionId)
        {
            return new DataAccessLayer.Requests.request_events()._get_request_detail_by_id(optionId);
        }
        public List<RequestDetailViewModel> _getReqDetailByReqDetId(int optionId)
        {
            return new DataAccessLayer.Requests.request_events()._getReqDetailByReqDetId(optionId);
        }

        /// <summary>
        /// client_ip has a default for direct calls and, like city, is forwarded without
        /// validation.
        /// </summary>
        public int addVisitorDetail(int memid, int request_id, string city, string client_ip = "")
        {
            return new DataAccessLayer.Requests.request_events().addVisitorDetail(memid, request_id, city, client_ip);
        }

        /* view for user for return all request from my requests , my invitaiton and my bookings
          apply status also to get record containing specfied status*/
        public List<RequestDetailViewModel> _getPersonalServicesById(int userid, int page, int pageSize, int status = 0, string keyword = "")
        {
            // status defaults to 0 for direct calls and is forwarded as the fourth data-layer
            // argument, after the paging values.
            return new DataAccessLayer.Requests.request_events()._getPersonalServicesById(userid, page, pageSize, status, keyword);
        }

        #region Request Photo Part
        public int getRequestMemId(int reqId)
        {
            return new RequestFiles().getRequestMemId(reqId);
        }
        public string add_request_photo(string docName, int Req_id)
        {
            return new RequestFiles().add_request_photo(docName, Req_id);
        }

        public List<RequestFileDataViewModel> getRequestPhotoById(int reqId)
        {
            return new RequestFiles().getRequestPhotoById(reqId);
        }
        public void removeReqPhotosById(int docId)
        {
            new RequestFiles().removeReqPhotosById(docId);
        }

        /// <summary>
        /// This method and readDocById both pair the document id with a user id.
        /// removeReqPhotosById and removeReqMovieById take the id alone.
        /// </summary>
        public void removeDocById(int docId, int userId)
        {
            new RequestFiles().removeDocById(docId, userId);
        }
        public void readDocById(int docId, int userId)
        {
            new RequestFiles().readDocById(docId, userId);
        }

        public List<RequestFileDataViewModel> getRequestMovieById(int reqId)
        {
            return new RequestFiles().getRequestMovieById(reqId);
        }

        public void removeReqMovieById(int docId)
        {
            new RequestFiles().removeReqMovieById(docId);
        }

        #endregion
        public int getNewDocumentCount(int userid)
        {
            return new RequestFiles().getNewDocumentCount(userid);
        }
        public string shareDocWithFriends(int docId, int currMem, int shareWith)
        {
            // The sharing member and the recipient are both ints, currMem then shareWith, and
            // their order must match the data method.
            return new RequestFiles().shareDocWithFriends(docId, currMem, shareWith);
        }

        /* view for user for return all request from my requests , my invitaiton and my bookings*/
        public List<RequestDetailViewModel> _getAllServicesDetail(int userId, string keyword, int page, int pageSize)
        {
            // Takes the same arguments as _getPersonalServicesById except that there is no status,
            // and here keyword comes before the paging values.
            return new DataAccessLayer.Requests.request_events()._getAllServicesDetail(userId, keyword, page, pageSize);
        }


        #region Service Load notification to web-app Function
        public List<RequestNotificationViewModel> _getRequestNotification(int userId, int page, int pageSize)
        {
            // Notifications are paged by page and pageSize. The unread count is a separate data
            // call, so the two results can disagree if rows change between the calls.
            return new DataAccessLayer.Requests.request_events()._getRequestNotification(userId, page, pageSize);
        }

        public int _getRequestUnreadNotification(int userId)
        {
            return new DataAccessLayer.Requests.request_events()._getRequestUnreadNotification(userId);
        }

        #endregion

        #region Service Search functionality functions 
        public List<RequestDetailViewModel> _getFilteredServicesDetail(int userId, string keyword, int page, int pageSize, String Mem_CountryID, String Mem_StateID, String Mem_CityID, string frDate, string toDate, string adult, string children)
        {
            // Location ids, dates and guest counts arrive as strings and are forwarded unparsed,
            // so any conversion is left to the data layer.
            return new DataAccessLayer.Requests.request_events()._getFilteredServicesDetail(userId, keyword, page, pageSize, Mem_CountryID, Mem_StateID, Mem_CityID, frDate, toDate, adult, children);
        }


        #endregion


        public int _isSame_ServiceProvider(int ServiceOfferId, int userId)
        {
            return new DataAccessLayer.Requests.request_events()._isSame_ServiceProvider(ServiceOfferId, userId);
        }

        public int replaceRequest(int requestId, string rn)
        {
            // requestId and the rn string are forwarded as is, and rn is not checked here.
            return new DataAccessLayer.Requests.request_events().replaceRequest(requestId, rn);
        }
    }
}
