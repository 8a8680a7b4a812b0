/*
 * Fetches the product category list by creating a CategoryEvent_WCF instance and returning its
 * list unchanged.
 */
using CydaRel.WCFServices.Common;using System;
using System.Collections.Generic;
using WCFServices = CydaRel.WCFServices;

namespace CydaRel.Repository.Comman
{
    public class CategoryEvents_Repository  
    {
        public List<ViewModels.Commans.CategoryViewModel> _getProductCategory()
        {
            return new CategoryEvent_WCF()._getProductCategory();
        }
    }
}
