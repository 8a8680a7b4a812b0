/*
 * Passes calls from the application's repository layer straight through to the WCF service classes
 * for requests and documents, service offers, users and roles, marketing targets, product
 * administration, and the shop's catalogue, cart, orders, reviews and questions. Each method
 * builds a new service object with `new`, hands it its arguments, and returns whatever that object
 * returns (void methods return nothing). No class keeps fields, so no state carries from one call
 * to the next and this layer needs no particular call order. Filtering, paging, validation and
 * error handling are left to the service classes. No method here has a try/catch, so any exception
 * from a service reaches the caller unchanged.
 */
using CydaRel.WCFServices.Shop;
using CydaRel.WCFServices.Service_Providers;
using CydaRel.WCFServices.Requests;
using CydaRel.WCFServices.User;
using System.Collections.Generic;
using ViewModels;
using System.Data;

namespace CydaRel.Repository
{
    /// <summary>
    /// Declares no members, and nothing in this file refers to it.
    /// </summary>
    public class Class1
    {
    }

    namespace Requests
    {
        /// <summary>
        /// Wraps request_event_wcf. Each method makes a fresh instance for that one call, so no
        /// connection, cache or session survives between calls.
        /// </summary>
        public class RequestRepository
        {
            /// <summary>
            /// Passes the provider id, status filter, search text and paging values through
            /// unchecked. A zero or negative page or pageSize reaches the service as it is.
            /// </summary>
            public List<RequestDetailViewModel> getAllSubmittedRequest(int serviceProviderId, int statusid, string searchKey, int page, int pageSize)
            { return new request_event_wcf().getAllSubmittedRequest(serviceProviderId, statusid, searchKey, page, pageSize); }

            /// <summary>
            /// Unlike getAllSubmittedRequest, this takes no provider or status argument, so only
            /// the search text and paging narrow the result.
            /// </summary>
            public List<RequestDetailViewModel> getAllScheduledRequest(string searchKey, int page, int pageSize)
            { return new request_event_wcf().getAllScheduledRequest(searchKey, page, pageSize); }


            /// <summary>
            /// Takes a keyword and nothing else, so any paging or user scoping of public requests
            /// is left to the service.
            /// </summary>
            public List<RequestDetailViewModel> _public_request(string keyword)
            { return new request_event_wcf()._public_request(keyword); }

            

            /// <summary>
            /// C# fills in default values where a method is called. A caller that omits the
            /// arguments therefore sends "" and 0 to the service explicitly, and any defaults the
            /// service method declares have no effect through this path.
            /// </summary>
            public List<RequestDetailViewModel> _my_public_request(string keyword = "", int userId = 0)
            { return new request_event_wcf()._my_public_request(keyword,userId); }

            /// <summary>
            /// All three arguments have defaults, so a bare call sends ("", 0, 0). userId and
            /// currUserId are separate values, which lets a caller list one member's friend
            /// requests as seen by another member.
            /// </summary>
            public List<RequestDetailViewModel> _Friends_Request(string keyword = "", int userId = 0, int currUserId=0)
            { return new request_event_wcf()._Friends_Request(keyword,userId, currUserId); }

            /// <summary>
            /// keyword, userId, page and pageSize are required here and only currUserId defaults to
            /// 0, unlike the two single-list methods above where every argument is optional.
            /// </summary>
            public List<RequestDetailViewModel> _my_public_and_Friends_Request(string keyword, int userId, int page, int pageSize,int currUserId=0)
            { return new request_event_wcf()._my_public_and_Friends_Request(keyword,userId,page,pageSize, currUserId); }

            /// <summary>
            /// Six arguments go through positionally: ServiceCatID and ServiceProviderId come after
            /// the paging values, not before them as in getAllSubmittedRequest.
            /// </summary>
            public List<RequestDetailViewModel> getAllVisitorRecords(int statusid, string searchKey, int page, int pageSize, int ServiceCatID, int ServiceProviderId)
            { return new request_event_wcf().getAllVisitorRecords(statusid, searchKey, page, pageSize, ServiceCatID, ServiceProviderId); }


            public List<RequestDetailViewModel> _getPersonalServicesById(int userid, int page, int pageSize, int status = 0, string keyword = "")
            {
                // status and keyword default to 0 and "". Because these defaults are bound here, a
                // call with only userid, page and pageSize sends (userid, page, pageSize, 0, "").
                return new request_event_wcf()._getPersonalServicesById(userid, page, pageSize, status, keyword);
            }
            /// <summary>
            /// Every filter has a default, so getRequestDocById(5) sends (5, 0, "", 0, 1, 10),
            /// meaning the first page of ten. frndId comes before keywords and docTypeId in the
            /// list.
            /// </summary>
            public List<RequestFileDataViewModel> getRequestDocById(int Mem_id, int frndId = 0,string keywords="",int docTypeId=0 ,int page = 1, int pageSize = 10)
            {
                return new request_event_wcf().getRequestDocById(Mem_id,frndId, keywords,docTypeId, page, pageSize);
            }
            public int getDocumentCount(int Mem_id, int frndId = 0, string keywords = "", int docTypeId = 0)
            {
                // Takes the same four filter arguments, with the same defaults, as
                // getRequestDocById but no paging values. A caller that pages documents can pass
                // identical filters to both methods; for example, a count of 23 with pageSize 10
                // gives three pages.
                return new request_event_wcf().getDocumentCount(Mem_id, frndId, keywords, docTypeId);
            }
            
