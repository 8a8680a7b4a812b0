/*
 * Exposes filter-name and filter-value reads and writes by forwarding each call unchanged to a new
 * AdminFilterEvents_DAL and returning its result. The class holds no fields, so calls share no
 * state and need no particular order. Only DoWork belongs to IAdminFilterEvents_WCF, so the other
 * public methods are not operations of that contract.
 */
using CydaRel.DataAccessLayer.Admin;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ViewModels;
using ViewModels.Products;

namespace CydaRel.WCFServices.Admin
{
    public class AdminFilterEvents_WCF : IAdminFilterEvents_WCF
    {
        /// <summary>
        /// Empty body; it only satisfies the contract's single operation.
        /// </summary>
        public void DoWork()
        {
        }

        public String _AddFilterName(FilterNameViewModel data)
        {
            return new AdminFilterEvents_DAL()._AddFilterName(data);
        }

        public List<FilterNameViewModel> _getAllFilterName()
        {
            return new AdminFilterEvents_DAL()._getAllFilterName();
        }

        public List<FilterNameViewModel> _getFilterDropdown(int CategoryId, int SubCatId)
        {
            return new AdminFilterEvents_DAL()._getFilterDropdown(CategoryId, SubCatId);
        }

        public List<FilterValuesViewModel> getFilterValues(int FilterId)
        {
            return new AdminFilterEvents_DAL().getFilterValues(FilterId);
        }

        public string addFilterValues(FilterValuesViewModel data)
        {
            return new AdminFilterEvents_DAL().addFilterValues(data);
        }
    }
}
