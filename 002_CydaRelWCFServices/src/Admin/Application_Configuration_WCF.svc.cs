/*
 * Serves admin reference data: countries, states, cities, industries, service types, communities,
 * business types, sub-categories, their items and item attributes. Every method builds a new
 * Application_Configuration_DAL, forwards its arguments unchanged and returns the reply. No state
 * is held between calls, and no method depends on another being called first.
 */
using CydaRel.DataAccessLayer.Admin;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ViewModels;
using ViewModels.Commans;

namespace CydaRel.WCFServices.Admin
{
    public class Application_Configuration_WCF : IApplication_Configuration_WCF
    {
        public int _add_new_country(int countryId, string countryName)
        {
            
            return new Application_Configuration_DAL()._add_new_country(countryId,countryName);
        }

        /// <summary>
        /// No validation happens here: page, pageSize and searchKey reach the data layer as given,
        /// so zero, negative or null values are handled there or not at all.
        /// </summary>
        public List<CountryViewModel> getAllCountries(int page, int pageSize, String searchKey)
        {
            return new Application_Configuration_DAL().getAllCountries(page, pageSize, searchKey);
        }

        public string _remove_country(int countryId)
        {
            return new Application_Configuration_DAL()._remove_country(countryId);
        }

        public int _add_new_state(int stateId, int countryId, String stateName)
        {
            
            return new Application_Configuration_DAL()._add_new_state(stateId, countryId, stateName);
        }

        /// <summary>
        /// Uses the same paging trio as getAllCountries, with the owning countryId appended as the
        /// fourth argument.
        /// </summary>
        public List<StateProvinceViewModel> getAllStates(int page, int pageSize, String searchKey, int countryId)
        {
            return new Application_Configuration_DAL().getAllStates(page, pageSize, searchKey, countryId);
        }

        public string _remove_state(int stateId)
        {
            return new Application_Configuration_DAL()._remove_state(stateId);

        }

        /// <summary>
        /// Lists cities within one state, chosen by stateId after the paging arguments.
        /// </summary>
        public List<CityViewModel> getAllCities(int page, int pageSize, String searchKey, int stateId)
        {
           return new Application_Configuration_DAL().getAllCities(page, pageSize, searchKey, stateId);

        }

        public int _add_new_city(int cityId, int Mem_StateID, string cityName)
        {
            return new Application_Configuration_DAL()._add_new_city(cityId, Mem_StateID, cityName);
        }

        public List<IndustryViewModel> getAllIndustries(int page, int pageSize, String searchKey)
        {
            return new Application_Configuration_DAL().getAllIndustries(page, pageSize, searchKey);

        }

        public int _add_new_industry(int industryId, String industryName)
        {
            return new Application_Configuration_DAL()._add_new_industry(industryId, industryName);
        }

        /// <summary>
        /// Unlike the paged lists, this takes no page or pageSize; it narrows only by a service
        /// type id and a search key.
        /// </summary>
        public List<ServiceTypeViewModel> getAllServiceType(int serTypeId,String searchKey)
        {
            return new Application_Configuration_DAL().getAllServiceType(serTypeId, searchKey);
        }

        /// <summary>
        /// All five arguments, including the admin id and the parent category text, go to the data
        /// layer in the order they arrive.
        /// </summary>
        public int _add_serviceType(int serviceTypepId, int AdminId,int ServiceCatId, String parentCategory, string serviceTypeName)
        {
            return new Application_Configuration_DAL()._add_serviceType(serviceTypepId, AdminId, ServiceCatId, parentCategory, serviceTypeName);
        }

        /// <summary>
        /// Returns the data layer's string reply; Status is supplied by the caller and passed along
        /// with the id and category type.
        /// </summary>
        public String _remove_serviceType(int serviceTypepId,string CategoryType,int Status)
        {
            return new Application_Configuration_DAL()._remove_serviceType(serviceTypepId, CategoryType,Status);
        }

        public List<BusinessCommunityViewModel> getAllCommunities(int page, int pageSize, string searchKey)
        {
            return new Application_Configuration_DAL().getAllCommunities(page, pageSize, searchKey);
        }

        /// <summary>
        /// This signature takes pageSize before page, the reverse of the other list methods, while
        /// the call below passes them in page, pageSize order. A caller who passes positional
        /// values in the usual page-first order gets them swapped, for example page 2 with size 20
        /// becomes page 20 with size 2.
        /// </summary>
        public List<BusinessTypeViewModel> getAllBusinesses(int pageSize, int page, String searchKey, int IndustryId)
        {
            return new Application_Configuration_DAL().getAllBusinesses(page, pageSize, searchKey, IndustryId);
        }

        public int _add_businessType(int businessId, int AdminId, int IndustryId, String BusinessName)
        {
            return new Application_Configuration_DAL()._add_businessType(businessId, AdminId, IndustryId, BusinessName);
        }
        public int _add_community(int communityId, int AdminId, String communityName)
        {
            return new Application_Configuration_DAL()._add_community(communityId, AdminId, communityName);
        }
        /// <summary>
        /// Returns a string from the data layer, whereas the add methods above return an int.
        /// </summary>
        public string add_new_Sub_Category(int ServiceTypeById, int SubCatId, string subCatName)
        {
            return new Application_Configuration_DAL().add_new_Sub_Category(ServiceTypeById, SubCatId, subCatName);
        }

        /// <summary>
        /// Sub-categories, their items and item attributes are each fetched by one parent id
        /// (CatId, subcatId, ItemId), and the first two are also filtered by a search key.
        /// </summary>
        public List<SubCategoryViewModel> getAllSubCategory(int CatId, string searchKey)
        {
            return new Application_Configuration_DAL().getAllSubCategory(CatId, searchKey);
        }

        public List<Sub_Category_ItemsViewModels> _get_sub_category_items(int subcatId, string searchKey)
        {
            return new Application_Configuration_DAL()._get_sub_category_items(subcatId, searchKey);
        }

        public List<AttributesViewModel> _getAttributesList(int ItemId)
        {
            return new Application_Configuration_DAL()._getAttributesList(ItemId);
        }
    }
}