            /// <summary>
            /// Returns the service's string unchanged. sentTo and folderId are plain ints, so a
            /// swap between them compiles without warning.
            /// </summary>
            public string add_request_document(string docName, string title, string Doc_type, int userId, int sentTo, int folderId)
            { return new request_event_wcf().add_request_document(docName, title, Doc_type, userId, sentTo,folderId); }


            /// <summary>
            /// Req_id sits between the file name and the title, unlike add_request_photo, which
            /// takes only the file name and Req_id.
            /// </summary>
            public string add_request_movie(string docName, int Req_id, string movieTitle)
            { return new request_event_wcf().add_request_movie(docName, Req_id, movieTitle); }


            /// <summary>
            /// Paging here uses an offset named skip instead of a page number, and pageSize
            /// defaults to 0. The value goes to the service unconverted, so a caller must not pass
            /// a page number in its place.
            /// </summary>
            public List<RequestDetailViewModel> _completed_close_requests(string keyword = "", int userId = 0, int skip = 0, int pageSize = 0)
            { return new request_event_wcf()._completed_close_requests(keyword,userId,skip,pageSize); }

            /// <summary>
            /// optionId is passed first and userId second.
            /// </summary>
            public List<RequestDetailViewModel> _get_request_status_by_id(int optionId,int userId)
            { return new request_event_wcf()._get_request_status_by_id(optionId,userId); }


            /// <summary>
            /// Takes a single id and returns a list, so callers read the detail from whatever rows
            /// the service returns, which may be none.
            /// </summary>
            public List<RequestDetailViewModel> _get_request_detail_by_id(int optionId)
            { return new request_event_wcf()._get_request_detail_by_id(optionId); }

            /// <summary>
            /// Separate from _get_request_detail_by_id; the id given here is forwarded to
            /// _getReqDetailByReqDetId instead.
            /// </summary>
            public List<RequestDetailViewModel> _getReqDetailByReqDetId(int optionId)
            { return new request_event_wcf()._getReqDetailByReqDetId(optionId); }

            /// <summary>
            /// client_ip defaults to "", so a caller without an address still sends an empty string
            /// rather than nothing. The int the service returns is passed back unchanged.
            /// </summary>
            public int addVisitorDetail(int memid, int request_id, string city, string client_ip = "")
            { return new request_event_wcf().addVisitorDetail(memid, request_id, city, client_ip); }

            /// <summary>
            /// Returns the service's int for the given request id unchanged.
            /// </summary>
            public int getRequestMemId(int reqId)
            { return new request_event_wcf().getRequestMemId(reqId); }

            /// <summary>
            /// Reads photos by request id. Photos are added with add_request_photo and removed with
            /// removeReqPhotosById, which takes a document id, not a request id.
            /// </summary>
            public List<RequestFileDataViewModel> getRequestPhotoById(int reqId)
            { return new request_event_wcf().getRequestPhotoById(reqId); }

            /// <summary>
            /// Returns the service's string unchanged.
            /// </summary>
            public string add_request_photo(string docName, int Req_id)
            { return new request_event_wcf().add_request_photo(docName, Req_id); }

            

            /// <summary>
            /// Returns nothing, so the caller gets no result or count back. Only an exception from
            /// the service would show that the call did not succeed.
            /// </summary>
            public void removeReqPhotosById(int docId)
            { new request_event_wcf().removeReqPhotosById(docId); }


            /// <summary>
            /// Unlike removeReqPhotosById and removeReqMovieById, this also passes the acting
            /// userId.
            /// </summary>
            public void removeDocById(int docId, int userId)
            { new request_event_wcf().removeDocById(docId,userId); }

            /// <summary>
            /// Void like the remove methods. It passes the document id and the user id and returns
            /// no result.
            /// </summary>
            public void readDocById(int docId, int userId)
            { new request_event_wcf().readDocById(docId, userId); }

            /// <summary>
            /// Reads movies by request id. Movies are added with add_request_movie and removed with
            /// removeReqMovieById.
            /// </summary>
            public List<RequestFileDataViewModel> getRequestMovieById(int reqId)
            { return new request_event_wcf().getRequestMovieById(reqId); }

            /// <summary>
            /// Takes an id named docId, as removeReqPhotosById does, and returns nothing.
            /// </summary>
            public void removeReqMovieById(int docId)
            { new request_event_wcf().removeReqMovieById(docId); }

            /// <summary>
            /// Returns the service's int for the user unchanged.
            /// </summary>
            public int getNewDocumentCount(int userid)
            { return new request_event_wcf().getNewDocumentCount(userid)	; }


            /// <summary>
            /// Passes the document id, the current member and the member to share with, in that
            /// order. The result is the service's string.
            /// </summary>
            public string shareDocWithFriends(int docId, int currMem, int shareWith)
            { return new request_event_wcf().shareDocWithFriends(docId, currMem, shareWith); }

