/*
 * Calls SQL Server stored procedures for service offers, travel offers, their photo and video
 * files, request history and provider photos. All but updateProfilePhoto call
 * "Add_Modify_Services" and pick the operation with the @command parameter. Each method opens its
 * own connection from the "ChatSystemEntites" connection string, runs one command and closes it,
 * so no state carries between calls. Writes return the procedure's scalar as an int, and reads map
 * rows onto RequestDetailViewModel. Most methods turn any exception into 0, -1, "-1" or null,
 * while the photo and video adds and getPhotoMovieById rethrow it.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using ViewModels;

namespace CydaRel.DataAccessLayer.Requests
{
    /// <summary>
    /// Has no fields. Every method builds and disposes its own SqlConnection, so calls do not
    /// depend on each other or on their order, except that the two detail readers call
    /// getPhotoMovieById internally.
    /// </summary>
    public class Add_Modify_DAL
    {
        #region "Add/Modify Function"

        /// <summary>
        /// Records one photo path against a service offer. Returns nothing; a failure is thrown to
        /// the caller.
        /// </summary>
        public void _addServicesPhoto(string imgString, int serOffId, int serviceProviderId)
        {
            try
            {
                // The using block disposes the connection even when ExecuteNonQuery throws, so the
                // explicit Close below is only reached on success. If the named connection string
                // is absent, the indexer yields null, ToString throws, and the exception goes to
                // the caller.
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Add_Modify_Services", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@imagePath", imgString);
                    cmd.Parameters.AddWithValue("@Service_Offer_Id", serOffId);
                    cmd.Parameters.AddWithValue("@ServiceProvider_Id", serviceProviderId);
                    // This command value selects the procedure's branch. The same procedure name
                    // is shared by every method here except updateProfilePhoto, so a mistyped
                    // command string changes which operation runs.
                    cmd.Parameters.AddWithValue("@command", "addServiceOfferPhoto");

                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                }
            }
            catch
            { throw; }
        }

        public void _addServicesVideo(string imgString, int serOffId, int serviceProviderId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Add_Modify_Services", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@imagePath", imgString);
                    cmd.Parameters.AddWithValue("@Service_Offer_Id", serOffId);
                    cmd.Parameters.AddWithValue("@ServiceProvider_Id", serviceProviderId);
                    cmd.Parameters.AddWithValue("@command", "addServiceOfferVideo");

                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                }
            }
            catch
            { throw; }
        }
        public int _submit_service_detail(int Service_Category_Id, int ServiceID, string Category, string service_availability, int service_price,
                                int discount, int serviceTypeId, string description, string service_url, 
                                string imagePath, string videoPath, string specification, int serviceProviderId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Add_Modify_Services", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@Service_Category_Id", Service_Category_Id);
                    cmd.Parameters.AddWithValue("@Service_Offer_Id", ServiceID);
                    cmd.Parameters.AddWithValue("@Title", Category);
                    cmd.Parameters.AddWithValue("@Description", description);
                    cmd.Parameters.AddWithValue("@Specification", specification);                   
                    cmd.Parameters.AddWithValue("@Availability", service_availability);
                    cmd.Parameters.AddWithValue("@RequestType_Id", serviceTypeId);
                    cmd.Parameters.AddWithValue("@Cost", service_price);
                    cmd.Parameters.AddWithValue("@Discount", discount);
                    cmd.Parameters.AddWithValue("@ServiceUrl", service_url);
                    cmd.Parameters.AddWithValue("@ServiceProvider_Id", serviceProviderId);
                    
                    cmd.Parameters.AddWithValue("@command", "addServices");

                    con.Open();
                    // ExecuteScalar returns the first column of the first row. With no rows it
                    // returns null, which Convert.ToInt32 turns into 0. A DBNull value throws
                    // InvalidCastException, and the catch then also returns 0.
                    int result = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();

                    return result;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Saves a travel offer and returns the scalar result, or 0 on any exception. Unlike
        /// _submit_service_detail, this method also sends the image and video paths and the
        /// location, party size and flight fields.
        /// </summary>
        public int _submit_travel_detail(int Service_Category_Id, int ServiceID, string Category, string description, string departure_date, 
                                string return_date, string destination, int CountryID, int StateID, int CityID, int serviceTypeId,
                                int num_adult, int num_children, int num_rooms, string cost, 
                                string discount, int flight_include, string service_url, string imagePath, string videoPath, string specification, int serviceProviderId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Add_Modify_Services", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@Service_Category_Id", Service_Category_Id);
                    cmd.Parameters.AddWithValue("@Service_Offer_Id", ServiceID);
                    cmd.Parameters.AddWithValue("@Title", Category);
                    cmd.Parameters.AddWithValue("@Description", description);
                    cmd.Parameters.AddWithValue("@Specification", specification);
                    // AddWithValue types each parameter from its .NET value. The two dates here,
                    // and the cost and discount below, are therefore sent as text rather than as
                    // date or numeric values.
                    cmd.Parameters.AddWithValue("@Departure_Date", departure_date);
                    cmd.Parameters.AddWithValue("@Return_Date", return_date);
                    cmd.Parameters.AddWithValue("@Destination", destination);
                    cmd.Parameters.AddWithValue("@CountryId", CountryID);
                    cmd.Parameters.AddWithValue("@StateId", StateID);
                    cmd.Parameters.AddWithValue("@CityId", CityID);
                    cmd.Parameters.AddWithValue("@RequestType_Id", serviceTypeId);
                    cmd.Parameters.AddWithValue("@Num_of_Adult", num_adult);
                    cmd.Parameters.AddWithValue("@Num_of_Children", num_children);
                    cmd.Parameters.AddWithValue("@Num_of_Rooms", num_rooms);
                    cmd.Parameters.AddWithValue("@Cost", cost);
                    cmd.Parameters.AddWithValue("@Discount", discount);
                    // flight_include is passed as an int, and _GetTravelDetailById reads it back
                    // the same way into Include_Flight.
                    cmd.Parameters.AddWithValue("@Include_Flight", flight_include);
                    cmd.Parameters.AddWithValue("@ServiceUrl", service_url);
                    cmd.Parameters.AddWithValue("@imagePath", imagePath);
                    cmd.Parameters.AddWithValue("@videoPath", videoPath);
                    cmd.Parameters.AddWithValue("@ServiceProvider_Id", serviceProviderId);
                    
                    cmd.Parameters.AddWithValue("@command", "addTravelDetail");

                    con.Open();
                    int result = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();

                    return result;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Uses the "service_provider_account" procedure, not the shared one, to store a new photo
        /// file name for the given id and user type. Returns the scalar result as an int, 0 when
        /// the procedure returns no row, and -1 when anything throws.
        /// </summary>
        public int updateProfilePhoto(string fname, int serviceProviderId, string UserType)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("service_provider_account", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@ServiceProvider_Photo", fname);
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", serviceProviderId);
                    cmd.Parameters.AddWithValue("@UserType", UserType);
                    cmd.Parameters.AddWithValue("@command", "updateServiceProviderPhoto");

                    con.Open();
                    int result = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();

                    return result;
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Lists rows for one provider and one service category. Returns an empty list when nothing
        /// matches and null on any exception, so callers must handle both cases.
        /// </summary>
        public List<RequestDetailViewModel> getServicesById(int servProviderId, int ServiceCatId)
        {
            try
            {
                // Declared outside the loop, but a new instance is created for each row, so every
                // list entry is a separate object.
                RequestDetailViewModel obj;
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Add_Modify_Services", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@ServiceProvider_Id", servProviderId);
                    cmd.Parameters.AddWithValue("@Service_Category_Id", ServiceCatId);
                    cmd.Parameters.AddWithValue("@command", "getServicesById");

                    con.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    List<RequestDetailViewModel> lstReq = new List<RequestDetailViewModel>();

                    while (dr.Read())
                    {
                        obj = new RequestDetailViewModel();
                        // A DBNull in this column makes Convert.ToInt32 throw, and the whole call
                        // then returns null instead of a partial list. The string columns below
                        // turn DBNull into "" through ToString().
                        obj.Request_Details_ID = Convert.ToInt32(dr["Request_Details_ID"]);
                        // The mapping does not follow the names: industry_name fills
                        // Request_Title, BusinessType fills Request_Desc, and the Request_Title
                        // column fills Request_Details_Title.
                        obj.Request_Title = dr["industry_name"].ToString();
                        obj.Request_Desc = dr["BusinessType"].ToString();
                        obj.Request_Details_Title = dr["Request_Title"].ToString();
                        obj.Request_Details_Desc = dr["Request_Details_Desc"].ToString();
                        lstReq.Add(obj);
                    }
                    con.Close();

                    return lstReq;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Adds a request history entry linking a request detail id, the reqRN value and a member
        /// id. Returns the scalar result, or 0 on any exception, which cannot be told apart from a
        /// scalar of 0.
        /// </summary>
        public int _addRequestHistDetail(int reqId, string reqRN, int Mem_id)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Add_Modify_Services", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@Request_detail_id", reqId);
                    cmd.Parameters.AddWithValue("@RN_number", reqRN);
                    cmd.Parameters.AddWithValue("@Mem_id", Mem_id);
                    cmd.Parameters.AddWithValue("@command", "_addRequestHistDetail");

                    con.Open();
                    int result = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();

                    return result;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads one service offer's rows, then makes a second database call through
        /// getPhotoMovieById to attach its media. UserType is used only for that media lookup, not
        /// for the offer query.
        /// </summary>
        public List<RequestDetailViewModel> _GetServiceDetailById(int serCatId, int serviceid, string UserType)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Add_Modify_Services", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@Service_Offer_Id", serviceid);
                    cmd.Parameters.AddWithValue("@Service_Category_Id", serCatId);
                    cmd.Parameters.AddWithValue("@command", "getServiceByServId");

                    con.Open();
                    SqlDataReader dr = cmd.ExecuteReader();

                    string[] imgVideo;
                    List<RequestDetailViewModel> lstReq = new List<RequestDetailViewModel>();

                    while (dr.Read())
                    {
                        RequestDetailViewModel obj = new RequestDetailViewModel();
                        // Services_Offer_ID is stored as Request_Details_ID, and that value is
                        // later passed to getPhotoMovieById as the offer id for the media lookup.
                        obj.Request_Details_ID = Convert.ToInt32(dr["Services_Offer_ID"]);
                        obj.Request_Title = dr["Name"].ToString();
                        obj.Request_Desc = dr["Description"].ToString();
                        obj.Request_Type = dr["Category"].ToString();
                        obj.Specification = dr["Specification"].ToString();
                        // TypeID is read with Convert.ToInt32, so a DBNull here throws and the
                        // method returns null.
                        obj.Request_Type_ID = Convert.ToInt32(dr["TypeID"]);
                        obj.Request_Cost = dr["Cost"].ToString();
                        obj.Request_Discount = dr["Discount"].ToString();
                        obj.Request_URL = dr["URL"].ToString();
                        lstReq.Add(obj);
                    }
                    // The connection is closed before the media lookup, so getPhotoMovieById opens
                    // its own connection instead of running while this reader is still open.
                    con.Close();

                    // Media is attached only to the first row. If the query returns no rows,
                    // lstReq[0] throws and the catch returns null. A failure in getPhotoMovieById
                    // also ends in null.
                    imgVideo = getPhotoMovieById(lstReq[0].Request_Details_ID, UserType).Split('@');

                    // getPhotoMovieById always joins its two lists with one "@", so the split has
                    // at least two parts. For example, "3#a.jpg#1@" gives ["3#a.jpg#1", ""]: the
                    // photo field is set and the movie field keeps its default. An offer with no
                    // media gives "@", which sets neither field.
                    if (imgVideo[0] != "")
                        lstReq[0].Request_photo = imgVideo[0];
                    if (imgVideo[1] != "")
                        lstReq[0].Request_movie = imgVideo[1];

                    return lstReq;
                }                
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads one travel offer with its location names and party details, then attaches media
        /// exactly as _GetServiceDetailById does. It uses the "getTravelByTravId" command and a
        /// wider column set.
        /// </summary>
        public List<RequestDetailViewModel> _GetTravelDetailById(int serCatId, int serviceid, string UserType)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Add_Modify_Services", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@Service_Offer_Id", serviceid);
                    cmd.Parameters.AddWithValue("@Service_Category_Id", serCatId);
                    cmd.Parameters.AddWithValue("@command", "getTravelByTravId");

                    con.Open();
                    SqlDataReader dr = cmd.ExecuteReader();

                    string[] imgVideo;
                    List<RequestDetailViewModel> lstReq = new List<RequestDetailViewModel>();

                    while (dr.Read())
                    {
                        RequestDetailViewModel obj = new RequestDetailViewModel();
                        obj.Request_Details_ID = Convert.ToInt32(dr["Services_Offer_ID"]);
                        obj.Request_Title = dr["Name"].ToString();
                        obj.Request_Desc = dr["Description"].ToString();
                        obj.Specification = dr["Specification"].ToString();
                        obj.Request_Type = dr["Category"].ToString();
                        // Dates come back through ToString(), so the view model holds them as
                        // text. A DBNull date becomes "".
                        obj.Request_Date_From = dr["Departure_Date"].ToString();
                        obj.Request_Date_To = dr["Return_Date"].ToString();
                        obj.Request_Destination = dr["Request_Destination"].ToString();
                        // The id and count columns from here down are converted with
                        // Convert.ToInt32. A DBNull in any of them throws, and the method returns
                        // null.
                        obj.Mem_CountryID = Convert.ToInt32(dr["CountryId"]);
                        obj.CountryName = dr["CountryName"].ToString();
                        obj.Mem_StateID = Convert.ToInt32(dr["StateId"]);
                        obj.StateName = dr["StateOrProvinceName"].ToString();
                        obj.Mem_CityID = Convert.ToInt32(dr["CityID"]);
                        obj.CityName = dr["CityName"].ToString();
                        obj.Num_of_Adult = Convert.ToInt32(dr["Num_of_Adult"]);
                        obj.Num_of_Children = Convert.ToInt32(dr["Num_of_Children"]);
                        obj.Num_of_Room = Convert.ToInt32(dr["Num_of_Rooms"]);
                        obj.Include_Flight = Convert.ToInt32(dr["Include_Flight"]);
                        // The type id is read from ServiceTypeId here, while _GetServiceDetailById
                        // reads it from TypeID.
                        obj.Request_Type_ID = Convert.ToInt32(dr["ServiceTypeId"]);
                        obj.Request_Cost = dr["Cost"].ToString();
                        obj.Request_Discount = dr["Discount"].ToString();
                        obj.Request_URL = dr["URL"].ToString();
                        lstReq.Add(obj);
                    }
                    con.Close();

                    // Same media handling as _GetServiceDetailById. An empty result, or a failure
                    // in getPhotoMovieById, makes this method return null.
                    imgVideo = getPhotoMovieById(lstReq[0].Request_Details_ID, UserType).Split('@');

                    if (imgVideo[0] != "")
                        lstReq[0].Request_photo = imgVideo[0];
                    if (imgVideo[1] != "")
                        lstReq[0].Request_movie = imgVideo[1];

                    return lstReq;
                }
            }
            catch
            {
                return null;
            }
        }
         
        /// <summary>
        /// Collects the media rows for an id and user type into one string of the form
        /// photos@movies. Each side is a comma-separated list of id#Filepath#status entries. For
        /// example, rows (3, ph, a.jpg, 1), (4, ph, b.jpg, 0) and (9, mo, c.mp4, 1) produce
        /// "3#a.jpg#1,4#b.jpg#0@9#c.mp4#1". Exceptions are rethrown.
        /// </summary>
        public string getPhotoMovieById(int serId, string UserType)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Add_Modify_Services", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@id", serId);
                    cmd.Parameters.AddWithValue("@UserType", UserType);
                    cmd.Parameters.AddWithValue("@command", "getPhotoMovieBySerId");

                    con.Open();
                    string photoString = "";
                    string movieString = "";
                    SqlDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        // Only FileType values exactly equal to "ph" or "mo" are kept. Rows with
                        // any other value are skipped without notice.
                        if (dr["FileType"].ToString() == "ph")
                        {
                            // The first entry is written without a leading comma, and each later
                            // one is appended after a comma, so the list never starts or ends with
                            // a separator.
                            if (photoString == "")
                                photoString = dr["id"].ToString() + "#" + dr["Filepath"].ToString() + "#" + dr["status"].ToString();
                            else
                                photoString = photoString + "," + dr["id"].ToString() + "#" + dr["Filepath"].ToString() + "#" + dr["status"].ToString();
                        }
                        else if (dr["FileType"].ToString() == "mo")
                        {
                            if (movieString == "")
                                movieString = dr["id"].ToString() + "#" + dr["Filepath"].ToString() + "#" + dr["status"].ToString();
                            else
                                movieString = movieString + "," + dr["id"].ToString() + "#" + dr["Filepath"].ToString() + "#" + dr["status"].ToString();
                        }
                    }
                    con.Close();

                    // The "@" is always added, even when both lists are empty. Callers split on it
                    // and index both halves.
                    string photoMovie = photoString + "@" + movieString;
                    return photoMovie;
                }
            }
            catch(Exception ex)
            {
                // A bare throw rethrows with the original stack trace. Through the two detail
                // readers, the failure still ends as a null result from their own catch.
                throw;
            }
        }

        /// <summary>
        /// Sends a photo's id, the user type and a status value to the "_deleteServiceOffPhotobyId"
        /// branch. What changes for that row is decided inside the procedure. Returns the scalar
        /// result, or -1 on any exception.
        /// </summary>
        public int _deleteServiceOffPhotobyId(int imgId, string UserType, int status)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Add_Modify_Services", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@id", imgId);
                    cmd.Parameters.AddWithValue("@UserType", UserType);
                    cmd.Parameters.AddWithValue("@StatusId", status);
                    cmd.Parameters.AddWithValue("@command", "_deleteServiceOffPhotobyId");

                    con.Open();
                    int result = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();

                    return result;
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Same parameters and result handling as _deleteServiceOffPhotobyId; only the command
        /// value differs.
        /// </summary>
        public int _deleteServiceOffMoviebyId(int vidId, string UserType, int status)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Add_Modify_Services", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@id", vidId);
                    cmd.Parameters.AddWithValue("@UserType", UserType);
                    cmd.Parameters.AddWithValue("@StatusId", status);
                    cmd.Parameters.AddWithValue("@command", "_deleteServiceOffMoviebyId");

                    con.Open();
                    int result = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();

                    return result;
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Lists the stored file paths for one service offer. Each row's FilePath goes into
        /// Request_photo, whatever kind of file it is, and every other field keeps its default.
        /// Returns an empty list when there are no rows and null on failure.
        /// </summary>
        public List<RequestDetailViewModel> _getAllServicesPhotoMovie(int serviceOfferId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Add_Modify_Services", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@Service_Offer_Id", serviceOfferId);
                    cmd.Parameters.AddWithValue("@command", "_getAllServicesPhotoMovie");
                    con.Open();

                    SqlDataReader dr = cmd.ExecuteReader();
                    List<RequestDetailViewModel> lst = new List<RequestDetailViewModel>();

                    while (dr.Read())
                    {
                        RequestDetailViewModel obj = new RequestDetailViewModel();                        
                        obj.Request_photo = dr["FilePath"].ToString();
                        lst.Add(obj);
                    }
                    con.Close();

                    return lst;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the offer id and status, and chooses the command from the user type. Returns the
        /// scalar result, or -1 on any exception.
        /// </summary>
        public int _deleteServiceOfferbyId(int serviceOfferId, int status, string UserType)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Add_Modify_Services", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Service_Offer_Id", serviceOfferId);
                    cmd.Parameters.AddWithValue("@StatusId", status);
                    // The == comparison is ordinal and case-sensitive. Only the exact value "Ad"
                    // selects the status-update branch; "ad", any other value or null selects the
                    // delete branch.
                    if (UserType == "Ad")
                    {
                        cmd.Parameters.AddWithValue("@command", "_updateStatusServiceOfferbyId");
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@command", "_deleteServiceOfferbyId");
                    }
                        
                    con.Open();

                    int result = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();

                    return result;
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Cancels a request history entry by id and returns the procedure's scalar as text. A
        /// missing row gives "0", and any exception gives "-1".
        /// </summary>
        public string cancelServiceRequestById(int Request_History_ID)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Add_Modify_Services", con) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.AddWithValue("@id", Request_History_ID);
                    cmd.Parameters.AddWithValue("@command", "cancelRequestById");

                    con.Open();
                    // The int is turned back into a string for the return. A non-numeric scalar
                    // makes Convert.ToInt32 throw, so the method returns "-1" rather than the raw
                    // value.
                    int msg = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();

                    return msg.ToString();
                }
            }
            catch
            {
                return "-1";
            }
        }
        #endregion

    }
}
