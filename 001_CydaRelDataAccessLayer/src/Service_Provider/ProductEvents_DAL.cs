/*
 * Reads and writes service-provider products, their inventory rows, attributes and media through
 * the SQL Server procedure products.Product_ServiceProviderEvents, where a @command text picks the
 * action; the import path and the full product read use products.Product_Import_Export instead.
 * Eleven methods open their own SqlConnection from the ChatSystemEntites connection string, add
 * parameters by name, and either map reader columns onto view models or convert a single scalar;
 * two go through the project's DapperORM helper. No state is shared between calls, so the methods
 * can run in any order. On failure, readers return null, _submit_product_detail returns 0, and
 * string-returning methods return the exception message.
 */
using ViewModels.Products;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
using ViewModels.Commans;

namespace CydaRel.DataAccessLayer.Service_Provider
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls, and each method builds its own
    /// command.
    /// </summary>
    public class ProductEvents_DAL
    {
        /// <summary>
        /// Returns one InventoryViewModel per row that command get_inventoryDetailByPId yields for
        /// the product, or an empty list when there are none. It returns null if opening, executing
        /// or converting any column throws.
        /// </summary>
        public List<InventoryViewModel> _get_product_inventory_details(int productId)
        {
            try
            {

                // ConnectionStrings returns null for a missing key, so .ToString() then throws
                // inside the try, and the method returns its failure value instead of raising; the
                // same holds in every method that opens a connection this way.
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("products.Product_ServiceProviderEvents", con) { CommandType = CommandType.StoredProcedure };
                    // @id carries a product id here, but the same procedure reads @id as an
                    // inventory id or a media id under other commands, so @command must match the
                    // kind of id passed.
                    cmd.Parameters.AddWithValue("@id", productId);
                    cmd.Parameters.AddWithValue("@command", "get_inventoryDetailByPId");
                    con.Open();
                    SqlDataReader sdr = cmd.ExecuteReader();

                    List<InventoryViewModel> list = new List<InventoryViewModel>();
                    while (sdr.Read())
                    {
                        // ColorId is read only when ColorName has text. A NULL ColorName becomes
                        // "" through DBNull.ToString, so a row without a colour gets ColorId 0
                        // instead of Convert.ToInt32 throwing on a NULL ColorId. InventoryId,
                        // Quantity, sizeId and Price have no such guard, so a NULL in any of them
                        // fails the whole call with null.
                        list.Add(new InventoryViewModel()
                        {
                            InventoryId = Convert.ToInt32(sdr["InventoryId"]),
                            ColorId = sdr["ColorName"].ToString() == "" || sdr["ColorName"].ToString() == null ? 0 : Convert.ToInt32(sdr["ColorId"]),
                            ColorName = sdr["ColorName"].ToString(),
                            ColorCode = sdr["ColorCode"].ToString(),
                            Quantity = Convert.ToInt32(sdr["Quantity"]),
                            size = sdr["Size"].ToString(),
                            sizeId = Convert.ToInt32(sdr["sizeId"]),
                            Price = Convert.ToDouble(sdr["Price"])
                        });
                    }
                    // Closing the connection also closes the reader that is still open on it.
                    con.Close();
                    return list;

                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Sends command removeInventoryRow with an inventory id and returns the procedure's scalar
        /// as text, or the exception message when anything fails, so callers tell success from
        /// failure only by the text.
        /// </summary>
        public string removeInventoryRow(int InvId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    SqlCommand cmd = new SqlCommand("products.Product_ServiceProviderEvents", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@id", InvId);
                    cmd.Parameters.AddWithValue("@command", "removeInventoryRow");
                    con.Open();
                    // A null scalar, as when no row comes back, converts to 0 and gives "0"; a
                    // DBNull scalar makes Convert.ToInt32 throw, so the exception message is
                    // returned instead.
                    int ret_ = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();
                    return ret_.ToString();
                }

            }
            catch (Exception ex)
            {

                return ex.Message;
            }
        }

        /// <summary>
        /// Maps each row of command _getAttributesDetailByPId to an AttributesViewModel, with the
        /// column named Attribute filling AttributeName. An empty result gives an empty list, and
        /// any failure gives null.
        /// </summary>
        public List<AttributesViewModel> _product_attributes_details(int productId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("products.Product_ServiceProviderEvents", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@id", productId);
                    cmd.Parameters.AddWithValue("@command", "_getAttributesDetailByPId");
                    con.Open();
                    SqlDataReader sdr = cmd.ExecuteReader();

                    List<AttributesViewModel> list = new List<AttributesViewModel>();
                    while (sdr.Read())
                    {
                        list.Add(new AttributesViewModel()
                        {
                            id = Convert.ToInt32(sdr["id"]),
                            AttributeId = Convert.ToInt32(sdr["AttributeId"]),
                            AttributeName = sdr["Attribute"].ToString(),
                            AttributeValue = sdr["AttributeValue"].ToString()
                        });
                    }
                    con.Close();
                    return list;

                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Sends a whole product, its inventory rows and its attributes in one call under command
        /// addProduct, and returns the procedure's scalar as an int. It returns 0 when anything
        /// throws, for example a null data, Inventory or attributes, and also when the scalar is
        /// null.
        /// </summary>
        public int _submit_product_detail(ProductViewModels data)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("products.Product_ServiceProviderEvents", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", data.ID);
                    cmd.Parameters.AddWithValue("@CategoryId", data.CategoryId);
                    cmd.Parameters.AddWithValue("@SubCategory", data.Sub_CategoryId);
                    cmd.Parameters.AddWithValue("@ProductTypeId", data.ProductTypeId);
                    // @Service_Offer_Id is always 1, and @OfferId further down is always 0,
                    // whatever data holds.
                    cmd.Parameters.AddWithValue("@Service_Offer_Id", 1);
                    cmd.Parameters.AddWithValue("@SKU", data.SKU);
                    cmd.Parameters.AddWithValue("@Title", data.Name);
                    cmd.Parameters.AddWithValue("@Description", data.Description);
                    cmd.Parameters.AddWithValue("@ShortDescription", data.ShortSummary);
                    cmd.Parameters.AddWithValue("@Weight", data.Weight);
                    cmd.Parameters.AddWithValue("@Dimension", data.Dimension);
                    cmd.Parameters.AddWithValue("@ShippingCharge", data.ShippingCharge);
                    cmd.Parameters.AddWithValue("@Discount", data.Discount);
                    cmd.Parameters.AddWithValue("@DiscountTypeId", data.DiscountType);
                    cmd.Parameters.AddWithValue("@ServiceProvider_Id", data.ServiceProvider_ID);
                    cmd.Parameters.AddWithValue("@ServiceUrl", data.URL);
                    cmd.Parameters.AddWithValue("@OfferId", 0);

                    // Columns added by name alone are string columns. SqlClient matches a
                    // DataTable to a table-valued parameter by column position, not by name, so
                    // this order must follow the table type that the procedure's @Inventory
                    // parameter uses.
                    DataTable InventoryTVParam = new DataTable("ProductInventory");
                    InventoryTVParam.Columns.Add("InventoryId");
                    InventoryTVParam.Columns.Add("Product_Id");
                    InventoryTVParam.Columns.Add("ColorId");
                    InventoryTVParam.Columns.Add("Quantity");
                    InventoryTVParam.Columns.Add("Size");
                    InventoryTVParam.Columns.Add("Price");
                    foreach (var item in data.Inventory)
                    {
                        // ColorId is read through a ColorsViewModel cast of each inventory item,
                        // and InventoryId goes through as the caller set it.
                        InventoryTVParam.Rows.Add(item.InventoryId, item.Product_Id, ((ColorsViewModel)item).ColorId, item.Quantity, item.size, item.Price);
                    }

                    DataTable AttributeTVParam = new DataTable("ProductAttributes");
                    AttributeTVParam.Columns.Add("id");
                    AttributeTVParam.Columns.Add("Product_Id");
                    AttributeTVParam.Columns.Add("AttributeId");
                    AttributeTVParam.Columns.Add("AttributeValue");

                    foreach (var item in data.attributes)
                    {
                        // Attribute rows always carry Product_Id 0, unlike inventory rows, which
                        // send each item's own Product_Id.
                        AttributeTVParam.Rows.Add(item.id, 0, item.AttributeId, item.AttributeValue);
                    }
                    // AddWithValue infers a structured (table-valued) parameter from a DataTable.
                    // Empty Inventory or attributes lists still send a table, with zero rows.
                    cmd.Parameters.AddWithValue("@Inventory", InventoryTVParam);
                    cmd.Parameters.AddWithValue("@Attribute", AttributeTVParam);
                    cmd.Parameters.AddWithValue("@SearchKeywords", data.SearchKeywords);
                    cmd.Parameters.AddWithValue("@command", "addProduct");
                    con.Open();
                    // A null scalar converts to 0, which looks the same to the caller as the catch
                    // result; a DBNull scalar throws and also ends in 0.
                    int ret_ = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();
                    return ret_;
                }
            }
            catch 
            {

                return 0;
            }
        }

        /// <summary>
        /// Loads one product's editable fields under command getProductDetailById. Every row
        /// overwrites the same object, so the last row wins when there are several. With no rows it
        /// returns a new ProductViewModels with default values rather than null; null comes only
        /// from an exception, such as a NULL in any column read with Convert.ToInt32.
        /// </summary>
        public ProductViewModels _GetProductDetailById(int ProdId)
        {
            try
            {

                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("products.Product_ServiceProviderEvents", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@id", ProdId);
                    cmd.Parameters.AddWithValue("@command", "getProductDetailById");
                    con.Open();
                    SqlDataReader sdr = cmd.ExecuteReader();
                    ProductViewModels detail = new ProductViewModels();

                    while (sdr.Read())
                    {
                        detail.ID = Convert.ToInt32(sdr["ID"]);
                        detail.CategoryId = Convert.ToInt32(sdr["CategoryId"]);
                        detail.Sub_CategoryId = Convert.ToInt32(sdr["Sub_CategoryId"]);
                        detail.ProductTypeId = Convert.ToInt32(sdr["ProductTypeId"]);
                        detail.SKU = sdr["SKU"].ToString();
                        detail.Name = sdr["Name"].ToString();
                        detail.Description = sdr["Description"].ToString();
                        detail.ShortSummary = sdr["ShortSummary"].ToString();
                        detail.Dimension = sdr["Dimension"].ToString();
                        detail.Weight = sdr["Weight"].ToString();
                        detail.ShippingCharge = Convert.ToInt32(sdr["ShippingCharge"]);
                        detail.DiscountType = Convert.ToInt32(sdr["DiscountType"]);
                        detail.Discount = Convert.ToInt32(sdr["Discount"]);
                        detail.OfferId = Convert.ToInt32(sdr["OfferId"]);
                        detail.ServiceProvider_ID = Convert.ToInt32(sdr["ServiceProvider_ID"]);
                        detail.SearchKeywords = sdr["SearchKeywords"].ToString();

                    }
                    con.Close();
                    return detail;

                }
            }
            catch 
            {

                return null;
            }
        }

        /// <summary>
        /// Returns a product's media filtered by mediaType and colorId, which are sent along with
        /// the product id under _getProductMedia. An empty result gives an empty list, and a
        /// failure gives null.
        /// </summary>
        public List<MediaViewModel> _GetProductMedia(int ProdId, string mediaType, int colorId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("products.Product_ServiceProviderEvents", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@id", ProdId);
                    cmd.Parameters.AddWithValue("@mediaType", mediaType);
                    cmd.Parameters.AddWithValue("@ColorId", colorId);
                    cmd.Parameters.AddWithValue("@command", "_getProductMedia");
                    con.Open();
                    SqlDataReader sdr = cmd.ExecuteReader();
                    List<MediaViewModel> list = new List<MediaViewModel>();
                    while (sdr.Read())
                    {
                        list.Add(new MediaViewModel()
                        {
                            Media_Id = Convert.ToInt32(sdr["Media_Id"]),
                            Media_path = sdr["Media_path"].ToString(),
                            MediaType = sdr["MediaType"].ToString(),
                            FeatureMedia = Convert.ToInt32(sdr["FeatureMedia"])
                        });
                    }
                    con.Close();
                    return list;

                }
            }
            catch
            {

                return null;
            }
        }


        /// <summary>
        /// Returns one page of a service provider's items for a category and search keyword under
        /// getServicesBySerProId. page and pageSize default to 1 and 10 and are passed unchanged
        /// for the procedure to apply. Each row also carries RecordCount, which is copied into
        /// count on every item, so a caller can derive the number of pages; for example, 23 with
        /// pageSize 10 gives 3.
        /// </summary>
        public List<ProductViewModels> _getServicesBySerProId(int ServiceProId, int serviceCat, string keyword, int page = 1, int pageSize = 10)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("products.Product_ServiceProviderEvents", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@ServiceProvider_Id", ServiceProId);
                    cmd.Parameters.AddWithValue("@Service_Category_Id", serviceCat);
                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@searchKey", keyword);
                    cmd.Parameters.AddWithValue("@command", "getServicesBySerProId");
                    con.Open();
                    SqlDataReader sdr = cmd.ExecuteReader();
                    List<ProductViewModels> list = new List<ProductViewModels>();
                    while (sdr.Read())
                    {
                        // Price is written after this through a cast of the item to
                        // InventoryViewModel rather than through a property of ProductViewModels.
                        var service = new ProductViewModels();
                        service.ID = Convert.ToInt32(sdr["ID"]);
                        service.featureImage = sdr["Media_path"].ToString();
                        service.Name = sdr["Name"].ToString();
                        service.ProductTypeName = sdr["ItemCategory"].ToString();
                        service.ShortSummary = sdr["ShortSummary"].ToString();
                        service.DiscountType = Convert.ToInt32(sdr["DiscountType"]);
                        // Discount is read as a double here but through Convert.ToInt32 in
                        // _GetProductDetailById and _getAllProductsBySerProId. There a stored 12.5
                        // becomes 12 and 13.5 becomes 14, because Convert rounds to even, so
                        // fractions survive only on this path.
                        service.Discount = Convert.ToDouble(sdr["Discount"]);
                        service.ShippingCharge = Convert.ToInt32(sdr["ShippingCharge"]);
                        service.popular = Convert.ToInt32(sdr["Popular_Product"]);
                        service.featured = Convert.ToInt32(sdr["Featured_Product"]);
                        ((InventoryViewModel)service).Price = Convert.ToDouble(sdr["Price"]);
                        service.count = Convert.ToInt32(sdr["RecordCount"]);
                        list.Add(service);
                    }
                    con.Close();
                    return list;

                }
            }
            catch (Exception ex)
            {


                return null;
            }
        }


        /// <summary>
        /// Sends every item as one ProductMedia table row in a single call under addProductMedia,
        /// and returns the scalar as text or the exception message. Photo_Id is always 0, and, as
        /// with the inventory table, the column order must match the table type by position.
        /// </summary>
        public string _addProductMediaWithColor(List<MediaViewModel> data)
        {
            try
            {
                // For a ConnectionStringSettings, .ConnectionString gives the same text as the
                // .ToString() used in the other methods.
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand("products.Product_ServiceProviderEvents", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    DataTable TVParam = new DataTable("ProductMedia");
                    TVParam.Columns.Add("Photo_Id");
                    TVParam.Columns.Add("Product_Id");
                    TVParam.Columns.Add("ColorId");
                    TVParam.Columns.Add("Photo_name");
                    TVParam.Columns.Add("Photo_path");
                    TVParam.Columns.Add("mediaType");
                    TVParam.Columns.Add("FeatureMedia");
                    TVParam.Columns.Add("UploadedBy");
                    foreach (var item in data)
                    {
                        TVParam.Rows.Add(0, item.Product_Id, ((ColorsViewModel)item).ColorId, item.Media_name, item.Media_path, item.MediaType, item.FeatureMedia, item.UploadedBy);
                    }
                    cmd.Parameters.AddWithValue("@Photos", TVParam);
                    cmd.Parameters.AddWithValue("@command", "addProductMedia");
                    con.Open();
                    int ret_ = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();
                    return ret_.ToString();
                }
            }
            catch (Exception ex)
            {

                return ex.Message;
            }
        }

        /// <summary>
        /// Sends the media id under removeProductMediaById and returns the helper's string, or the
        /// exception message on failure.
        /// </summary>
        public string _removeMediaById(int MediaId)
        {
            try
            {

                // global:: is needed here: inside CydaRel.DataAccessLayer, the bare name Dapper
                // resolves to the project's CydaRel.DataAccessLayer.Dapper namespace, which is
                // where the DapperORM used on the call below comes from, not the Dapper library
                // that defines DynamicParameters.
                global::Dapper.DynamicParameters _params = new global::Dapper.DynamicParameters();
                _params.Add("@id", MediaId);
                _params.Add("@command", "removeProductMediaById");
                // The helper's result is returned unchanged, so whatever it yields for an empty
                // result is what the caller sees.
                var result = Dapper.DapperORM.ReturnSingleValue<string>("products.Product_ServiceProviderEvents", _params);
                return result;

            }
            catch (Exception ex)
            {

                return ex.Message;
            }
        }


        /// <summary>
        /// Sends both the media id and productId under makeFeaturePhoto, and returns the helper's
        /// string or the exception message.
        /// </summary>
        public string makeFeaturePhoto(int MediaId, int productId)
        {
            try
            {

                global::Dapper.DynamicParameters _params = new global::Dapper.DynamicParameters();
                _params.Add("@id", MediaId);
                _params.Add("@productId", productId);
                _params.Add("@command", "makeFeaturePhoto");
                var result = Dapper.DapperORM.ReturnSingleValue<string>("products.Product_ServiceProviderEvents", _params);
                return result;

            }
            catch (Exception ex)
            {

                return ex.Message;
            }
        }
        public string importProductList(DataTable productList)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("products.Product_Import_Export", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@ProductDetails", productList);
                    cmd.Parameters.AddWithValue("@command", "importProductList");
                    con.Open();
                    // The converted scalar is discarded, but a non-numeric or DBNull result still
                    // throws and comes back as the message. Otherwise success returns an empty
                    // string.
                    Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();
                    return "";
                }
            }
            catch (Exception ex)
            {

                return ex.Message;
            }
        }
        /// <summary>
        /// Reads every product of one provider under _getAllProductsBySerProId. The inventory
        /// arrives as a single text column in InventoryString, attributeString is always left
        /// empty, and ServiceProvider_ID is copied from the argument rather than read from the row.
        /// It returns null on any failure.
        /// </summary>
        public List<ProductViewModels> _getAllProductsBySerProId(int serviceProviderId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("products.Product_Import_Export", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@ServiceProvider_Id", serviceProviderId);
                    cmd.Parameters.AddWithValue("@command", "_getAllProductsBySerProId");
                    con.Open();
                    SqlDataReader sdr = cmd.ExecuteReader();
                    List<ProductViewModels> list = new List<ProductViewModels>();
                    while (sdr.Read())
                    {
                        var service = new ProductViewModels();
                        service.ID = Convert.ToInt32(sdr["ID"]);
                        service.SKU = sdr["SKU"].ToString();
                        service.ServiceProvider_ID = serviceProviderId;
                        service.CategoryName = sdr["Category"].ToString();
                        service.SubCategoryName = sdr["SubCategory"].ToString();
                        service.ProductTypeName = sdr["ItemCategory"].ToString();
                        service.Name= sdr["Name"].ToString();
                        service.Description = sdr["Description"].ToString();
                        service.ShortSummary = sdr["ShortSummary"].ToString();
                        service.Dimension = sdr["Dimension"].ToString();
                        service.Weight = sdr["Weight"].ToString();
                        service.ShippingCharge = Convert.ToInt32(sdr["ShippingCharge"]);
                        service.InventoryString= sdr["inventory"].ToString();
                        service.DiscountTypeName = sdr["DiscountTypeName"].ToString();
                        service.Discount = Convert.ToInt32(sdr["Discount"]);
                        service.attributeString = "";
                        service.SearchKeywords = sdr["SearchKeywords"].ToString();
                        list.Add(service);
                    }
                    con.Close();
                    return list;

                }
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        public string makePopularProducts(int pid, int status, string makeType)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("products.Product_ServiceProviderEvents", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@id", pid);
                    cmd.Parameters.AddWithValue("@Popular_Product", status);
                    cmd.Parameters.AddWithValue("@title", makeType);
                    cmd.Parameters.AddWithValue("@command", "makePopularProduct");
                    con.Open();
                    Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();
                    return "";
                }
            }
            catch (Exception ex)
            {

                return ex.Message;
            }
        }
    }
}