            /// <summary>
            /// Passes userId, keyword, page and pageSize. _getFilteredServicesDetail takes these
            /// same four first and then adds filters.
            /// </summary>
            public List<RequestDetailViewModel> _getAllServicesDetail(int userId, string keyword, int page, int pageSize)
            { return new request_event_wcf()._getAllServicesDetail(userId, keyword,page,pageSize); }

            /// <summary>
            /// Location ids, dates and adult and child counts all arrive as strings and are not
            /// parsed here. Any conversion, or any handling of empty values, is left to the
            /// service. All eleven arguments are forwarded positionally, so several adjacent
            /// strings can be swapped without a compile error.
            /// </summary>
            public List<RequestDetailViewModel> _getFilteredServicesDetail(int userId, string keyword, int page, int pageSize, string Mem_CountryID, string Mem_StateID, string Mem_CityID, string frDate, string toDate, string adult, string children)
            { return new request_event_wcf()._getFilteredServicesDetail(userId, keyword, page, pageSize, Mem_CountryID, Mem_StateID, Mem_CityID, frDate, toDate, adult, children); }


            /// <summary>
            /// Returns a page of notifications for the user. _getRequestUnreadNotification gives a
            /// separate int for the same user.
            /// </summary>
            public List<RequestNotificationViewModel> _getRequestNotification(int userId, int page, int pageSize)
            { return new request_event_wcf()._getRequestNotification(userId, page, pageSize); }


            /// <summary>
            /// Takes only the user id, with no paging.
            /// </summary>
            public int _getRequestUnreadNotification(int userId)
            { return new request_event_wcf()._getRequestUnreadNotification(userId); }


            /// <summary>
            /// Returns an int, not a bool, so callers compare the service's value themselves.
            /// </summary>
            public int _isSame_ServiceProvider(int ServiceOfferId, int userId)
            { return new request_event_wcf()._isSame_ServiceProvider(ServiceOfferId,userId); }


            //replaceRequest
            public int replaceRequest(int requestId, string rn)
            { return new request_event_wcf().replaceRequest(requestId, rn); }



        }



        /// <summary>
        /// Wraps Add_Modify_WCF for adding, reading and removing service and travel offers, their
        /// media, profile photos and request history. Each call gets its own instance.
        /// </summary>
        public class Add_Modify_Repository
        {

            public void _addServicesPhoto(string imgString, int serOffId, int serviceProviderId)
            {
                // Returns nothing, so a caller cannot tell from this method whether the photo was
                // stored.
                new Add_Modify_WCF()._addServicesPhoto(imgString, serOffId, serviceProviderId);
            }
            public void _addServicesVideo(string imgString, int serOffId, int serviceProviderId)
            {
                // Has the same shape as _addServicesPhoto and also returns nothing; the string
                // argument is still named imgString.
                new Add_Modify_WCF()._addServicesVideo(imgString, serOffId, serviceProviderId);
            }
            public int _submit_service_detail(int Service_Category_Id, int ServiceID, string Category, string service_availability, int service_price, int discount,
            int serviceTypeId, string description, string service_url, string imagePath, string videoPath, string specification, int serviceProviderId)
            {
                // Forwards thirteen arguments by position. Several adjacent ints (service_price,
                // discount, serviceTypeId) and strings (description, service_url, imagePath,
                // videoPath, specification) would compile if swapped. Any change to the order must
                // match the service signature exactly.
                return new Add_Modify_WCF()._submit_service_detail(Service_Category_Id, ServiceID, Category, service_availability, service_price, discount, serviceTypeId, description, service_url, imagePath, videoPath, specification, serviceProviderId);
            }
            public int _submit_travel_detail(int Service_Category_Id, int ServiceID, string Category, string description, string departure_date,
                string return_date, string destination, int Mem_CountryID, int Mem_StateID, int Mem_CityID, int serviceTypeId, int num_adult, int num_children,
                int num_rooms, string cost, string discount, int flight_include, string service_url, string imagePath, string videoPath, string specification, int serviceProviderId)
            {
                // Forwards twenty-two arguments by position. The three location ids are all ints,
                // and cost and discount are strings here, while _submit_service_detail takes them
                // as ints. flight_include is an int.
                return new Add_Modify_WCF()._submit_travel_detail(Service_Category_Id, ServiceID, Category, description, departure_date, return_date, destination, Mem_CountryID,
                Mem_StateID, Mem_CityID, serviceTypeId, num_adult, num_children, num_rooms, cost, discount, flight_include, service_url, imagePath, videoPath, specification, serviceProviderId);
            }

          


            //update the Profile Photo
            public int updateProfilePhoto(string fname, int serviceProviderId,string UserType)
            {
                // Passes the file name, the owner id and UserType and returns the service's int.
                return new Add_Modify_WCF().updateProfilePhoto(fname, serviceProviderId, UserType);
            }

