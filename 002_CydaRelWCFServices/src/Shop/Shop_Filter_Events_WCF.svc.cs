/*
 * Exposes shop filter lookups over WCF: first the filters for a category, then the values of one
 * filter. Each lookup goes through a fresh Shop_Filter_Events_DAL.
 */
using CydaRel.DataAccessLayer.Shop;
using ViewModels.Products;
using System.Collections.Generic;
using System.ServiceModel;

namespace CydaRel.WCFServices.Shop
{ 
    public class Shop_Filter_Events_WCF : IShop_Filter_Events_WCF
    {
        public void DoWork()
        {
        }

        public List<FilterNameViewModel> _getFilterByCategory(int CategoryId, string ctype)
        {
            Shop_Filter_Events_DAL dal = new Shop_Filter_Events_DAL();
            return dal._getFilterByCategory(CategoryId, ctype);
        }

        /// <summary>
        /// Needs a FilterId, such as one returned by _getFilterByCategory, plus the same CategoryId
        /// and ctype pair.
        /// </summary>
        public List<FilterValuesViewModel> _getFilterValuesByCategory(int FilterId, int CategoryId, string ctype)
        {
            Shop_Filter_Events_DAL dal = new Shop_Filter_Events_DAL();
            return dal._getFilterValuesByCategory(FilterId, CategoryId, ctype);
        }
    }
}
