/*
 * Reads and changes a user's shopping cart, wishlist and billing addresses. Each method makes one
 * call to the shop.CartEvents stored procedure, with a @command value that picks the operation.
 * Every method except _removeCartProduct opens its own SqlConnection from the ChatSystemEntites
 * connection string inside a using block and maps reader rows or a scalar by hand;
 * _removeCartProduct goes through DapperORM.ReturnSingleValue instead. No state is kept between
 * calls, so the methods can run in any order. Failures surface differently: list readers return
 * null, _addProductInCart and _getWishlistProductsCount rethrow, and the other string-returning
 * methods return the exception message as their result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using ViewModels.Products;
using CydaRel.DataAccessLayer.Dapper;
using Dapper;

namespace CydaRel.DataAccessLayer.Shop
{
    public class CartEvent_DAL
    { 
          /// <summary>
          /// Maps each cart row for the user into a CartViewModel. Only ColorId is checked for
          /// NULL; a NULL in another integer column makes Convert.ToInt32 throw, the catch returns
          /// null, and the whole list is lost. String columns read a NULL as an empty string.
          /// </summary>
          public List<CartViewModel> _getCartProducts(int UserId)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("shop.CartEvents", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", UserId);
                    cmd.Parameters.AddWithValue("@command", "_getCartByUserId");
                    connection.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    var list = new List<CartViewModel>();
                    while (reader.Read())
                    {
                        // Cartid comes from the id column and Product_Id from productId; a row
                        // with a NULL ColorId gets ColorId 0.
                        list.Add(new CartViewModel()
                        {
                            Cartid = Convert.ToInt32(reader["id"]),
                            Product_Id = Convert.ToInt32(reader["productId"]),
                            Name = reader["Name"].ToString(),
                            ShippingCharge = Convert.ToInt32(reader["ShippingCharge"]),
                            featureImage = reader["featureImage"].ToString(),
                            ServiceProvider_ID = Convert.ToInt32(reader["ServiceProvider_ID"]),
                            ColorId = reader["ColorId"] == DBNull.Value ? 0 : Convert.ToInt32(reader["ColorId"]),
                            ColorName = reader["ColorName"].ToString(),
                            size = reader["Size"].ToString(),
                            sizeId = Convert.ToInt32(reader["sizeId"]),
                            Quantity = Convert.ToInt32(reader["Quantity"])
                        });
                    }
                    // Every row is already in the list, so closing before the return loses
                    // nothing; the using block would also dispose the connection.
                    connection.Close();
                    return list;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The product id sent is data.ID, not data.Product_Id, which is the field _getCartProducts
        /// fills, so a model read from the cart needs ID set before it is passed here. The scalar
        /// is returned as text; if the procedure returns no row, the scalar is null and ToString
        /// throws.
        /// </summary>
        public string _addProductInCart(int MemId, CartViewModel data)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("shop.CartEvents", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", MemId);
                    cmd.Parameters.AddWithValue("@ProductId", data.ID);
                    cmd.Parameters.AddWithValue("@ColorId", data.ColorId);
                    cmd.Parameters.AddWithValue("@SizeId", data.sizeId);
                    cmd.Parameters.AddWithValue("@quantity", data.Quantity);
                    cmd.Parameters.AddWithValue("@command", "addProductInCart");

                    connection.Open();
                    string resultEntry = (cmd.ExecuteScalar()).ToString();
                    connection.Close();
                    return resultEntry;
                }
            }
            catch (Exception e)
            {
                // throw; rethrows with the original stack trace, so unlike _addProductInWishlist
                // and _addBillingAddress this method reports failure as an exception.
                throw;
            }
        }

        /// <summary>
        /// Adds one product to the member's wishlist and returns the procedure's scalar as text.
        /// </summary>
        public string _addProductInWishlist(int MemId, int productId)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("shop.CartEvents", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", MemId);
                    cmd.Parameters.AddWithValue("@ProductId", productId);
                    cmd.Parameters.AddWithValue("@command", "addProductInWishList");

                    connection.Open();
                    string resultEntry = (cmd.ExecuteScalar()).ToString();
                    connection.Close();

                    return resultEntry;
                }
            }
            catch (Exception e)
            {
                // The exception message is returned as an ordinary result, so it arrives in the
                // same string a success value would.
                return e.Message;
            }
        }

        /// <summary>
        /// Returns the user's wishlist count as a string; for example, a scalar of 3 gives "3".
        /// </summary>
        public string _getWishlistProductsCount(int UserId)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("shop.CartEvents", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", UserId);
                    cmd.Parameters.AddWithValue("@command", "_getWishlistCountByUserId");
                    connection.Open();
                    // A null scalar converts to 0 and gives "0", but a DBNull makes
                    // Convert.ToInt32 throw, and that exception is rethrown.
                    var count = Convert.ToInt32(cmd.ExecuteScalar());
                    connection.Close();
                    return count + "";
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Maps wishlist rows to products with only ID, Name, Price, Discount and DiscountType set,
        /// reading Price and Discount as double. A NULL in any numeric column makes the method
        /// return null.
        /// </summary>
        public List<ProductViewModels> _getWishlistProducts(int UserId)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    SqlCommand cmd = new SqlCommand("shop.CartEvents", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", UserId);
                    cmd.Parameters.AddWithValue("@command", "_getWishlistByUserId");
                    connection.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    var list = new List<ProductViewModels>();
                    while (reader.Read())
                    {
                        list.Add(new ProductViewModels()
                        {
                            ID = Convert.ToInt32(reader["ID"]),
                            Name = reader["Name"].ToString(),
                            Price = Convert.ToDouble(reader["Price"]),
                            Discount = Convert.ToDouble(reader["Discount"]),
                            DiscountType = Convert.ToInt32(reader["DiscountType"])
                        });
                    }
                    connection.Close();
                    return list;
                }
            }
            catch
            {
                return null;
            }
        }

        //Fetch Billing Address on the basis of userId
        public List<BillingAddressViewModel> _user_billing_address(int UserId, int addressId)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("shop.CartEvents", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Here the user id goes in @MemId and the address id in @id, whereas the cart
                    // and wishlist reads put the user id in @id; what @id means depends on the
                    // command.
                    cmd.Parameters.AddWithValue("@MemId", UserId);
                    cmd.Parameters.AddWithValue("@id", addressId);
                    cmd.Parameters.AddWithValue("@command", "getBillingAddrByUserId");
                    connection.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    var list = new List<BillingAddressViewModel>();
                    while (reader.Read())
                    {
                        // StateName comes from the StateOrProvinceName column. A NULL EntryDate or
                        // numeric column makes Convert throw, and the method returns null.
                        list.Add(new BillingAddressViewModel()
                        {
                            AddressId = Convert.ToInt32((reader["AddressId"])),
                            MemberId = Convert.ToInt32((reader["MemberId"])),
                            FirstName = reader["FirstName"].ToString(),
                            LastName = reader["LastName"].ToString(),
                            AreaCode = reader["AreaCode"].ToString(),
                            PhoneNumber = reader["PhoneNumber"].ToString(),
                            PinCode = reader["PinCode"].ToString(),
                            Locality = reader["Locality"].ToString(),
                            AddressDetail = reader["AddressDetail"].ToString(),
                            CountryName = reader["CountryName"].ToString(),
                            StateName = reader["StateOrProvinceName"].ToString(),
                            cityName = reader["CityName"].ToString(),
                            TypeOfAddr = reader["TypeOfAddr"].ToString(),
                            EntryDate = Convert.ToDateTime(reader["EntryDate"]),
                            Status = Convert.ToInt32(reader["Status"])
                        });
                    }
                    connection.Close();
                    return list;
                }
            }
            catch
            {
                return null;
            }
        }

        public string _addBillingAddress(BillingAddressViewModel data)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("shop.CartEvents", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", data.MemberId);
                    cmd.Parameters.AddWithValue("@FirstName", data.FirstName);
                    cmd.Parameters.AddWithValue("@LastName", data.LastName);
                    cmd.Parameters.AddWithValue("@AreaCode", data.AreaCode);
                    cmd.Parameters.AddWithValue("@PhoneNumber", data.PhoneNumber);
                    cmd.Parameters.AddWithValue("@PinCode", data.PinCode);
                    cmd.Parameters.AddWithValue("@Locality", data.Locality);
                    cmd.Parameters.AddWithValue("@AddressDetail", data.AddressDetail);
                    cmd.Parameters.AddWithValue("@CountryId", data.CountryId);
                    cmd.Parameters.AddWithValue("@StateId", data.StateId);
                    cmd.Parameters.AddWithValue("@CityId", data.CityId);
                    cmd.Parameters.AddWithValue("@TypeOfAddress", data.TypeOfAddr);
                    cmd.Parameters.AddWithValue("@command", "addBillingAddrByUser");
                    connection.Open();
                    string resultEntry = (cmd.ExecuteScalar()).ToString();
                    connection.Close();

                    return resultEntry;
                }
            }
            catch (Exception e)
            {
                // Failures come back as the exception message instead of as an exception.
                return e.Message;
            }
        }

        public string _removeCartProduct(int UserId, int CartId)
        {
            try
            {
                var p = new DynamicParameters();
                p.Add("@id", CartId);
                p.Add("@MemId", UserId);
                p.Add("@command", "removeProductCartList");
                return DapperORM.ReturnSingleValue<string>("shop.CartEvents", p);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