            //add Request History
            public int _addRequestHistDetail(int reqId, string reqRN,int Mem_id) {
                // Records a history row for request reqId. reqRN is passed as a string, as in
                // replaceRequest.
                return new Add_Modify_WCF()._addRequestHistDetail(reqId, reqRN, Mem_id);
            }

            //get Service Detail By ID
            public List<RequestDetailViewModel> _GetServiceDetailById(int serCatId, int serviceid, string UserType="")
            {
                // UserType defaults to "", so callers that omit it send an empty string.
                return new Add_Modify_WCF()._GetServiceDetailById(serCatId,serviceid ,UserType);
            }
            //get Travel Detail By ID
            public List<RequestDetailViewModel> _GetTravelDetailById(int serCatId, int serviceid, string UserType = "")
            {
                // Same parameters and defaults as _GetServiceDetailById, forwarded to the travel
                // lookup.
                return new Add_Modify_WCF()._GetTravelDetailById(serCatId, serviceid, UserType);
            }

            //Delete service offer photo/Movie by ID
            public int _deleteServiceOffPhotobyId(int imgId, string UserType = "",int status=0)
            {
                // Both UserType and status have defaults, so _deleteServiceOffPhotobyId(7) sends
                // (7, "", 0).
                return new Add_Modify_WCF()._deleteServiceOffPhotobyId(imgId,UserType, status);
            }
            public int _deleteServiceOffMoviebyId(int imgId, string UserType = "",int status=0)
            {
                // Same signature and defaults as the photo delete, forwarded to the movie variant.
                return new Add_Modify_WCF()._deleteServiceOffMoviebyId(imgId, UserType, status);
            }

            //get All Service Photos and Movie
            public List<RequestDetailViewModel> _getAllServicesPhotoMovie(int serviceOfferId) {
                // Returns photos and movies for one offer in a single list.
                return new Add_Modify_WCF()._getAllServicesPhotoMovie(serviceOfferId);
            }
            //Delete Service Offer By id
            public int _deleteServiceOfferbyId(int serviceOfferId, int status, string UserType = "") {
                // Here status comes before UserType, the reverse of the photo and movie deletes.
                // Because one is an int and the other a string, a positional mix-up fails to
                // compile, but named arguments must use the right names.
                return new Add_Modify_WCF()._deleteServiceOfferbyId(serviceOfferId, status, UserType);
            }

            //cancel Service Request
            public string cancelServiceRequestById(int Request_History_ID)
            {
                // Takes a request history id, not a request id, and returns the service's string.
                return new Add_Modify_WCF().cancelServiceRequestById(Request_History_ID);
            }
        }


    }

    namespace User
    {
        /// <summary>
        /// Wraps User_Management_WCF for sub-users, admin users, roles and function permissions.
        /// Each call gets its own instance.
        /// </summary>
        public class User_Repository
        {


            public int _add_user_roles(int SubUserId, string fname, string lname, string phone,
                string email, string password, int serviceProviderId, int roleid, string address, string From)
            {
                // Forwards ten arguments, including the password string, by position. phone, email
                // and password are adjacent strings, so a swap among them would compile.
                return new User_Management_WCF()._add_user_roles(SubUserId, fname, lname, phone, email, password, serviceProviderId, roleid, address, From);
            }

            //get all users
            public List<UsersListWithRoles> _getServicesProviderUsers(int serviceProviderId, string searchKey, int page, int pageSize) {
                // searchKey comes before page and pageSize, matching _getAdminUsers and
                // _getUsersRoles.
                return new User_Management_WCF()._getServicesProviderUsers(serviceProviderId,searchKey,page,pageSize);
            }

            public List<UsersListWithRoles> _getAdminUsers(int serviceProviderId, string searchKey, int page, int pageSize)
            {
                // Same parameters as _getServicesProviderUsers, sent to the admin-user query.
                return new User_Management_WCF()._getAdminUsers(serviceProviderId, searchKey, page, pageSize);
            }
            //get user roles
            public List<UserRolesViewModel> _getUsersRoles(int serviceProviderId, string searchKey, int page, int pageSize, string UserType)
            {
                // Adds UserType after the paging values.
                return new User_Management_WCF()._getUsersRoles(serviceProviderId, searchKey, page, pageSize, UserType);
            }

            //get user detail by id
            public List<UsersListWithRoles> _GetUserDetailById(int userID, string UserType)
            {
                // Returns a list even though it looks up one id, so callers should handle an empty
                // list.
                return new User_Management_WCF()._GetUserDetailById(userID, UserType); 
            }

            //delete user by id
            public int _deleteUserByID(int userID, string userType)
            {
                // Returns the service's int unchanged.
                return new User_Management_WCF()._deleteUserByID(userID, userType);
            }

            //get all functions
            public List<FunctionListViewModel> _getfunctions(string UserType) {
                // UserType is the only argument.
                return new User_Management_WCF()._getfunctions(UserType);
            }

            //create-role
            public string _create_user_role(int RoleId, string RoleName, string RoleDescription,
                string FunctDetail, int add, int edit, int del, int view, int UserId, string UserType)
            {
                // The add, edit, del and view flags are plain ints, and FunctDetail is a single
                // string. None of them is checked or split here.
                return new User_Management_WCF()._create_user_role(RoleId, RoleName, RoleDescription,
                 FunctDetail, add, edit, del, view, UserId,UserType);
            }

