/*
 * Adds lookup entries and runs account checks through the AP_PR_Business_Detail stored procedure;
 * each method opens its own connection and chooses the operation with @command. The three add
 * methods send the caller's id and type with a title and return the procedure's scalar as the new
 * id, falling back to 0 on any failure. The user-name check retries with random numeric suffixes
 * until the procedure reports a free name. It carries the chosen name through the currUser field
 * rather than through the recursive return values.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace CydaRel.DataAccessLayer.Comman
{
    public class Business_Detail_DAL
    {
        #region Add Industry

       
        /// <summary>
        /// Returns the new industry id from the scalar. 0 comes back both when the procedure
        /// selects nothing (null converts to 0) and when anything throws, so a caller cannot tell a
        /// failure from a scalar of 0.
        /// </summary>
        public int _addIndustry(int userId,string userType, string Industry)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Business_Detail", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@UpdatedBy",userId);
                    cmd.Parameters.AddWithValue("@Title", Industry);
                    cmd.Parameters.AddWithValue("@UserType",userType);
                    cmd.Parameters.AddWithValue("@command", "addIndustry");
                    con.Open();
                    int newId = Convert.ToInt32(cmd.ExecuteScalar());
                    
                    return newId;
                }
            }
            catch
            {
                return 0;
            }
        }
        #endregion
        #region Add business Type
        public int _addBusinessType(int userId,string userType,  string businessName,int industryId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Business_Detail", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", industryId);
                    cmd.Parameters.AddWithValue("@UpdatedBy",userId);
                    cmd.Parameters.AddWithValue("@Title",businessName);cmd.Parameters.AddWithValue("@UserType",userType);
                    cmd.Parameters.AddWithValue("@command", "addBusinessType");
                    con.Open();
                    int newId = Convert.ToInt32(cmd.ExecuteScalar());
                    return newId;
                }
            }
            catch
            {
                return 0;
            }
        }
        #endregion
        #region Add Community
        /// <summary>
        /// Same pattern as _addIndustry with the addCommunity command; 0 means a failure or no
        /// scalar.
        /// </summary>
        public int _addCommunity(int userId, string userType, string CommunityName)
            {
                try
                {
                    using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                    {
                        SqlCommand cmd = new SqlCommand("AP_PR_Business_Detail", con);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@UpdatedBy", userId);
                        cmd.Parameters.AddWithValue("@Title", CommunityName);
                        cmd.Parameters.AddWithValue("@UserType", userType);
                        cmd.Parameters.AddWithValue("@command", "addCommunity");
                        con.Open();
                        int newId = Convert.ToInt32(cmd.ExecuteScalar());
                        return newId;
                    }
                }
                catch
                {
                    return 0;
                }
            }
        #endregion
        #region check User Name Exist
        /// <summary>
        /// Holds the candidate name across the recursive calls of _checkUserNameExist. The deepest
        /// call, the one that finds a free name, leaves the field set, and each caller up the chain
        /// returns that value.
        /// </summary>
        object currUser;
        /// <summary>
        /// Returns "0" when the name is free; otherwise returns the last candidate name tried. A
        /// failure is thrown to the caller.
        /// </summary>
        public string _checkUserNameExist(string userName, string Email, string UserType)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Business_Detail", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Title", userName);
                    cmd.Parameters.AddWithValue("@Email", Email);
                    cmd.Parameters.AddWithValue("@UserType", UserType);
                    cmd.Parameters.AddWithValue("@command", "checkUserNameExist");
                    con.Open();
                    // A scalar of 0 means the name is free, and the method returns the string "0";
                    // a positive scalar triggers a retry.
                    int check = Convert.ToInt32(cmd.ExecuteScalar());
                    currUser = userName;
                    if (check == 0)
                    {
                        return check.ToString();
                    }
                    else
                    {
                        if (check > -1)
                        {
                            // Appends a number from 0 to 998 to the name being tested and checks
                            // again. Suffixes accumulate: if 'sam' is taken it may become
                            // 'sam417', and if that is taken too it may become 'sam41752'. The
                            // recursive return value is not read, because currUser already holds
                            // the latest candidate when the call returns.
                            Random random = new Random();
                            currUser = userName + random.Next(0, 999).ToString();
                            
                            _checkUserNameExist(currUser.ToString(), Email, UserType);
                            
                        }
                        if (currUser != (object)"")
                        {
                            return currUser.ToString();
                        }
                        else
                        {
                            return check.ToString();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region Check Password with Member 
        /// <summary>
        /// Returns the checkPasswordExist scalar for the password and user id. 0 is also returned
        /// on any exception, so a failure is indistinguishable from a scalar of 0.
        /// </summary>
        public int _passCheckWithMember(string password, int userId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Business_Detail", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Password", password);
                    cmd.Parameters.AddWithValue("@id", userId);
                    cmd.Parameters.AddWithValue("@command", "checkPasswordExist");
                    con.Open();
                    int check = Convert.ToInt32(cmd.ExecuteScalar());
                    return check;
                }
            }
            catch
            {
                return 0;
            }
        }
        #endregion
    }
}
