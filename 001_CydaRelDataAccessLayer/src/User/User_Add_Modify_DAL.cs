/*
 * Manages admin and service-provider users, their roles and per-function permissions through one
 * stored procedure, User_Management, where the @command parameter picks the operation. Each method
 * opens its own SqlConnection from the ChatSystemEntites connection string in a using block, so no
 * state is shared and calls can come in any order. Readers map rows by hand into view models, and
 * paged lists copy the RecordCount column onto every item. _GetRoleDetailById calls
 * getFunctionPermission after reading a role, so a role's detail arrives with its permission
 * string attached. Most errors become sentinel values: null for lists, 0 or -1 for ints, and "-1"
 * for _create_user_role, while getFunctionPermission rethrows.
 */
using System;
using System.Collections.Generic;
using ViewModels;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using Dapper;
using CydaRel.DataAccessLayer.Dapper;

namespace CydaRel.DataAccessLayer.User
{
    public class User_Add_Modify_DAL
    {
        /// <summary>
        /// Adds a user and returns the procedure's scalar as an int. A failure also yields 0, and a
        /// null scalar converts to 0, so 0 alone does not separate an error from a procedure that
        /// returned nothing or zero.
        /// </summary>
        public int _add_user_roles(int SubUserId, string fname, string lname, string phone, string email,string password, int serviceProviderId,int roleid,string address,string From)
        {
            try
            {
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
            {

                SqlCommand cmd = new SqlCommand("User_Management", connection);
                cmd.CommandType = CommandType.StoredProcedure;
                    // Only the exact, case-sensitive value "Ad" selects addAdminUser, which sends
                    // no @ServiceProvider_ID. Any other From, including null, selects
                    // addNewUserAsServiceProvider and passes serviceProviderId.
                    if(From == "Ad")
                    {
                        cmd.Parameters.AddWithValue("@command", "addAdminUser");
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@command", "addNewUserAsServiceProvider");
                        cmd.Parameters.AddWithValue("@ServiceProvider_ID", serviceProviderId);
                    }
                    // Both commands receive SubUserId, the names, the contact details, the
                    // password, the role and the address; the password goes to the procedure
                    // exactly as the caller gave it.
                    cmd.Parameters.AddWithValue("@id", SubUserId);
                    cmd.Parameters.AddWithValue("@first_name", fname);
                    cmd.Parameters.AddWithValue("@last_name", lname);
                    cmd.Parameters.AddWithValue("@phone", phone);
                    cmd.Parameters.AddWithValue("@email", email);
                    cmd.Parameters.AddWithValue("@password", password);
                    cmd.Parameters.AddWithValue("@roleId", roleid);
                    cmd.Parameters.AddWithValue("@address", address);
                                       
                    connection.Open();
                    // Convert.ToInt32 turns a null scalar into 0 but throws on DBNull, and the
                    // catch turns that into 0 as well.
                    int i = Convert.ToInt32(cmd.ExecuteScalar());
                    connection.Close();
                    return i;
            }
            }
            catch
            {
              return 0;
            }
        }

