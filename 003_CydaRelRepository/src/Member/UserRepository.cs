/*
 * Member user data: friend lists, profiles, a paged member list, reads and edits of basic info,
 * chat history with a friend, and a member status flag. Each method forwards to a new
 * UserEvent_WCF instance and returns its result unchanged.
 */
using System.Collections.Generic;
using CydaRel.WCFServices.Member;
namespace CydaRel.Repository.Member
{
    public class UserRepository
    {

        public List<ViewModels.FriendRequestViewModel> getFriendsList(int userid, string keyword)
        {
            return new UserEvent_WCF().getFriendsList(userid,keyword);
        }


        public List<ViewModels.UserBasicInfoViewModel> getUserProfile(int userid)
        {
            return new UserEvent_WCF().getUserProfile(userid);
        }

        /// <summary>
        /// filStatus is forwarded with the paging and search values; any filtering happens in the
        /// WCF call.
        /// </summary>
        public List<ViewModels.UserBasicInfoViewModel> getAllMemberRecord(int page, int pagesize, string searchKey, int filStatus)
        {
            return new UserEvent_WCF().getAllMemberRecord(page, pagesize, searchKey, filStatus);
        }
        /// <summary>
        /// getBasicInfoById and EditBasicInfoById both return a Models.UserProfileModel rather than
        /// a view model. The edit takes the view model whole.
        /// </summary>
        public Models.UserProfileModel getBasicInfoById(int userid)
        {
            return new UserEvent_WCF().getBasicInfoById(userid);
        }
        public Models.UserProfileModel EditBasicInfoById(ViewModels.UserBasicInfoViewModel user)
        {
            return new UserEvent_WCF().EditBasicInfoById(user);
        }
        /// <summary>
        /// Takes the current user and the friend ids in that order.
        /// </summary>
        public List<ViewModels.ChatFriendListViewModel> _ChatHistory(int currUser, int FriendId)
        {
            return new UserEvent_WCF()._ChatHistory( currUser,  FriendId);
        }

        /// <summary>
        /// status is a bool here, whereas the other status updates in these repositories take an
        /// int.
        /// </summary>
        public int updateMemStatus(int memId, bool status)
        {
            return new UserEvent_WCF().updateMemStatus(memId, status);
        }
    }
}