            //remove role
            public int _RemoveRoleById(int RoleId)
            {
                // Takes only the role id, with no user or UserType.
                return new User_Management_WCF()._RemoveRoleById(RoleId);
            }

            //get role detail by id
            public List<UserRolesViewModel> _GetRoleDetailById(int roleId)
            {
                // Returns a list for one role id, as _GetUserDetailById does for users.
                return new User_Management_WCF()._GetRoleDetailById(roleId);
            }

            //get function view permission
            public string _getFunctionPermission(int roleId, string login) {
                // Passes the role id and a login string and returns the service's string.
                return new User_Management_WCF()._getFunctionPermission(roleId,login);
            }


        }


    }

    namespace Service_Provider
    {
        /// <summary>
        /// Wraps Targeting_WCF for market targets: basic info, included offers, locations and
        /// groups. Each call gets a new instance.
        /// </summary>
        public class Targeting_Repository
        {
            public List<RequestDetailViewModel> getServicesOfferTitle(int CatId, int ServiceProviderId, string Keywords)
            {
                // CatId comes first, then ServiceProviderId and Keywords.
                return new Targeting_WCF().getServicesOfferTitle(CatId,ServiceProviderId,Keywords);
            }
            public List<SearchLocationViewModel> getLocations(int ServiceProviderId, string Keywords, string searchType)
            {
                // searchType is a free string passed through unchecked.
                return new Targeting_WCF().getLocations(ServiceProviderId,Keywords, searchType);
            }
            public List<GroupViewModel> getGroupForTargeting(string Keywords, int targetId)
            {
                // Scoped by keyword and target id only; no provider id is passed.
                return new Targeting_WCF().getGroupForTargeting(Keywords, targetId);
            }
            public MarketTargetViewModel getGroupBasicInfo(int targetId, int ServiceProviderId)
            {
                // Returns a single view model, not a list.
                return new Targeting_WCF().getGroupBasicInfo(targetId,ServiceProviderId);
            }
            public List<MarketTargetViewModel> _getAllTargetsByServiceProviderId(int id,int page,int pageSize,string searchKey)
            {
                // Here paging comes before searchKey, unlike the user and request listings, where
                // searchKey comes before page.
                return new Targeting_WCF()._getAllTargetsByServiceProviderId(id, page, pageSize, searchKey);
            }

            /// <summary>
            /// The targetId passed here decides which target the service works on; no id is created
            /// in this method.
            /// </summary>
            public string addTargetBasicInfo(int targetId, string title, string description, int ServiceProviderId)
            { return new Targeting_WCF().addTargetBasicInfo(targetId, title, description, ServiceProviderId); }

            /// <summary>
            /// ServiceOfferIds is one string holding the ids and is not split or validated here.
            /// includeStatus is a plain int.
            /// </summary>
            public string addTargetServiceOffers(int targetId, int CatId, int includeStatus, string ServiceOfferIds, int ServiceProviderId)
            { return new Targeting_WCF().addTargetServiceOffers(targetId, CatId, includeStatus, ServiceOfferIds, ServiceProviderId); }

            /// <summary>
            /// Removes one offer from a target. The parameter name ServicOfferId is forwarded
            /// positionally.
            /// </summary>
            public string _removeTargetedOfferedItem(int targetId, int ServicOfferId, int ServiceProviderId)
            { return new Targeting_WCF()._removeTargetedOfferedItem(targetId,ServicOfferId, ServiceProviderId); }
            public List<MarketTargetViewModel> _getTargetedOfferedServices(int targetId, int ServiceProvider_ID)
            {
                // Lists the offers attached to a target.
                return new Targeting_WCF()._getTargetedOfferedServices(targetId, ServiceProvider_ID);
            }


            /// <summary>
            /// LocationDetail and locationRadius are strings forwarded unparsed.
            /// </summary>
            public string addTargetLocation(int targetId, int CatId, string LocationDetail, string locationRadius, int ServiceProviderId)
            { return new Targeting_WCF().addTargetLocation(targetId, CatId, LocationDetail, locationRadius, ServiceProviderId); }

             /// <summary>
             /// Despite the shared prefix, this takes gender, martStatus and ageRange rather than
             /// title and description. ageRange is a string.
             /// </summary>
             public string updateTargetBasicInfo(int targetId, int gender, int martStatus, string ageRange, int ServiceProviderId)
            { return new Targeting_WCF().updateTargetBasicInfo(targetId, gender, martStatus, ageRange, ServiceProviderId); }


            /// <summary>
            /// GroupIds is one string, handled like ServiceOfferIds in addTargetServiceOffers.
            /// </summary>
            public string addTargetedGroups(int targetId, int includeStatus, string GroupIds, int ServiceProviderId)
            { return new Targeting_WCF().addTargetedGroups(targetId, includeStatus, GroupIds, ServiceProviderId); }


            /// <summary>
            /// Removes one group from a target.
            /// </summary>
            public string _removeTargetedGroup(int targetId, int GroupId, int ServiceProviderId)
            { return new Targeting_WCF()._removeTargetedGroup(targetId, GroupId, ServiceProviderId); }

