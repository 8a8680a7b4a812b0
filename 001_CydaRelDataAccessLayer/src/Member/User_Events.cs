/*
 * Serves member data through two paths: the entity context in the dbcontext field, and
 * stored-procedure calls to Mem_detail and service_provider_account. The stored-procedure calls
 * open a new connection from the ChatSystemEntites connection string each time. Friend lists are
 * built from accepted friend requests joined with profiles, while profile, member listing and chat
 * history rows are mapped column by column from a reader. The shared context tracks the entities
 * it loads, so edits through EditBasicInfoById or updateMemStatus are saved by that same instance.
 * Failures mostly come back as null or 0 rather than as exceptions.
 */
using DBConnection;
using Models;
using ViewModels;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace CydaRel.DataAccessLayer.Member
{
    public class User_Events
    {
        /// <summary>
        /// Created with the instance and never disposed here. Entities it finds stay tracked across
        /// calls, so a later Find for the same key returns the cached object rather than rereading
        /// the row.
        /// </summary>
        ChatSystemEntites dbcontext = new ChatSystemEntites();

        /// <summary>
        /// Returns accepted friends (Status 1) of userid whose full name or email contains keyword.
        /// A request counts from either side: for a row with Mem_id1 7 and Mem_id2 12, user 7 gets
        /// friend 12 and user 12 gets friend 7.
        /// </summary>
        public List<FriendRequestViewModel> getFriendsList(int userid, string keyword)
        {
            try
            {
                // Union rather than Concat, so identical (member, request) pairs collapse into
                // one; the final Select only renames fields for the join.
                var response1 = dbcontext.FreindRequest.Where(p => p.Mem_id1 == userid && p.Status == 1)
                    .Select(p => new { mem_id = p.Mem_id2, p.FriendList_Id }).Union(
                        dbcontext.FreindRequest.Where(p => p.Mem_id2 == userid && p.Status == 1)
                        .Select(p => new { mem_id = p.Mem_id1, p.FriendList_Id }))
                        .Select(c => new { FreindListID = c.FriendList_Id, Mem_id = c.mem_id });

                // Nothing runs until ToList, so the join and filter go to the database as one
                // query. The name match uses first name, a space and last name, so a keyword
                // spanning both names still matches.
                return dbcontext.UserProfile.Join(response1, user => user.Mem_ID, req => req.Mem_id, (user, req) => new { user, req })
                    .Where(h => (h.user.Mem_Name + " " + h.user.Mem_LName).Contains(keyword) || h.user.Email.Contains(keyword))
                        .Select(h => new FriendRequestViewModel
                        {
                            RequestID = h.req.FreindListID,
                            Mem_ID = h.user.Mem_ID,
                            Mem_Name = h.user.Mem_Name + " " + h.user.Mem_LName,
                            Mem_Email = h.user.Email,
                            Mem_Pic = h.user.Mem_photo
                        }).ToList();
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returns a list although one id is passed. An unknown id yields an empty list, and any
        /// failure falls through the empty catch to the null return.
        /// </summary>
        public List<UserBasicInfoViewModel> getUserProfile(int userid)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Mem_detail", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", userid);
                    cmd.Parameters.AddWithValue("@command", "getMem_Profile");
                    con.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    List<UserBasicInfoViewModel> userList = new List<UserBasicInfoViewModel>();
                    while (rd.Read())
                    {
                        UserBasicInfoViewModel temp = new UserBasicInfoViewModel();
                        temp.Mem_Name = rd["Name"].ToString();
                        temp.Mem_Gender = rd["Mem_Gender"].ToString();
                        temp.Mem_Address = rd["Mem_Address"].ToString();
                        temp.CountryName = rd["CountryName"].ToString();
                        temp.StateName = rd["StateOrProvinceName"].ToString();
                        temp.cityName = rd["CityName"].ToString();
                        // A DBNull date reads as an empty string, so date keeps its default value
                        // instead of Convert.ToDateTime throwing.
                        if (rd["Mem_DOB"].ToString() != null && rd["Mem_DOB"].ToString() !="")
                        {
                            temp.date = Convert.ToDateTime(rd["Mem_DOB"]);
                        }
                        temp.Mem_ZipCode = rd["Mem_ZipCode"].ToString();
                        userList.Add(temp);
                    }
                    con.Close();
                    return userList;
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// searchKey and filStatus go to the procedure unchanged, and each row repeats the total
        /// RecordCount in count.
        /// </summary>
        public List<UserBasicInfoViewModel> getAllMemberRecord(int page, int pagesize, string searchKey, int filStatus)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Mem_detail", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@pagesize", pagesize);
                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@searchKey", searchKey);
                    cmd.Parameters.AddWithValue("@Status", filStatus);
                    cmd.Parameters.AddWithValue("@command", "getAllMemberRecord");
                    con.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    List<UserBasicInfoViewModel> userList = new List<UserBasicInfoViewModel>();
                    while (rd.Read())
                    {
                        UserBasicInfoViewModel temp = new UserBasicInfoViewModel();
                        temp.count = Convert.ToInt32(rd["RecordCount"]);
                        temp.Mem_ID = Convert.ToInt32(rd["Mem_ID"]);
                        temp.Mem_Name = rd["Name"].ToString();
                        temp.Mem_Gender = rd["Mem_Gender"].ToString();
                        temp.Mem_Address = rd["Mem_Address"].ToString();
                        temp.CountryName = rd["CountryName"].ToString();
                        temp.Mem_Email = rd["Email"].ToString();
                        // If Mem_Active comes back as a bit, Convert.ToInt32 maps true to 1 and
                        // false to 0.
                        temp.status = Convert.ToInt32(rd["Mem_Active"]);
                        userList.Add(temp);
                    }
                    con.Close();
                    return userList;
                }
            }
            catch
            {
            }
            return null;
        }

        public UserProfileModel getBasicInfoById(int userid)
        {
            // A context of its own, disposed on exit; the shared field stays usable.
            using (ChatSystemEntites context = new ChatSystemEntites())
            {
                // Find returns null when no profile has this key, and exceptions are not caught
                // here.
                return context.UserProfile.Find(userid);
            }
        }
        /// <summary>
        /// SetValues copies the view model's properties onto the tracked profile by matching names,
        /// so only same-named properties change. If Mem_ID finds no profile, Entry(null) throws and
        /// null is returned.
        /// </summary>
        public UserProfileModel EditBasicInfoById(UserBasicInfoViewModel user)
        {
            try
            {
                var result = dbcontext.UserProfile.Find(user.Mem_ID);
                dbcontext.Entry(result).CurrentValues.SetValues(user);
                dbcontext.SaveChanges();
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns 1 after SaveChanges and 0 on any failure, including an unknown memId, where
        /// result is null and the assignment throws.
        /// </summary>
        public int updateMemStatus(int memId, bool status)
        {
            try
            {
                var result = dbcontext.UserProfile.Find(memId);
                result.Mem_Active = status;
                dbcontext.Entry(result).CurrentValues.SetValues(result);
                dbcontext.SaveChanges();
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Each row's photo path is appended to a fixed base address to form Mem_Pic, so an empty
        /// path yields the bare base.
        /// </summary>
        public List<ChatFriendListViewModel> _ChatHistory(int currUser, int FriendId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Mem_detail", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", currUser);
                    cmd.Parameters.AddWithValue("@frndId", FriendId);
                    cmd.Parameters.AddWithValue("@command", "getChatHistory");
                    con.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    List<ChatFriendListViewModel> msgList = new List<ChatFriendListViewModel>();
                    while (rd.Read())
                    {
                        ChatFriendListViewModel msg = new ChatFriendListViewModel();
                        msg.Mem_ID = Convert.ToInt32(rd["Mem_ID"]);
                        msg.Mem_Name = rd["MemName"].ToString();
                        msg.Mem_Pic = "https://media.example" + rd["Mem_photo"].ToString();
                        msg.Message = rd["Message"].ToString();
                        msgList.Add(msg);
                    }
                    con.Close();
                    return msgList;
                }
            }
            catch
            {
            }
            return null;
        }
        public int updateServiceProviderStatus(int memId, int status)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("service_provider_account", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", memId);
                    cmd.Parameters.AddWithValue("@Status", status);
                    cmd.Parameters.AddWithValue("@command", "ChangeStatusSPByAdmin");
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    return 1;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
