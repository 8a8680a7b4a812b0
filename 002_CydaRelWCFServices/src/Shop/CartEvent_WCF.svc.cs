/*
 * Exposes shopping cart, wishlist and billing address operations for a member over WCF. Each
 * method except the empty DoWork builds a fresh CartEvent_DAL, passes its arguments on and returns
 * the result. Cart and wishlist state therefore lives behind the DAL, not in this class.
 */
using CydaRel.DataAccessLayer.Shop;
using ViewModels.Products;
using System.Collections.Generic;
using System.ServiceModel;

namespace CydaRel.WCFServices.Shop
{ 
    public class CartEvent_WCF : ICartEvent_WCF
    {
        public void DoWork()
        {
        }

        public string _addProductInCart(int MemId, CartViewModel data)
        {
            CartEvent_DAL dal = new CartEvent_DAL();
            return dal._addProductInCart(MemId, data);
        }

        public List<CartViewModel> _getCartProducts(int MemId)
        {
            CartEvent_DAL dal = new CartEvent_DAL();
            return dal._getCartProducts(MemId);
        }

        /// <summary>
        /// Returns the count as a string, not an int, exactly as the DAL produced it.
        /// </summary>
        public string _getWishlistProductsCount(int UserId)
        {
            CartEvent_DAL dal = new CartEvent_DAL();
            return dal._getWishlistProductsCount(UserId);
        }

        public List<ProductViewModels> _getWishlistProducts(int UserId)
        {
            CartEvent_DAL dal = new CartEvent_DAL();
            return dal._getWishlistProducts(UserId);
        }

        public string _addProductInWishlist(int MemId, int productId)
        {
            CartEvent_DAL dal = new CartEvent_DAL();
            return dal._addProductInWishlist(MemId, productId);
        }

        /// <summary>
        /// addressId is forwarded with UserId, and the result is a list even when a single address
        /// id is given.
        /// </summary>
        public List<BillingAddressViewModel> _user_billing_address(int UserId, int addressId)
        {
            CartEvent_DAL dal = new CartEvent_DAL();
            return dal._user_billing_address(UserId, addressId);
        }

        public string _addBillingAddress(BillingAddressViewModel data)
        {
            CartEvent_DAL dal = new CartEvent_DAL();
            return dal._addBillingAddress(data);
        }

        /// <summary>
        /// Takes UserId as well as CartId, and both go to the DAL in that order.
        /// </summary>
        public string _removeCartProduct(int UserId, int CartId)
        {
            CartEvent_DAL dal = new CartEvent_DAL();
            return dal._removeCartProduct(UserId, CartId);
        }
    }
}
