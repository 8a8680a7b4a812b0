/*
 * Exposes talent post creation, media upload, listing, detail, comments, likes and sharing as a
 * service. Each method builds a new TalentPost_DAL and returns its result unchanged, so no state
 * is kept between calls. The post and comment writers take a post id or comment id as their first
 * argument, followed by the user.
 */
using CydaRel.DataAccessLayer.Member;
using System.Collections.Generic;
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Member
{
    public class TalentPost_WCF : ITalentPost_WCF
    {
        public void DoWork()
        {
        }

        public string _addTalentPost(int talentPostId, int userid, string description)
        {
            return new TalentPost_DAL()._addTalentPost(talentPostId, userid, description);
        }

        /// <summary>
        /// mediaUrls arrives as one string and is forwarded without parsing here.
        /// </summary>
        public string uploadTalentMedia(int talentPostId, int userid, string mediaUrls)
        {
            return new TalentPost_DAL().uploadTalentMedia(talentPostId, userid, mediaUrls);
        }

        /// <summary>
        /// login is an int passed next to the user id, followed by page, page size and keywords.
        /// </summary>
        public List<TalentPostViewModel> getAllTalentPost(int userid, int login, int page, int pageSize, string keywords)
        {
            return new TalentPost_DAL().getAllTalentPost(userid, login, page, pageSize, keywords);
        }

        public TalentPostViewModel getTalentPostDetail(int userid, int talentId)
        {
            return new TalentPost_DAL().getTalentPostDetail(userid, talentId);
        }

        public List<TalentPostViewModel> getTalentPostMedia(int userid, int talentId)
        {
            return new TalentPost_DAL().getTalentPostMedia(userid, talentId);
        }
        /// <summary>
        /// Comments come back as TalentPostViewModel items rather than as a comment-specific type.
        /// </summary>
        public List<TalentPostViewModel> _getAllTalentPostComments(int talentId)
        {
            return new TalentPost_DAL()._getAllTalentPostComments(talentId);
        }
        public string _addTalentPostComment(int CommId, int senderId, int talentPostId, string message)
        {
            return new TalentPost_DAL()._addTalentPostComment(CommId, senderId, talentPostId, message);
        }

        public string getTalentPostLikeCount(int talentPostId, int UserId, string queryType)
        {
            return new TalentPost_DAL().getTalentPostLikeCount(talentPostId, UserId, queryType);
        }
        public string _updateShareTalentPostStatus(int talentId, int shareStatus, int UserId)
        {
            return new TalentPost_DAL()._updateShareTalentPostStatus(talentId, shareStatus, UserId);
        }

        /// <summary>
        /// Has the same signature as the comment delete in Community_WCF but goes to
        /// TalentPost_DAL.
        /// </summary>
        public string deleteCommentByMem(int CommId, int UserId)
        {
            return new TalentPost_DAL().deleteCommentByMem(CommId, UserId);
        }
    }
}
