/*
 * Serves the color, size, attribute and category lists used for products, plus the colors linked
 * to one product id. Each method makes its own Product_Comman_DAL and returns that object's list
 * as is, with no caching between calls.
 */
using CydaRel.DataAccessLayer.Comman;
using System.Collections.Generic;
using System.ServiceModel;
using ViewModels;
using ViewModels.Commans;

namespace CydaRel.WCFServices.Common
{
    public class Product_Comman_WCF : IProduct_Comman_WCF
    {
        public void DoWork()
        {
        }

        public List<ColorsViewModel> _getColorsList()
        {
            return new Product_Comman_DAL()._getColorsList();
        }

        public List<SizeViewModel> _getSizeList()
        {
            return new Product_Comman_DAL()._getSizeList();
        }

        public List<AttributesViewModel> _getAttributesList()
        {
            return new Product_Comman_DAL()._getAttributesList();
        }

        public List<ColorsViewModel> _getProductColorByPrId(int productId)
        {
            return new Product_Comman_DAL()._getProductColorByPrId(productId);
        }
        /// <summary>
        /// Returns ServiceTypeViewModel items rather than CategoryViewModel, so callers binding a
        /// dropdown get rows shaped as service types.
        /// </summary>
        public List<ServiceTypeViewModel> _getCategroyDropDown()
        {
            return new Product_Comman_DAL()._getCategroyDropDown();
        }
    }
}
