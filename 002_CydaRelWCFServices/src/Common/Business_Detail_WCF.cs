/*
 * Service entry points for adding industries, business types and communities and for user-name and
 * password checks. Each method builds a new Business_Detail_DAL and returns its integer or string
 * result unchanged, so no state carries between calls.
 */
using CydaRel.DataAccessLayer.Comman;
using System.ServiceModel;

namespace CydaRel.WCFServices.Common
{
    public class Business_Detail_WCF : IBusiness_Detail_WCF
    {
        public void DoWork()
        {
        }

        public int _addIndustry(int userId, string userType, string industryName)
        {
            return new Business_Detail_DAL()._addIndustry(userId, userType, industryName);
        }

        /// <summary>
        /// The industryId goes to the data layer after the business type name, and that order must
        /// match the data method's signature.
        /// </summary>
        public int _addBusinessType(int userId, string userType, string businessName, int industryId)
        {
            return new Business_Detail_DAL()._addBusinessType(userId, userType, businessName, industryId);
        }

        public int _addCommunity(int userId, string userType, string CommunityName)
        {
            return new Business_Detail_DAL()._addCommunity(userId, userType, CommunityName);
        }

        public string _checkUserNameExist(string userName, string Email, string UserType)
        {
            return new Business_Detail_DAL()._checkUserNameExist(userName, Email, UserType);
        }

        public int _passCheckWithMember(string password, int userId)
        {
            return new Business_Detail_DAL()._passCheckWithMember(password, userId);
        }
    }
}
