/*
 * Talent posts: creating posts and uploading their media, paged listing, details, media, comments,
 * likes, shares and comment deletion. Each method builds a new TalentPost_WCF instance and returns
 * its result unchanged, so no state links one call to the next.
 */
using CydaRel.WCFServices.Member;using System;
using System.Collections.Generic;

namespace CydaRel.Repository.Member
{
    public class TalentPost_Repository
    {
        public string _addTalentPost(int talentPostId, int userid, string description)
        {
            return new TalentPost_WCF()._addTalentPost(talentPostId, userid, description);
        }
        /// <summary>
        /// mediaUrls is a single string, forwarded without splitting or checking.
        /// </summary>
        public string uploadTalentMedia(int talentPostId, int userid, string mediaUrls)
        {
            return new TalentPost_WCF().uploadTalentMedia(talentPostId, userid, mediaUrls);
        }

        /// <summary>
        /// login is an int forwarded alongside userid and the paging values; this layer does not
        /// interpret it.
        /// </summary>
        public List<ViewModels.TalentPostViewModel> getAllTalentPost(int userid,int login, int page, int pageSize, string keywords)
        {
            return new TalentPost_WCF().getAllTalentPost(userid,login, page, pageSize, keywords);
        }
        /// <summary>
        /// Returns a single TalentPostViewModel, while getTalentPostMedia below returns a list of
        /// the same type.
        /// </summary>
        public ViewModels.TalentPostViewModel getTalentPostDetail(int userid, int talentId)
        {
            return new TalentPost_WCF().getTalentPostDetail(userid, talentId);
        }
        public List<ViewModels.TalentPostViewModel> getTalentPostMedia(int userid, int talentId)
        {
            return new TalentPost_WCF().getTalentPostMedia(userid, talentId);
        }

        /// <summary>
        /// Takes only the post id, with no user id or paging.
        /// </summary>
        public List<ViewModels.TalentPostViewModel> _getAllTalentPostComments(int talentId)
        {
            return new TalentPost_WCF()._getAllTalentPostComments(talentId);
        }
        /// <summary>
        /// CommId comes before senderId and talentPostId. The arguments are positional, so keep
        /// that order when calling.
        /// </summary>
        public string _addTalentPostComment(int CommId, int senderId, int talentPostId, string message)
        {
            return new TalentPost_WCF()._addTalentPostComment(CommId, senderId, talentPostId, message);
        }
        /// <summary>
        /// The like count comes back as a string, and queryType is passed through untouched.
        /// </summary>
        public string getTalentPostLikeCount(int talentPostId, int UserId, string queryType)
        {
            return new TalentPost_WCF().getTalentPostLikeCount(talentPostId, UserId, queryType);
        }
        public string _updateShareTalentPostStatus(int talentId, int shareStatus, int UserId)
        {
            return new TalentPost_WCF()._updateShareTalentPostStatus(talentId, shareStatus, UserId);

        }

        /// <summary>
        /// Shares its name with Community_Repository.deleteCommentByMem but goes to TalentPost_WCF,
        /// so the two are not interchangeable.
        /// </summary>
        public string deleteCommentByMem(int CommId, int UserId)
        {
            return new TalentPost_WCF().deleteCommentByMem(CommId, UserId);
        }
    }
}