            /// <summary>
            /// Unlike the other removals, this needs LocationType as well as LocationId.
            /// </summary>
            public string _removeTargetedLocation(int targetId, int LocationId, int LocationType, int ServiceProviderId)
            { return new Targeting_WCF()._removeTargetedLocation(targetId, LocationId, LocationType, ServiceProviderId); }

            public List<GroupViewModel> _getTargetedGroups(int targetId, int ServiceProvider_ID)
            {
                // Lists a target's groups.
                return new Targeting_WCF()._getTargetedGroups(targetId, ServiceProvider_ID);
            }

            public List<SearchLocationViewModel> _getTargetedLocations(int targetId, int ServiceProvider_ID)
            {
                // Lists a target's locations.
                return new Targeting_WCF()._getTargetedLocations(targetId, ServiceProvider_ID);
            }

            /// <summary>
            /// ShowOn is an int forwarded unchanged.
            /// </summary>
            public string updateTargetingPanelStatus(int targetId, int ShowOn, int ServiceProviderId)
            { return new Targeting_WCF().updateTargetingPanelStatus(targetId, ShowOn, ServiceProviderId); }

        }


        /// <summary>
        /// Wraps ProductEvents_WCF for seller-side product data, inventory, media and imports, and
        /// uses the fully qualified ViewModels.Products and ViewModels.Commans types.
        /// </summary>
        public class ProductEvents_Repository
        {
            // get product inventory details  
            public List<ViewModels.Products.InventoryViewModel> _get_product_inventory_details(int productId) {
                // Returns the inventory rows for one product.
                return new ProductEvents_WCF()._get_product_inventory_details(productId);
            }


            /// <summary>
            /// Returns the service's string.
            /// </summary>
            public string removeInventoryRow(int InvId)
            { return new ProductEvents_WCF().removeInventoryRow(InvId); }

            //get product attribute
            public List<ViewModels.Commans.AttributesViewModel> _product_attributes_details(int productId) {
                // Returns the attribute list for one product.
                return new ProductEvents_WCF()._product_attributes_details(productId);
            }


            //get product detail
            public ViewModels.Products.ProductViewModels _GetProductDetailById(int productId) {
                // Uses the same view model type that _submit_product_detail accepts.
                return new ProductEvents_WCF()._GetProductDetailById(productId);
            }

            //submit product detail
            public int _submit_product_detail(ViewModels.Products.ProductViewModels data) { 
                // Hands the whole view model to the service and returns its int.
                return new ProductEvents_WCF()._submit_product_detail(data); 
            }

            //get product media
            public List<ViewModels.Commans.MediaViewModel> _GetProductMedia(int productId, string mediaType, int colorId)
            {
                // mediaType is a string and colorId an int. Both are forwarded without checks.
                return new ProductEvents_WCF()._GetProductMedia(productId, mediaType, colorId);
            }

            //get products by service provider id
            public List<ViewModels.Products.ProductViewModels> _getServicesBySerProId(int ServiceProId, int serviceCat, string keyword, int page, int pageSize)
            {
                // Takes a category and a keyword as well as paging; _getAllProductsBySerProId
                // takes only the provider id.
                return new ProductEvents_WCF()._getServicesBySerProId(ServiceProId, serviceCat,keyword, page, pageSize);
            }

            //Import product list
            public string importProductList(DataTable productList)
            {return new ProductEvents_WCF().importProductList(productList);}

            //get all products by service provider id
            public List<ViewModels.Products.ProductViewModels> _getAllProductsBySerProId(int serviceProviderId) {
                // No paging or filters, so the size of the result is left to the service.
                return new ProductEvents_WCF()._getAllProductsBySerProId(serviceProviderId); }

            /// <summary>
            /// status is an int and makeType a string. Both are forwarded unchanged.
            /// </summary>
            public string makePopularProducts(int pid, int status, string makeType)
            { return new ProductEvents_WCF().makePopularProducts(pid, status, makeType); }

            //insert product media with color
            public string _addProductMediaWithColor(List<ViewModels.Commans.MediaViewModel> data)
            { return new ProductEvents_WCF()._addProductMediaWithColor(data); }

            //remove media by id
            public string _removeMediaById(int MediaId)
            { return new ProductEvents_WCF()._removeMediaById(MediaId); }

            /// <summary>
            /// Takes both the media id and the product id.
            /// </summary>
            public string makeFeaturePhoto(int MediaId, int productId)
            {
                return new ProductEvents_WCF().makeFeaturePhoto(MediaId, productId);
            }
        }
    }

