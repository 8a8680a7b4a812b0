/*
 * Wraps one SQL Server stored procedure, support_chat_manager, for a chat feature. Every method
 * opens its own connection from the ChatSystemEntites connection string and sets the @command
 * parameter that picks the operation. Row-returning methods map reader columns into
 * ChatFriendListViewModel, filling only the fields each query supplies and leaving the rest at
 * their defaults. Failures are swallowed: integer methods return -1 and list methods return null,
 * so callers must check for these values before using a result.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ViewModels;

namespace CydaRel.DataAccessLayer.Chat
{
    /// <summary>
    /// Has no fields, so any instance behaves the same as any other.
    /// </summary>
    public class Chat_DAL
    {
        #region Get User by Connection Id
        public int getUserByConnId(int userId, string userType)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("support_chat_manager", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", userId);
                    cmd.Parameters.AddWithValue("@UserType", userType);
                    cmd.Parameters.AddWithValue("@command", "checkConnIdByUser");
                    con.Open();
                    int count = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();
                    return count;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
        #endregion
        #region Get User Detail by Connection Id
        /// <summary>
        /// Looks up rows by connection id under getUserDetailByConnId. UserType defaults to an
        /// empty string, which is still sent to the procedure rather than left out. Each row
        /// becomes a view model with only RequestID (column id), ConnectionID and Mem_ID (column
        /// UserId) set.
        /// </summary>
        public List<ChatFriendListViewModel> getUserDetailByConnId(string connId, string UserType = "")
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("support_chat_manager", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ConnectionId", connId);
                    cmd.Parameters.AddWithValue("@UserType", UserType);
                    cmd.Parameters.AddWithValue("@command", "getUserDetailByConnId");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<ChatFriendListViewModel> users = new List<ChatFriendListViewModel>();

                    while (reader.Read())
                    {
                        ChatFriendListViewModel user = new ChatFriendListViewModel();
                        // A NULL in id or UserId makes Convert.ToInt32 throw, and the catch then
                        // returns null for the whole call, dropping rows already read.
                        user.RequestID = Convert.ToInt32(reader["id"]);
                        user.ConnectionID = reader["ConnectionId"].ToString();
                        user.Mem_ID= Convert.ToInt32(reader["UserId"]);
                        users.Add(user);
                    }
                    con.Close();
                    // An empty list means no row matched; null means an exception was caught.
                    return users;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        #region Add new User in Database
        public List<ChatFriendListViewModel> addNewUserInDb(string connId, int userId, string userType, int status)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("support_chat_manager", con);
                    
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ConnectionId", connId);
                    cmd.Parameters.AddWithValue("@id", userId);
                    cmd.Parameters.AddWithValue("@UserType", userType);
                    cmd.Parameters.AddWithValue("@ReadMsg", status);

                    List<ChatFriendListViewModel> users = new List<ChatFriendListViewModel>();
                    // -1 works as a sentinel: instead of adding a user, the connection is
                    // disconnected with a non-query and the still-empty list is returned. For
                    // example, addNewUserInDb(connId, -1, type, 0) returns zero items, which a
                    // caller cannot tell apart from an addNewUser call that read no rows.
                    if (userId== -1)
                    {
                        cmd.Parameters.AddWithValue("@command", "DisconnectUser");
                        con.Open();
                        cmd.ExecuteNonQuery();
                        con.Close();
                    }

                    else
                    {
                        cmd.Parameters.AddWithValue("@command", "addNewUser");
                        con.Open();
                        // Each addNewUser row supplies Chat_Join_UserType and Chat_Join_By, which
                        // become UserType and Mem_ID; no other field of the model is set.
                        SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            ChatFriendListViewModel user = new ChatFriendListViewModel();
                            user.UserType = reader["Chat_Join_UserType"].ToString();
                            user.Mem_ID = Convert.ToInt32(reader["Chat_Join_By"]);
                            users.Add(user);
                        }
                        con.Close();
                    }

                    
                    return users;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion
        #region Get All User for join chat  by Admin
        public List<ChatFriendListViewModel> getAllConnection(int joinStatus)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("support_chat_manager", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@status", joinStatus);
                    cmd.Parameters.AddWithValue("@command", "getAllConnection");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<ChatFriendListViewModel> users = new List<ChatFriendListViewModel>();

                    while (reader.Read())
                    {
                        ChatFriendListViewModel user = new ChatFriendListViewModel();
                        user.RequestID = Convert.ToInt32(reader["id"]);
                        user.ConnectionID = reader["ConnectionId"].ToString();
                        // A NULL photo column becomes an empty string through DBNull.ToString, so
                        // it also takes the default image below.
                        user.Mem_Pic = reader["photo"].ToString();
                        user.UserType = reader["UserType"].ToString();
                        user.Mem_Name = reader["UserName"].ToString();
                        user.Mem_ID = Convert.ToInt32(reader["UserId"]);
                        user.LoginStatus = Convert.ToInt32(reader["Chat_Join"]);

                        // Photo resolution has three outcomes. An empty value gives a
                        // site-relative default image, 'Mem' and 'SP' each get their own absolute
                        // host prefix, and any other UserType keeps the stored path unchanged. For
                        // example, type 'SP' with photo '/a.jpg' yields the second prefix followed
                        // by '/a.jpg'.
                        if (user.Mem_Pic == "")
                        {
                            user.Mem_Pic = "/Content/images/default-profile.png";
                        }
                        else
                        {
                            // The string comparison is ordinal and case-sensitive, so a type such
                            // as 'mem' falls through and keeps its stored path.
                            if (user.UserType == "Mem")
                            {
                                // No slash is inserted here, so the stored path must begin with
                                // one.
                                user.Mem_Pic = "https://community.example" + user.Mem_Pic;
                            }
                            else if (user.UserType == "SP")
                            {
                                user.Mem_Pic = "https://serviceprovider.community.example" + user.Mem_Pic;
                            }
                        }
                        users.Add(user);
                    }
                    con.Close();
                    return users;
                }
            }
            catch
            {
                return null;
            }
        }
        #endregion
        #region Get All User Admin has been joined
        /// <summary>
        /// Returns the connections tied to adminId under getAllJoinedConnection, sending UserType
        /// and connId alongside. The mapping matches getAllConnection, except that the photo branch
        /// reads UserType straight from the reader before the model's UserType is set; the outcome
        /// is the same.
        /// </summary>
        public List<ChatFriendListViewModel> getAllJoinedConnection(int adminId, string UserType,string connId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("support_chat_manager", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", adminId);
                    cmd.Parameters.AddWithValue("@UserType", UserType);
                    cmd.Parameters.AddWithValue("@ConnectionId", connId);
                    cmd.Parameters.AddWithValue("@command", "getAllJoinedConnection");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<ChatFriendListViewModel> users = new List<ChatFriendListViewModel>();

                    while (reader.Read())
                    {
                        ChatFriendListViewModel user = new ChatFriendListViewModel();
                        user.RequestID = Convert.ToInt32(reader["id"]);
                        user.ConnectionID = reader["ConnectionId"].ToString();
                        user.Mem_Pic = reader["photo"].ToString();
                        // Same photo rule as getAllConnection: an empty or NULL photo gets the
                        // default image, 'Mem' and 'SP' get their prefixes, and other types keep
                        // the stored path.
                        if (user.Mem_Pic == "")
                        {
                            user.Mem_Pic = "/Content/images/default-profile.png";
                        }
                        else if (reader["UserType"].ToString() == "Mem")
                        {
                            user.Mem_Pic = "https://community.example" + user.Mem_Pic;
                        }
                        else if (reader["UserType"].ToString() == "SP")
                        {
                            user.Mem_Pic = "https://serviceprovider.community.example" + user.Mem_Pic;
                        }
                        user.UserType = reader["UserType"].ToString();
                        user.Mem_Name = reader["UserName"].ToString();
                        user.Mem_ID = Convert.ToInt32(reader["UserId"]);
                        user.LoginStatus = Convert.ToInt32(reader["Chat_Join"]);

                        users.Add(user);
                    }
                    con.Close();
                    return users;
                }
            }
            catch
            {
                return null;
            }
        }
        #endregion
        #region Add Join Admin into Database
        public int JoinChatByAdmin(int UserChatId, int AdminID, string UserType,int userID, string connId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("support_chat_manager", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", UserChatId);
                    cmd.Parameters.AddWithValue("@UserId", AdminID);
                    cmd.Parameters.AddWithValue("@UserType", UserType);
                    cmd.Parameters.AddWithValue("@sentby", userID);
                    cmd.Parameters.AddWithValue("@ConnectionId", connId);
                    cmd.Parameters.AddWithValue("@command", "chatJoinBy");
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    return 0;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
        #endregion
        #region Check is Admin Connected
        /// <summary>
        /// Returns the scalar from _isConnected for the chat id and type. The result is 0 when the
        /// procedure selects nothing, and -1 on an exception or a NULL value.
        /// </summary>
        public int _isConnected(int UserChatId, string UserType)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("support_chat_manager", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", UserChatId);
                    cmd.Parameters.AddWithValue("@UserType", UserType);
                    cmd.Parameters.AddWithValue("@command", "_isConnected");
                    con.Open();
                    int count = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();
                    return count;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
        #endregion
        #region Save Message Detail in Chat
        public int addMessageDetail(int senderId, int receiverId,string SenderUserType, string ReceiverUserType, string message, int status)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("support_chat_manager", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@sentby", senderId);
                    cmd.Parameters.AddWithValue("@sentto", receiverId);
                    cmd.Parameters.AddWithValue("@sentUserType", SenderUserType);
                    cmd.Parameters.AddWithValue("@receivUserType", ReceiverUserType);
                    cmd.Parameters.AddWithValue("@message", message);
                    cmd.Parameters.AddWithValue("@status", status);
                    cmd.Parameters.AddWithValue("@command", "addSendMessage");
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    return 0;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
        #endregion
        #region get chat from History By User
        /// <summary>
        /// Returns one model per row of the user's history, with only Message set from
        /// Chat_Message; the rows keep the order the procedure returns them in.
        /// </summary>
        public List<ChatFriendListViewModel> getChatHistory(int userId, string userType)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("support_chat_manager", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", userId);
                    cmd.Parameters.AddWithValue("@UserType", userType);
                    cmd.Parameters.AddWithValue("@command", "getChatHistory");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<ChatFriendListViewModel> users = new List<ChatFriendListViewModel>();

                    while (reader.Read())
                    {

                        ChatFriendListViewModel user = new ChatFriendListViewModel();                        
                        user.Message = reader["Chat_Message"].ToString();
                        users.Add(user);
                    }
                    con.Close();
                    return users;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion
        #region Get Chat Histort by connected user and current user
        public List<ChatFriendListViewModel> getChatHistory(int AdminId, string AdminType, int userId, string userType)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("support_chat_manager", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@id", AdminId);
                    cmd.Parameters.AddWithValue("@UserType", AdminType);
                    cmd.Parameters.AddWithValue("@sentto", userId);
                    cmd.Parameters.AddWithValue("@receivUserType", userType);
                    cmd.Parameters.AddWithValue("@command", "getAdminChatHistory");
                    con.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<ChatFriendListViewModel> users = new List<ChatFriendListViewModel>();

                    while (reader.Read())
                    {

                        ChatFriendListViewModel user = new ChatFriendListViewModel();
                        user.Message = reader["Chat_Message"].ToString();
                        users.Add(user);
                    }
                    con.Close();
                    return users;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion
        #region Get Count Total Active Support
        /// <summary>
        /// Sends only the command and returns its scalar count: 0 if nothing is selected, -1 on
        /// failure.
        /// </summary>
        public int getCountActiveSupport()
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("support_chat_manager", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@command", "getCountActiveSupport");
                    con.Open();
                    int count = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();
                    return count;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
        #endregion
        #region Get unreadCount
        /// <summary>
        /// Returns the getUnreadCount scalar for the user and type; a negative result signals
        /// failure and is not a count.
        /// </summary>
        public int getUnreadCount(int userid,string userType)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("support_chat_manager",con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@id", userid);
                    cmd.Parameters.AddWithValue("@UserType", userType);
                    cmd.Parameters.AddWithValue("@command", "getUnreadCount");
                    con.Open();
                    int count = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();
                    return count;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
        #endregion
        #region update in Read All With User
        /// <summary>
        /// Although named as an update, this uses ExecuteScalar. The return value is therefore the
        /// first column of the first row the procedure selects, not the number of rows affected. It
        /// is 0 when the procedure selects nothing and -1 on failure.
        /// </summary>
        public int updateInReadAll(int userid, string userType)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("support_chat_manager", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@id", userid);
                    cmd.Parameters.AddWithValue("@UserType", userType);
                    cmd.Parameters.AddWithValue("@command", "updateInReadAll");
                    con.Open();
                    int count = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();
                    return count;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
        #endregion

    }
}
