/*
 * Loads lookup lists for products from stored procedures: colors, sizes, attributes, one product's
 * colors and categories. The first three open a SqlConnection, run
 * products.Product_ServiceProviderEvents with a @command and map reader columns by hand; the last
 * two go through the DapperORM helper. The class keeps no state, and every method returns null
 * when it catches an exception, so an empty list and null mean different things.
 */
using CydaRel.DataAccessLayer.Dapper;
using Dapper;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using ViewModels;
using ViewModels.Commans;

namespace CydaRel.DataAccessLayer.Comman
{
    public class Product_Comman_DAL
    {
        #region _getColorsList
        /// <summary>
        /// Maps ColorId, ColorCode and ColorName for each row of getColorsList. A NULL ColorId
        /// makes Convert.ToInt32 throw, which turns the whole result into null.
        /// </summary>
        public List<ColorsViewModel> _getColorsList()
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("products.Product_ServiceProviderEvents", con);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@command", "getColorsList");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<ColorsViewModel> result = new List<ColorsViewModel>();
                    while (reader.Read())
                        {
                        result.Add(new ColorsViewModel
                        {
                            ColorId = Convert.ToInt32(reader["ColorId"]),
                            ColorCode = reader["ColorCode"].ToString(),
                            ColorName = reader["ColorName"].ToString(),
                        });
                    }
                    con.Close();
                    return result;
                }
            }
            catch
            {
                return null;
            }
        }
        #endregion
        #region _getSizeList
        /// <summary>
        /// Builds one SizeViewModel per row of getProductSizeList, setting only SizeId from the
        /// sizeId column and Size.
        /// </summary>
        public List<SizeViewModel> _getSizeList()
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("products.Product_ServiceProviderEvents", con);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@command", "getProductSizeList");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<SizeViewModel> result = new List<SizeViewModel>();
                    while (reader.Read())
                    {
                        result.Add(new SizeViewModel
                        {
                            SizeId = Convert.ToInt32(reader["sizeId"]),
                            Size = reader["Size"].ToString(),
                            
                        });
                    }
                    con.Close();
                    return result;
                }
            }
            catch
            {
                return null;
            }
        }
        #endregion
        #region _getAttributesList
        /// <summary>
        /// The procedure's Attribute column fills AttributeName, not the Attribute property that
        /// Attribute_DAL.addNewAttribute sends. Only id and AttributeName are set.
        /// </summary>
        public List<AttributesViewModel> _getAttributesList()
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("products.Product_ServiceProviderEvents", con);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@command", "getProductAttributes");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<AttributesViewModel> result = new List<AttributesViewModel>();
                    while (reader.Read())
                    {
                        result.Add(new AttributesViewModel
                        {
                            id = Convert.ToInt32(reader["id"]),
                            AttributeName = reader["Attribute"].ToString(),

                        });
                    }
                    con.Close();
                    return result;
                }
            }
            catch
            {
                return null;
            }
        }
        #endregion
        #region _getProductColorByPrId
        public List<ColorsViewModel> _getProductColorByPrId(int productId)
        {
            try
            {
                DynamicParameters prm = new DynamicParameters();
                prm.Add("@id", productId);
                prm.Add("@command", "_getProductColorByPrId");
                var res = DapperORM.ReturnListType<ColorsViewModel>("products.Product_ServiceProviderEvents", prm);
                if (res == null)
                    return new List<ColorsViewModel>();
                else
                    return res;

            }
            catch
            {
                return null;
            }
        }
        #endregion
        #region _getCategroyDropDown
        /// <summary>
        /// Uses products.CategoryEvents rather than the procedure the other methods here call, and
        /// maps the rows to ServiceTypeViewModel; returns null on any exception.
        /// </summary>
        public List<ServiceTypeViewModel> _getCategroyDropDown()
        {
            try
            {
                DynamicParameters prm = new DynamicParameters();
                prm.Add("@command", "getCategories");
                return DapperORM.ReturnListType<ServiceTypeViewModel>("products.CategoryEvents", prm);
            }catch
            {
                return null;
            }
        }
        #endregion
    }
}
