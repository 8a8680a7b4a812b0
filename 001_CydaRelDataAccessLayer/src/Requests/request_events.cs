/*
 * Reads and updates request, service-offer and notification data through SQL Server stored
 * procedures, shaping each result row into view models for the caller. Each method builds its own
 * SqlConnection from the ChatSystemEntites connection string. It then calls _request_event_proc,
 * AP_PR_Services_Events or Add_Modify_Services, using an @command value to pick the branch to run,
 * and maps columns by name onto RequestDetailViewModel or RequestNotificationViewModel. No method
 * uses another's result or any shared connection, so they can be called in any order. Every
 * failure is caught and turned into a sentinel: null for the list methods, and 0 or -1 for the
 * scalar ones.
 */
using ViewModels;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
namespace CydaRel.DataAccessLayer.Requests
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// None of the query methods depends on another. Each one opens, uses and closes its own
    /// connection, so a single instance can serve any mix of calls.
    /// </summary>
    public class request_events
    {
        /// <summary>
        /// An entity context is created along with each instance. The stored-procedure methods
        /// below do not go through it; they open SqlConnection objects directly.
        /// </summary>
        DBConnection.ChatSystemEntites dbcontext = new DBConnection.ChatSystemEntites();
        #region Request_Events

        /// <summary>
        /// get list of all request
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<RequestDetailViewModel> _public_request(string keyword = "", int userId = 0)
        {
            // Any exception here becomes a null list. That covers a missing connection string, a
            // failed open, a column the procedure no longer returns, and a NULL in a converted
            // column. Callers must therefore test for null as well as for an empty list.
            try
            {
                // ConnectionStrings returns null when no entry has this name. Calling ToString on
                // that null throws, and the catch below turns it into a null result.
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    // One procedure serves many operations. The @command parameter set below
                    // selects the branch, and the other parameters must match what that branch
                    // reads.
                    SqlCommand cmd = new SqlCommand("_request_event_proc", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // AddWithValue infers the SQL type from the .NET value, so userId goes as an
                    // int and keyword as an nvarchar. The defaults of 0 and "" are sent when the
                    // caller omits them.
                    cmd.Parameters.AddWithValue("@Mem_id", userId);
                    cmd.Parameters.AddWithValue("@searchKey", keyword);
                    cmd.Parameters.AddWithValue("@command", "pubRequest");
                    con.Open();
                    // Columns are looked up by name. If a name is missing from the result set, the
                    // lookup throws, and the method returns null rather than a partial list.
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<RequestDetailViewModel> rqstList = new List<RequestDetailViewModel>();
                    // When the procedure returns no rows, the loop never runs and the method
                    // returns an empty list, not null.
                    while (reader.Read())
                    {
                        RequestDetailViewModel rqstView = new RequestDetailViewModel();
                        // RecordCount comes from the procedure and is copied onto each row. It is
                        // not computed from rqstList.Count, so paging code should read it from any
                        // row.
                        rqstView.count = Convert.ToInt32(reader["RecordCount"]);
                        // Convert.ToInt32 throws on DBNull, so a NULL in any integer column aborts
                        // the whole read and the method returns null.
                        rqstView.Request_History_ID = Convert.ToInt32(reader["Request_History_ID"]);
                        rqstView.Request_Details_ID = Convert.ToInt32(reader["Request_Details_ID"]);
                        // The view-model names do not follow the column names. Request_Title
                        // receives industry_name, Request_Desc receives BusinessType, and
                        // Request_Details_Title receives the Request_Title column.
                        rqstView.Request_Title = (reader["industry_name"]).ToString();
                        rqstView.Request_Desc = (reader["BusinessType"]).ToString();
                        rqstView.Request_Details_Title = (reader["Request_Title"]).ToString();
                        rqstView.Request_Details_Desc = (reader["Request_Details_Desc"]).ToString();
                        rqstView.Mem_ID = Convert.ToInt32(reader["Mem_Id"]);
                        rqstView.Request_Detail_LikeByMe = Convert.ToInt32(reader["likeByMe"]);
                        // ToString on DBNull yields an empty string, so a NULL photo or name
                        // becomes "" instead of failing the row.
                        rqstView.Mem_pic = (reader["Mem_photo"]).ToString();
                        rqstView.Mem_Name = (reader["Mem_Name"]).ToString();
                        rqstView.Request_Detail_Like = Convert.ToInt32(reader["likeCount"]);
                        rqstView.Request_Rating = Convert.ToInt32(reader["Rating"]);
                        // Convert.ToDateTime also throws on DBNull, so both date columns must be
                        // non-null for a row to load.
                        rqstView.Request__Hist_Log_Date = Convert.ToDateTime(reader["Request__Hist_Log_Date"]);
                        rqstView.Request_History_Date = Convert.ToDateTime(reader["Request_History_Date"]);
                        rqstView.Request_comment_count = Convert.ToInt32(reader["commCount"]);
                        rqstList.Add(rqstView);
                    }
                    con.Close();

                    return rqstList;
                }
            }
            catch (Exception)
            {

                // The exception is discarded. The caller learns only that the call failed, not
                // why.
                return null;
            }
        }


        /// <summary>
        /// get list of my request
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<RequestDetailViewModel> _my_public_request(string keyword = "", int userId = 0)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("_request_event_proc", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Mem_id", userId);
                    cmd.Parameters.AddWithValue("@searchKey", keyword);
                    // Sends the same parameters as _public_request; only the command differs,
                    // selecting the myPublicRequest branch.
                    cmd.Parameters.AddWithValue("@command", "myPublicRequest");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<RequestDetailViewModel> rqstList = new List<RequestDetailViewModel>();
                    while (reader.Read())
                    {
                        RequestDetailViewModel rqstView = new RequestDetailViewModel();
                        rqstView.count = Convert.ToInt32(reader["RecordCount"]);
                        rqstView.Request_History_ID = Convert.ToInt32(reader["Request_History_ID"]);
                        rqstView.Request_Details_ID = Convert.ToInt32(reader["Request_Details_ID"]);
                        rqstView.Request_Title = (reader["industry_name"]).ToString();
                        rqstView.Request_Desc = (reader["BusinessType"]).ToString();
                        rqstView.Request_Details_Title = (reader["Request_Title"]).ToString();
                        rqstView.Request_Details_Desc = (reader["Request_Details_Desc"]).ToString();
                        rqstView.Mem_ID = Convert.ToInt32(reader["Mem_Id"]);
                        rqstView.Request_Detail_LikeByMe = Convert.ToInt32(reader["likeByMe"]);
                        rqstView.Mem_pic = reader["Mem_photo"].ToString();
                        rqstView.Mem_Name = (reader["Mem_Name"]).ToString();
                        rqstView.Request_Detail_Like = Convert.ToInt32(reader["likeCount"]);
                        rqstView.Request_Rating = Convert.ToInt32(reader["Rating"]);
                        // Only Request__Hist_Log_Date is read here. Request_History_Date and
                        // Request_Shared_ID are left unset on these rows, unlike the combined feed
                        // method further down.
                        rqstView.Request__Hist_Log_Date = Convert.ToDateTime(reader["Request__Hist_Log_Date"]);
                        rqstView.Request_comment_count = Convert.ToInt32(reader["commCount"]);
                        rqstList.Add(rqstView);
                    }
                    con.Close();

                    return rqstList;
                }
            }
            catch (Exception)
            {

                return null;
            }
        }

        /// <summary>
        /// get list of friends request 
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<RequestDetailViewModel> _Friends_Request(string keyword = "", int userId = 0, int currUserId = 0)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("_request_event_proc", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Mem_id", userId);
                    // @curUser is sent as a value separate from @Mem_id. Both default to 0 when
                    // the caller leaves them out.
                    cmd.Parameters.AddWithValue("@curUser", currUserId);
                    cmd.Parameters.AddWithValue("@searchKey", keyword);
                    cmd.Parameters.AddWithValue("@command", "friendsPost");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<RequestDetailViewModel> rqstList = new List<RequestDetailViewModel>();
                    while (reader.Read())
                    {
                        RequestDetailViewModel rqstView = new RequestDetailViewModel();
                        // RecordCount is not read in this method, so count stays unset on these
                        // rows, unlike _public_request.
                        rqstView.Request_History_ID = Convert.ToInt32(reader["Request_History_ID"]);
                        rqstView.Request_Details_ID = Convert.ToInt32(reader["Request_Details_ID"]);
                        rqstView.Request_Title = (reader["industry_name"]).ToString();
                        rqstView.Request_Desc = (reader["BusinessType"]).ToString();
                        rqstView.Request_Details_Title = (reader["Request_Title"]).ToString();
                        rqstView.Request_Details_Desc = (reader["Request_Details_Desc"]).ToString();
                        rqstView.Mem_ID = Convert.ToInt32(reader["Mem_Id"]);
                        rqstView.Request_Detail_LikeByMe = Convert.ToInt32(reader["likeByMe"]);
                        rqstView.Mem_pic = (reader["Mem_photo"]).ToString();
                        rqstView.Mem_Name = (reader["Mem_Name"]).ToString();
                        // This branch must return Request_Share_ID as a non-null integer, because
                        // a NULL there makes the method return null.
                        rqstView.Request_Shared_ID = Convert.ToInt32(reader["Request_Share_ID"]);
                        rqstView.Request_Detail_Like = Convert.ToInt32(reader["likeCount"]);
                        rqstView.Request_Rating = Convert.ToInt32(reader["Rating"]);
                        rqstView.Request__Hist_Log_Date = Convert.ToDateTime(reader["Request__Hist_Log_Date"]);
                        rqstView.Request_comment_count = Convert.ToInt32(reader["commCount"]);
                        rqstList.Add(rqstView);
                    }
                    con.Close();

                    return rqstList;
                }
            }
            catch (Exception)
            {

                return null;
            }
        }

        /// <summary>
        /// keyword and userId are required, and currUserId defaults to 0. page and pageSize are
        /// passed to the procedure unchanged; no paging happens in C#, so the list holds whatever
        /// rows the _myPublic_and_friendsPost branch returns.
        /// </summary>
        public List<RequestDetailViewModel> _my_public_and_Friends_Request(string keyword, int userId, int page, int pageSize, int currUserId = 0)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("_request_event_proc", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Mem_id", userId);
                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@curUser", currUserId);
                    cmd.Parameters.AddWithValue("@searchKey", keyword);
                    cmd.Parameters.AddWithValue("@command", "_myPublic_and_friendsPost");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<RequestDetailViewModel> rqstList = new List<RequestDetailViewModel>();
                    while (reader.Read())
                    {
                        RequestDetailViewModel rqstView = new RequestDetailViewModel();
                        // RecordCount, Request_Share_ID and Request_History_Date are all read
                        // together here. The procedure branch must return all three as non-null
                        // values for any row to load.
                        rqstView.count = Convert.ToInt32(reader["RecordCount"]);
                        rqstView.Request_History_ID = Convert.ToInt32(reader["Request_History_ID"]);
                        rqstView.Request_Details_ID = Convert.ToInt32(reader["Request_Details_ID"]);
                        rqstView.Request_Title = (reader["industry_name"]).ToString();
                        rqstView.Request_Desc = (reader["BusinessType"]).ToString();
                        rqstView.Request_Details_Title = (reader["Request_Title"]).ToString();
                        rqstView.Request_Details_Desc = (reader["Request_Details_Desc"]).ToString();
                        rqstView.Mem_ID = Convert.ToInt32(reader["Mem_Id"]);
                        rqstView.Request_Detail_LikeByMe = Convert.ToInt32(reader["likeByMe"]);
                        rqstView.Mem_pic = (reader["Mem_photo"]).ToString();
                        rqstView.Mem_Name = (reader["Mem_Name"]).ToString();
                        rqstView.Request_Shared_ID = Convert.ToInt32(reader["Request_Share_ID"]);
                        rqstView.Request_Detail_Like = Convert.ToInt32(reader["likeCount"]);
                        rqstView.Request_Rating = Convert.ToInt32(reader["Rating"]);
                        rqstView.Request__Hist_Log_Date = Convert.ToDateTime(reader["Request__Hist_Log_Date"]);
                        rqstView.Request_History_Date = Convert.ToDateTime(reader["Request_History_Date"]);
                        rqstView.Request_comment_count = Convert.ToInt32(reader["commCount"]);
                        rqstList.Add(rqstView);
                    }
                    con.Close();

                    return rqstList;
                }
            }
            catch (Exception)
            {

                return null;
            }

        }


        /// <summary>
        /// skip is the number of rows passed over and pageSize the rows returned; a pageSize of 0
        /// returns every row.
        /// </summary>
        public List<RequestDetailViewModel> _completed_close_requests(string keyword = "", int userId = 0, int skip = 0, int pageSize = 0)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("_request_event_proc", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Mem_id", userId);
                    cmd.Parameters.AddWithValue("@searchKey", keyword);
                    // @skip takes a row offset, where the other paged methods send @page. For
                    // example, showing the third page at 10 rows per page means skip = 20 and
                    // pageSize = 10.
                    cmd.Parameters.AddWithValue("@skip", skip);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@command", "_comp_close_request");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<RequestDetailViewModel> rqstList = new List<RequestDetailViewModel>();
                    while (reader.Read())
                    {
                        RequestDetailViewModel rqstView = new RequestDetailViewModel();
                        rqstView.count = Convert.ToInt32(reader["RecordCount"]);
                        rqstView.Request_History_ID = Convert.ToInt32(reader["Request_History_ID"]);
                        rqstView.Request_Details_ID = Convert.ToInt32(reader["Request_Details_ID"]);
                        rqstView.Request_Title = (reader["industry_name"]).ToString();
                        rqstView.Request_Desc = (reader["BusinessType"]).ToString();
                        rqstView.Request_Details_Title = (reader["Request_Title"]).ToString();
                        rqstView.Request_Details_Desc = (reader["Request_Details_Desc"]).ToString();
                        rqstView.Mem_ID = Convert.ToInt32(reader["Mem_Id"]);
                        rqstView.Request_Detail_LikeByMe = Convert.ToInt32(reader["likeByMe"]);
                        rqstView.Mem_pic = (reader["Mem_photo"]).ToString();
                        rqstView.Mem_Name = (reader["Mem_Name"]).ToString();
                        rqstView.Request_Detail_Like = Convert.ToInt32(reader["likeCount"]);
                        rqstView.Request_Rating = Convert.ToInt32(reader["Rating"]);
                        // Request_Status is filled from Request_Status_ID here. The feed methods
                        // above leave it unset.
                        rqstView.Request_Status = Convert.ToInt32(reader["Request_Status_ID"]);
                        rqstView.Request__Hist_Log_Date = Convert.ToDateTime(reader["Request__Hist_Log_Date"]);
                        rqstView.Request_History_Date = Convert.ToDateTime(reader["Request_History_Date"]);
                        rqstView.Request_comment_count = Convert.ToInt32(reader["commCount"]);
                        rqstView.Request_Shared_ID = Convert.ToInt32(reader["Request_Share_ID"]);
                        rqstList.Add(rqstView);
                    }
                    con.Close();

                    return rqstList;
                }
            }
            catch (Exception)
            {

                return null;
            }
        }

        public List<RequestDetailViewModel> _get_request_status_by_id(int optionId, int userId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("_request_event_proc", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Mem_id", userId);
                    cmd.Parameters.AddWithValue("@Request_History_ID", optionId);
                    cmd.Parameters.AddWithValue("@command", "getReqStatusById");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<RequestDetailViewModel> rqstList = new List<RequestDetailViewModel>();
                    while (reader.Read())
                    {
                        RequestDetailViewModel rqstView = new RequestDetailViewModel();
                        rqstView.Request_History_ID = Convert.ToInt32(reader["Request_History_ID"]);
                        // Request_number takes RN_number, and Request_Details_Title takes the Name
                        // column. In the feed methods, Request_Details_Title holds the
                        // Request_Title column instead.
                        rqstView.Request_number = (reader["RN_number"]).ToString();
                        rqstView.Request_Details_Title = (reader["Name"]).ToString();
                        rqstView.Request_Details_ID = Convert.ToInt32(reader["Request_Details_ID"]);
                        rqstView.Request_Status = Convert.ToInt32(reader["Request_Status_ID"]);
                        rqstView.Service_Category_Id = Convert.ToInt32(reader["Service_Category_Id"]);
                        // A NULL Reason becomes "" through ToString rather than failing the row.
                        rqstView.Reason = reader["Reason"].ToString();
                        rqstView.Request_Shared_ID = Convert.ToInt32(reader["Request_Share_ID"]);
                        rqstList.Add(rqstView);
                    }
                    con.Close();

                    return rqstList;
                }
            }
            catch (Exception ex)
            {

                return null;
            }
        }

        public List<RequestDetailViewModel> _get_request_detail_by_id(int optionId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("_request_event_proc", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Request_History_ID", optionId);
                    cmd.Parameters.AddWithValue("@command", "getReqDetailByReqDetId");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<RequestDetailViewModel> rqstList = new List<RequestDetailViewModel>();
                    while (reader.Read())
                    {
                        RequestDetailViewModel rqstView = new RequestDetailViewModel();
                        rqstView.Request_History_ID = Convert.ToInt32(reader["Request_History_ID"]);
                        rqstView.Request_Details_ID = Convert.ToInt32(reader["Request_Details_ID"]);
                        rqstView.Request_Title = (reader["industry_name"]).ToString();
                        rqstView.Request_Desc = (reader["BusinessType"]).ToString();
                        rqstView.Request_Details_Title = (reader["Request_Title"]).ToString();
                        rqstView.Request_Details_Desc = (reader["Request_Details_Desc"]).ToString();
                        // Request_Date must be a non-null date. Request_Date_From and
                        // Request_Date_To are kept as text, so a NULL in either becomes "".
                        rqstView.Request_Date = Convert.ToDateTime(reader["Request_Date"]);
                        rqstView.Request_Date_From = reader["Request_Date_From"].ToString();
                        rqstView.Request_Date_To = reader["Request_Date_To"].ToString();
                        rqstView.Request_Source = (reader["Source_Name"]).ToString();
                        rqstView.CountryName = (reader["CountryName"]).ToString();
                        rqstView.StateName = (reader["StateOrProvinceName"]).ToString();
                        rqstView.CityName = (reader["CityName"]).ToString();
                        // Both head counts go through Convert.ToInt32, so a NULL adult or child
                        // count makes the whole lookup return null.
                        rqstView.Num_of_Adult = Convert.ToInt32(reader["Num_of_Adult"]);
                        rqstView.Num_of_Children = Convert.ToInt32(reader["Num_of_Children"]);
                        rqstView.Request_Type = (reader["Request_Type_Name"]).ToString();
                        // Request_Cost is stored as the column's plain text. The service-offer
                        // methods below put "$" in front of it; this one does not.
                        rqstView.Request_Cost = (reader["Request_Cost"]).ToString();
                        rqstView.Request_Active = Convert.ToInt32(reader["Request_Active"]);
                        // This reads the Request_Status column, while the other methods fill
                        // Request_Status from Request_Status_ID.
                        rqstView.Request_Status = Convert.ToInt32(reader["Request_Status"]);
                        rqstList.Add(rqstView);
                    }
                    con.Close();

                    return rqstList;
                }
            }
            catch (Exception ex)
            {

                return null;
            }
        }

        /// <summary>
        /// Returns light rows that carry only Request_Details_ID and Service_Category_Id; every
        /// other field keeps its default.
        /// </summary>
        public List<RequestDetailViewModel> _getReqDetailByReqDetId(int reqDetailId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("_request_event_proc", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Request_detail_id", reqDetailId);
                    cmd.Parameters.AddWithValue("@command", "getReqDetailByReqDetId");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<RequestDetailViewModel> rqstList = new List<RequestDetailViewModel>();
                    while (reader.Read())
                    {
                        RequestDetailViewModel rqstView = new RequestDetailViewModel();
                        rqstView.Request_Details_ID = Convert.ToInt32(reader["Request_Details_ID"]);
                        rqstView.Service_Category_Id = Convert.ToInt32(reader["Service_Category_Id"]);
                        rqstList.Add(rqstView);
                    }
                    con.Close();

                    return rqstList;
                }
            }
            catch (Exception ex)
            {

                return null;
            }
        }

        public List<RequestDetailViewModel> _getPersonalServicesById(int userid, int page, int pageSize, int status = 0,string keyword="")
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("_request_event_proc", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Mem_Id", userid);
                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@searchKey", keyword);
                    cmd.Parameters.AddWithValue("@Request_Status_ID", status);
                    cmd.Parameters.AddWithValue("@command", "getMyPerServices");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<RequestDetailViewModel> rqstList = new List<RequestDetailViewModel>();
                    while (reader.Read())
                    {
                        RequestDetailViewModel rqstView = new RequestDetailViewModel();
                        rqstView.count = Convert.ToInt32(reader["RecordCount"]);
                        rqstView.Request_History_ID = Convert.ToInt32(reader["Request_History_ID"]);
                        rqstView.Request_Details_ID = Convert.ToInt32(reader["Request_Details_ID"]);
                        rqstView.Request_Title = (reader["industry_name"]).ToString();
                        rqstView.Request_Desc = (reader["BusinessType"]).ToString();
                        rqstView.Request_Details_Title = (reader["Request_Title"]).ToString();
                        rqstView.Request_Details_Desc = (reader["Request_Details_Desc"]).ToString();
                        rqstView.Request_Detail_LikeByMe = Convert.ToInt32(reader["likeByMe"]);
                        // The column is read as Mem_ID here and as Mem_Id elsewhere. SqlDataReader
                        // tries a case-sensitive name match first and then a case-insensitive one,
                        // so both spellings resolve.
                        rqstView.Mem_ID = Convert.ToInt32(reader["Mem_ID"]);
                        rqstView.Mem_pic = (reader["Mem_photo"]).ToString();
                        rqstView.Mem_Name = (reader["Mem_Name"]).ToString();
                        rqstView.Request_Shared_ID = Convert.ToInt32(reader["Request_Share_ID"]);
                        rqstView.Request_Detail_Like = Convert.ToInt32(reader["likeCount"]);
                        rqstView.Request_Rating = Convert.ToInt32(reader["Rating"]);
                        rqstView.Request__Hist_Log_Date = Convert.ToDateTime(reader["Request__Hist_Log_Date"]);
                        rqstView.Request_History_Date = Convert.ToDateTime(reader["Request_History_Date"]);
                        // Request_Status is taken from Request_Status_ID, so callers can tell the
                        // status of each returned service row.
                        rqstView.Request_Status = Convert.ToInt32(reader["Request_Status_ID"]);
                        rqstView.Request_comment_count = Convert.ToInt32(reader["commCount"]);
                        rqstList.Add(rqstView);
                    }
                    con.Close();

                    return rqstList;
                }
            }
            catch (Exception ex)
            {

                return null;
            }
        }

        /// <summary>
        /// Sends memid, request_id, city and client_ip to the addVisitor branch and returns the
        /// integer that branch selects. client_ip defaults to "" when omitted.
        /// </summary>
        public int addVisitorDetail(int memid, int request_id, string city, string client_ip = "")
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("_request_event_proc", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Mem_Id", memid);
                    cmd.Parameters.AddWithValue("@Request_detail_id", request_id);
                    cmd.Parameters.AddWithValue("@Location", city);
                    cmd.Parameters.AddWithValue("@client_ip", client_ip);
                    cmd.Parameters.AddWithValue("@command", "addVisitor");
                    con.Open();
                    // ExecuteScalar returns null when there is no result row, and
                    // Convert.ToInt32(null) gives 0, the same value the catch returns on failure.
                    // The method returns before any explicit Close, so the using block is what
                    // closes the connection.
                    return Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
            catch
            {
                return 0;
            }
        }

        public List<RequestDetailViewModel> _getAllServicesDetail(int userId, string keyword, int page, int pageSize)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    // Service offers come from AP_PR_Services_Events rather than
                    // _request_event_proc, and that procedure takes the member id as @id.
                    SqlCommand cmd = new SqlCommand("AP_PR_Services_Events", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", userId);
                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@searchKey", keyword);
                    cmd.Parameters.AddWithValue("@command", "getAllServices");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<RequestDetailViewModel> rqstList = new List<RequestDetailViewModel>();
                    while (reader.Read())
                    {
                        RequestDetailViewModel rqstView = new RequestDetailViewModel();
                        rqstView.count = Convert.ToInt32(reader["RecordCount"]);
                        rqstView.Service_Category_Id = Convert.ToInt32(reader["Service_Category_Id"]);
                        rqstView.Request_Details_ID = Convert.ToInt32(reader["Request_Details_ID"]);
                        // Title goes into Request_Title and Description into
                        // Request_Details_Title, so these fields are reused for offer data.
                        rqstView.Request_Title = (reader["Title"]).ToString();
                        rqstView.Request_Details_Title = (reader["Description"]).ToString();
                        rqstView.Request_Date = Convert.ToDateTime(reader["Request_Date"]);
                        // The cost text gets a "$" prefix. A Cost of 25.50 gives "$25.50", and a
                        // NULL cost gives just "$" because DBNull.ToString() is empty.
                        rqstView.Request_Cost = "$" + (reader["Cost"]).ToString();
                        rqstList.Add(rqstView);
                    }
                    con.Close();

                    return rqstList;
                }
            }
            catch (Exception ex)
            {

                return null;
            }
        }

        /// <summary>
        /// Filters service offers by country, state and city, by travel dates and by the numbers
        /// of adults and children; an empty value leaves that filter out.
        /// </summary>
        public List<RequestDetailViewModel> _getFilteredServicesDetail(int userId, string keyword, int page, int pageSize, string Mem_CountryID, string Mem_StateID, string Mem_CityID,string frDate,string toDate,string adult,string children)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    // Empty-string ids become 0. For example, Mem_CountryID "12" with Mem_StateID
                    // "" and Mem_CityID "" sends 12, 0 and 0. A null id also gives 0, since null
                    // is not equal to "" and Convert.ToInt32((string)null) returns 0. Non-numeric
                    // text throws FormatException, and the method returns null.
                    int CountryId = 0;
                    int StateId = 0;
                    int CityId = 0;
                    if (Mem_CountryID != "")
                    {
                        CountryId = Convert.ToInt32(Mem_CountryID);
                    }
                    if (Mem_StateID != "")
                    {
                        StateId = Convert.ToInt32(Mem_StateID);
                    }
                    if (Mem_CityID !="")
                    {
                        CityId = Convert.ToInt32(Mem_CityID);
                    }
                    SqlCommand cmd = new SqlCommand("AP_PR_Services_Events", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", userId);
                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@searchKey", keyword);
                    cmd.Parameters.AddWithValue("@CountryId", CountryId);
                    cmd.Parameters.AddWithValue("@StateId", StateId);
                    cmd.Parameters.AddWithValue("@CityId", CityId);
                    // frDate, toDate, adult and children are passed on as strings. No parsing or
                    // validation happens in this method.
                    cmd.Parameters.AddWithValue("@frDate", frDate);
                    cmd.Parameters.AddWithValue("@toDate", toDate);
                    cmd.Parameters.AddWithValue("@adult", adult);
                    cmd.Parameters.AddWithValue("@children", children);
                    cmd.Parameters.AddWithValue("@command", "getFilteredServices");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<RequestDetailViewModel> rqstList = new List<RequestDetailViewModel>();
                    while (reader.Read())
                    {
                        RequestDetailViewModel rqstView = new RequestDetailViewModel();
                        rqstView.count = Convert.ToInt32(reader["RecordCount"]);
                        rqstView.Service_Category_Id = Convert.ToInt32(reader["Service_Category_Id"]);
                        rqstView.Request_Details_ID = Convert.ToInt32(reader["Request_Details_ID"]);
                        rqstView.Request_Title = (reader["Title"]).ToString();
                        rqstView.Request_Details_Title = (reader["Description"]).ToString();
                        rqstView.Request_Date = Convert.ToDateTime(reader["Request_Date"]);
                        // Prefixes the cost the same way as _getAllServicesDetail, so the two
                        // result lists look alike to callers.
                        rqstView.Request_Cost = "$" + (reader["Cost"]).ToString();
                        rqstList.Add(rqstView);
                    }
                    con.Close();

                    return rqstList;
                }
            }
            catch (Exception ex)
            {

                return null;
            }
        }

        /// <summary>
        /// Returns the first column of the first row from the checkServiceMemId branch as an int.
        /// No row gives 0, which is the same value returned on error.
        /// </summary>
        public int _isSame_ServiceProvider(int ServiceOfferId,int userId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Services_Events", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Request_detail_id", ServiceOfferId);
                    cmd.Parameters.AddWithValue("@id", userId);
                    cmd.Parameters.AddWithValue("@command", "checkServiceMemId");
                    con.Open();
                    int memID = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();
                    return memID;
                }
            }
            catch (Exception ex)
            {

                return 0;
            }

        }

        public List<RequestNotificationViewModel> _getRequestNotification(int userId, int page, int pageSize)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("_request_event_proc", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Mem_id", userId);
                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@command", "_getRequestNotification");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<RequestNotificationViewModel> rqstList = new List<RequestNotificationViewModel>();
                    while (reader.Read())
                    {
                        RequestNotificationViewModel rqstView = new RequestNotificationViewModel();
                        rqstView.count = Convert.ToInt32(reader["RecordCount"]);
                        rqstView.RN_number = (reader["RN_number"]).ToString();
                        // Request_His_Log_Status takes Request_Status_ID, while
                        // Request_History_Log_Status takes the log's own status column. The two
                        // similar names hold different columns.
                        rqstView.Request_His_Log_Id = Convert.ToInt32(reader["Request_History_Log_ID"]);
                        rqstView.Request_History_ID = Convert.ToInt32(reader["Request_History_ID"]);
                        rqstView.Request_His_Log_Status = Convert.ToInt32(reader["Request_Status_ID"]);
                        rqstView.Request_History_Log_Status = Convert.ToInt32(reader["Request_History_Log_Status"]);
                        rqstView.Request_Log_Date = Convert.ToDateTime(reader["Request_History_Log_Date"]);
                        rqstView.Request_Title = (reader["Request_Title"]).ToString();
                        // className is "active" only when Request_History_Log_Status is exactly 1.
                        // Any other value, 0 included, gives an empty string.
                        rqstView.className = rqstView.Request_History_Log_Status == 1 ? "active" : "";
                        // The Url is a query-string fragment with no leading "?". For example,
                        // Request_History_ID 7 with log id 42 gives "req_id=7&logId=42".
                        rqstView.Url = "req_id=" + rqstView.Request_History_ID + "&logId=" + rqstView.Request_His_Log_Id;
                        rqstList.Add(rqstView);
                    }
                    con.Close();

                    return rqstList;
                }
            }
            catch (Exception)
            {

                return null;
            }
        }


        /// <summary>
        /// Failure returns -1, so an error stays distinct from a real count of 0.
        /// </summary>
        public int _getRequestUnreadNotification(int userId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("_request_event_proc", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Mem_id", userId);
                    cmd.Parameters.AddWithValue("@command", "_getRequestUnreadNotification");
                    con.Open();
                    // With no result row, ExecuteScalar returns null and Convert.ToInt32 turns
                    // that into 0.
                    int count = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();

                    return count;
                }
            }
            catch
            {
                return -1;
            }
        }

        public int replaceRequest(int requestId, string rn)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Add_Modify_Services", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Request_detail_id", requestId);
                    cmd.Parameters.AddWithValue("@RN_number", rn);
                    cmd.Parameters.AddWithValue("@command", "replaceRequest");
                    con.Open();
                    // The return value reports only whether an exception occurred. It is 0 once
                    // ExecuteNonQuery completes, whatever number of rows it affected, and -1 when
                    // anything throws.
                    cmd.ExecuteNonQuery();
                    con.Close();
                    return 0;
                }
            }
            catch (Exception ex)
            {

                return -1;
            }
        }
        #endregion
    }
}
