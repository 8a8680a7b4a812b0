/*
 * Exposes a keyword product search over WCF. A new AdvanceSearchEvents_DAL receives the keywords
 * and sort order unchanged and returns the product list.
 */
using CydaRel.DataAccessLayer.Shop;
using ViewModels.Products;
using System.Collections.Generic;
using System.ServiceModel;

namespace CydaRel.WCFServices.Shop
{ 
    public class AdvanceSearchEvents_WCF : IAdvanceSearchEvents_WCF
    {
        public void DoWork()
        {
        }

        public List<ProductViewModels> _getProductByKeword(string keywords, string sortBy)
        {
            AdvanceSearchEvents_DAL dal = new AdvanceSearchEvents_DAL();
            return dal._getProductByKeword(keywords, sortBy);
        }
    }
}
