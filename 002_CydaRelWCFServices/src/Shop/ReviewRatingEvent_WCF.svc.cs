/*
 * Exposes product reviews, ratings and likes over WCF. Each method except the empty DoWork creates
 * a new ReviewRatingEvent_DAL, forwards its arguments and returns the DAL's result. The average
 * rating is therefore computed by the DAL, not here.
 */
using CydaRel.DataAccessLayer.Shop;
using ViewModels.Products;
using System.Collections.Generic;
using System.ServiceModel;

namespace CydaRel.WCFServices.Shop
{ 
    public class ReviewRatingEvent_WCF : IReviewRatingEvent_WCF
    {
        public void DoWork()
        {
        }

        public string _submit_Product_ReviewRating(ReviewRatingViewModel data)
        {
            ReviewRatingEvent_DAL dal = new ReviewRatingEvent_DAL();
            return dal._submit_Product_ReviewRating(data);
        }

        public List<ReviewRatingViewModel> _get_ReviewRatingByProductId(int productId)
        {
            ReviewRatingEvent_DAL dal = new ReviewRatingEvent_DAL();
            return dal._get_ReviewRatingByProductId(productId);
        }

        /// <summary>
        /// Returns the double as given by the DAL; no rounding is applied at this layer.
        /// </summary>
        public double _get_average_rating(int productId)
        {
            ReviewRatingEvent_DAL dal = new ReviewRatingEvent_DAL();
            return dal._get_average_rating(productId);
        }

        public string _addProductLike(ReviewRatingViewModel data)
        {
            ReviewRatingEvent_DAL dal = new ReviewRatingEvent_DAL();
            return dal._addProductLike(data);
        }

        /// <summary>
        /// Takes MemId as well as productId, and returns the total as a string.
        /// </summary>
        public string getTotalLikeByProdId(int productId, int MemId)
        {
            ReviewRatingEvent_DAL dal = new ReviewRatingEvent_DAL();
            return dal.getTotalLikeByProdId(productId, MemId);
        }
    }
}