        /// <summary>
        /// Pages through the users of one service provider, filtered by searchKey; page and
        /// pageSize are passed on unchecked. Returns null on any error, including a NULL in a
        /// non-string column that Convert.ToInt32 or Convert.ToDateTime rejects.
        /// </summary>
        public List<UsersListWithRoles> _getServicesProviderUsers(int serviceProviderId,string searchKey, int page, int pageSize)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("User_Management", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", serviceProviderId);
                    cmd.Parameters.AddWithValue("@searchKey", searchKey);
                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@command", "getUserByServiceProvider");
                    connection.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<UsersListWithRoles> list = new List<UsersListWithRoles>();
                    while (reader.Read())
                    {
                        UsersListWithRoles data = new UsersListWithRoles();
                        // RecordCount is copied onto each item rather than returned separately, so
                        // an empty page carries no count at all.
                        data.count = Convert.ToInt32(reader["RecordCount"]);
                        data.SP_user_id = Convert.ToInt32(reader["SP_user_id"]);
                        data.ServiceProvider_ID = Convert.ToInt32(reader["ServiceProvider_ID"]);
                        data.SP_user_name = reader["SP_user_name"].ToString();
                        data.SP_user_email = reader["SP_user_email"].ToString();
                        data.RoleName = reader["Role_Name"].ToString();
                        data.date = Convert.ToDateTime(reader["Date"]);

                        list.Add(data);
                    }
                    // The using block closes the connection here even without an explicit Close.
                    return list;
                }
            }
            catch
            {
                return null;
            }
        }

        public List<UsersListWithRoles> _getAdminUsers(int AdminId,string searchKey, int page, int pageSize) 
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("User_Management", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", AdminId);
                    cmd.Parameters.AddWithValue("@searchKey", searchKey);
                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@command", "GetAllAdminUser");
                    connection.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<UsersListWithRoles> list = new List<UsersListWithRoles>();
                    while (reader.Read())
                    {
                        UsersListWithRoles data = new UsersListWithRoles();
                        data.count = Convert.ToInt32(reader["RecordCount"]);
                        data.SP_user_id = Convert.ToInt32(reader["Admin_User_Id"]);
                        // First and last name are joined with a space, so "X" and "Y" give "X Y".
                        // A NULL last name reads as an empty string and leaves a trailing space,
                        // as in "X ".
                        data.SP_user_name = reader["Admin_User_FName"].ToString() +" "+ reader["Admin_User_LName"].ToString();
                        data.SP_user_email = reader["Admin_User_Email"].ToString();
                        data.RoleName = reader["Role_Name"].ToString();
                        data.date = Convert.ToDateTime(reader["Admin_Entry_Date"]);

                        list.Add(data);
                    }
                    return list;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Lists roles for a service provider and user type with paging; each item also carries
        /// RecordCount and the TotMem member count.
        /// </summary>
        public List<UserRolesViewModel> _getUsersRoles(int serviceProviderId, string searchKey, int page, int pageSize, string UserType)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    SqlCommand cmd = new SqlCommand("User_Management", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", serviceProviderId);
                    cmd.Parameters.AddWithValue("@searchKey", searchKey);
                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@UserType", UserType);
                    cmd.Parameters.AddWithValue("@command", "getAdminRoles");                  
                    connection.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<UserRolesViewModel> list = new List<UserRolesViewModel>();

                    while (reader.Read())
                    {
                        UserRolesViewModel data = new UserRolesViewModel();
                        data.count = Convert.ToInt32(reader["RecordCount"]);
                        data.Roleid = Convert.ToInt32(reader["RoleID"]);
                        data.RoleName = reader["Role_Name"].ToString();
                        data.RoleDescription = reader["Role_Description"].ToString();
                        // A NULL TotMem becomes 0 instead of making Convert.ToInt32 throw, which
                        // would turn the whole result into null.
                        data.TotalMember = reader["TotMem"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(reader["TotMem"]);

                        list.Add(data);
                    }
                    return list;
                }
            }
            catch
            {
                return null;
            }
        
        }

        /// <summary>
        /// Looks up a user by id and UserType and returns every matching row as a list, with the
        /// stored password column in SP_user_password; any error gives null.
        /// </summary>
        public List<UsersListWithRoles> _GetUserDetailById(int userID, string UserType)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    SqlCommand cmd = new SqlCommand("User_Management",  connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", userID);
                    cmd.Parameters.AddWithValue("@UserType", UserType);
                    cmd.Parameters.AddWithValue("@command", "_GetUserDetailById");
                    connection.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<UsersListWithRoles> list = new List<UsersListWithRoles>();

                    while (reader.Read())
                    {
                        UsersListWithRoles data = new UsersListWithRoles();
                        data.SP_user_id = Convert.ToInt32(reader["SP_user_id"]);
                        data.SP_user_name = reader["SP_user_name"].ToString();
                        data.SP_user_Lname = reader["SP_user_Lname"].ToString();
                        data.SP_user_phone = reader["SP_user_phone"].ToString();
                        data.SP_user_email = reader["SP_user_email"].ToString();
                        data.SP_user_password = reader["SP_user_password"].ToString();
                        data.Role_id = Convert.ToInt32(reader["Role_id"]);
                       
                        
                        list.Add(data);
                    }
                    connection.Close();
                    return list;
                }
            }
            catch
            {
                return null; }
        }

        /// <summary>
        /// Deletes by id and UserType and returns the scalar as an int; -1 marks an exception, and
        /// a null scalar becomes 0.
        /// </summary>
        public int _deleteUserByID(int userID,string userType)
        {
            try
            { 
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                { 
                SqlCommand cmd = new SqlCommand("User_Management", connection);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@id", userID);
                    cmd.Parameters.AddWithValue("@UserType", userType);
                    cmd.Parameters.AddWithValue("@command", "_DeleteUserDetailById");
                    connection.Open();
                int i = Convert.ToInt32(cmd.ExecuteScalar());
                connection.Close();
                return i;
                }
            }
            catch { return -1; }
        }

        /// <summary>
        /// Lists the functions for a user type, mapping Funct_Id, Funct_Name and UserType; returns
        /// null on error.
        /// </summary>
        public List<FunctionListViewModel> _getfunctions(string UserType)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("User_Management",connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@UserType", UserType);
                    cmd.Parameters.AddWithValue("@command", "GetAllFunctions");
                    connection.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<FunctionListViewModel> list = new List<FunctionListViewModel>();
                    while(reader.Read())
                    {
                        FunctionListViewModel data = new FunctionListViewModel();
                        data.function_Id = Convert.ToInt32(reader["Funct_Id"]);
                        data.function_Name = reader["Funct_Name"].ToString();
                        data.UserType = reader["UserType"].ToString();

                        list.Add(data);
                    }
                    connection.Close();
                    return list;
                }
            }
            catch
            {
                return null;
            }
        }

        public string _create_user_role(int roleId, string RoleName,string RoleDescription, string FunctDetail
            ,int add, int edit, int del, int view, int UserId, string UserType)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("User_Management", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@roleId", roleId);
                    cmd.Parameters.AddWithValue("@Role_Name", RoleName);
                    cmd.Parameters.AddWithValue("@Role_Description", RoleDescription);
                    cmd.Parameters.AddWithValue("@funct_Permission", FunctDetail);
                    cmd.Parameters.AddWithValue("@Add", add);
                    cmd.Parameters.AddWithValue("@Edit", edit);
                    cmd.Parameters.AddWithValue("@Delete", del);
                    cmd.Parameters.AddWithValue("@View", view);
                    cmd.Parameters.AddWithValue("@id", UserId);
                    cmd.Parameters.AddWithValue("@UserType", UserType);
                    cmd.Parameters.AddWithValue("@command", "_createUserRole");
                    
                    connection.Open();
                    cmd.ExecuteNonQuery();
                    connection.Close();
                }
                // The rows-affected count from ExecuteNonQuery is discarded, so "0" means only
                // that no exception occurred.
                return "0";
            }
            catch
            {
                return "-1"; }
        }

        public int _RemoveRoleById(int RoleId)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    SqlCommand cmd = new SqlCommand("User_Management", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", RoleId);
                    cmd.Parameters.AddWithValue("@command", "_RemoveRoleById");
                    connection.Open();
                    int i = Convert.ToInt32(cmd.ExecuteScalar());
                    connection.Close();
                    return i;
                }
            }
            catch
            { return -1; }
        }

        /// <summary>
        /// Reads a role's name, description and add, edit, delete and view flags, then attaches the
        /// permission string to the first item only.
        /// </summary>
        public List<UserRolesViewModel> _GetRoleDetailById(int roleId)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("User_Management",  connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@roleId", roleId);
                    cmd.Parameters.AddWithValue("@command", "_getRoleDetailById");                    
                    connection.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<UserRolesViewModel> list = new List<UserRolesViewModel>();

                    while (reader.Read())
                    {
                        UserRolesViewModel data = new UserRolesViewModel();
                        data.Roleid = Convert.ToInt32(reader["RoleId"]);
                        data.RoleName = reader["Role_Name"].ToString();
                        data.RoleDescription = reader["Role_Description"].ToString();
                        data.Add_ = Convert.ToInt32(reader["Add_"]);
                        data.Edit_ = Convert.ToInt32(reader["Edit_"]);
                        data.Delete_ = Convert.ToInt32(reader["Delete_"]);
                        data.View_ = Convert.ToInt32(reader["View_"]);

                        list.Add(data);
                    }
                    connection.Close();
                    // This runs after Close and opens a second connection inside
                    // getFunctionPermission. With no rows, list[0] throws
                    // ArgumentOutOfRangeException; any exception rethrown by getFunctionPermission
                    // is also caught, so both cases return null rather than an empty list.
                    list[0].funct_permission = getFunctionPermission(roleId);
                    return list;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds two comma-separated key=Permission strings from the same rows, one keyed by
        /// Funct_Id and one by Funct_Name, and returns the name-keyed one only when login is "y".
        /// For example, rows (3, Orders, 1) and (5, Users, 0) give "3=1,5=0" or "Orders=1,Users=0";
        /// no rows give an empty string.
        /// </summary>
        public string getFunctionPermission(int roleId,string login = "")
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    
                    SqlCommand cmd = new SqlCommand("User_Management", connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@roleId", roleId);
                    cmd.Parameters.AddWithValue("@command", "_getFunctionPermission");
                    connection.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    var funct_Detail = "";
                    var funct_Detail1 = "";
                    while (reader.Read())
                    {
                        // The first row is added without a leading comma. After it, funct_Detail
                        // always holds at least "=", so this test is never true again. A NULL
                        // Permission concatenates as an empty string and gives "3=".
                        if (funct_Detail == "")
                        {
                            funct_Detail = reader["Funct_Id"].ToString() + "=" + reader["Permission"];
                            funct_Detail1 = reader["Funct_Name"].ToString() + "=" + reader["Permission"];
                        }
                        else
                        {
                            funct_Detail = funct_Detail + "," + reader["Funct_Id"].ToString() + "=" + reader["Permission"];
                            funct_Detail1 = funct_Detail1 + "," + reader["Funct_Name"].ToString() + "=" + reader["Permission"];
                        }
                    }
                    connection.Close();
                    if(login == "y")
                    {
                        return funct_Detail1;
                    }
                       
                    return funct_Detail;
                }
            }
            catch (Exception e)
            {
                // throw; rethrows with the original stack trace; in _GetRoleDetailById the failure
                // then turns into null.
                throw;
            }
        }
    }
}
