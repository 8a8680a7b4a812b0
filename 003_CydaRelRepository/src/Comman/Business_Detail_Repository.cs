/*
 * Adds industries, business types and communities on behalf of a user, and checks user names and
 * passwords. Each method forwards to a new Business_Detail_WCF instance and returns its result as
 * is.
 */
using CydaRel.WCFServices.Common;using System;
namespace CydaRel.Repository.Comman
{
    public class Business_Detail_Repository
    {
        public int _addIndustry(int userId, string userType, string industryName)
        {
            return new Business_Detail_WCF()._addIndustry(userId, userType, industryName);
        }
        /// <summary>
        /// industryId comes last, after the name, and is forwarded in that position.
        /// </summary>
        public int _addBusinessType(int userId, string userType, string businessName, int industryId)
        {
            return new Business_Detail_WCF()._addBusinessType(userId, userType, businessName, industryId);
        }

        public int _addCommunity(int userId, string userType, string CommunityName)
        {
            return new Business_Detail_WCF()._addCommunity(userId, userType, CommunityName);
        }
        /// <summary>
        /// userName, Email and UserType all go to the WCF check, and the string it returns reaches
        /// the caller untouched.
        /// </summary>
        public string _checkUserNameExist(string userName, string Email, string UserType)
        {
            return new Business_Detail_WCF()._checkUserNameExist(userName, Email, UserType);
        }

        /// <summary>
        /// The password string is passed through unchanged with the user id. Any comparison happens
        /// inside the WCF call.
        /// </summary>
        public int _passCheckWithMember(string password, int userId)
        {
            return new Business_Detail_WCF()._passCheckWithMember(password, userId);
        }
    }
}
