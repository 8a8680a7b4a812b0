/*
 * Exposes community, group, topic and comment operations as a service. Each method passes its
 * arguments, in the same order, to a newly built Community_DAL and returns the result untouched.
 * The class has no fields, so calls share no state and need no set order here. Paging, keyword
 * filtering and the meaning of the status values are left to the data layer.
 */
using CydaRel.DataAccessLayer.Community_DAL;
using System.Collections.Generic;
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Community
{
    public class Community_WCF : ICommunity_WCF
    {
        public void DoWork()
        {
        }


        /// <summary>
        /// Page, pageSize and keyword go straight through, so the data layer decides how pages are
        /// counted.
        /// </summary>
        public List<BusinessCommunityViewModel> getMemberCommunities(int UserId, int page, int pageSize, string keyword)
        {
            return new Community_DAL().getMemberCommunities(UserId, page, pageSize, keyword);
        }

        public string addMemCommunity(int id, int industryId, int BusinessId, string CommunityName, int UserId)
        {
            return new Community_DAL().addMemCommunity(id, industryId, BusinessId, CommunityName, UserId);
        }

        public string _add_new_groups(int groupId, int memComm, string groupName, int UserId)
        {
            return new Community_DAL()._add_new_groups(groupId, memComm, groupName, UserId);
        }

        /// <summary>
        /// The arguments are all ints except keyword, with commId first and fav last. Swapping
        /// commId and UserId at a call site would compile and quietly query other rows.
        /// </summary>
        public List<GroupViewModel> getMemberGroups(int commId, int UserId, int page, int pageSize, string keyword, int fav)
        {
            return new Community_DAL().getMemberGroups(commId, UserId, page, pageSize, keyword, fav);
        }


        /// <summary>
        /// The status default of 1 applies only when this method is called through the class type
        /// in C#. A call through the interface uses the interface's own default, if it has one.
        /// </summary>
        public string _add_Group_Member(int memId, int groupId, int status = 1)
        {
            return new Community_DAL()._add_Group_Member(memId, groupId, status);
        }

        public string getNewInvitionCountByMemId(int UserId)
        {
            return new Community_DAL().getNewInvitionCountByMemId(UserId);
        }

        public string memGroupStatusUpdate(int UserId, int Status, int groupId, int GrMemId)
        {
            return new Community_DAL().memGroupStatusUpdate(UserId, Status, groupId, GrMemId);
        }

        public List<SuggestFriendViewModel> getAllMemberForGroup(int groupId, int userid, string keyword)
        {
            return new Community_DAL().getAllMemberForGroup(groupId, userid, keyword);
        }

        /// <summary>
        /// Returns an integer from the data layer, with topicId forwarded first, ahead of the user
        /// and group ids.
        /// </summary>
        public int _addGroupTopic(int topicId, int userid, int grId, string topicName, string description)
        {
            return new Community_DAL()._addGroupTopic(topicId, userid, grId, topicName, description);
        }

        /// <summary>
        /// Works like _addGroupTopic but also forwards a service category id and a service id. The
        /// argument order must stay aligned with the data method.
        /// </summary>
        public int _addExperienceTopic(int topicId, int userid, int grId, int ServiceCat, int serviceId, string description)
        {
            return new Community_DAL()._addExperienceTopic(topicId, userid, grId, ServiceCat, serviceId, description);
        }

        /// <summary>
        /// The defaults of page 1 and size 10 apply only to direct C# calls through this class.
        /// Values are forwarded without checks, so a zero or negative page reaches the data layer
        /// as is.
        /// </summary>
        public List<GroupTopicDiscussionViewModel> getAllGroupTopicsById(int userid, int grId, int page = 1, int pageSize = 10, string keyword = "")
        {
            return new Community_DAL().getAllGroupTopicsById(userid, grId, page, pageSize, keyword);
        }

        public string uploadTopicMedia(int userid, int TopicId, string imgString, string MediaType)
        {
            return new Community_DAL().uploadTopicMedia(userid, TopicId, imgString, MediaType);
        }

        public List<GroupTopicDiscussionViewModel> getTopicDetailsById(int userid, int TopicId)
        {
            return new Community_DAL().getTopicDetailsById(userid, TopicId);
        }

        public List<ViewModels.Commans.MediaViewModel> getTopicMediaById(int userid, int TopicId)
        {
            return new Community_DAL().getTopicMediaById(userid, TopicId);
        }

        public string _addGroupTopicComment(int CommentID, int UserId, int topicId, string commentStr, int commType)
        {
            return new Community_DAL()._addGroupTopicComment(CommentID, UserId, topicId, commentStr, commType);
        }

        /// <summary>
        /// Takes a page number but no page size, so the length of a page is whatever the data layer
        /// uses.
        /// </summary>
        public List<RequestCommentViewModel> getGroupsTopicComments(int TopicID, int page, int topicType)
        {
            return new Community_DAL().getGroupsTopicComments(TopicID, page, topicType);
        }

        public string getGroupsTopicLikeCount(int TopicID, int UserId, string queryType, int TopicCat)
        {
            return new Community_DAL().getGroupsTopicLikeCount(TopicID, UserId, queryType, TopicCat);
        }

        public string _updateShareGroupTopicStatsu(int topicId, int shareStatus, int UserId, int topicType)
        {
            return new Community_DAL()._updateShareGroupTopicStatsu(topicId, shareStatus, UserId, topicType);
        }

        public string deleteCommentByMem(int CommId, int UserId)
        {
            return new Community_DAL().deleteCommentByMem(CommId, UserId);
        }

        public List<GroupViewModel> getGroupMemberList(int GroupId)
        {
            return new Community_DAL().getGroupMemberList(GroupId);
        }

        public string _addFavouriteGroup(int memId, int groupId)
        {
            return new Community_DAL()._addFavouriteGroup(memId, groupId);
        }

        public string _updateGroupStatus(int memId, int groupId, int status)
        {
            return new Community_DAL()._updateGroupStatus(memId, groupId, status);
        }

        public string _updateMemCommunityStatus(int memId, int CommId, int status)
        {

            return new Community_DAL()._updateMemCommunityStatus(memId, CommId, status);
        }
        public string uploadGroupImage(int memId, int GroupId, string GroupImg)
        {
            return new Community_DAL().uploadGroupImage(memId, GroupId, GroupImg);
        }

        /// <summary>
        /// Uses the same paging defaults as getAllGroupTopicsById, with catId added as the first
        /// argument. Callers passing arguments by position must put the category before the user
        /// id.
        /// </summary>
        public List<GroupTopicDiscussionViewModel> getAllExpTopicsById(int catId, int userid, int grId, int page = 1, int pageSize = 10, string keyword = "")
        {
            return new Community_DAL().getAllExpTopicsById(catId, userid, grId, page, pageSize, keyword);
        }
        public List<GroupTopicDiscussionViewModel> getExperienceTopicDetail(int userid, int TopicId)
        {
            return new Community_DAL().getExperienceTopicDetail(userid, TopicId);
        }

    }
}
