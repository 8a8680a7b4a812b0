/*
 * Exposes request and service-offer operations as a WCF service by handing each call to the
 * data-access layer. Every method except the empty DoWork builds a new Add_Modify_DAL, passes its
 * arguments on in the same order and returns the DAL's result unchanged. Because of this, no state
 * is shared between calls and the calls need no particular order. Validation, defaults and
 * exceptions come from the DAL, not from this class.
 */
using CydaRel.DataAccessLayer.Requests;
using ViewModels;
using System.Collections.Generic;
using System.ServiceModel;

namespace CydaRel.WCFServices.Requests
{ 
    /// <summary>
    /// Keeps no fields, so nothing carries over from one call to the next; each call gets its own
    /// DAL instance.
    /// </summary>
    public class Add_Modify_WCF : IAdd_Modify_WCF
    {

        /// <summary>
        /// Has an empty body, so a call returns at once with no effect.
        /// </summary>
        public void DoWork()
        {
        }
        /// <summary>
        /// Returns void, so the caller gets no id or status back. The image string, offer id and
        /// provider id go to the DAL exactly as given.
        /// </summary>
        public void _addServicesPhoto(string imgString,int serOffId,int serviceProviderId)
        {
            Add_Modify_DAL dal = new Add_Modify_DAL();
            dal._addServicesPhoto(imgString,serOffId,serviceProviderId);
        }
        /// <summary>
        /// Mirrors _addServicesPhoto for video. The first parameter is still named imgString and is
        /// passed through as received.
        /// </summary>
        public void _addServicesVideo(string imgString, int serOffId, int serviceProviderId)
        {
            Add_Modify_DAL dal = new Add_Modify_DAL();
            dal._addServicesVideo(imgString, serOffId, serviceProviderId);
        }


        /// <summary>
        /// Returns whatever int the DAL produces. All thirteen values, including the image and
        /// video paths, pass through with no checks here.
        /// </summary>
        public int _submit_service_detail(int Service_Category_Id, int ServiceID, string Category, string service_availability, int service_price, int discount, int serviceTypeId, string description, string service_url, string imagePath, string videoPath, string specification, int serviceProviderId)
        {
            Add_Modify_DAL dal = new Add_Modify_DAL();
            
            return dal._submit_service_detail( Service_Category_Id,  ServiceID,  Category,  service_availability,  service_price,  discount,  serviceTypeId,  description,  service_url,  imagePath,  videoPath,  specification,  serviceProviderId);
        }

        /// <summary>
        /// Unlike _submit_service_detail, cost, discount and both dates arrive as strings, and no
        /// conversion happens here. All twenty-two arguments keep their order on the way to the
        /// DAL.
        /// </summary>
        public int _submit_travel_detail(int Service_Category_Id, int ServiceID, string Category, string description, string departure_date, string return_date, string destination, int Mem_CountryID, int Mem_StateID, int Mem_CityID, int serviceTypeId, int num_adult, int num_children, int num_rooms, string cost, string discount, int flight_include, string service_url, string imagePath, string videoPath, string specification, int serviceProviderId)
        {
            Add_Modify_DAL dal = new Add_Modify_DAL();
            return dal._submit_travel_detail(Service_Category_Id, ServiceID, Category, description, departure_date, return_date, destination, Mem_CountryID, Mem_StateID, Mem_CityID, serviceTypeId, num_adult, num_children, num_rooms, cost, discount, flight_include, service_url, imagePath, videoPath, specification, serviceProviderId);
        }

        public int updateProfilePhoto(string fname, int serviceProviderId, string UserType)
        {
            Add_Modify_DAL dal = new Add_Modify_DAL();
            return dal.updateProfilePhoto(fname, serviceProviderId, UserType);
        }

        public int _addRequestHistDetail(int reqId, string reqRN, int Mem_id)
        {
            Add_Modify_DAL dal = new Add_Modify_DAL();
            return dal._addRequestHistDetail(reqId, reqRN, Mem_id);
        }

        /// <summary>
        /// Returns a list even though one service id is given; the list is the DAL's own, not
        /// copied or filtered.
        /// </summary>
        public List<RequestDetailViewModel> _GetServiceDetailById(int serCatId, int serviceid, string UserType)
        {
            Add_Modify_DAL dal = new Add_Modify_DAL();
            return dal._GetServiceDetailById(serCatId, serviceid, UserType);
        }

        public List<RequestDetailViewModel> _GetTravelDetailById(int serCatId, int serviceid, string UserType)
        {
            Add_Modify_DAL dal = new Add_Modify_DAL();
            return dal._GetTravelDetailById(serCatId, serviceid, UserType);
        }

        /// <summary>
        /// The status value is forwarded with the image id and UserType, so its meaning is decided
        /// by the DAL; this method adds no check.
        /// </summary>
        public int _deleteServiceOffPhotobyId(int imgId, string UserType, int status)
        {
            Add_Modify_DAL dal = new Add_Modify_DAL();
            return dal._deleteServiceOffPhotobyId(imgId, UserType, status);
        }

        public int _deleteServiceOffMoviebyId(int imgId, string UserType, int status)
        {
            Add_Modify_DAL dal = new Add_Modify_DAL();
            return dal._deleteServiceOffMoviebyId(imgId, UserType, status);
        }

        public List<RequestDetailViewModel> _getAllServicesPhotoMovie(int serviceOfferId)
        {
            Add_Modify_DAL dal = new Add_Modify_DAL();
            return dal._getAllServicesPhotoMovie(serviceOfferId);
        }

        public int _deleteServiceOfferbyId(int serviceOfferId, int status, string UserType)
        {
            Add_Modify_DAL dal = new Add_Modify_DAL();
            return dal._deleteServiceOfferbyId(serviceOfferId, status, UserType);
        }

        /// <summary>
        /// Returns the DAL's string reply rather than an int like the other delete calls.
        /// </summary>
        public string cancelServiceRequestById(int Request_History_ID)
        {
            Add_Modify_DAL dal = new Add_Modify_DAL();
            return dal.cancelServiceRequestById(Request_History_ID);
        }
    }
}
