/*
 * Reads product details from the shop.Get_Products procedure and reads and writes product
 * questions and answers through shop.ProductDiscussion, choosing each procedure branch with a
 * @command parameter. Some product methods open their own SqlConnection from the
 * "ChatSystemEntites" connection string and map reader columns by hand. Others go through
 * DapperORM, which maps columns to properties. Lookups narrow step by step: colors take only the
 * product, sizes take the product and a color, and price and quantity take product, color and
 * size. Most methods return null on an exception, and _getTotalCommentOnProduct returns -1. Three
 * methods rethrow instead.
 */
using ViewModels.Commans;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Configuration;
using ViewModels.Products;
using System.Data;
using Dapper;
using CydaRel.DataAccessLayer.Dapper;

namespace CydaRel.DataAccessLayer.Shop
{
    public class Product_DAL
    {

        /// <summary>
        /// Builds one ProductViewModels from a hand-read SqlDataReader.
        /// </summary>
        public ProductViewModels _GetProductDetailById(int ProdId)
        {
            try
            {
                // If the connection-string entry is missing, the indexer gives null and ToString
                // throws, which the catch turns into null.
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("shop.Get_Products", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", ProdId);
                    cmd.Parameters.AddWithValue("@command", "getProductInDetail");
                    connection.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    // The model is created before the loop. With no rows it comes back holding
                    // default values, not null. With several rows the last row's values win.
                    ProductViewModels data = new ProductViewModels();
                    while (rd.Read())
                    {

                        // Convert.ToInt32 throws on a DBNull column, so a NULL in any of these
                        // numeric columns makes the whole method return null. String columns
                        // become "" instead.
                        data.ID = Convert.ToInt32(rd["ID"]);
                        data.CategoryId = Convert.ToInt32(rd["CategoryId"]);
                        data.Sub_CategoryId = Convert.ToInt32(rd["Sub_CategoryId"]);
                        data.ProductTypeId = Convert.ToInt32(rd["ProductTypeId"]);
                        data.Name = rd["Name"].ToString();
                        data.Description = rd["Description"].ToString();
                        data.ShortSummary = rd["ShortSummary"].ToString();
                        data.Dimension = rd["Dimension"].ToString();
                        data.Weight = rd["Weight"].ToString();
                        data.ShippingCharge = Convert.ToInt32(rd["ShippingCharge"]);
                        data.DiscountType = Convert.ToInt32(rd["DiscountType"]);
                        data.Discount = Convert.ToInt32(rd["Discount"]);
                        data.Price = Convert.ToDouble(rd["Price"]);
                        data.OfferId = Convert.ToInt32(rd["OfferId"]);
                        data.ColorId = Convert.ToInt32(rd["ColorId"]);
                        // The column named "Size" holds the size id and fills sizeId.
                        data.sizeId = Convert.ToInt32(rd["Size"]);
                        data.SearchKeywords = rd["SearchKeywords"].ToString();
                        data.ServiceProvider_ID = Convert.ToInt32(rd["ServiceProvider_ID"]);
                    }
                    connection.Close();
                    return data;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Lists featured products. A null from DapperORM becomes an empty list, and only an
        /// exception gives null.
        /// </summary>
        public List<ProductViewModels> _get_featured_products()
        {
            try
            {
                DynamicParameters q = new DynamicParameters();
                q.Add("@command", "_get_featured_products");

                var data = DapperORM.ReturnListType<ProductViewModels>("shop.Get_Products", q);

                if (data != null) { return data; }
                else { return new List<ProductViewModels>(); }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// ctype and sortBy are passed unchanged, and the procedure decides what values they
        /// accept.
        /// </summary>
        public List<ProductViewModels> _getProductByCategory(int catId, string ctype, string sortBy)
        {
            try
            {

                DynamicParameters q = new DynamicParameters();
                q.Add("@CatType", ctype);
                q.Add("@id", catId);
                q.Add("@SortBy", sortBy);

                q.Add("@command", "_getProductByCategory");


                List<ProductViewModels> data = DapperORM.ReturnListType<ProductViewModels>("shop.Get_Products", q);

                if (data != null) { return data; }
                else { return new List<ProductViewModels>(); }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns one ColorsViewModel per row for the product; no rows give an empty list, and an
        /// exception gives null.
        /// </summary>
        public List<ColorsViewModel> _get_product_color_details(int productId)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("shop.Get_Products", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", productId);
                    cmd.Parameters.AddWithValue("@command", "getProductColor");
                    connection.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    List<ColorsViewModel> data = new List<ColorsViewModel>();
                    while (rd.Read())
                    {
                        // ToString on a DBNull ColorName gives "". For such a row, ColorId is set
                        // to 0 without reading the ColorId column. For example, a row with
                        // ColorName NULL and ColorId NULL yields ColorId 0 and ColorName ""
                        // instead of failing.
                        data.Add(new ColorsViewModel()
                        {
                            ColorId = rd["ColorName"].ToString() == null || rd["ColorName"].ToString() == "" ? 0 : Convert.ToInt32(rd["ColorId"]),
                            ColorName = rd["ColorName"].ToString(),
                            ColorCode = rd["ColorCode"].ToString()
                        });
                    }
                    connection.Close();
                    return data;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Lists the sizes offered for one product in one color, so a color id from
        /// _get_product_color_details is expected.
        /// </summary>
        public List<SizeViewModel> _get_product_Size_details(int productId, int ColorId)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("shop.Get_Products", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", productId);
                    cmd.Parameters.AddWithValue("@ColorId", ColorId);
                    cmd.Parameters.AddWithValue("@command", "getProductSize");
                    connection.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    List<SizeViewModel> data = new List<SizeViewModel>();
                    while (rd.Read())
                    {
                        // The lowercase "sizeId" column gives the id, and the "Size" column gives
                        // the display text.
                        data.Add(new SizeViewModel()
                        {
                            SizeId = Convert.ToInt32(rd["sizeId"]),
                            Size = rd["Size"].ToString()
                        });
                    }
                    connection.Close();
                    return data;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Only DiscountType, Discount and Price are read, so every other property of the returned
        /// model keeps its default.
        /// </summary>
        public ProductViewModels _get_product_price_details(int productId, int colorId, int sizeId)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("shop.Get_Products", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", productId);
                    cmd.Parameters.AddWithValue("@ColorId", colorId);
                    cmd.Parameters.AddWithValue("@sizeId", sizeId);
                    cmd.Parameters.AddWithValue("@command", "getProductPrice");
                    connection.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    ProductViewModels data = new ProductViewModels();
                    // If several rows match the product, color and size, the last row's price
                    // values are kept.
                    while (rd.Read())
                    {
                        data.DiscountType = Convert.ToInt32(rd["DiscountType"]);
                        data.Discount = Convert.ToInt32(rd["Discount"]);
                        data.Price = Convert.ToDouble(rd["Price"]);
                    }
                    connection.Close();
                    return data;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The quantity comes back as a string. A failure is thrown to the caller.
        /// </summary>
        public string _getProductQuanitity(int productId, int ColorId, int SizeId)
        {
            try
            {
                DynamicParameters q = new DynamicParameters();
                // The same @id, @ColorId and @sizeId names as in _get_product_price_details pick
                // the product, color and size.
                q.Add("@id", productId);
                q.Add("@ColorId", ColorId);
                q.Add("@sizeId", SizeId);
                q.Add("@command", "getProductQuantity");


                return DapperORM.ReturnSingleValue<string>("shop.Get_Products", q);
            }
            catch (System.Exception ex)
            {
                throw;
            }
        }


    }


    /// <summary>
    /// Wraps the shop.ProductDiscussion procedure: questions are keyed by product, and answers by
    /// question.
    /// </summary>
    public class Product_QuestionAnswer_DAL
    {
        /// <summary>
        /// Returns the procedure's result; a failure is thrown to the caller.
        /// </summary>
        public string _AddProductQuestion(ProductDiscussionViewModel data)
        {
            try
            {
                DynamicParameters q = new DynamicParameters();
                q.Add("@ProductId", data.ProductId);
                q.Add("@QuestionId", data.QuestionId);
                q.Add("@Question", data.Question);
                q.Add("@MemId", data.MemId);
                q.Add("@command", "_addProductQuestion");
                return DapperORM.ReturnSingleValue<string>("shop.ProductDiscussion", q);
            }
            catch (System.Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Lists the questions on a product, or returns null on an exception.
        /// </summary>
        public List<ProductDiscussionViewModel> _getProductQuestionById(int ProductId)
        {
            try
            {

                DynamicParameters q = new DynamicParameters();
                q.Add("@ProductId", ProductId);
                q.Add("@command", "getProductQuestionById");
                return DapperORM.ReturnListType<ProductDiscussionViewModel>("shop.ProductDiscussion", q);
            }
            catch (System.Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Same contract as _AddProductQuestion: the procedure's string result; a failure is thrown.
        /// </summary>
        public string addProductQueriesAnswer(ProductQueriesAnswerViewModel data)
        {
            try
            {

                DynamicParameters q = new DynamicParameters();
                q.Add("@AnswerId", data.AnswerId);
                q.Add("@QuestionId", data.QuestionId);
                q.Add("@Answer", data.Answer);
                q.Add("@MemId", data.MemId);
                q.Add("@command", "addProductAnswer");
                return DapperORM.ReturnSingleValue<string>("shop.ProductDiscussion", q);
            }
            catch (System.Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Answers are fetched per question, so a product's answers need the QuestionId of each
        /// entry from _getProductQuestionById.
        /// </summary>
        public List<ProductQueriesAnswerViewModel> getQueriesAllAnswer(int QuestionId)
        {
            try
            {
                DynamicParameters q = new DynamicParameters();
                q.Add("@QuestionId", QuestionId);
                q.Add("@command", "getQueriesAllAnswer");
                return DapperORM.ReturnListType<ProductQueriesAnswerViewModel>("shop.ProductDiscussion", q);
            }
            catch (System.Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Returns the procedure's count for the product. The -1 returned on an exception keeps a
        /// failure apart from a real count of 0.
        /// </summary>
        public int _getTotalCommentOnProduct(int ProductId)
        {
            try
            {
                DynamicParameters q = new DynamicParameters();
                q.Add("@ProductId", ProductId);
                q.Add("@command", "_getTotalCommentOnProduct");
                return DapperORM.ReturnSingleValue<int>("shop.ProductDiscussion", q);
            }
            catch (System.Exception ex)
            {
                return -1;
            }
        }
    }
}
