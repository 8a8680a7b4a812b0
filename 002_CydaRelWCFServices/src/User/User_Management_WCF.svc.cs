/*
 * Exposes user and role management over WCF for service providers and admins. It covers adding
 * users with roles, listing users and roles page by page, deleting users, defining and removing
 * roles, and reading a role's function permissions. Each method builds a new User_Add_Modify_DAL
 * and returns its result, sometimes through a local variable, and no state is kept between calls.
 * Several methods take a UserType string that is forwarded untouched, so its effect is decided by
 * the DAL.
 */
using CydaRel.DataAccessLayer.User;
using ViewModels;
using ViewModels.Products;
using System.Collections.Generic;
using System.ServiceModel;

namespace CydaRel.WCFServices.User
{ 
    public class User_Management_WCF : IUser_Management_WCF
    {
        /// <summary>
        /// All ten arguments, including SubUserId and From, go to the DAL in order, and the DAL's
        /// int result is returned unchanged.
        /// </summary>
        public int _add_user_roles(int SubUserId, string fname, string lname, string phone, string email, string password, int serviceProviderId, int roleid, string address, string From)
        {
            User_Add_Modify_DAL dal = new User_Add_Modify_DAL();
           int res = dal._add_user_roles(SubUserId, fname, lname, phone, email, password, serviceProviderId, roleid,  address, From);
            return res;
        }

        /// <summary>
        /// Paged lookup: serviceProviderId, searchKey, page and pageSize reach the DAL unchanged,
        /// with no range checks here.
        /// </summary>
        public List<UsersListWithRoles> _getServicesProviderUsers(int serviceProviderId,string searchKey,  int page, int pageSize)
        {
            User_Add_Modify_DAL dal = new User_Add_Modify_DAL();
            List<UsersListWithRoles> result = dal._getServicesProviderUsers(serviceProviderId,searchKey, page, pageSize);
            return result;
        }
        /// <summary>
        /// Same shape as _getServicesProviderUsers, but keyed by adminId.
        /// </summary>
        public List<UsersListWithRoles> _getAdminUsers(int adminId, string searchKey, int page, int pageSize)
        {
            User_Add_Modify_DAL dal = new User_Add_Modify_DAL();
            List<UsersListWithRoles> result = dal._getAdminUsers(adminId, searchKey, page, pageSize);
            return result;
        }
        /// <summary>
        /// Adds UserType after the paging arguments, in the same position the DAL receives it.
        /// </summary>
        public List<UserRolesViewModel> _getUsersRoles(int serviceProviderId, string searchKey, int page, int pageSize, string UserType)
        {
            User_Add_Modify_DAL dal = new User_Add_Modify_DAL();
            List<UserRolesViewModel> result = dal._getUsersRoles(serviceProviderId,searchKey, page, pageSize, UserType);
            return result;
        }

        /// <summary>
        /// Returns a list even for a single user id.
        /// </summary>
        public List<UsersListWithRoles> _GetUserDetailById(int userID, string UserType)
        {
            User_Add_Modify_DAL dal = new User_Add_Modify_DAL();
            List<UsersListWithRoles> result = dal._GetUserDetailById(userID, UserType);
            return result;
        }

        public int _deleteUserByID(int userID, string userType)
        {
            User_Add_Modify_DAL dal = new User_Add_Modify_DAL();
            int result = dal._deleteUserByID(userID,userType);
            return result;
        }

        public List<FunctionListViewModel> _getfunctions(string UserType)
        {
            User_Add_Modify_DAL dal = new User_Add_Modify_DAL();
            return dal._getfunctions(UserType);
        }

        /// <summary>
        /// add, edit, del and view are ints passed through without range checks. FunctDetail is one
        /// string forwarded as is, and the DAL returns a string result.
        /// </summary>
        public string _create_user_role(int RoleId, string RoleName, string RoleDescription, string FunctDetail, int add, int edit, int del, int view, int UserId, string UserType)
        {
            User_Add_Modify_DAL dal = new User_Add_Modify_DAL();
            return dal._create_user_role(RoleId, RoleName, RoleDescription, FunctDetail, add, edit, del, view, UserId, UserType);
        }

        public int _RemoveRoleById(int RoleId)
        {
            User_Add_Modify_DAL dal = new User_Add_Modify_DAL();
            return dal._RemoveRoleById(RoleId);
        }

        public List<UserRolesViewModel> _GetRoleDetailById(int roleId)
        {
            User_Add_Modify_DAL dal = new User_Add_Modify_DAL();
            return dal._GetRoleDetailById(roleId);
        }

        /// <summary>
        /// Forwards roleId and the login string to the DAL's getFunctionPermission, whose name has
        /// no leading underscore, and returns its string unchanged.
        /// </summary>
        public string _getFunctionPermission(int roleId, string login)
        {
            User_Add_Modify_DAL dal = new User_Add_Modify_DAL();
            return dal.getFunctionPermission(roleId, login);
        }
    }
}
