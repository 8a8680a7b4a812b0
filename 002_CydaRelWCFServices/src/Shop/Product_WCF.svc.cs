/*
 * Exposes product catalogue reads for the shop over WCF. The calls narrow from a product to its
 * colours, then to the sizes for a colour, then to the quantity and price for a colour and size.
 * Each method except the empty DoWork makes a new Product_DAL and returns its result unchanged.
 */
using CydaRel.DataAccessLayer.Shop;
using ViewModels.Commans;
using ViewModels.Products;
using System.Collections.Generic;
using System.ServiceModel;

namespace CydaRel.WCFServices.Shop
{ 
    public class Product_WCF : IProduct_WCF
    {
        public void DoWork()
        {
        }

        public ProductViewModels _GetProductDetailById(int id)
        {
            Product_DAL dal = new Product_DAL();
            return dal._GetProductDetailById(id);
        }

        public List<ProductViewModels> _get_featured_products()
        {
            Product_DAL dal = new Product_DAL();
            return dal._get_featured_products();
        }

        /// <summary>
        /// ctype and sortBy are strings passed through without checks, so their accepted values are
        /// set by the DAL.
        /// </summary>
        public List<ProductViewModels> _getProductByCategory(int catId, string ctype, string sortBy)
        {
            Product_DAL dal = new Product_DAL();
            return dal._getProductByCategory(catId, ctype, sortBy);
        }

        public List<ColorsViewModel> _get_product_color_details(int productId)
        {
            Product_DAL dal = new Product_DAL();
            return dal._get_product_color_details(productId);
        }

        /// <summary>
        /// Sizes are looked up per colour, so the caller needs a ColorId first, for example one
        /// from _get_product_color_details.
        /// </summary>
        public List<SizeViewModel> _get_product_Size_details(int productId, int ColorId)
        {
            Product_DAL dal = new Product_DAL();
            return dal._get_product_Size_details(productId,ColorId);
        }

        /// <summary>
        /// Quantity comes back as a string, not a number, as produced by the DAL.
        /// </summary>
        public string _getProductQuanitity(int productId, int ColorId, int SizeId)
        {
            Product_DAL dal = new Product_DAL();
            return dal._getProductQuanitity(productId, ColorId,SizeId);
        }

        /// <summary>
        /// Takes the same product, colour and size triple as _getProductQuanitity, but returns a
        /// ProductViewModels.
        /// </summary>
        public ProductViewModels _get_product_price_details(int productId, int colorId, int sizeId)
        {
            Product_DAL dal = new Product_DAL();
            return dal._get_product_price_details(productId, colorId, sizeId);
        }
    }
}
