/*
 * Exposes member friend lists, profile reads and edits, chat history and status updates as a
 * service. Each method constructs a new DataAccessLayer.Member.User_Events, written with its
 * qualified name, and returns its result unchanged.
 */
using CydaRel.DataAccessLayer;
using CydaRel.DataAccessLayer.Member;
using Models;
using System.Collections.Generic;
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Member
{
    public class UserEvent_WCF : IUserEvent_WCF
    {

        public List<FriendRequestViewModel> getFriendsList(int userid, string keyword)
        {
            return new DataAccessLayer.Member.User_Events().getFriendsList(userid, keyword);
        }

        #region User Profile

        public List<UserBasicInfoViewModel> getUserProfile(int userid)
        {
            return new DataAccessLayer.Member.User_Events().getUserProfile(userid);
        }

        public List<UserBasicInfoViewModel> getAllMemberRecord(int page, int pagesize, string searchKey, int filStatus)
        {
            return new DataAccessLayer.Member.User_Events().getAllMemberRecord(page, pagesize, searchKey, filStatus);
        }

        public UserProfileModel getBasicInfoById(int userid)
        {
            return new DataAccessLayer.Member.User_Events().getBasicInfoById(userid);
        }

        /// <summary>
        /// Takes the view model and returns a UserProfileModel from the data layer, so the caller
        /// gets the profile type back rather than its own input.
        /// </summary>
        public UserProfileModel EditBasicInfoById(UserBasicInfoViewModel user)
        {
            return new DataAccessLayer.Member.User_Events().EditBasicInfoById(user);

        }
        #endregion

        public List<ChatFriendListViewModel> _ChatHistory(int currUser, int FriendId)
        {
            return new DataAccessLayer.Member.User_Events()._ChatHistory(currUser, FriendId);
        }

        /// <summary>
        /// Member status is a bool here, while updateServiceProviderStatus takes an int. Both
        /// return an int from the data layer.
        /// </summary>
        public int updateMemStatus(int memId, bool status)
        {
            return new DataAccessLayer.Member.User_Events().updateMemStatus(memId, status);
        }

        public int updateServiceProviderStatus(int memId, int status)
        {
            return new DataAccessLayer.Member.User_Events().updateServiceProviderStatus(memId, status);
        }
    }
}
