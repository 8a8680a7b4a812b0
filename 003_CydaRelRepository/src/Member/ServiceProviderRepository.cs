/*
 * Service provider records: one provider by member id, a filtered paged list, saving a provider's
 * details and three availability settings. Every method forwards to a new ServiceProvider_WCF
 * instance and returns its result unchanged.
 */
using System.Collections.Generic;
using CydaRel.WCFServices.Member;

namespace CydaRel.Repository.Member
{
    public class ServiceProviderRepository
    {
        /// <summary>
        /// userType defaults to an empty string, which is forwarded as is. A single view model is
        /// returned, not a list.
        /// </summary>
        public ViewModels.ServiceProviderViewModel getServiceProviderByMemId(int userId, string userType="")
        {
            return new ServiceProvider_WCF().getServiceProviderByMemId(userId,userType);
        }
        /// <summary>
        /// status and emailConfirm are ints forwarded with the paging and search values, so the
        /// filter rules live in the WCF call.
        /// </summary>
        public List<ViewModels.ServiceProviderViewModel> getAllServiceProviderRecord(int page, int pagesize, string searchKey, int status, int emailConfirm)
        {
            return new ServiceProvider_WCF().getAllServiceProviderRecord(page,pagesize,searchKey,status,emailConfirm);
        }

        /// <summary>
        /// All sixteen arguments are forwarded in the same order. ServiceProvider_Password is
        /// optional and defaults to an empty string.
        /// </summary>
        public int addServiceProvider(int userId, int ServiceProvider_ID, string ServiceProvider_Name, string ServiceProvider_Address, int Mem_CountryID, int Mem_StateID, int Mem_CityID, string ServiceProvider_Zip, string ServiceProvider_Tel, string ServiceProvider_Fax, int Mem_IndustryId, int BusTypeId, int CommunityId, string ServiceProvider_Email, string ServiceProvider_UserName, string ServiceProvider_Password = "")
        {
            return new ServiceProvider_WCF().addServiceProvider(userId, ServiceProvider_ID, ServiceProvider_Name, ServiceProvider_Address, Mem_CountryID, Mem_StateID, Mem_CityID, ServiceProvider_Zip, ServiceProvider_Tel, ServiceProvider_Fax, Mem_IndustryId, BusTypeId, CommunityId, ServiceProvider_Email, ServiceProvider_UserName, ServiceProvider_Password);
        }

        /// <summary>
        /// Takes only the provider id; nothing else is sent for this setting.
        /// </summary>
        public int _serAvailable24x7(int ServiceProvider_ID)
        {
            return new ServiceProvider_WCF()._serAvailable24x7(ServiceProvider_ID);
        }

        /// <summary>
        /// weekDetail here and duration in the next method are strings passed through unparsed.
        /// </summary>
        public int _serAvailableDays(int ServiceProvider_ID, string weekDetail)
        {
            return new ServiceProvider_WCF()._serAvailableDays(ServiceProvider_ID, weekDetail);
        }

        public int _serAvailableDuring(int ServiceProvider_ID, string duration)
        {
            return new ServiceProvider_WCF()._serAvailableDuring(ServiceProvider_ID, duration);
        }



    }
}
