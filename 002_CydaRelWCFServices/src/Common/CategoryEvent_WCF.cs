/*
 * Returns product categories by creating a CategoryEvent_DAL for each call and passing its list
 * back unchanged.
 */
using CydaRel.DataAccessLayer.Comman;
using System.Collections.Generic;
using System.ServiceModel;
using ViewModels.Commans;

namespace CydaRel.WCFServices.Common
{
    public class CategoryEvent_WCF : ICategoryEvent_WCF
    {
        public void DoWork()
        {
        }

        public List<CategoryViewModel> _getProductCategory()
        {
            return new CategoryEvent_DAL()._getProductCategory();
        }

    }
}
