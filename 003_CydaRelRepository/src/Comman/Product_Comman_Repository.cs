/*
 * Reads product lookup data from a new Product_Comman_WCF instance: colors, sizes, attributes, the
 * colors of one product and the category dropdown. Each list is returned unchanged.
 */
using CydaRel.WCFServices.Common;using System;
using System.Collections.Generic;
using WCFServices= CydaRel.WCFServices;


namespace CydaRel.Repository.Comman
{
    public class Product_Comman_Repository
    {
        public List<ViewModels.Commans.ColorsViewModel> _getColorsList()
        {
            return new Product_Comman_WCF()._getColorsList();
        }

        public List<ViewModels.Commans.SizeViewModel> _getSizeList()
        {
            return new Product_Comman_WCF()._getSizeList();
        }

        public List<ViewModels.Commans.AttributesViewModel> _getAttributesList()
        {
            return new Product_Comman_WCF()._getAttributesList();
        }

        /// <summary>
        /// productId is the only argument and is forwarded as given.
        /// </summary>
        public List<ViewModels.Commans.ColorsViewModel> _getProductColorByPrId(int productId)
        {
            return new Product_Comman_WCF()._getProductColorByPrId(productId);
        }

        /// <summary>
        /// Returns ServiceTypeViewModel items, the same type the admin service-type list uses,
        /// rather than a Commans category model.
        /// </summary>
        public List<ViewModels.ServiceTypeViewModel> _getCategroyDropDown()
        {
            return new Product_Comman_WCF()._getCategroyDropDown();
        }
    }
}
