/*
 * Member community features: communities, groups and their members, invitations, discussion and
 * experience topics with media, comments, likes, shares, favourites and status changes. Each
 * method creates a Community_WCF through the fully qualified WCFServices.Community name and
 * returns that call's result unchanged. No state is kept between calls.
 * Community_Comman_Repository inherits all of these methods, so a signature change here also
 * changes that class.
 */
using CydaRel.WCFServices.Community;using System;
using System.Collections.Generic;

namespace CydaRel.Repository.Community
{
    public class Community_Repository
    {
        /// <summary>
        /// page, pageSize and keyword are forwarded as given. Unlike the topic lists below, no
        /// defaults apply.
        /// </summary>
        public List<ViewModels.BusinessCommunityViewModel> getMemberCommunities(int UserId, int page, int pageSize,string keyword)
        {
            return new WCFServices.Community.Community_WCF().getMemberCommunities(UserId, page, pageSize, keyword);
        }

        /// <summary>
        /// id, industryId, BusinessId, CommunityName and UserId go across in this order, and the
        /// string result returns unchanged.
        /// </summary>
        public string addMemCommunity(int id, int industryId, int BusinessId, string CommunityName, int UserId)
        {
            return new WCFServices.Community.Community_WCF().addMemCommunity(id, industryId, BusinessId, CommunityName, UserId);
        }

        public string _add_new_groups(int groupId, int memComm, string groupName, int UserId)
        {
            return new WCFServices.Community.Community_WCF()._add_new_groups(groupId, memComm, groupName, UserId);
        }

        /// <summary>
        /// fav is forwarded last, after the paging and keyword values, and is not interpreted here.
        /// </summary>
        public List<ViewModels.GroupViewModel> getMemberGroups(int commId, int UserId, int page, int pageSize, string keyword, int fav)
        {
            return new WCFServices.Community.Community_WCF().getMemberGroups(commId, UserId, page, pageSize, keyword,fav);
        }

        /// <summary>
        /// status defaults to 1, so _add_Group_Member(5, 9) sends status 1. Callers must pass
        /// another value explicitly to override it.
        /// </summary>
        public string _add_Group_Member(int memId, int groupId, int status=1)
        {
            return new WCFServices.Community.Community_WCF()._add_Group_Member(memId, groupId,status);
        }

        /// <summary>
        /// Returns the count as a string, exactly as the WCF call gives it.
        /// </summary>
        public string getNewInvitionCountByMemId(int UserId)
        {
            return new WCFServices.Community.Community_WCF().getNewInvitionCountByMemId(UserId);
        }

        /// <summary>
        /// Takes both groupId and GrMemId, forwarded positionally after UserId and Status.
        /// </summary>
        public string memGroupStatusUpdate(int UserId, int Status, int groupId, int GrMemId)
        {
            return new WCFServices.Community.Community_WCF().memGroupStatusUpdate(UserId,Status,groupId, GrMemId);
        }

        public List<ViewModels.SuggestFriendViewModel> getAllMemberForGroup(int groupId, int userid,string keyword)
        {
            return new WCFServices.Community.Community_WCF().getAllMemberForGroup(groupId, userid, keyword);
        }

        /// <summary>
        /// Group topics and experience topics use separate calls. This one takes a name and
        /// description, while _addExperienceTopic takes service category and service ids instead of
        /// a name.
        /// </summary>
        public int _addGroupTopic(int topicId, int userid, int grId, string topicName, string description)
        {
            return new WCFServices.Community.Community_WCF()._addGroupTopic(topicId, userid, grId, topicName, description);
        }

        public int _addExperienceTopic(int topicId, int userid, int grId, int ServiceCat, int serviceId, string description)
        {
            return new WCFServices.Community.Community_WCF()._addExperienceTopic(topicId, userid, grId, ServiceCat, serviceId,  description);
        }

        /// <summary>
        /// The defaults give the first page of ten with an empty keyword, so
        /// getAllGroupTopicsById(u, g) sends page 1 and pageSize 10.
        /// </summary>
        public List<ViewModels.GroupTopicDiscussionViewModel> getAllGroupTopicsById(int userid, int grId, int page=1, int pageSize=10, string keyword="")
        {
            return new WCFServices.Community.Community_WCF().getAllGroupTopicsById(userid, grId, page, pageSize, keyword);
        }