    namespace Shop
    {
        /// <summary>
        /// Wraps Product_WCF for read-only shop catalogue queries; a new instance is made for each
        /// call.
        /// </summary>
        public class Product_Repository
        {
            public ViewModels.Products.ProductViewModels _GetProductDetailById(int id)
            {
                // This shop-side lookup calls Product_WCF, while the method of the same name in
                // ProductEvents_Repository calls ProductEvents_WCF.
                return new Product_WCF()._GetProductDetailById(id);
            }
            // get featured products 
            public List<ViewModels.Products.ProductViewModels> _get_featured_products() {
                // Takes no arguments.
                return new Product_WCF()._get_featured_products();
            }
            public List<ViewModels.Products.ProductViewModels> _getProductByCategory(int catId, string ctype, string sortBy)
            {
                // ctype and sortBy are strings passed through unchecked.
                return new Product_WCF()._getProductByCategory(catId, ctype,sortBy);
            }

            // get product color details 
            public List<ViewModels.Commans.ColorsViewModel> _get_product_color_details(int productId) {
                // Returns the colours for one product.
                return new Product_WCF()._get_product_color_details(productId);
            }

            // get product size details 
            public List<ViewModels.Commans.SizeViewModel> _get_product_Size_details(int productId, int ColorId) { 
                // Sizes are asked for per product and colour.
                return new Product_WCF()._get_product_Size_details(productId, ColorId);
            }

            //get product quantity 
            public string _getProductQuanitity(int productId, int ColorId, int SizeId) { 
                // Returns the quantity as a string, not a number.
                return new Product_WCF()._getProductQuanitity(productId, ColorId, SizeId); 
            }

            // get product Price 
            public ViewModels.Products.ProductViewModels _get_product_price_details(int productId, int colorId, int sizeId) { 
                // Returns one view model for a product, colour and size combination.
                return new Product_WCF()._get_product_price_details(productId, colorId, sizeId); 
            }


        }
        /// <summary>
        /// Wraps AdvanceSearchEvents_WCF for keyword search.
        /// </summary>
        public class AdvanceSearchEvents_Repository
        {
            /// <summary>
            /// Both the keywords and the sort key are strings forwarded unchanged.
            /// </summary>
            public List<ViewModels.Products.ProductViewModels> _getProductByKeword(string keywords, string sortBy) {
                return new AdvanceSearchEvents_WCF()._getProductByKeword(keywords, sortBy); 
            }
        }

        /// <summary>
        /// Wraps Shop_Filter_Events_WCF for category filters.
        /// </summary>
        public class Shop_Filter_Events_Repository
        {
            /// <summary>
            /// Returns the filter names for a category and its ctype.
            /// </summary>
            public List<ViewModels.Products.FilterNameViewModel> _getFilterByCategory(int CategoryId, string ctype) { 
            return new Shop_Filter_Events_WCF()._getFilterByCategory(CategoryId, ctype); }
                    
            /// <summary>
            /// FilterId comes first, then CategoryId and ctype.
            /// </summary>
            public List<ViewModels.Products.FilterValuesViewModel> _getFilterValuesByCategory(int FilterId, int CategoryId, string ctype) { 
            return new Shop_Filter_Events_WCF()._getFilterValuesByCategory(FilterId, CategoryId, ctype); }
                    
        }

        /// <summary>
        /// Wraps OrderManagement_WCF for orders, order lines, returns and sales.
        /// </summary>
        public class OrderManagement_Repository
        {
            /// <summary>
            /// Returns the int the service gives for the submitted order view model.
            /// </summary>
            public int _generateOrderId(ViewModels.Products.OrderViewModal data)
            {
                return new OrderManagement_WCF()._generateOrderId(data);
            }

            /// <summary>
            /// Takes one order-line view model and returns the service's int.
            /// </summary>
            public int _addProductInOrderDetail(ViewModels.Products.OrderDetailViewModal data)
            {
                return new OrderManagement_WCF()._addProductInOrderDetail(data);
            }

            /// <summary>
            /// Takes only the member id and returns an int.
            /// </summary>
            public int _makeEmptyCart(int MemId)
            {
                return new OrderManagement_WCF()._makeEmptyCart(MemId);
            }

            /// <summary>
            /// Lists a member's orders.
            /// </summary>
            public List<ViewModels.Products.OrderViewModal> _getOrderListOfMember(int MemId)
            {
                return new OrderManagement_WCF()._getOrderListOfMember(MemId);
            }

            /// <summary>
            /// Lists the lines of one order.
            /// </summary>
            public List<ViewModels.Products.OrderDetailViewModal> _getOrderDetailByOrderId(int OrderId)
            {
                return new OrderManagement_WCF()._getOrderDetailByOrderId(OrderId);
            }

            /// <summary>
            /// Takes a return-request view model.
            /// </summary>
            public int _addProductReturnRequest(ViewModels.Products.ReturnProductViewModel data) {
                return new OrderManagement_WCF()._addProductReturnRequest(data); }

            /// <summary>
            /// Takes a seller id named just id.
            /// </summary>
            public List<ViewModels.Products.OrderViewModal> _getsoldProductBySellerId(int id) { 
                return new OrderManagement_WCF()._getsoldProductBySellerId(id);
            }

            /// <summary>
            /// Forwards id to _getSoldProductById and returns its order-line list.
            /// </summary>
            public List<ViewModels.Products.OrderDetailViewModal> _getSoldProductById(int id) { 
                return new OrderManagement_WCF()._getSoldProductById(id);
            }

