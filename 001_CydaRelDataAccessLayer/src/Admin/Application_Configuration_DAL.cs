/*
 * Reads and writes the admin lookup tables for countries, states, cities, industries, service
 * types, sub categories, sub category items, business types and communities. Every method except
 * _getAttributesList opens its own SqlConnection from the ChatSystemEntites connection string and
 * calls one of two stored procedures, Location or Configuration. A @command value chooses the
 * operation within that procedure. The int adds return the scalar the procedure yields, or -1 on
 * any exception, and the removes return "0" or the exception message. The list readers map each
 * row to a view model, or return null on any exception. No state is kept between calls, so the
 * methods can be called in any order.
 */
using ViewModels;
using ViewModels.Commans;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using CydaRel.DataAccessLayer.Dapper;
using Dapper;

namespace CydaRel.DataAccessLayer.Admin
{
    public class Application_Configuration_DAL
    {

        public int _add_new_country(int countryId,String countryName)
        {
            try
            {
                // The ConnectionStrings indexer returns null for an unknown name, so ToString
                // would throw here and the method would fall to its catch. The using block
                // disposes the connection on every exit path, including exceptions thrown after
                // Open.
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Location", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@id", countryId);
                    cmd.Parameters.AddWithValue("@title", countryName);

                    cmd.Parameters.AddWithValue("@command", "addCountry");
                    con.Open();

                    // Convert.ToInt32 maps a null scalar (no rows returned) to 0 and parses a
                    // numeric string such as "17" to 17. It throws on DBNull, which the catch
                    // turns into -1. So 0 and -1 mean different things to a caller.
                    int uniqueId = Convert.ToInt32(cmd.ExecuteScalar());

                    // This explicit Close is reached only on success; when an exception skips it,
                    // disposal at the end of the using block still closes the connection.
                    con.Close();


                    return uniqueId;
                }


            }
            catch
            {
                // The bare catch swallows every exception, including a missing connection string,
                // so -1 is the only sign of failure and carries no reason.
                return -1;
            }


        }
        /// <summary>
        /// Passes the paging and search values straight to the Location procedure with command
        /// getCountries and builds one CountryViewModel per returned row.
        /// </summary>
        public List<CountryViewModel> getAllCountries(int page, int pageSize, String searchKey)
        {
            try
            {

                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Location", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    // SqlClient does not send a parameter whose Value is null, so a null searchKey
                    // reaches the procedure as an omitted argument rather than as SQL NULL.
                    cmd.Parameters.AddWithValue("@searchKey", searchKey);

                    cmd.Parameters.AddWithValue("@command", "getCountries");
                    con.Open();

                    SqlDataReader sqlData = cmd.ExecuteReader();


                    List<CountryViewModel> countryList = new List<CountryViewModel>();

                    // Each row must supply CountryName, ID and RecordCount. A missing column, or a
                    // DBNull in ID or RecordCount, throws; that discards the list built so far and
                    // returns null. A DBNull in CountryName becomes an empty string through
                    // ToString.
                    while (sqlData.Read())
                    {
                        CountryViewModel country = new CountryViewModel();

                        country.CountryName = sqlData["CountryName"].ToString();
                        country.ID = Convert.ToInt32(sqlData["ID"]);
                        // RecordCount is copied from each row into that row's Count, so every
                        // element carries the value the procedure returned next to it; nothing is
                        // counted here.
                        country.Count = Convert.ToInt32(sqlData["RecordCount"]);

                        countryList.Add(country);

                    }

                    con.Close();


                    return countryList;
                }


            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Runs removeCountry through ExecuteNonQuery and ignores the affected-row count, so "0"
        /// only means no exception was thrown, even if no row matched countryId.
        /// </summary>
        public String _remove_country(int countryId)
        {
            try
            {

                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Location", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@id", countryId);

                    cmd.Parameters.AddWithValue("@command", "removeCountry");
                    con.Open();

                     cmd.ExecuteNonQuery();

                    con.Close();


                    return "0";
                }

            }
            catch(Exception e)
            {
                // The exception message comes back in place of "0", so callers detect success by
                // comparing the result with "0".
                return e.Message;
            }
        }

        public String _remove_state(int stateId)
        {
            try
            {

                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Location", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@id", stateId);

                    cmd.Parameters.AddWithValue("@command", "removeState");
                    con.Open();

                    cmd.ExecuteNonQuery();

                    con.Close();


                    return "0";
                }

            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
        public int _add_new_state(int StateId, int countryId, String  stateName)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Location", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@Id", StateId);
                    cmd.Parameters.AddWithValue("@countryId", countryId);
                    cmd.Parameters.AddWithValue("@title", stateName);

                    cmd.Parameters.AddWithValue("@command", "addState");
                    con.Open();

                    int uniqueId = Convert.ToInt32(cmd.ExecuteScalar());

                    con.Close();


                    return uniqueId;
                }


            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Narrows the paged state list to countryId. Each row also supplies its country's id and
        /// name, so a caller can display both without another lookup.
        /// </summary>
        public List<StateProvinceViewModel> getAllStates(int page, int pageSize, String searchKey, int countryId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Location", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@searchKey", searchKey);
                    cmd.Parameters.AddWithValue("@countryId", countryId);

                    cmd.Parameters.AddWithValue("@command", "getStates");
                    con.Open();

                    SqlDataReader sqlData = cmd.ExecuteReader();


                    List<StateProvinceViewModel> stateList = new List<StateProvinceViewModel>();

                    while (sqlData.Read())
                    {
                        StateProvinceViewModel state = new StateProvinceViewModel();
                        state.countryName = sqlData["CountryName"].ToString();
                        // SqlDataReader looks a column name up case-sensitively first and then
                        // case-insensitively, so the lowercase countryId here still matches a
                        // differently cased column.
                        state.countryId = Convert.ToInt32(sqlData["countryId"]);
                        state.stateName = sqlData["StateOrProvinceName"].ToString();
                        state.ID = Convert.ToInt32(sqlData["ID"]);
                        state.Count = Convert.ToInt32(sqlData["RecordCount"]);

                        stateList.Add(state);

                    }

                    con.Close();


                    return stateList;
                }


            }
            catch
            {
                return null;
            }
        }
        public List<CityViewModel> getAllCities(int page, int pageSize, String searchKey ,int stateId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Location", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@searchKey", searchKey);
                    cmd.Parameters.AddWithValue("@StateId", stateId);

                    cmd.Parameters.AddWithValue("@command", "getCities");
                    con.Open();

                    SqlDataReader sqlData = cmd.ExecuteReader();


                    List<CityViewModel> cityList = new List<CityViewModel>();

                    while (sqlData.Read())
                    {
                        CityViewModel city = new CityViewModel();
                        // Five of these columns come from the row (CityName, CountryName,
                        // StateOrProvinceName as text; CountryID, StateID, ID, RecordCount as
                        // ints), and any int column holding DBNull makes the whole call return
                        // null.
                        city.CityName    = sqlData["CityName"].ToString();
                        city.CountryID = Convert.ToInt32(sqlData["CountryID"]);
                        city.CountryName= sqlData["CountryName"].ToString();
                        city.StateID = Convert.ToInt32(sqlData["StateID"]);
                        city.StateName = sqlData["StateOrProvinceName"].ToString();
                        city.Id = Convert.ToInt32(sqlData["ID"]);
                        city.Count = Convert.ToInt32(sqlData["RecordCount"]);

                        cityList.Add(city);

                    }

                    con.Close();


                    return cityList;
                }


            }
            catch
            {
                return null;
            }
        }
        public int  _add_new_city(int cityId, int Mem_StateID, String cityName)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Location", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@Id", cityId);
                    cmd.Parameters.AddWithValue("@StateId", Mem_StateID);
                    cmd.Parameters.AddWithValue("@title", cityName);

                    cmd.Parameters.AddWithValue("@command", "addCity");
                    con.Open();

                    // The same conversion rule applies here: a null scalar gives 0, a numeric
                    // value gives that id, and DBNull or any other failure ends in -1.
                    int uniqueId = Convert.ToInt32(cmd.ExecuteScalar());

                    con.Close();


                    return uniqueId;
                }


            }
            catch
            {
                return -1;
            }
        }



        public List<IndustryViewModel> getAllIndustries(int page, int pageSize, String searchKey)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Configuration", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);

                    cmd.Parameters.AddWithValue("@searchKey", searchKey);
                    cmd.Parameters.AddWithValue("@command", "getAllIndustries");
                    con.Open();

                    SqlDataReader sqlData = cmd.ExecuteReader();


                    List<IndustryViewModel> industryList = new List<IndustryViewModel>();

                    while (sqlData.Read())
                    {
                        IndustryViewModel industry = new IndustryViewModel();

                        industry.IndustryName = sqlData["industry_name"].ToString();
                        // The row's ID column fills Mem_IndustryId, and industry_name fills
                        // IndustryName.
                        industry.Mem_IndustryId = Convert.ToInt32(sqlData["ID"]);
                        industry.Count = Convert.ToInt32(sqlData["RecordCount"]);

                        industryList.Add(industry);

                    }

                    con.Close();


                    return industryList;
                }


            }
            catch
            {
                return null;
            }
        }

        public int _add_new_industry(int industryId,String industryName)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Configuration", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@id", industryId);
                    cmd.Parameters.AddWithValue("@title", industryName);
                    cmd.Parameters.AddWithValue("@command", "addIndustries");
                    con.Open();

                    int uniqueId = Convert.ToInt32(cmd.ExecuteScalar());

                    con.Close();


                    return uniqueId;
                }


            }
            catch
            {
                return -1;
            }


        }






        public List<ServiceTypeViewModel> getAllServiceType(int serTypeId,String searchKey)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Configuration", con);
                    cmd.CommandType = CommandType.StoredProcedure;



                    cmd.Parameters.AddWithValue("@searchKey", searchKey);
                    cmd.Parameters.AddWithValue("@ServiceCatId", serTypeId);
                    cmd.Parameters.AddWithValue("@command", "getAllServiceType");
                    con.Open();

                    SqlDataReader sqlData = cmd.ExecuteReader();


                    List<ServiceTypeViewModel> serviceTypeList = new List<ServiceTypeViewModel>();

                    while (sqlData.Read())
                    {
                        ServiceTypeViewModel serviceType = new ServiceTypeViewModel();

                        serviceType.CategoryId = Convert.ToInt32(sqlData["CategoryId"]);
                        serviceType.Category = sqlData["Category"].ToString() ;
                        // status is read as an int, so a DBNull status aborts the read, and the
                        // method returns null instead of a partial list.
                        serviceType.status =Convert.ToInt32( sqlData["status"]);
                        serviceTypeList.Add(serviceType);

                    }

                    con.Close();


                    return serviceTypeList;
                }


            }
            catch
            {
                return null;
            }
        }
        public int _add_serviceType(int serviceTypepId, int AdminId, int ServiceCatId, String parentCategory,String serviceTypeName)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Configuration", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@Id", serviceTypepId);

                    cmd.Parameters.AddWithValue("@AdminId", AdminId);
                    cmd.Parameters.AddWithValue("@ServiceCatId", ServiceCatId);
                    cmd.Parameters.AddWithValue("@title", serviceTypeName);
                    cmd.Parameters.AddWithValue("@parentCategory", parentCategory);
                    cmd.Parameters.AddWithValue("@command", "addServiceType");
                    con.Open();

                    // A null scalar yields 0 and any exception yields -1, the same as the other
                    // int adds.
                    int uniqueId = Convert.ToInt32(cmd.ExecuteScalar());

                    con.Close();


                    return uniqueId;
                }


            }
            catch
            {
                return -1;
            }


        }
        /// <summary>
        /// Besides the id, sends CategoryType and Status with command removeServiceType. What the
        /// procedure changes for the row depends on those values. The result is "0" on completion
        /// or the exception message.
        /// </summary>
        public String _remove_serviceType(int serviceTypepId,String CategoryType , int Status)
        {
            try
            {

                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Configuration", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@id", serviceTypepId);
                    cmd.Parameters.AddWithValue("@CategoryType", CategoryType);
                    cmd.Parameters.AddWithValue("@Status", Status);
                    cmd.Parameters.AddWithValue("@command", "removeServiceType");
                    con.Open();

                    cmd.ExecuteNonQuery();

                    con.Close();


                    return "0";
                }

            }
            catch (Exception e )
            {
                return e.Message;
            }



        }







        /// <summary>
        /// Reads paged communities. CommunityId and RecordCount must be non-null integers in every
        /// row, or the whole call returns null.
        /// </summary>
        public List<BusinessCommunityViewModel> getAllCommunities(int page, int pageSize, String searchKey)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Configuration", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);

                    cmd.Parameters.AddWithValue("@searchKey", searchKey);
                    cmd.Parameters.AddWithValue("@command", "getCommunities");
                    con.Open();

                    SqlDataReader sqlData = cmd.ExecuteReader();


                    List<BusinessCommunityViewModel> communityList = new List<BusinessCommunityViewModel>();

                    while (sqlData.Read())
                    {
                        BusinessCommunityViewModel community = new BusinessCommunityViewModel();

                        community.BusinessCommunity = sqlData["Business_comm"].ToString();
                        community.CommunityId = Convert.ToInt32(sqlData["CommunityId"]);
                        community.Count = Convert.ToInt32(sqlData["RecordCount"]);
                        communityList.Add(community);

                    }

                    con.Close();


                    return communityList;
                }


            }
            catch
            {
                return null;
            }
        }
        public List<BusinessTypeViewModel> getAllBusinesses(int  pageSize, int page, String  searchKey, int IndustryId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Configuration", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@searchKey", searchKey);
                    cmd.Parameters.AddWithValue("@id", IndustryId);
                    cmd.Parameters.AddWithValue("@command", "getAllBusinessType");
                    con.Open();

                    SqlDataReader sqlData = cmd.ExecuteReader();


                    List<BusinessTypeViewModel> businessList = new List<BusinessTypeViewModel>();

                    while (sqlData.Read())
                    {
                        BusinessTypeViewModel business = new BusinessTypeViewModel();

                        business.BusinessType = sqlData["BusinessType"].ToString();
                        business.IndustryName = sqlData["industry_name"].ToString();
                        // The lowercase id column fills BusTypeId and IndId fills IndustryId; the
                        // reader's case-insensitive fallback still matches if the procedure
                        // capitalises id differently.
                        business.BusTypeId = Convert.ToInt32(sqlData["id"]);
                        business.IndustryId = Convert.ToInt32(sqlData["IndId"]);
                        business.Count = Convert.ToInt32(sqlData["RecordCount"]);
                        businessList.Add(business);

                    }

                    con.Close();


                    return businessList;
                }


            }
            catch
            {
                return null;
            }
        }

        public int _add_businessType(int businessId, int AdminId, int IndustryId, String BusinessName)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Configuration", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@Id", businessId);
                    cmd.Parameters.AddWithValue("@AdminId", AdminId);
                    cmd.Parameters.AddWithValue("@industryId", IndustryId);
                    cmd.Parameters.AddWithValue("@title", BusinessName);
                    cmd.Parameters.AddWithValue("@command", "addBusinessType");
                    con.Open();

                    // Returns the same int signal as the other adds: the id, 0 for a null scalar,
                    // or -1 from the catch.
                    int uniqueId = Convert.ToInt32(cmd.ExecuteScalar());

                    con.Close();


                    return uniqueId;
                }


            }
            catch
            {
                return -1;
            }


        }





        /// <summary>
        /// Applies the same pattern to communities with command addCommunity, sending AdminId
        /// alongside the name.
        /// </summary>
        public int _add_community(int communityId, int AdminId, String communityName)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Configuration", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@id", communityId);
                    cmd.Parameters.AddWithValue("@AdminId", AdminId);
                    cmd.Parameters.AddWithValue("@title", communityName);
                    cmd.Parameters.AddWithValue("@command", "addCommunity");
                    con.Open();

                    int uniqueId = Convert.ToInt32(cmd.ExecuteScalar());

                    con.Close();


                    return uniqueId;
                }


            }
            catch
            {
                return -1;
            }
        }

        public String add_new_Sub_Category(int ServiceTypeById,int SubCatId, String subCatName)
        {

            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Configuration", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@Id", SubCatId);
                    cmd.Parameters.AddWithValue("@CatId", ServiceTypeById);
                    cmd.Parameters.AddWithValue("@title", subCatName);
                    cmd.Parameters.AddWithValue("@command", "addSubCategory");
                    con.Open();

                    int uniqueId = Convert.ToInt32(cmd.ExecuteScalar());

                    con.Close();


                    return uniqueId.ToString();
                }


            }
            catch(Exception e)
            {
                return e.Message;
            }

        }

        /// <summary>
        /// Lists the sub categories under CatId, filtered by searchKey, with no paging. Each row
        /// carries its parent's CategoryId and Service_Category_Name.
        /// </summary>
        public List<SubCategoryViewModel> getAllSubCategory(int CatId, string searchKey)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Configuration", con);
                    cmd.CommandType = CommandType.StoredProcedure;


                    cmd.Parameters.AddWithValue("@searchKey", searchKey);
                    cmd.Parameters.AddWithValue("@CatId", CatId);
                    cmd.Parameters.AddWithValue("@command", "getSubCategory");
                    con.Open();

                    SqlDataReader sqlData = cmd.ExecuteReader();


                    List<SubCategoryViewModel> subcategoryList = new List<SubCategoryViewModel>();

                    while (sqlData.Read())
                    {
                        SubCategoryViewModel cat = new SubCategoryViewModel();

                        // SubCatId, CategoryId and status are all read through Convert.ToInt32, so
                        // a DBNull in any of them turns the whole result into null.
                        cat.SubCatId = Convert.ToInt32(sqlData["SubCatId"]);
                        cat.SubCategoryName = sqlData["SubCategory"].ToString();
                        cat.CategoryId = Convert.ToInt32(sqlData["CategoryId"]);
                        cat.Category = sqlData["Service_Category_Name"].ToString();
                        cat.status = Convert.ToInt32(sqlData["status"]);
                        subcategoryList.Add(cat);

                    }

                    con.Close();


                    return subcategoryList;
                }


            }
            catch
            {
                return null;
            }
        }
        public List<Sub_Category_ItemsViewModels> _get_sub_category_items(int subcatId, string searchKey)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Configuration", con);
                    cmd.CommandType = CommandType.StoredProcedure;


                    cmd.Parameters.AddWithValue("@searchKey", searchKey);
                    cmd.Parameters.AddWithValue("@CatId", subcatId);
                    cmd.Parameters.AddWithValue("@command", "getSubCategoryItems");
                    con.Open();

                    SqlDataReader sqlData = cmd.ExecuteReader();


                    List<Sub_Category_ItemsViewModels> subcategoryList = new List<Sub_Category_ItemsViewModels>();

                    while (sqlData.Read())
                    {
                       Sub_Category_ItemsViewModels cat = new Sub_Category_ItemsViewModels();

                        cat.ItemCatId = Convert.ToInt32(sqlData["ItemCatId"]);
                        cat.SubCatId =Convert.ToInt32( sqlData["SubCatId"]);
                        // The row's ItemCategory text is stored in SubCategoryName, and ItemCatId
                        // holds the item's own id.
                        cat.SubCategoryName = sqlData["ItemCategory"].ToString();
                        cat.status = Convert.ToInt32(sqlData["status"]);
                        subcategoryList.Add(cat);

                    }

                    con.Close();


                    return subcategoryList;
                }


            }
            catch
            {
                return null;
            }
        }

        public List<AttributesViewModel>   _getAttributesList(int ItemId)
        {
            try
            {
                DynamicParameters m_objparam = new DynamicParameters();
                m_objparam.Add("@ItemCatId", ItemId);
                m_objparam.Add("@command", "getProductAttributes");
                return DapperORM.ReturnListType<AttributesViewModel>("AttributesEvents", m_objparam);
            }
            catch
            {
                return null;
            }
        }


    }
}
