/*
 * Records and reads product reviews, ratings and likes by calling the shop.Rating_Events procedure
 * through the project's DapperORM helper, with a @command text choosing the action and product and
 * member ids as parameters. Each method builds its own DynamicParameters, so calls share no state.
 * Failures come back as an exception message, null or 0, except in getTotalLikeByProdId, which
 * rethrows.
 */
using CydaRel.DataAccessLayer.Dapper;
using Dapper;
using ViewModels.Products;
using System;
using System.Collections.Generic;

namespace CydaRel.DataAccessLayer.Shop
{
    public class ReviewRatingEvent_DAL
    {
        /// <summary>
        /// Sends the rating value, comment and member with the product id, and returns the
        /// procedure's int result as text, or the exception message if the call fails.
        /// </summary>
        public string _submit_Product_ReviewRating(ReviewRatingViewModel data)
        {
            try
            {
                DynamicParameters _params = new DynamicParameters();
                _params.Add("@ProductId", data.Product_Id);
                _params.Add("@RatingValue", data.Product_Rating);
                _params.Add("@comment", data.Product_Comment);
                _params.Add("@MemberId", data.MemberId);
                _params.Add("@command", "_addProductRating");
                int ret_ = DapperORM.ReturnSingleValue<int>("shop.Rating_Events", _params);
                return ret_.ToString();
            }
            catch (Exception ex)
            {

                return ex.Message;
            }
        }


        /// <summary>
        /// Returns the product's reviews mapped by DapperORM onto ReviewRatingViewModel, or null on
        /// failure.
        /// </summary>
        public List<ReviewRatingViewModel> _get_ReviewRatingByProductId(int productId)
        {
            try
            {
                DynamicParameters _params = new DynamicParameters();
                _params.Add("@ProductId", productId);
                _params.Add("@command", "_getProductReviewsRating");
                var list = DapperORM.ReturnListType<ReviewRatingViewModel>("shop.Rating_Events", _params);
                return list;
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// Any exception yields 0, which reads the same as a product whose average rating is 0.
        /// </summary>
        public double _get_average_rating(int productId)
        {
            try
            {
                DynamicParameters _params = new DynamicParameters();
                _params.Add("@ProductId", productId);
                _params.Add("@command", "_getAVGRatingByProductId");
                var list = DapperORM.ReturnSingleValue<double>("shop.Rating_Events", _params);
                return list;
            }
            catch (Exception ex)
            {

                return 0;
            }
        }
        public string _addProductLike(ReviewRatingViewModel data)
        {
            try
            {
                DynamicParameters _params = new DynamicParameters();
                _params.Add("@ProductId", data.Product_Id);
                _params.Add("@MemberId", data.MemberId);
                _params.Add("@command", "_addProductLikeByMem");
                int ret_ = DapperORM.ReturnSingleValue<int>("shop.Rating_Events", _params);
                return ret_.ToString();
            }
            catch (Exception ex)
            {

                return ex.Message;
            }
        }

        /// <summary>
        /// Sends both the product and member ids and returns the helper's string. Unlike the other
        /// methods here, it lets any exception reach the caller, and the bare throw keeps the
        /// original stack trace.
        /// </summary>
        public string getTotalLikeByProdId(int productId, int MemId)
        {
            try
            {
                DynamicParameters _params = new DynamicParameters();
                _params.Add("@ProductId", productId);
                _params.Add("@MemberId", MemId);
                _params.Add("@command", "getTotalLikeByProdId");
                var list = DapperORM.ReturnSingleValue<string>("shop.Rating_Events", _params);
                return list;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
