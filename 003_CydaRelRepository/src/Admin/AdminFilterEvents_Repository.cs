/*
 * Admin-side filter operations. Each method creates a fresh AdminFilterEvents_WCF instance and
 * returns its result unchanged. No state is kept between calls, so the methods can be called in
 * any order.
 */
using CydaRel.WCFServices.Admin;using System;
using System.Collections.Generic;

namespace CydaRel.Repository.Admin
{
    public class AdminFilterEvents_Repository
    {
        public string _AddFilterName(ViewModels.Products.FilterNameViewModel data)
        {
            return new AdminFilterEvents_WCF()._AddFilterName(data);
        }

        public List<ViewModels.Products.FilterNameViewModel> _getAllFilterName()
        {
            return new AdminFilterEvents_WCF()._getAllFilterName();
        }

        /// <summary>
        /// Both ids are forwarded as given and in the same order. This layer applies no filtering
        /// of its own.
        /// </summary>
        public List<ViewModels.Products.FilterNameViewModel> _getFilterDropdown(int CategoryId, int SubCatId)
        {
            return new AdminFilterEvents_WCF()._getFilterDropdown(CategoryId,SubCatId);
        }

        public List<ViewModels.Products.FilterValuesViewModel> getFilterValues(int FitlerId)
        {
            return new AdminFilterEvents_WCF().getFilterValues(FitlerId);
        }
        /// <summary>
        /// The view model passes across whole, and the string result comes back as is.
        /// </summary>
        public string addFilterValues(ViewModels.Products.FilterValuesViewModel data)
        {
            return new AdminFilterEvents_WCF().addFilterValues(data);
        }
    }
}
