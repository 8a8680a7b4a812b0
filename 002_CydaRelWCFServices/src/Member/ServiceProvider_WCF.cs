/*
 * Handles service-provider profile lookup, listing, creation and availability settings. Each call
 * gets a fresh ServiceProvider_Member instance, and its result is returned unchanged. The three
 * availability methods each take a provider id, and two of them also take a schedule string:
 * weekDetail or duration.
 */
using CydaRel.DataAccessLayer.Member;
using System.Collections.Generic;
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Member
{
    public class ServiceProvider_WCF : IServiceProvider_WCF
    {
        public ServiceProviderViewModel getServiceProviderByMemId(int userId, string userType)
        {
            return new ServiceProvider_Member().getServiceProviderByMemId(userId, userType);
        }
        /// <summary>
        /// Paging, the search key and the status and emailConfirm ints are forwarded without
        /// validation.
        /// </summary>
        public List<ServiceProviderViewModel> getAllServiceProviderRecord(int page, int pagesize, string searchKey, int status, int emailConfirm)
        {
            return new ServiceProvider_Member().getAllServiceProviderRecord(page, pagesize, searchKey, status, emailConfirm);
        }

        /// <summary>
        /// Sixteen arguments are forwarded in the same order. Many of them share the int or string
        /// type, so a reordering here or in the data method compiles silently and puts values into
        /// the wrong fields.
        /// </summary>
        public int addServiceProvider(int userId, int ServiceProvider_ID, string ServiceProvider_Name
            , string ServiceProvider_Address, int Mem_CountryID, int Mem_StateID, int Mem_CityID, string ServiceProvider_Zip
            , string ServiceProvider_Tel, string ServiceProvider_Fax, int Mem_IndustryId, int BusTypeId, int CommunityId
            , string ServiceProvider_Email, string ServiceProvider_UserName, string ServiceProvider_Password = "")
        {
            return new ServiceProvider_Member().addServiceProvider(userId, ServiceProvider_ID
                , ServiceProvider_Name, ServiceProvider_Address, Mem_CountryID, Mem_StateID, Mem_CityID, ServiceProvider_Zip
                , ServiceProvider_Tel, ServiceProvider_Fax, Mem_IndustryId, BusTypeId, CommunityId, ServiceProvider_Email, ServiceProvider_UserName, ServiceProvider_Password);
        }
        public int _serAvailable24x7(int ServiceProvider_ID)
        {
            return new ServiceProvider_Member()._serAvailable24x7(ServiceProvider_ID);
        }
        public int _serAvailableDays(int ServiceProvider_ID, string weekDetail)
        {
            return new ServiceProvider_Member()._serAvailableDays(ServiceProvider_ID,weekDetail);
        }
        public int _serAvailableDuring(int ServiceProvider_ID, string duration)
        {
            return new ServiceProvider_Member()._serAvailableDuring(ServiceProvider_ID,duration);
        }

    }
}