        /// <summary>
        /// Uses the same defaults as getAllGroupTopicsById, with catId placed first.
        /// </summary>
        public List<ViewModels.GroupTopicDiscussionViewModel> getAllExpTopicsById(int catId, int userid, int grId, int page = 1, int pageSize = 10, string keyword = "")
        {
            return new WCFServices.Community.Community_WCF().getAllExpTopicsById(catId,userid, grId, page, pageSize, keyword);
        }
        /// <summary>
        /// imgString and MediaType are forwarded as strings; this method does no decoding or
        /// validation of them.
        /// </summary>
        public string uploadTopicMedia(int userid, int TopicId, string imgString, string MediaType)
        {
            return new WCFServices.Community.Community_WCF().uploadTopicMedia(userid, TopicId,imgString,MediaType);
        }

        public List<ViewModels.GroupTopicDiscussionViewModel> getTopicDetailsById(int userid, int TopicId)
        {
            return new WCFServices.Community.Community_WCF().getTopicDetailsById(userid,TopicId);
        }

        /// <summary>
        /// Mirrors getTopicDetailsById but calls the experience-topic variant on the WCF side.
        /// </summary>
        public List<ViewModels.GroupTopicDiscussionViewModel> getExperienceTopicDetail(int userid, int TopicId)
        {
            return new WCFServices.Community.Community_WCF().getExperienceTopicDetail(userid, TopicId);
        }

        public List<ViewModels.Commans.MediaViewModel> getTopicMediaById(int userid, int TopicId)
        {
            return new WCFServices.Community.Community_WCF().getTopicMediaById(userid,TopicId);
        }

        /// <summary>
        /// commType is forwarded last. getGroupsTopicComments likewise takes a topicType when
        /// comments are read back.
        /// </summary>
        public string _addGroupTopicComment(int CommentID, int UserId, int topicId, string commentStr, int commType)
        {
            return new WCFServices.Community.Community_WCF()._addGroupTopicComment(CommentID,UserId,topicId,commentStr, commType);
        }
        /// <summary>
        /// Only a page number is passed; this layer gives no page size.
        /// </summary>
        public List<ViewModels.RequestCommentViewModel> getGroupsTopicComments(int TopicID,int page, int topicType)
        {
            return new WCFServices.Community.Community_WCF().getGroupsTopicComments(TopicID, page,topicType);
        }

        /// <summary>
        /// Returns a string rather than an int count, taken directly from the WCF call. queryType
        /// and TopicCat are passed through untouched.
        /// </summary>
        public string getGroupsTopicLikeCount(int TopicID, int UserId, string queryType,int TopicCat)
        {
            return new WCFServices.Community.Community_WCF().getGroupsTopicLikeCount(TopicID,UserId,queryType,TopicCat);
        }

        /// <summary>
        /// shareStatus and topicType are forwarded with the topic and user ids, and the string
        /// result returns as is.
        /// </summary>
        public string _updateShareGroupTopicStatsu(int topicId, int shareStatus, int UserId, int topicType)
        {
            return new WCFServices.Community.Community_WCF()._updateShareGroupTopicStatsu(topicId, shareStatus, UserId, topicType);
        }

        /// <summary>
        /// UserId is passed along with the comment id, so the WCF call receives both.
        /// </summary>
        public string deleteCommentByMem(int CommId, int UserId)
        {
            return new WCFServices.Community.Community_WCF().deleteCommentByMem(CommId, UserId);
        }

        /// <summary>
        /// Returns GroupViewModel items for one group; List is written with its full namespace
        /// here.
        /// </summary>
        public System.Collections.Generic.List<ViewModels.GroupViewModel> getGroupMemberList(int GroupId)
        {
            return new WCFServices.Community.Community_WCF().getGroupMemberList(GroupId);
        }

        public string _addFavouriteGroup(int memId, int groupId)
        {
            return new WCFServices.Community.Community_WCF()._addFavouriteGroup(memId, groupId);
        }

        /// <summary>
        /// _updateGroupStatus and _updateMemCommunityStatus follow the same pattern: a member id, a
        /// target id and an int status, all forwarded unchanged.
        /// </summary>
        public string _updateGroupStatus(int memId, int groupId, int status)
        {
            return new WCFServices.Community.Community_WCF()._updateGroupStatus(memId, groupId, status);
        }


        public string _updateMemCommunityStatus(int memId, int CommId, int status)
        {
            return new WCFServices.Community.Community_WCF()._updateMemCommunityStatus(memId, CommId, status);
        }

        /// <summary>
        /// GroupImg is forwarded as a string with no processing here.
        /// </summary>
        public string uploadGroupImage(int memId, int GroupId, string GroupImg)
        {
            return new WCFServices.Community.Community_WCF().uploadGroupImage(memId, GroupId, GroupImg);
        }
    }
}
