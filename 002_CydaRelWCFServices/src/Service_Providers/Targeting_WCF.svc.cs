/*
 * Exposes market-targeting operations for service providers over WCF. They read and write a
 * target's basic info, attach or remove service offers, locations and groups, and update its
 * demographic settings and panel visibility. Each method creates a new Targeting_DAL, forwards its
 * arguments in order and returns the DAL's answer. The target id sent by the caller is therefore
 * the only thing linking one call to the next. Most methods also take the service provider's id
 * alongside the target id.
 */
using CydaRel.DataAccessLayer.Service_Provider;
using ViewModels;
using ViewModels.Commans;
using System.Collections.Generic;
using System.ServiceModel;

namespace CydaRel.WCFServices.Service_Providers
{ 
    public class Targeting_WCF : ITargeting_WCF
    {


        public List<RequestDetailViewModel> getServicesOfferTitle(int CatId, int ServiceProviderId, string Keywords)
        {
            Targeting_DAL dal = new Targeting_DAL();
            return dal.getServicesOfferTitle(CatId, ServiceProviderId, Keywords);
        }

        /// <summary>
        /// searchType is a free string passed through, so which kinds of location it selects is set
        /// by the DAL.
        /// </summary>
        public List<SearchLocationViewModel> getLocations(int ServiceProviderId, string Keywords, string searchType)
        {
            Targeting_DAL dal = new Targeting_DAL();
            return dal.getLocations(ServiceProviderId, Keywords, searchType);
        }

        /// <summary>
        /// Takes no provider id, unlike most methods here; only Keywords and targetId reach the
        /// DAL.
        /// </summary>
        public List<GroupViewModel> getGroupForTargeting(string Keywords, int targetId)
        {
            Targeting_DAL dal = new Targeting_DAL();
            return dal.getGroupForTargeting(Keywords, targetId);
        }

        public MarketTargetViewModel getGroupBasicInfo(int targetId, int ServiceProviderId)
        {
            Targeting_DAL dal = new Targeting_DAL();
            return dal.getGroupBasicInfo(targetId, ServiceProviderId);
        }

        /// <summary>
        /// Paged: page, pageSize and searchKey reach the DAL unchanged, with no range checks at
        /// this layer.
        /// </summary>
        public List<MarketTargetViewModel> _getAllTargetsByServiceProviderId(int id, int page, int pageSize, string searchKey)
        {
            Targeting_DAL dal = new Targeting_DAL();
            return dal._getAllTargetsByServiceProviderId(id, page, pageSize, searchKey);
        }


        /// <summary>
        /// Takes a targetId along with the title and description. Whether a given id leads to a new
        /// or an updated target is decided in the DAL.
        /// </summary>
        public string addTargetBasicInfo(int targetId, string title, string description, int ServiceProviderId)
        {
            Targeting_DAL dal = new Targeting_DAL();
            return dal.addTargetBasicInfo(targetId, title, description, ServiceProviderId);
        }

        /// <summary>
        /// ServiceOfferIds arrives as one string and is not split or checked here, so its format
        /// must match what Targeting_DAL expects. includeStatus travels with it as given.
        /// </summary>
        public string addTargetServiceOffers(int targetId, int CatId, int includeStatus, string ServiceOfferIds, int ServiceProviderId)
        {
            Targeting_DAL dal = new Targeting_DAL();
            return dal.addTargetServiceOffers(targetId, CatId, includeStatus, ServiceOfferIds, ServiceProviderId);
        }

        public string _removeTargetedOfferedItem(int targetId, int ServicOfferId, int ServiceProviderId)
        {

            Targeting_DAL dal = new Targeting_DAL();
            return dal._removeTargetedOfferedItem(targetId, ServicOfferId, ServiceProviderId);
        }

        public List<MarketTargetViewModel> _getTargetedOfferedServices(int targetId, int ServiceProvider_ID)
        {
            Targeting_DAL dal = new Targeting_DAL();
            return dal._getTargetedOfferedServices(targetId, ServiceProvider_ID);
        }

        /// <summary>
        /// LocationDetail and locationRadius are both strings, so the radius is not parsed or
        /// range-checked before it reaches the DAL.
        /// </summary>
        public string addTargetLocation(int targetId, int CatId, string LocationDetail,string locationRadius, int ServiceProviderId)
        {
            Targeting_DAL dal = new Targeting_DAL();
            return dal.addTargetLocation(targetId, CatId, LocationDetail, locationRadius, ServiceProviderId);
        }

        /// <summary>
        /// Although the name matches addTargetBasicInfo, this call sends gender, martStatus and
        /// ageRange rather than a title and description. ageRange is a string passed on without
        /// parsing.
        /// </summary>
        public string updateTargetBasicInfo(int targetId, int gender, int martStatus, string ageRange, int ServiceProviderId)
        {
            Targeting_DAL dal = new Targeting_DAL();
            return dal.updateTargetBasicInfo(targetId, gender, martStatus, ageRange, ServiceProviderId);
        }

        /// <summary>
        /// GroupIds, like ServiceOfferIds, is a single string forwarded untouched along with
        /// includeStatus.
        /// </summary>
        public string addTargetedGroups(int targetId, int includeStatus, string GroupIds, int ServiceProviderId)
        {
            Targeting_DAL dal = new Targeting_DAL();
            return dal.addTargetedGroups(targetId, includeStatus, GroupIds, ServiceProviderId);
        }

        public string _removeTargetedGroup(int targetId, int GroupId,int ServiceProviderId)
        {
            Targeting_DAL dal = new Targeting_DAL();
            return dal._removeTargetedGroup(targetId, GroupId, ServiceProviderId);
        }

        /// <summary>
        /// Both LocationId and LocationType are forwarded to the DAL; neither is checked here.
        /// </summary>
        public string _removeTargetedLocation(int targetId, int LocationId,int LocationType, int ServiceProviderId)
        {
            Targeting_DAL dal = new Targeting_DAL();
            return dal._removeTargetedLocation(targetId, LocationId, LocationType, ServiceProviderId);
        }

        public List<GroupViewModel> _getTargetedGroups(int targetId, int ServiceProvider_ID)
        {
            Targeting_DAL dal = new Targeting_DAL();
            return dal._getTargetedGroups(targetId, ServiceProvider_ID);
        }

        public List<SearchLocationViewModel> _getTargetedLocations(int targetId, int ServiceProvider_ID)
        {
            Targeting_DAL dal = new Targeting_DAL();
            return dal._getTargetedLocations(targetId, ServiceProvider_ID);
        }

        /// <summary>
        /// ShowOn is forwarded as an int with no range check, so any value reaches the DAL.
        /// </summary>
        public string updateTargetingPanelStatus(int targetId, int ShowOn, int ServiceProviderId)
        {
            Targeting_DAL dal = new Targeting_DAL();
            return dal.updateTargetingPanelStatus(targetId, ShowOn, ServiceProviderId);
        }
    }
}
