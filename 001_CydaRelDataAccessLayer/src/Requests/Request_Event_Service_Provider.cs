/*
 * Reads and updates service-provider requests, visitors, availability, catalog items and user
 * lists by calling SQL Server stored procedures through ADO.NET. Each method opens its own
 * connection from the "ChatSystemEntites" connection string and fills a command's parameters. Most
 * calls send a @command value that picks which branch of a shared procedure runs, and the read
 * methods map reader columns by name into view-model objects. No state is kept between calls, so
 * the methods can be called in any order. List methods return an empty list when no rows come back
 * and null when anything throws; the status update returns the procedure's scalar result or 0.
 */
#region USING DIRECTIVES

using ViewModels;
using Dapper;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

#endregion

namespace CydaRel.DataAccessLayer.Requests
{
    public class Request_Event_Service_Provider
    {
        /// <summary>
        /// This function is used to get all submitted requests with searching
        /// </summary>
        public List<RequestDetailViewModel> getAllSubmittedRequest(int serviceProviderId, int statusid, string searchKey, int page, int pageSize)
        {
            // Any exception from opening the connection, running the procedure or converting a
            // column is caught and becomes a null return, so callers must treat null as failure
            // and an empty list as "no matching requests".
            try
            {
                // The connection string is looked up by name in the application configuration on
                // every call; if the entry is missing, the indexer yields null, ToString throws,
                // and the method returns null.
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    // services_provide_detail serves several methods here; only the branch chosen
                    // by @command decides which of the supplied parameters are used and which
                    // columns come back.
                    SqlCommand cmd = new SqlCommand("services_provide_detail", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The status id and provider id filter the submitted requests; both are passed
                    // as given, with no range check on this side.
                    cmd.Parameters.AddWithValue("@Request_Status_ID", statusid);
                    cmd.Parameters.AddWithValue("@id", serviceProviderId);

                    // page and pageSize go to the procedure unchanged and are not validated here,
                    // so zero or negative values reach it as they are.
                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    // A null searchKey gives the parameter a null Value, which SqlClient treats as
                    // not supplied, so the procedure's default for @searchKey applies; if it has
                    // none, execution throws and the method returns null.
                    cmd.Parameters.AddWithValue("@searchKey", searchKey);
                    cmd.Parameters.AddWithValue("@command", "getAllSubmittedRequest");
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    var result = new List<RequestDetailViewModel>();
                    // Both branches return the same list, so an empty result set yields an empty
                    // list rather than null.
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            RequestDetailViewModel model = new RequestDetailViewModel();
                            // RecordCount is read from every row and stored in each model's count.
                            // A DBNull in any column read with Convert.ToInt32 throws
                            // InvalidCastException, which discards the whole page and returns
                            // null, whereas ToString on DBNull just gives an empty string.
                            model.count = Convert.ToInt32(dr["RecordCount"]);
                            model.Request_History_ID = Convert.ToInt32(dr["Request_History_ID"]);
                            model.Request_Details_ID = Convert.ToInt32(dr["Request_Details_ID"]);
                            model.Request_number = dr["RN_number"].ToString();
                            model.Reason = dr["Reason"].ToString();
                            model.ServiceProvider_Id = Convert.ToInt32(dr["ServiceProvider_ID"]);
                            model.Request_Status = Convert.ToInt32(dr["Request_Status_ID"]);                            
                            model.Mem_Name = dr["Mem_Name"].ToString();
                            // Column and property names differ: industry_name lands in
                            // Request_Title and Descr in Request_Details_Desc, so views must read
                            // those properties to show them.
                            model.Request_Title = dr["industry_name"].ToString();
                            model.Request_Details_Desc = dr["Descr"].ToString();
                            // The cost is kept as text, converted with the current culture. A
                            // decimal 12.50 becomes "12.50", or "12,50" where the culture uses a
                            // decimal comma.
                            model.Request_Cost = dr["Request_cost"].ToString();
                            result.Add(model);
                        }
                        return result;
                    }
                    else
                    {
                        return result;
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// This function is used to get all request details for service provider
        /// </summary>       
        public List<RequestDetailViewModel> _getRequestDetailsByHisId(int reqHisId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    SqlCommand cmd = new SqlCommand("services_provide_detail", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Here @id carries the request history id, not a provider id; the same
                    // parameter name means different things depending on @command.
                    cmd.Parameters.AddWithValue("@id", reqHisId);
                    cmd.Parameters.AddWithValue("@command", "_getRequestDetailsByHisId");
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    var result = new List<RequestDetailViewModel>();
                    // Every returned row is mapped, so the list may hold zero, one or several
                    // entries even though one history id is given.
                    if (dr.HasRows)
                    {

                        while (dr.Read())
                        {
                            RequestDetailViewModel model = new RequestDetailViewModel();
                            model.Request_History_ID = Convert.ToInt32(dr["Request_History_ID"]);
                            model.Request_Details_ID = Convert.ToInt32(dr["Request_Details_ID"]);
                            model.Request_number = dr["RN_number"].ToString();
                            model.Request_Status = Convert.ToInt32(dr["Request_Status_ID"]);
                            model.Mem_Name = dr["Mem_Name"].ToString();
                            // URL and Email are read only in this branch. Model properties not
                            // assigned here keep whatever values RequestDetailViewModel starts
                            // with.
                            model.Request_URL = dr["URL"].ToString();
                            model.Email = dr["Email"].ToString();
                            result.Add(model);
                        }
                        return result;
                    }
                    else
                    {
                        return result;
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// This function is used to get scheduled requests
        /// </summary>
        public List<RequestDetailViewModel> getAllScheduledRequest(string searchKey, int page, int pageSize)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    // No provider or status parameter is sent; only paging, search text and the
                    // schedulesRequests command reach admin_services_master.
                    SqlCommand cmd = new SqlCommand("admin_services_master", conn);
                    cmd.CommandType = CommandType.StoredProcedure;                    
                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@searchKey", searchKey);
                    cmd.Parameters.AddWithValue("@command", "schedulesRequests");
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    var result = new List<RequestDetailViewModel>();
                    if (dr.HasRows)
                    {                                
                        while (dr.Read())
                        {
                            RequestDetailViewModel model = new RequestDetailViewModel();
                            // Unlike getAllSubmittedRequest, Request_Details_ID and
                            // ServiceProvider_Id are not read here, so those model properties stay
                            // at their initial values.
                            model.count = Convert.ToInt32(dr["RecordCount"]);
                            model.Request_History_ID = Convert.ToInt32(dr["Request_History_ID"]);
                            model.Request_number = dr["RN_number"].ToString();
                            model.Request_Status = Convert.ToInt32(dr["Request_Status_ID"]);                            
                            model.Mem_Name = dr["Mem_Name"].ToString();
                            model.Request_Title = dr["industry_name"].ToString();
                            model.Request_Details_Desc = dr["Descr"].ToString();                                                     
                            model.Request_Cost = dr["Request_cost"].ToString();
                            result.Add(model);
                        }
                        return result;
                    }
                    else
                    {
                        return result;
                    }
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// This function is used to get all vistor records
        /// </summary>
        public List<RequestDetailViewModel> getAllVisitorRecords(int statusid, string searchKey, int page, int pageSize, int ServiceCatID, int ServiceProviderId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("_request_event_proc", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The statusid argument is sent as @id, not as a status parameter; the
                    // getVisitCountByReqId branch decides how it is used.
                    cmd.Parameters.AddWithValue("@id", statusid);
                    // The parameter name must match the procedure's declared name exactly,
                    // including this spelling, because SqlClient binds stored-procedure parameters
                    // by name.
                    cmd.Parameters.AddWithValue("@ServiceCategroy_Id", ServiceCatID);
                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@searchKey", searchKey);
                    cmd.Parameters.AddWithValue("@ServiceProviderId", ServiceProviderId);                    
                    cmd.Parameters.AddWithValue("@command", "getVisitCountByReqId");
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    var result = new List<RequestDetailViewModel>();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            RequestDetailViewModel model = new RequestDetailViewModel();
                            model.count = Convert.ToInt32(dr["RecordCount"]);
                            model.Request_ID = Convert.ToInt32(dr["Request_Id"]);
                            model.Request_Details_Desc = dr["Descr"].ToString();
                            model.Request_Title = dr["industry_name"].ToString();
                            model.Request_Type = dr["Category"].ToString();
                            // The visit count from Visit_no is stored in Quantity, so callers read
                            // the number of visits through that property.
                            model.Quantity = Convert.ToInt32(dr["Visit_no"]);
                            result.Add(model);
                        }
                        return result;
                    }
                    else
                    {
                        return result;
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// This function is used to get services based on serviceprovider
        /// </summary>
        public List<RequestDetailViewModel> _getServicesBySerProId(int ServiceProId, int serviceCat, string keyword, int page = 1, int pageSize = 10)
        {
            // page and pageSize default to 1 and 10 when the caller leaves them out.
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Services_Events", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ServiceProvider_Id", ServiceProId);
                    cmd.Parameters.AddWithValue("@Service_Category_Id", serviceCat);
                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@searchKey", keyword);
                    cmd.Parameters.AddWithValue("@command", "getServicesBySerProId");
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    var result = new List<RequestDetailViewModel>();    
                    // There is no HasRows check; when there are no rows, the loop simply never
                    // runs and the same empty list is returned.
                    while (dr.Read())
                    {
                        RequestDetailViewModel model = new RequestDetailViewModel();
                        model.count = Convert.ToInt32(dr["RecordCount"]);
                        model.Request_Details_ID = Convert.ToInt32(dr["Request_Details_ID"]);
                        model.Request_Title = dr["Title"].ToString();
                        model.Request_Details_Title = dr["Description"].ToString();
                        model.Request_Type = dr["Category"].ToString();
                        // Convert.ToDateTime throws on a DBNull Request_Date, which turns the
                        // whole call into a null return.
                        model.Request_Date = Convert.ToDateTime(dr["Request_Date"]);
                        // Cost and Discount are formatted for display here, unlike in the other
                        // list methods: a Cost of 25.00 and a Discount of 10 become "$25.00" and
                        // "10%", and a null Cost becomes "$" alone.
                        model.Request_Cost = "$" + dr["Cost"].ToString();
                        model.Request_Discount = dr["Discount"].ToString() + "%";
                        model.Request_Status = Convert.ToInt32(dr["Request_Status"]);
                        model.Request_Active = Convert.ToInt32(dr["Request_Active"]);
                        result.Add(model);
                    }
                    // The using block disposes the connection after this explicit Close, so the
                    // connection is released either way.
                    conn.Close();
                    return result;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// This function is used to Accept or Decline request by Service Provider
        /// </summary>  
        public int _updateReqHisStatusByServProv(int reqHisId, int StatusId, int userid, string reason, string UserType)
        {
            // ExecuteScalar returns the first column of the first row, or null when no row comes
            // back. Convert.ToInt32(null) is 0, the same value the catch returns, so 0 covers both
            // "nothing returned" and failure. A DBNull scalar throws and also ends in 0.
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    // The same services_provide_detail procedure used for reads is used for the
                    // write; the _updateReqHisStatusByServProv command selects the update branch.
                    SqlCommand cmd = new SqlCommand("services_provide_detail", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Request_History_ID", reqHisId);
                    cmd.Parameters.AddWithValue("@Request_Status_ID", StatusId);
                    cmd.Parameters.AddWithValue("@Mem_Id", userid);
                    cmd.Parameters.AddWithValue("@Mem_type", UserType);
                    // A null reason is sent as a parameter with no value, which SqlClient treats
                    // as not supplied, so the procedure's default applies or the call fails and
                    // returns 0.
                    cmd.Parameters.AddWithValue("@reason", reason);
                    cmd.Parameters.AddWithValue("@command", "_updateReqHisStatusByServProv");
                    conn.Open();                    
                    return Convert.ToInt32(cmd.ExecuteScalar());                    
                }
            }
            catch
            {
                return 0;
            }
        }        

        /// <summary>
        /// This function is used to get service provider availability
        /// </summary>
        public List<ServiceProviderAvailability> _getServiceProviderAvailability(int serviceProviderId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    // Availability comes from service_provider_account rather than the request
                    // procedures; only the provider id and the command are sent.
                    SqlCommand cmd = new SqlCommand("service_provider_account", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", serviceProviderId);
                    cmd.Parameters.AddWithValue("@command", "_getServiceProviderAvail");
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    var result = new List<ServiceProviderAvailability>();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            ServiceProviderAvailability model = new ServiceProviderAvailability();
                            model.availabilityID = Convert.ToInt32(dr["availabilityID"]);
                            // availabilityID picks which columns are read. A value of 2 reads a
                            // flag plus start and end times for each weekday. A value of 3 reads a
                            // date range with one start and end time. Any other value leaves only
                            // availabilityID set.
                            if (model.availabilityID == 2)
                            {
                                // The day columns are named Tues and Thur, not Tue and Thu. Every
                                // one of these names must exist in the row when availabilityID is
                                // 2, or the reader's name lookup throws IndexOutOfRangeException
                                // and the method returns null.
                                model.mon = Convert.ToInt32(dr["Mon"]);
                                model.mon_STime = dr["Mon_Start"].ToString();
                                model.mon_ETime = dr["Mon_End"].ToString();
                                model.tue = Convert.ToInt32(dr["Tues"]);
                                model.tue_STime = dr["Tues_Start"].ToString();
                                model.tue_ETime = dr["Tues_End"].ToString();
                                model.wed = Convert.ToInt32(dr["Wed"]);
                                model.wed_STime = dr["Wed_Start"].ToString();
                                model.wed_ETime = dr["Wed_End"].ToString();
                                model.thur = Convert.ToInt32(dr["Thur"]);
                                model.thur_STime = dr["Thur_Start"].ToString();
                                model.thur_ETime = dr["Thur_End"].ToString();
                                model.fri = Convert.ToInt32(dr["Fri"]);
                                model.fri_STime = dr["Fri_Start"].ToString();
                                model.fri_ETime = dr["Fri_End"].ToString();
                                model.sat = Convert.ToInt32(dr["Sat"]);
                                model.sat_STime = dr["Sat_Start"].ToString();
                                model.sat_ETime = dr["Sat_End"].ToString();
                                model.sun = Convert.ToInt32(dr["Sun"]);
                                model.sun_STime = dr["Sun_Start"].ToString();
                                model.sun_ETime = dr["Sun_End"].ToString();
                            }
                            else if(model.availabilityID == 3)
                            {
                                // Dates are formatted month first, so day 5 of month 3 becomes
                                // "03/05" followed by the four-digit year. In a .NET custom format
                                // the slash is replaced by the current culture's date separator.
                                model.startDate = Convert.ToDateTime(dr["Start_Date"]).ToString("MM/dd/yyyy");
                                model.endDate = Convert.ToDateTime(dr["End_Date"]).ToString("MM/dd/yyyy");
                                // In the date-range case, the single time range is stored in the
                                // Monday fields, so callers must read its times from mon_STime and
                                // mon_ETime.
                                model.mon_STime = dr["StartTime"].ToString();
                                model.mon_ETime = dr["EndTime"].ToString();
                                
                            }
                            result.Add(model);
                        }
                        return result;
                    }
                    else
                    {
                        return result;
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// This function is used to get all visitor list
        /// </summary>
        public List<RequestDetailViewModel> _getVisitorDetailList(int serviceID)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Services_Events", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The service id is passed as @id; getVisitorDetailList in
                    // AP_PR_Services_Events decides how it is matched.
                    cmd.Parameters.AddWithValue("@id", serviceID);
                    cmd.Parameters.AddWithValue("@command", "getVisitorDetailList");
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    var result = new List<RequestDetailViewModel>();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            RequestDetailViewModel model = new RequestDetailViewModel();
                            model.count = Convert.ToInt32(dr["RecordCount"]);
                            model.Request_Date = Convert.ToDateTime(dr["Visit_date"]);
                            // Location is stored in CountryName and Client_ip in
                            // Request_Destination, so those properties carry visitor location and
                            // address in this result.
                            model.CountryName = dr["Location"].ToString();
                            model.Request_Destination = dr["Client_ip"].ToString();
                            result.Add(model);
                        }
                        return result;
                    }
                    else
                    {
                        return result;
                    }
                }
            }
            catch
            {
                return null;
            }
        }


        public List<RequestDetailViewModel> _getAllProductsBySerProId(int ServiceProId, int serviceCat)
        {
           
            // No paging or search parameters are sent, so every row the getAllProductsBySerProId
            // branch returns for the provider and category is loaded into memory.
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Services_Events", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ServiceProvider_Id", ServiceProId);
                    cmd.Parameters.AddWithValue("@Service_Category_Id", serviceCat);                    
                    cmd.Parameters.AddWithValue("@command", "getAllProductsBySerProId");
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    var result = new List<RequestDetailViewModel>();
                    while (dr.Read())
                    {
                        RequestDetailViewModel model = new RequestDetailViewModel();
                        model.count = Convert.ToInt32(dr["RecordCount"]);
                        model.Request_Details_ID = Convert.ToInt32(dr["Request_Details_ID"]);
                        model.Request_Title = dr["Name"].ToString();
                        model.Request_Desc = dr["Description"].ToString();
                        model.Specification = dr["Specification"].ToString();
                        // Quantity goes through a string before conversion. A DBNull becomes ""
                        // and throws FormatException, and a decimal such as "3.0" also throws;
                        // either way the method returns null.
                        model.Quantity = Convert.ToInt32(dr["Quantity"].ToString());
                        model.Request_Type = dr["Category"].ToString();
                        model.color = dr["Color"].ToString();
                        // Cost and Discount are kept as raw text here, without the "$" and "%"
                        // that _getServicesBySerProId adds.
                        model.Request_Cost = dr["Cost"].ToString();
                        model.Request_Discount = dr["Discount"].ToString();
                        model.Request_URL = dr["URL"].ToString();
                        result.Add(model);
                    }
                    conn.Close();
                    return result;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public List<RequestDetailViewModel> _getAllServicesBySerProId(int ServiceProId, int serviceCat)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Services_Events", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ServiceProvider_Id", ServiceProId);
                    cmd.Parameters.AddWithValue("@Service_Category_Id", serviceCat);
                    // Mirrors the product query but reads no Quantity or Color, so those model
                    // properties stay at their initial values.
                    cmd.Parameters.AddWithValue("@command", "getAllServicesBySerProId");
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    var result = new List<RequestDetailViewModel>();
                    while (dr.Read())
                    {
                        RequestDetailViewModel model = new RequestDetailViewModel();
                        model.count = Convert.ToInt32(dr["RecordCount"]);
                        model.Request_Details_ID = Convert.ToInt32(dr["Request_Details_ID"]);
                        model.Request_Title = dr["Name"].ToString();
                        model.Request_Desc = dr["Description"].ToString();
                        model.Specification = dr["Specification"].ToString();
                        model.Request_Type = dr["Category"].ToString();
                        model.Request_Cost = dr["Cost"].ToString();
                        model.Request_Discount = dr["Discount"].ToString();
                        model.Request_URL = dr["URL"].ToString();
                        result.Add(model);
                    }
                    conn.Close();
                    return result;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public List<RequestDetailViewModel> _getAllTravelsBySerProId(int ServiceProId, int serviceCat)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Services_Events", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ServiceProvider_Id", ServiceProId);
                    cmd.Parameters.AddWithValue("@Service_Category_Id", serviceCat);
                    cmd.Parameters.AddWithValue("@command", "getAllTravelsBySerProId");
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    var result = new List<RequestDetailViewModel>();
                    while (dr.Read())
                    {
                        RequestDetailViewModel model = new RequestDetailViewModel();
                        model.count = Convert.ToInt32(dr["RecordCount"]);
                        model.Request_Details_ID = Convert.ToInt32(dr["Request_Details_ID"]);
                        model.Request_Title = dr["Name"].ToString();
                        model.Request_Desc = dr["Description"].ToString();
                        model.Specification = dr["Specification"].ToString();
                        // Departure and return dates stay as the text that ToString gives, not as
                        // DateTime values. A datetime column therefore arrives in the current
                        // culture's default date-and-time form.
                        model.Request_Date_From = dr["Departure_Date"].ToString();
                        model.Request_Date_To = dr["Return_Date"].ToString();
                        model.Request_Destination = dr["Request_Destination"].ToString() ;
                        model.CountryName = dr["CountryName"].ToString();
                        model.StateName = dr["StateOrProvinceName"].ToString();
                        model.CityName = dr["CityName"].ToString();
                        // The traveller, room and flight counts are parsed from strings, so an
                        // empty or non-integer value throws FormatException and the whole list
                        // becomes null.
                        model.Num_of_Adult = Convert.ToInt32(dr["Num_of_Adult"].ToString());
                        model.Num_of_Children = Convert.ToInt32(dr["Num_of_Children"].ToString());
                        model.Num_of_Room = Convert.ToInt32(dr["Num_of_Rooms"].ToString());
                        model.Include_Flight = Convert.ToInt32(dr["Include_Flight"].ToString());
                        model.Request_Type = dr["Category"].ToString();
                        model.Request_Cost = dr["Cost"].ToString();
                        model.Request_Discount = dr["Discount"].ToString();
                        model.Request_URL = dr["URL"].ToString();
                        result.Add(model);
                    }
                    conn.Close();
                    return result;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public List<RequestDetailViewModel> exportAllSubmittedRequest(int serviceProviderId)
        {
            // Only the provider id is sent, without paging or search, so the export loads every
            // row the exportAllSubmittedRequest branch returns.
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Services_Events", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ServiceProvider_Id", serviceProviderId);
                    cmd.Parameters.AddWithValue("@command", "exportAllSubmittedRequest");
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    var result = new List<RequestDetailViewModel>();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            RequestDetailViewModel model = new RequestDetailViewModel();
                            model.count = Convert.ToInt32(dr["RecordCount"]);
                            model.Request_History_ID = Convert.ToInt32(dr["Request_History_ID"]);
                            model.Request_number = dr["RN_number"].ToString();
                            // This export reads Status_Name as text, where getAllSubmittedRequest
                            // stores only the numeric Request_Status.
                            model.Status_Name = dr["Status_Name"].ToString();
                            model.Request_Title = dr["Request_Title"].ToString();
                            model.Request_Details_Desc = dr["Request_Details_Desc"].ToString();
                            // Request_Date is turned into text and parsed back with the current
                            // culture's rules; a DBNull becomes "" and throws FormatException, so
                            // the export returns null.
                            model.Request_Date = Convert.ToDateTime(dr["Request_Date"].ToString());
                            model.Request_Date_From = dr["Request_Date_From"].ToString();
                            model.Request_Date_To = dr["Request_Date_To"].ToString();
                            model.CountryName = dr["CountryName"].ToString();
                            model.StateName = dr["StateOrProvinceName"].ToString();
                            model.CityName = dr["CityName"].ToString();
                            // The counts here use Convert.ToInt32 on the raw value rather than on
                            // a string, so a DBNull throws InvalidCastException instead of
                            // FormatException; both end in null.
                            model.Num_of_Adult = Convert.ToInt32(dr["Num_of_Adult"]);
                            model.Num_of_Children = Convert.ToInt32(dr["Num_of_Children"]);
                            model.Num_of_Room = Convert.ToInt32(dr["Num_of_Rooms"]);
                            model.Request_Cost = dr["Request_Cost"].ToString();
                            model.Mem_Name = dr["Mem_Name"].ToString();
                            result.Add(model);
                        }
                        return result;
                    }
                    else
                    {
                        return result;
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        public List<RequestDetailViewModel> exportVisitors(int serviceProviderId,int CatId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Services_Events", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The category id and the provider id both narrow the visitor export; their
                    // parameter names must match those declared by AP_PR_Services_Events.
                    cmd.Parameters.AddWithValue("@Service_Category_Id", CatId);
                    cmd.Parameters.AddWithValue("@ServiceProvider_Id", serviceProviderId);
                    cmd.Parameters.AddWithValue("@command", "exportVisitors");
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    var result = new List<RequestDetailViewModel>();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            RequestDetailViewModel model = new RequestDetailViewModel();
                            model.count = Convert.ToInt32(dr["RecordCount"]);
                            model.Request_Title = dr["Request_Title"].ToString();
                            // industry_name is stored in Request_Details_Desc here, while
                            // getAllSubmittedRequest puts it in Request_Title; the same property
                            // holds different columns depending on the method.
                            model.Request_Details_Desc = dr["industry_name"].ToString();
                            model.Request_Type = dr["Category"].ToString();
                            model.Request_Date = Convert.ToDateTime(dr["Visit_date"].ToString());
                            // Location goes into Request_Destination, whereas
                            // _getVisitorDetailList puts Location into CountryName.
                            model.Request_Destination = dr["Location"].ToString();                            
                            result.Add(model);
                        }
                        return result;
                    }
                    else
                    {
                        return result;
                    }
                }
            }
            catch
            {
                return null;
            }
        }
        public List<UsersListWithRoles> exportUserList(int serviceProviderId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Services_Events", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ServiceProvider_Id", serviceProviderId);
                    cmd.Parameters.AddWithValue("@command", "exportUserList");
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    // Rows map to UsersListWithRoles, not RequestDetailViewModel. Every field is
                    // read with ToString, so DBNull values become empty strings, and failure comes
                    // only from the connection, the procedure or a missing column name.
                    var result = new List<UsersListWithRoles>();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            UsersListWithRoles model = new UsersListWithRoles();
                            model.SP_user_name = dr["SP_user_name"].ToString();
                            model.SP_user_Lname = dr["SP_user_Lname"].ToString();
                            // The Role_Name column is stored in RoleName; the other columns keep
                            // their SP_user_ names on the model.
                            model.RoleName = dr["Role_Name"].ToString();                            
                            model.SP_user_phone = dr["SP_user_phone"].ToString();
                            model.SP_user_email = dr["SP_user_email"].ToString();
                            result.Add(model);
                        }
                        return result;
                    }
                    else
                    {
                        return result;
                    }
                }
            }
            catch
            {
                return null;
            }
        }

    }
}
