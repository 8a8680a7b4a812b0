/*
 * Loads and saves a service provider's ad-targeting data through one SQL Server stored procedure,
 * CydaRel_Targeting, which every method calls with a different @command value. Read methods map
 * each result row by column name into ViewModels objects. A failed read returns null, but a query
 * that matches nothing returns an empty list, so callers can tell the two apart. Write methods run
 * ExecuteScalar and turn the result into an integer string. The only shared input is the
 * "ChatSystemEntites" connection string, so calls keep no state between them and can be made in
 * any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ViewModels;
using System.Configuration;
using System.Net.Mail;
using Dapper;
using CydaRel.DataAccessLayer.Member;
namespace CydaRel.DataAccessLayer.Service_Provider
{
    /// <summary>
    /// This is the data access for ad targeting. Every method opens its own connection and runs one
    /// branch of the CydaRel_Targeting procedure. Read methods return null on error, and write
    /// methods return either the scalar result or the error message.
    /// </summary>
    public class Targeting_DAL
    {
        /// <summary>
        /// Lists service offers that match a category and keyword for one provider. Each row's ID,
        /// Name and ServiceProvider_UserName fill Request_Details_ID, Request_Details_Title and
        /// Mem_Name.
        /// </summary>
        public List<RequestDetailViewModel> getServicesOfferTitle(int CatId, int ServiceProviderId, string Keywords)
        {
            try
            {
                // ConfigurationManager returns null for a missing connection-string entry, so
                // ToString throws here and the catch turns a missing entry into a null result. The
                // using block disposes the connection on both the normal and the exception path.
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // AddWithValue infers the SQL type from the CLR value. A null Keywords string
                    // gives a parameter whose value is null rather than DBNull, and ADO.NET does
                    // not send it. The procedure then uses its default for @keyword, or the call
                    // throws and the method returns null.
                    cmd.Parameters.AddWithValue("@CatId", CatId);
                    cmd.Parameters.AddWithValue("@id", ServiceProviderId);
                    cmd.Parameters.AddWithValue("@keyword", Keywords);
                    // @command selects which branch of CydaRel_Targeting runs. The literal must
                    // match the procedure's spelling exactly, including the odd spellings used in
                    // other methods.
                    cmd.Parameters.AddWithValue("@command", "getServiceOfferTitle");
                    conn.Open();
                    // The reader is forward-only, so rows are mapped in the order the procedure
                    // returns them. Nothing here sorts or removes duplicates.
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<RequestDetailViewModel> list = new List<RequestDetailViewModel>();
                    while (reader.Read())
                    {
                        RequestDetailViewModel objRequest = new RequestDetailViewModel();
                        // Convert.ToInt32 throws on DBNull, so a single NULL ID makes the whole
                        // method return null rather than skipping that row. The ToString calls
                        // below turn a NULL text column into an empty string instead.
                        objRequest.Request_Details_ID = Convert.ToInt32(reader["ID"]);
                        objRequest.Request_Details_Title = reader["Name"].ToString();
                        objRequest.Mem_Name = reader["ServiceProvider_UserName"].ToString();
                        list.Add(objRequest);
                    }
                    // The using block disposes the connection anyway, so this Close only takes
                    // effect on the success path, before the list is returned.
                    conn.Close();
                    return list;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up candidate locations for a provider. The searchType text is passed to the
        /// procedure unchanged, and any filtering it causes happens there. Each row fills id from
        /// ID, locationType from locType and location from title.
        /// </summary>
        public List<SearchLocationViewModel> getLocations(int ServiceProviderId, string Keywords, string searchType)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", ServiceProviderId);
                    cmd.Parameters.AddWithValue("@keyword", Keywords);
                    cmd.Parameters.AddWithValue("@searchType", searchType);
                    cmd.Parameters.AddWithValue("@command", "getTargetingLocation");
                    conn.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<SearchLocationViewModel> list = new List<SearchLocationViewModel>();
                    while (reader.Read())
                    {
                        SearchLocationViewModel Location = new SearchLocationViewModel();
                        Location.id = Convert.ToInt32(reader["ID"]);
                        Location.locationType = reader["locType"].ToString();
                        Location.location = reader["title"].ToString();
                        list.Add(Location);
                    }
                    conn.Close();
                    return list;
                }
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Searches groups by keyword for one target. No provider id is sent, unlike most other
        /// methods here. Only GroupId and GroupName are mapped, so GrMemId and Status keep their
        /// defaults.
        /// </summary>
        public List<GroupViewModel> getGroupForTargeting(string Keywords, int targetId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@keyword", Keywords);
                    cmd.Parameters.AddWithValue("@targetId", targetId);
                    cmd.Parameters.AddWithValue("@command", "getGroupForTargeting");
                    conn.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<GroupViewModel> list = new List<GroupViewModel>();
                    while (reader.Read())
                    {
                        GroupViewModel objGroup = new GroupViewModel();
                        objGroup.GroupId = Convert.ToInt32(reader["GroupId"]);
                        objGroup.CommunityGroup = reader["GroupName"].ToString();
                        list.Add(objGroup);
                    }
                    conn.Close();
                    return list;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns one object, not a list. The loop writes the same fields on every row, so when
        /// several rows come back the last row wins. When no row comes back, for example for an
        /// unknown targetId, the caller gets a new MarketTargetViewModel with default field values
        /// rather than null.
        /// </summary>
        public MarketTargetViewModel getGroupBasicInfo(int targetId, int ServiceProviderId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Here @id carries the target id, while @id carries the provider id in
                    // getServicesOfferTitle and getLocations and a group id in
                    // _removeTargetedGroup. The procedure gives @id a meaning per @command.
                    cmd.Parameters.AddWithValue("@id", targetId);
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProviderId);
                    cmd.Parameters.AddWithValue("@command", "getGroupBasicInfo");
                    conn.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    MarketTargetViewModel list = new MarketTargetViewModel();
                    while (reader.Read())
                    {

                        list._id = Convert.ToInt32(reader["Target_Id"]);
                        list._title = reader["Target_Name"].ToString();
                        list._description = reader["Target_Desc"].ToString();
                        // Target_ServiceCatId, Target_LocationType, Target_Gender, Marital_Status
                        // and ShowOn all go through Convert.ToInt32. If any one of them is NULL,
                        // the whole call returns null. Age_Range is kept as text.
                        list._ServiceCatId = Convert.ToInt32(reader["Target_ServiceCatId"]);
                        list._LocationType = Convert.ToInt32(reader["Target_LocationType"]);
                        list._GenderId = Convert.ToInt32(reader["Target_Gender"]);
                        list._MaritalStatusID = Convert.ToInt32(reader["Marital_Status"]);
                        list._Age_Range = reader["Age_Range"].ToString();
                        list._ShowOn = Convert.ToInt32(reader["ShowOn"]);
                    }
                    conn.Close();
                    return list;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public List<MarketTargetViewModel> _getAllTargetsByServiceProviderId(int id, int page, int pageSize, string searchKey)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", id);
                    cmd.Parameters.AddWithValue("@page", page);                    
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@keyword", searchKey);
                    cmd.Parameters.AddWithValue("@command", "getAllTargetByServiceProvider");
                    conn.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<MarketTargetViewModel> list = new List<MarketTargetViewModel>();
                    while (reader.Read())
                    {
                        MarketTargetViewModel objMarket = new MarketTargetViewModel();
                        objMarket._id = Convert.ToInt32(reader["Target_Id"]);
                        objMarket._title = reader["Target_Name"].ToString();
                        objMarket._description = reader["Target_Desc"].ToString();
                        objMarket._EntryDate = Convert.ToDateTime(reader["EntryDate"]);
                        objMarket._Count = Convert.ToInt32(reader["CountVal"]);
                        // RecordCount is read from every row, so every item on the page carries
                        // the same total. If the procedure reports 45 matches, each item has
                        // _totalRecord 45 whatever the page. An empty page leaves no item to read
                        // the total from.
                        objMarket._totalRecord = Convert.ToInt32(reader["RecordCount"]);
                        list.Add(objMarket);
                    }
                    conn.Close();
                    return list;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reuses MarketTargetViewModel for the offers attached to a target. Here _id holds
        /// ServiceOffer_Id rather than a target id, _ServiceCatId comes from CatID and _Status from
        /// Status, and all other fields keep their defaults.
        /// </summary>
        public List<MarketTargetViewModel> _getTargetedOfferedServices(int targetId, int ServiceProvider_ID)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@targetId", targetId);
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProvider_ID);
                    cmd.Parameters.AddWithValue("@command", "getTargetedOfferedServices");
                    conn.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<MarketTargetViewModel> list = new List<MarketTargetViewModel>();
                    while (reader.Read())
                    {
                        MarketTargetViewModel objOfferedItem = new MarketTargetViewModel();
                        objOfferedItem._id = Convert.ToInt32(reader["ServiceOffer_Id"]);
                        objOfferedItem._ServiceCatId = Convert.ToInt32(reader["CatID"]);
                        objOfferedItem._title = reader["Name"].ToString();
                        objOfferedItem._Status = Convert.ToInt32(reader["Status"]);
                        list.Add(objOfferedItem);
                    }
                    conn.Close();
                    return list;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string addTargetBasicInfo(int targetId, string title, string description, int ServiceProviderId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", targetId);
                    cmd.Parameters.AddWithValue("@title", title);
                    cmd.Parameters.AddWithValue("@description", description);
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProviderId);
                    cmd.Parameters.AddWithValue("@command", "addGroupTargating");
                    conn.Open();                    
                    // If the procedure returns no row, ExecuteScalar gives null and
                    // Convert.ToInt32(null) gives 0, so the method returns "0". A DBNull scalar
                    // throws InvalidCastException, and a non-numeric one throws FormatException.
                    // Both reach the catch, which returns the exception's message. A scalar of 17
                    // comes back as "17".
                    int res = Convert.ToInt32(cmd.ExecuteScalar());
                    conn.Close();
                    return res.ToString();
                }
            }
            catch (Exception ex)
            {
                // Success and failure share one string return. A caller can tell them apart only
                // by whether the text parses as an integer.
                return ex.Message;
            }
        }

        public string addTargetServiceOffers(int targetId, int CatId, int includeStatus, string ServiceOfferIds, int ServiceProviderId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@targetId", targetId);
                    cmd.Parameters.AddWithValue("@ServiceCat", CatId);
                    cmd.Parameters.AddWithValue("@Status", includeStatus);
                    cmd.Parameters.AddWithValue("@description", ServiceOfferIds);
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProviderId);
                    cmd.Parameters.AddWithValue("@command", "addTargetedOfferedServices");
                    conn.Open();
                    int res = Convert.ToInt32(cmd.ExecuteScalar());
                    conn.Close();
                    return res.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Removes one offer from a target, identified by the target id and offer id, with the
        /// provider id sent alongside. The scalar result is returned as in the other writes.
        /// </summary>
        public string _removeTargetedOfferedItem(int targetId, int ServicOfferId, int ServiceProviderId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@targetId", targetId);
                    cmd.Parameters.AddWithValue("@ServiceOfferId", ServicOfferId);
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProviderId);
                    cmd.Parameters.AddWithValue("@command", "_removeTargetedOfferedItem");
                    conn.Open();
                    int res = Convert.ToInt32(cmd.ExecuteScalar());
                    conn.Close();
                    return res.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public string addTargetLocation(int targetId, int CatId, string LocationDetail, string locationRadius, int ServiceProviderId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@targetId", targetId);
                    cmd.Parameters.AddWithValue("@ServiceCat", CatId);
                    cmd.Parameters.AddWithValue("@description", LocationDetail);
                    cmd.Parameters.AddWithValue("@LocationRadius", locationRadius);
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProviderId);
                    cmd.Parameters.AddWithValue("@command", "addTargetedLocation");
                    conn.Open();
                    int res = Convert.ToInt32(cmd.ExecuteScalar());
                    conn.Close();
                    return res.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Despite its name, this changes only the demographic fields: gender, marital status and
        /// age range. Title and description go through addTargetBasicInfo. getGroupBasicInfo is the
        /// read that returns Target_Gender, Marital_Status and Age_Range.
        /// </summary>
        public string updateTargetBasicInfo(int targetId, int gender, int martStatus, string ageRange, int ServiceProviderId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@targetId", targetId);
                    cmd.Parameters.AddWithValue("@Gender", gender);
                    cmd.Parameters.AddWithValue("@MaritalStatus", martStatus);
                    cmd.Parameters.AddWithValue("@AgeRange", ageRange);
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProviderId);
                    cmd.Parameters.AddWithValue("@command", "updateTargetBasicInfo");
                    conn.Open();
                    int res = Convert.ToInt32(cmd.ExecuteScalar());
                    conn.Close();
                    return res.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Sets the ShowOn value for a target through the updatePanelStatus command, so the method
        /// name and the command differ. getGroupBasicInfo reads ShowOn back as an integer.
        /// </summary>
        public string updateTargetingPanelStatus(int targetId, int ShowOn, int ServiceProviderId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@targetId", targetId);
                    cmd.Parameters.AddWithValue("@ShowOn", ShowOn);
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProviderId);
                    cmd.Parameters.AddWithValue("@command", "updatePanelStatus");
                    conn.Open();
                    int res = Convert.ToInt32(cmd.ExecuteScalar());
                    conn.Close();
                    return res.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public string addTargetedGroups(int targetId, int includeStatus, string GroupIds, int ServiceProviderId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@targetId", targetId);                    
                    cmd.Parameters.AddWithValue("@Status", includeStatus);
                    cmd.Parameters.AddWithValue("@description", GroupIds);
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProviderId);
                    cmd.Parameters.AddWithValue("@command", "addtargetedGroup");
                    conn.Open();
                    int res = Convert.ToInt32(cmd.ExecuteScalar());
                    conn.Close();
                    return res.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public string _removeTargetedGroup(int targetId, int GroupId, int ServiceProviderId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@targetId", targetId);
                    // The group id goes in @id rather than a group-specific parameter, and the
                    // command is deleteTargatedGroup. Both names must stay as they are for the
                    // procedure to match them.
                    cmd.Parameters.AddWithValue("@id", GroupId);
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProviderId);
                    cmd.Parameters.AddWithValue("@command", "deleteTargatedGroup");
                    conn.Open();
                    int res = Convert.ToInt32(cmd.ExecuteScalar());
                    conn.Close();
                    return res.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Removes a location from a target by the pair of LocationId and LocationType.
        /// _getTargetedLocations exposes locationType as text, so to pass a value read there, it
        /// must first be parsed as an integer.
        /// </summary>
        public string _removeTargetedLocation(int targetId, int LocationId, int LocationType, int ServiceProviderId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@targetId", targetId);
                    cmd.Parameters.AddWithValue("@LocationId", LocationId);
                    cmd.Parameters.AddWithValue("@LocationType", LocationType);
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProviderId);
                    cmd.Parameters.AddWithValue("@command", "removeTargetedLocation");
                    conn.Open();
                    int res = Convert.ToInt32(cmd.ExecuteScalar());
                    conn.Close();
                    return res.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Lists the groups attached to a target. GrMemId holds Targeted_GroupsId and GroupId holds
        /// the group itself, so each item carries two different ids, with Status read per row.
        /// </summary>
        public List<GroupViewModel> _getTargetedGroups(int targetId, int ServiceProvider_ID)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@targetId", targetId);
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProvider_ID);
                    cmd.Parameters.AddWithValue("@command", "getTargetedGroups");
                    conn.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<GroupViewModel> list = new List<GroupViewModel>();
                    while (reader.Read())
                    {
                        GroupViewModel objGroup = new GroupViewModel();
                        objGroup.GrMemId = Convert.ToInt32(reader["Targeted_GroupsId"]);
                        objGroup.GroupId = Convert.ToInt32(reader["GroupId"]);
                        objGroup.CommunityGroup = reader["GroupName"].ToString();
                        objGroup.Status = Convert.ToInt32(reader["Status"]);
                        list.Add(objGroup);
                    }
                    conn.Close();
                    return list;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Lists the location rules of a target. The rows mix two shapes, and CatId on each row
        /// decides which columns are read.
        /// </summary>
        public List<SearchLocationViewModel> _getTargetedLocations(int targetId, int ServiceProvider_ID)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("CydaRel_Targeting", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@targetId", targetId);
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProvider_ID);
                    cmd.Parameters.AddWithValue("@command", "getTargetedLocation");
                    conn.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<SearchLocationViewModel> list = new List<SearchLocationViewModel>();
                    while (reader.Read())
                    {
                        SearchLocationViewModel objLocation = new SearchLocationViewModel();
                        objLocation.CatId = Convert.ToInt32(reader["CatId"]);
                        // When CatId is 2, id, LocationType, LocationName and Status are read and
                        // the radius is set to "0". For any other CatId the location fields are
                        // left empty, id and Status are 0, and only Location_Radius is read. A row
                        // with CatId 1 and radius "5" gives id 0, location "" and locationRadius
                        // "5".
                        if (objLocation.CatId == 2)
                        {
                            // Each branch reads only its own columns. A NULL LocationID or Status
                            // on a non-2 row, or a NULL Location_Radius on a CatId 2 row, is never
                            // touched and cannot throw.
                            objLocation.id = Convert.ToInt32(reader["LocationID"]);
                            objLocation.locationType = reader["LocationType"].ToString();
                            objLocation.location = reader["LocationName"].ToString();
                            objLocation.locationRadius = "0";
                            objLocation.Status = Convert.ToInt32(reader["Status"]);                            
                        }
                        else
                        {
                            objLocation.id = 0;
                            objLocation.locationType = "";
                            objLocation.location = "";
                            // Location_Radius stays as text, matching the string that
                            // addTargetLocation sends. A NULL radius becomes an empty string.
                            objLocation.locationRadius = reader["Location_Radius"].ToString();
                            objLocation.Status = 0;
                        }                        
                        list.Add(objLocation);
                    }
                    conn.Close();
                    return list;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
}