            /// <summary>
            /// Forwards id to _getAllOrderBySid and returns its order list.
            /// </summary>
            public List<ViewModels.Products.OrderViewModal> _getAllOrderBySid(int id) { 
                return new OrderManagement_WCF()._getAllOrderBySid(id);
            }

            /// <summary>
            /// Returns a single order view model.
            /// </summary>
            public ViewModels.Products.OrderViewModal _getOrderbyOrderid(int orderId) {
                return new OrderManagement_WCF()._getOrderbyOrderid(orderId);
            }


        }

        /// <summary>
        /// Wraps CartEvent_WCF for cart, wishlist and billing address calls.
        /// </summary>
        public class CartEvent_Repository
        {
            public string _addProductInCart(int MemId, ViewModels.Products.CartViewModel data)
            {
                // The member id is passed separately from the cart view model.
                return new CartEvent_WCF()._addProductInCart(MemId,data);
            }

            public List<ViewModels.Products.CartViewModel> _getCartProducts(int MemId)
            {
                // Lists a member's cart items.
                return new CartEvent_WCF()._getCartProducts(MemId);
            }
            /// <summary>
            /// Returns the wishlist count as a string, not an int.
            /// </summary>
            public string _getWishlistProductsCount(int UserId)
            { return new CartEvent_WCF()._getWishlistProductsCount(UserId); }

            /// <summary>
            /// Returns the wishlist items as product view models.
            /// </summary>
            public List<ViewModels.Products.ProductViewModels> _getWishlistProducts(int UserId)
            { return new CartEvent_WCF()._getWishlistProducts(UserId); }


            public string _addProductInWishlist(int MemId, int productId)
            {
                // Passes the member id and the product id and returns the service's string.
                return new CartEvent_WCF()._addProductInWishlist(MemId, productId);
            }
            public List<ViewModels.Products.BillingAddressViewModel> _user_billing_address(int UserId, int addressId)
            {
                // Passes both the user id and an address id.
                return new CartEvent_WCF()._user_billing_address(UserId, addressId);
            }

            public string _addBillingAddress(ViewModels.Products.BillingAddressViewModel data)
            {
                // Takes the address view model with no separate user id.
                return new CartEvent_WCF()._addBillingAddress(data);
            }

            public string _removeCartProduct(int UserId, int CartId)
            {
                // Takes the user id along with the cart id.
                return new CartEvent_WCF()._removeCartProduct(UserId,CartId);
            }
        }

        /// <summary>
        /// Wraps ReviewRatingEvent_WCF for reviews, ratings and likes.
        /// </summary>
        public class ReviewRatingEvent_Repository
        {
            //submit product review and rating
            public string _submit_Product_ReviewRating(ViewModels.Products.ReviewRatingViewModel data)
            { return new ReviewRatingEvent_WCF()._submit_Product_ReviewRating(data); }

            //Get Product Review Rating list data
            public List<ViewModels.Products.ReviewRatingViewModel> _get_ReviewRatingByProductId(int productId)
            {
                // Lists the reviews for one product.
                return new ReviewRatingEvent_WCF()._get_ReviewRatingByProductId(productId);
            }
            //Get Product average rating
            public double _get_average_rating(int productId)
            { return new ReviewRatingEvent_WCF()._get_average_rating(productId); }

            /// <summary>
            /// Sends a like using the review view model type.
            /// </summary>
            public string _addProductLike(ViewModels.Products.ReviewRatingViewModel data) {
                return new ReviewRatingEvent_WCF()._addProductLike(data); }

            /// <summary>
            /// Returns the like total as a string for a product and member.
            /// </summary>
            public string getTotalLikeByProdId(int productId, int MemId)
            { return new ReviewRatingEvent_WCF().getTotalLikeByProdId(productId, MemId); }


        }
        /// <summary>
        /// Wraps Product_QuestionAnswer_WCF for product questions and answers.
        /// </summary>
        public class Product_QuestionAnswer_Repository
        {
            public string _AddProductQuestion(ViewModels.Products.ProductDiscussionViewModel data)
            {
                // Returns the service's string.
                return new Product_QuestionAnswer_WCF()._AddProductQuestion(data);
            }
            
            //Get Product Question list data
            public List<ViewModels.Products.ProductDiscussionViewModel> _getProductQuestionById(int ProductId)
            {
                // Takes a product id despite the ById name.
                return new Product_QuestionAnswer_WCF()._getProductQuestionById(ProductId);
            }

            public string addProductQueriesAnswer(ViewModels.Products.ProductQueriesAnswerViewModel data)
            {
                // Takes an answer view model.
                return new Product_QuestionAnswer_WCF().addProductQueriesAnswer(data);
            }

            public List<ViewModels.Products.ProductQueriesAnswerViewModel> getQueriesAllAnswer(int QuestionId)
            {
                // Lists the answers to one question.
                return new Product_QuestionAnswer_WCF().getQueriesAllAnswer(QuestionId);
            }

            public int _getTotalCommentOnProduct(int ProductId)
            {
                // Returns the service's int for a product.
                return new Product_QuestionAnswer_WCF()._getTotalCommentOnProduct(ProductId);
            }


        }
    }
}
