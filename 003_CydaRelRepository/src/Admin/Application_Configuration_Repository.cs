/*
 * Admin upkeep of reference data: countries, states, cities, industries, service types, business
 * types, communities, sub-categories and their items and attributes. Each method builds a new
 * Application_Configuration_WCF object and returns whatever that call returns. Validation, paging
 * and persistence therefore all happen behind that call. The class holds no fields, so nothing
 * carries over between calls and no call order is required.
 */
using CydaRel.WCFServices.Admin;using System;
using System.Collections.Generic;

namespace CydaRel.Repository.Admin
{
    public class Application_Configuration_Repository
    {
        /// <summary>
        /// countryId and countryName reach the WCF call unchanged, and the int result is passed
        /// straight back.
        /// </summary>
        public int _add_new_country(int countryId, string countryName)
        {
            return new Application_Configuration_WCF()._add_new_country(countryId, countryName);
        }

        /// <summary>
        /// page, pageSize and searchKey are forwarded untouched. Any handling of an empty searchKey
        /// or a zero pageSize is not done here.
        /// </summary>
        public List<ViewModels.CountryViewModel> getAllCountries(int page, int pageSize, string searchKey)
        {
            return new Application_Configuration_WCF().getAllCountries(page, pageSize, searchKey);
        }

        public string _remove_country(int countryId)
        {
            return new Application_Configuration_WCF()._remove_country(countryId);
        }

        public string _remove_state(int stateId)
        {
            return new Application_Configuration_WCF()._remove_state(stateId);
        }

        public int _add_new_state(int stateId, int countryId, string stateName)
        {
            return new Application_Configuration_WCF()._add_new_state(stateId, countryId, stateName);
        }

        /// <summary>
        /// Takes the same paging trio as getAllCountries, plus countryId to narrow the list. All
        /// four are forwarded in the order received.
        /// </summary>
        public List<ViewModels.StateProvinceViewModel> getAllStates(int page, int pageSize, string searchKey, int countryId)
        {
            return new Application_Configuration_WCF().getAllStates(page, pageSize, searchKey, countryId);
        }

        /// <summary>
        /// Same pattern as getAllStates, with stateId in place of countryId.
        /// </summary>
        public List<ViewModels.CityViewModel> getAllCities(int page, int pageSize, string searchKey, int stateId)
        {
            return new Application_Configuration_WCF().getAllCities(page, pageSize, searchKey, stateId);
        }

        /// <summary>
        /// The arguments are forwarded positionally, so cityId must come before Mem_StateID and the
        /// name.
        /// </summary>
        public int _add_new_city(int cityId, int Mem_StateID, string cityName)
        {
            return new Application_Configuration_WCF()._add_new_city(cityId, Mem_StateID, cityName);
        }

        public List<ViewModels.IndustryViewModel> getAllIndustries(int page, int pageSize, string searchKey)
        {
            return new Application_Configuration_WCF().getAllIndustries(page, pageSize, searchKey);
        }

        public int _add_new_industry(int industryId, string industryName)
        {
            return new Application_Configuration_WCF()._add_new_industry(industryId, industryName);
        }

        /// <summary>
        /// Unlike the other list methods, this takes no page or pageSize; only serTypeId and
        /// searchKey are forwarded.
        /// </summary>
        public List<ViewModels.ServiceTypeViewModel> getAllServiceType(int serTypeId, string searchKey)
        {
            return new Application_Configuration_WCF().getAllServiceType(serTypeId, searchKey);
        }

        /// <summary>
        /// All five arguments go through in the same order, with parentCategory passed as a string
        /// next to the numeric ServiceCatId.
        /// </summary>
        public int _add_serviceType(int serviceTypepId, int AdminId,int ServiceCatId, string parentCategory, string serviceTypeName)
        {
            return new Application_Configuration_WCF()._add_serviceType(serviceTypepId, AdminId, ServiceCatId, parentCategory, serviceTypeName);
        }


        /// <summary>
        /// Status is passed through rather than fixed here, so the caller decides the value sent.
        /// The string result is returned as is.
        /// </summary>
        public string _remove_serviceType(int serviceTypepId, string CategoryType,int Status)
        {
            return new Application_Configuration_WCF()._remove_serviceType(serviceTypepId, CategoryType, Status);
        }


        public List<ViewModels.BusinessCommunityViewModel> getAllCommunities(int page, int pageSize, string searchKey)
        {
            return new Application_Configuration_WCF().getAllCommunities(page, pageSize, searchKey);
        }

        /// <summary>
        /// Callers pass pageSize before page, but the WCF call receives page first. For example,
        /// getAllBusinesses(20, 3, "", 5) sends page 3 and pageSize 20.
        /// </summary>
        public List<ViewModels.BusinessTypeViewModel> getAllBusinesses(int pageSize, int page, string searchKey, int IndustryId)
        {
            return new Application_Configuration_WCF().getAllBusinesses(page,pageSize, searchKey,IndustryId);
        }

        public int _add_businessType(int businessId, int AdminId, int IndustryId, string BusinessName)
        {
            return new Application_Configuration_WCF()._add_businessType(businessId, AdminId, IndustryId, BusinessName);
        }

        public int _add_community(int communityId, int AdminId, string communityName)
        {
            return new Application_Configuration_WCF()._add_community(communityId, AdminId, communityName);
            
        }

        /// <summary>
        /// Returns the string result of the WCF call directly to the caller.
        /// </summary>
        public string add_new_Sub_Category(int ServiceTypeById,int SubCatId, string subCatName)
        {
            return new Application_Configuration_WCF().add_new_Sub_Category(ServiceTypeById,SubCatId, subCatName);
        }

        public List<ViewModels.SubCategoryViewModel> getAllSubCategory(int CatId, string searchKey)
        {
            return new Application_Configuration_WCF().getAllSubCategory(CatId, searchKey);
        }

        /// <summary>
        /// Returns Commans item models for one sub-category, filtered only by whatever the WCF call
        /// does with searchKey.
        /// </summary>
        public List<ViewModels.Commans.Sub_Category_ItemsViewModels> _get_sub_category_items(int subcatId, string searchKey)
        {
            return new Application_Configuration_WCF()._get_sub_category_items(subcatId,searchKey);
        }

        public List<ViewModels.Commans.AttributesViewModel> _getAttributesList(int ItemId)
        {
            return new Application_Configuration_WCF()._getAttributesList(ItemId);
        }
    }
}
