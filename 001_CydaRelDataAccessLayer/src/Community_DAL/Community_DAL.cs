/*
 * Wraps one stored procedure, AP_PR_Members_Community_Events, as data-access methods for
 * communities, groups, group membership, group and experience topics, topic media, comments, likes
 * and shares. Every method opens its own connection from the ChatSystemEntites connection string
 * and sets @command to pick the operation inside the procedure. It binds only the parameters that
 * operation reads, so the meaning of shared slots such as @id, @CatId and @title depends on the
 * command. Read methods walk the data reader row by row into view-model lists, and write methods
 * return the single scalar the procedure yields. Exceptions are caught inside each method: list
 * readers return null, the two topic inserts return -1, and string-returning methods hand back the
 * exception message.
 */
using ViewModels;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
using System;
using System.Collections.Generic;
using ViewModels.Commans;

namespace CydaRel.DataAccessLayer.Community_DAL
{
    /// <summary>
    /// Has no fields; every method builds its own connection and command, so the class itself
    /// imposes no call order and shares no state between calls.
    /// </summary>
    public class Community_DAL
    {

        /// <summary>
        /// Returns the rows the getMemberForGroup branch yields for the given group, user and
        /// keyword, one SuggestFriendViewModel per row with id, name, photo and email. An empty
        /// result gives an empty list. Any exception, such as a missing column, a NULL Mem_ID or a
        /// failed connection, gives null, so callers must check for null before iterating.
        /// </summary>
        public List<SuggestFriendViewModel> getAllMemberForGroup(int GroupId, int userid, string keyword)
        {
            try
            {
                // The connection string is looked up on each call. If the ChatSystemEntites entry
                // is absent, the lookup yields null and ToString throws inside the try, which the
                // catch turns into a null result. Once the connection is created, the using block
                // disposes it on every exit path.
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    // The same procedure serves every method here. The @command value, not the
                    // procedure name, selects the operation, so adding or renaming an operation
                    // means changing the string passed in @command.
                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@keyword", (object)keyword);
                    cmd.Parameters.AddWithValue("@Groupid", (object)GroupId);
                    cmd.Parameters.AddWithValue("@MemId", (object)userid);
                    cmd.Parameters.AddWithValue("@command", (object)"getMemberForGroup"); //command op 
                    myConnection.Open();
                    // Rows are mapped while the connection is still open, because a SqlDataReader
                    // cannot be read once its connection is closed.
                    SqlDataReader rd = cmd.ExecuteReader();
                    List<SuggestFriendViewModel> MemberList = new List<SuggestFriendViewModel>();
                    while (rd.Read())
                    {
                        SuggestFriendViewModel newMemebr = new SuggestFriendViewModel();
                        // Convert.ToInt32 throws on a DBNull value, so a NULL Mem_ID aborts the
                        // whole list and the method returns null. ToString on a NULL text column
                        // does not throw, so that row is kept.
                        newMemebr.Mem_ID = Convert.ToInt32(rd["Mem_ID"]);
                        newMemebr.Mem_name = rd["MemName"].ToString();
                        newMemebr.Member_Photo = (rd["Mem_photo"].ToString());
                        newMemebr.Email = rd["Email"].ToString();

                        MemberList.Add(newMemebr);
                    }
                    myConnection.Close();

                    return MemberList;

                }

            }
            catch
            {

                return null;
            }

        }

        /// <summary>
        /// Pages the user's communities through the getCommunities branch, passing page, pageSize
        /// and keyword straight through. No paging arithmetic happens here, so what a given page
        /// number selects is set by the procedure.
        /// </summary>
        public List<BusinessCommunityViewModel> getMemberCommunities(int UserId, int page, int pageSize, string keyword)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", (object)UserId);
                    cmd.Parameters.AddWithValue("@page", (object)page);
                    cmd.Parameters.AddWithValue("@pageSize", (object)pageSize);
                    cmd.Parameters.AddWithValue("@keyword", (object)keyword);
                    cmd.Parameters.AddWithValue("@command", (object)"getCommunities"); //command op 
                    myConnection.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    List<BusinessCommunityViewModel> communityList = new List<BusinessCommunityViewModel>();
                    while (rd.Read())
                    {
                        BusinessCommunityViewModel community = new BusinessCommunityViewModel();
                        community.CommunityId = Convert.ToInt32(rd["CommunityId"]);
                        community.BusinessCommunity = rd["CommunityName"].ToString();
                        community.IndustryName = rd["industry_name"].ToString();
                        community.BusinessType = (rd["BusinessType"].ToString());
                        // RecordCount is read from every row and stored on each item, so a caller
                        // can take it from any element, but an empty page has no element to read
                        // it from. A NULL in RecordCount, GroupCount or Status throws and the
                        // whole call returns null.
                        community.Count = Convert.ToInt32(rd["RecordCount"]);
                        community.GroupCount = Convert.ToInt32(rd["GroupCount"]);
                        community.status = Convert.ToInt32(rd["Status"]);

                        communityList.Add(community);
                    }
                    myConnection.Close();

                    return communityList;

                }

            }
            catch
            {

                return null;
            }

        }


        #region Community

        /// <summary>
        /// Runs the addMemCommunity branch with the id, industry, business type, trimmed name and
        /// member, and returns the scalar as decimal text. Example: a scalar of 42 returns "42". No
        /// row at all makes ExecuteScalar yield null, which Convert.ToInt32 maps to 0, so "0" is
        /// returned. A NULL scalar makes Convert.ToInt32 throw, and that exception's message is
        /// returned.
        /// </summary>
        public string addMemCommunity(int id, int industryId, int BusinessId, string CommunityName, int UserId)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", (object)id);
                    cmd.Parameters.AddWithValue("@IndustryId", (object)industryId);
                    cmd.Parameters.AddWithValue("@BusinessId", (object)BusinessId);
                    // Trim drops surrounding spaces, so "  Sales " is sent as "Sales". A null
                    // CommunityName throws here, inside the try, and the method returns that
                    // exception's message.
                    cmd.Parameters.AddWithValue("@title", (object)CommunityName.Trim());
                    cmd.Parameters.AddWithValue("@MemId", (object)UserId);
                    cmd.Parameters.AddWithValue("@command", (object)"addMemCommunity"); //command op 
                    myConnection.Open();
                    int i = Convert.ToInt32(cmd.ExecuteScalar());
                    return i.ToString();
                }
            }
            catch (Exception ex)
            {
                // Success and failure share the string return type: a numeric string is the
                // procedure's result and other text is an exception message, so callers should
                // parse with int.TryParse before using the value.
                return ex.Message;
            }
        }

        /// <summary>
        /// Passes the community id, member id and status to the _updateMemCommunityStatus branch.
        /// The result follows the same numeric-text-or-exception-message rule as addMemCommunity.
        /// </summary>
        public string _updateMemCommunityStatus(int memId, int CommId, int status)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@CommunityId", (object)CommId);
                    cmd.Parameters.AddWithValue("@MemId", (object)memId);
                    cmd.Parameters.AddWithValue("@status", (object)status);
                    cmd.Parameters.AddWithValue("@command", (object)"_updateMemCommunityStatus"); //command op 
                    myConnection.Open();
                    int i = Convert.ToInt32(cmd.ExecuteScalar());
                    return i.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion


        #region Groups
        public string _add_new_groups(int groupId, int memComm, string groupName, int UserId)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@CommunityId", (object)memComm);
                    cmd.Parameters.AddWithValue("@id", (object)groupId);
                    cmd.Parameters.AddWithValue("@title", (object)groupName.Trim());
                    cmd.Parameters.AddWithValue("@MemId", (object)UserId);
                    cmd.Parameters.AddWithValue("@command", (object)"addMemberGroup"); //command op 
                    myConnection.Open();
                    int i = Convert.ToInt32(cmd.ExecuteScalar());
                    return i.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }


        public List<GroupViewModel> getMemberGroups(int commId, int UserId, int page, int pageSize, string keyword, int fav)
        {

            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", (object)UserId);
                    cmd.Parameters.AddWithValue("@page", (object)page);
                    cmd.Parameters.AddWithValue("@pageSize", (object)pageSize);
                    cmd.Parameters.AddWithValue("@keyword", (object)keyword);
                    cmd.Parameters.AddWithValue("@CommunityId", (object)commId);
                    cmd.Parameters.AddWithValue("@favourite", (object)fav);
                    cmd.Parameters.AddWithValue("@command", (object)"getMemGroups"); //command op 
                    myConnection.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    List<GroupViewModel> groupList = new List<GroupViewModel>();
                    while (rd.Read())
                    {
                        GroupViewModel group = new GroupViewModel();
                        group.GroupId = Convert.ToInt32(rd["GroupId"]);
                        group.CommunityGroup = rd["GroupName"].ToString();
                        group.CommunityName = rd["CommunityName"].ToString();
                        group.GroupImg = rd["GroupImg"].ToString();
                        group.Mem_Id = Convert.ToInt32(rd["MemId"]);
                        group.Mem_Name = rd["MemName"].ToString();
                        group.GrMemId = Convert.ToInt32(rd["MemGId"]);
                        group.ReqStatus = Convert.ToInt32(rd["ReqStatus"]);
                        group.Count = Convert.ToInt32(rd["RecordCount"]);
                        // Fav is the only column here checked for NULL: a NULL reads as empty text
                        // and maps to 0, and a value such as 1 is converted as is. Every other
                        // integer or date column is converted directly, so a NULL in any of them
                        // throws and the whole call returns null.
                        if (rd["Fav"].ToString() != "")
                        {
                            group.Favourite = Convert.ToInt32(rd["Fav"]);
                        }
                        else
                        {
                            group.Favourite = 0;
                        }
                        group.EntryDate = Convert.ToDateTime(rd["EntryDate"]);
                        group.Status = Convert.ToInt32(rd["Status"]);
                        group.TopicCount = Convert.ToInt32(rd["TopicCount"]);

                        groupList.Add(group);
                    }
                    myConnection.Close();

                    return groupList;

                }

            }
            catch
            {

                return null;
            }

        }


        public string _add_Group_Member(int memId, int groupId, int status)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Groupid", (object)groupId);
                    cmd.Parameters.AddWithValue("@MemId", (object)memId);
                    cmd.Parameters.AddWithValue("@status", (object)status);
                    cmd.Parameters.AddWithValue("@command", (object)"addGroupMember"); //command op
                    myConnection.Open();
                    int i = Convert.ToInt32(cmd.ExecuteScalar());
                    return i.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }


        /// <summary>
        /// Runs _addFavouriteGroup with only the group and member ids; no favourite flag or value
        /// is passed. The scalar comes back as text, or the exception message on failure.
        /// </summary>
        public string _addFavouriteGroup(int memId, int groupId)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Groupid", (object)groupId);
                    cmd.Parameters.AddWithValue("@MemId", (object)memId);
                    cmd.Parameters.AddWithValue("@command", (object)"_addFavouriteGroup"); //command op 
                    myConnection.Open();
                    int i = Convert.ToInt32(cmd.ExecuteScalar());
                    return i.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }



        public string _updateGroupStatus(int memId, int groupId, int status)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Groupid", (object)groupId);
                    cmd.Parameters.AddWithValue("@MemId", (object)memId);
                    cmd.Parameters.AddWithValue("@status", (object)status);
                    cmd.Parameters.AddWithValue("@command", (object)"_updateGroupStatus"); //command op 
                    myConnection.Open();
                    int i = Convert.ToInt32(cmd.ExecuteScalar());
                    return i.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }


        /// <summary>
        /// Returns the getNewInvitionCountByMemId scalar in its ToString form without converting it
        /// to an integer, so the text passes through whatever type the procedure returns.
        /// </summary>
        public string getNewInvitionCountByMemId(int UserId)
        {

            try
            {

                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", (object)UserId);
                    cmd.Parameters.AddWithValue("@command", (object)"getNewInvitionCountByMemId");
                    myConnection.Open();
                    // If the procedure yields no rows, ExecuteScalar returns null and this
                    // ToString throws, so the caller receives the exception message rather than
                    // "0" as the int-converting methods would give.
                    string count = cmd.ExecuteScalar().ToString();

                    myConnection.Close();
                    return (count);

                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }



        public string memGroupStatusUpdate(int UserId, int Status, int groupId, int GrMemId)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", UserId);
                    cmd.Parameters.AddWithValue("@status", Status);
                    cmd.Parameters.AddWithValue("@Groupid", groupId);
                    cmd.Parameters.AddWithValue("@id", GrMemId);
                    cmd.Parameters.AddWithValue("@command", (object)"addGroupMember");
                    myConnection.Open();
                    int i = Convert.ToInt32(cmd.ExecuteScalar());
                    return i.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }

        #endregion


        #region Group Topics


        public int _addGroupTopic(int topicId, int userid, int grId, string topicName, string description)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", (object)topicId);
                    cmd.Parameters.AddWithValue("@Groupid", (object)grId);
                    cmd.Parameters.AddWithValue("@MemId", (object)userid);
                    // topicName is not trimmed here, unlike community and group names, so leading
                    // and trailing spaces reach the procedure.
                    cmd.Parameters.AddWithValue("@title", (object)topicName);
                    cmd.Parameters.AddWithValue("@description", (object)description);
                    cmd.Parameters.AddWithValue("@command", (object)"_addGroupTopic"); //command op 
                    myConnection.Open();
                    int i = Convert.ToInt32(cmd.ExecuteScalar());
                    return i;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }


        /// <summary>
        /// Pages the topics of one group via getGroupTopics. The optional arguments default to page
        /// 1, pageSize 10 and an empty keyword, so a call with only userid and grId sends those
        /// three values.
        /// </summary>
        public List<GroupTopicDiscussionViewModel> getAllGroupTopicsById(int userid, int grId, int page = 1, int pageSize = 10, string keyword = "")
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", (object)userid);
                    cmd.Parameters.AddWithValue("@Groupid", (object)grId);
                    cmd.Parameters.AddWithValue("@page", (object)page);
                    cmd.Parameters.AddWithValue("@pageSize", (object)pageSize);
                    cmd.Parameters.AddWithValue("@keyword", (object)keyword);
                    cmd.Parameters.AddWithValue("@command", (object)"getGroupTopics"); //command op 
                    myConnection.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    List<GroupTopicDiscussionViewModel> groupTopicsList = new List<GroupTopicDiscussionViewModel>();
                    while (rd.Read())
                    {
                        GroupTopicDiscussionViewModel discuionsGroup = new GroupTopicDiscussionViewModel();
                        // RecordCount is copied onto every item, as in getMemberCommunities. Topic
                        // id, title, description and group name come from GroupTopicId,
                        // GroupTopic, GroupDescription and GroupName.
                        discuionsGroup.Count = Convert.ToInt32(rd["RecordCount"]);
                        discuionsGroup.id = Convert.ToInt32(rd["GroupTopicId"]);
                        discuionsGroup.title = rd["GroupTopic"].ToString();
                        discuionsGroup.description = rd["GroupDescription"].ToString();
                        discuionsGroup.GroupName = rd["GroupName"].ToString();
                        groupTopicsList.Add(discuionsGroup);
                    }
                    myConnection.Close();

                    return groupTopicsList;

                }

            }
            catch
            {

                return null;
            }

        }


        public string uploadTopicMedia(int userid, int TopicId, string imgString, string MediaType)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", (object)userid);
                    cmd.Parameters.AddWithValue("@MediaType", (object)MediaType);
                    cmd.Parameters.AddWithValue("@GroupTopicid", (object)TopicId);
                    cmd.Parameters.AddWithValue("@imagePath", (object)imgString);
                    cmd.Parameters.AddWithValue("@command", (object)"_addGroupTopicMedia"); //command op 
                    myConnection.Open();
                    int i = Convert.ToInt32(cmd.ExecuteScalar());
                    return i.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }


        public List<GroupTopicDiscussionViewModel> getTopicDetailsById(int userid, int TopicId)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", (object)userid);
                    cmd.Parameters.AddWithValue("@id", (object)TopicId);
                    cmd.Parameters.AddWithValue("@command", (object)"getGroupTopicDetail"); //command op 
                    myConnection.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    List<GroupTopicDiscussionViewModel> groupTopicObj = new List<GroupTopicDiscussionViewModel>();
                    while (rd.Read())
                    {
                        GroupTopicDiscussionViewModel discuionsGroup = new GroupTopicDiscussionViewModel();
                        discuionsGroup.id = Convert.ToInt32(rd["GroupTopicId"]);
                        discuionsGroup.title = rd["GroupTopic"].ToString();
                        discuionsGroup.description = rd["GroupDescription"].ToString();
                        discuionsGroup.GroupName = rd["GroupName"].ToString();
                        // MemId is read here but not in getAllGroupTopicsById, while RecordCount
                        // is read there but not here; fields that are not read keep their default
                        // values.
                        discuionsGroup.MemId = Convert.ToInt32(rd["MemId"]);
                        groupTopicObj.Add(discuionsGroup);
                    }
                    myConnection.Close();

                    return groupTopicObj;

                }

            }
            catch
            {

                return null;
            }

        }


        /// <summary>
        /// Lists a topic's media rows via getTopicMediaById, filling each MediaViewModel from
        /// GroupMediaId, MediaPath, MediaType and MemId. A NULL in either integer column makes the
        /// method return null.
        /// </summary>
        public List<MediaViewModel> getTopicMediaById(int userid, int TopicId)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", (object)userid);
                    cmd.Parameters.AddWithValue("@id", (object)TopicId);
                    cmd.Parameters.AddWithValue("@command", (object)"getTopicMediaById"); //command op 
                    myConnection.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    List<MediaViewModel> groupTopicObj = new List<MediaViewModel>();
                    while (rd.Read())
                    {
                        var medaiTopObj = new MediaViewModel();
                        medaiTopObj.Media_Id = Convert.ToInt32(rd["GroupMediaId"]);
                        medaiTopObj.Media_path = rd["MediaPath"].ToString();
                        medaiTopObj.MediaType = rd["MediaType"].ToString();
                        medaiTopObj.UploadedBy = Convert.ToInt32(rd["MemId"]);
                        groupTopicObj.Add(medaiTopObj);
                    }
                    myConnection.Close();

                    return groupTopicObj;

                }

            }
            catch
            {
                return null;
            }

        }

        public string _addGroupTopicComment(int CommentID, int UserId, int topicId, string commentStr, int commType)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", (object)UserId);
                    cmd.Parameters.AddWithValue("@GroupTopicid", (object)topicId);
                    cmd.Parameters.AddWithValue("@description", (object)commentStr);
                    cmd.Parameters.AddWithValue("@id", (object)CommentID);
                    cmd.Parameters.AddWithValue("@CatId", (object)commType);
                    cmd.Parameters.AddWithValue("@command", (object)"addGroupTopicComment"); //command op 
                    myConnection.Open();
                    int i = Convert.ToInt32(cmd.ExecuteScalar());
                    return i.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }

        public List<RequestCommentViewModel> getGroupsTopicComments(int TopicID, int page, int topicType)
        {

            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@page", (object)page);
                    cmd.Parameters.AddWithValue("@id", (object)TopicID);
                    cmd.Parameters.AddWithValue("@CatId", (object)topicType);
                    cmd.Parameters.AddWithValue("@command", (object)"getToptenComments"); //command op 
                    myConnection.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    List<RequestCommentViewModel> commentList = new List<RequestCommentViewModel>();
                    while (rd.Read())
                    {
                        RequestCommentViewModel comment = new RequestCommentViewModel();
                        comment.Request_Comment_ID = Convert.ToInt32(rd["CommentId"]);
                        comment.Request_Comment_Desc = rd["Comments"].ToString();
                        // Mem_ID is assigned as text through ToString, so a NULL there reads as
                        // empty text instead of failing. A NULL CommentId still throws in
                        // Convert.ToInt32 and ends the call with null.
                        comment.Mem_Id = rd["Mem_ID"].ToString();
                        comment.Mem_Name = rd["MemName"].ToString();
                        comment.Mem_photo = rd["Mem_photo"].ToString();
                        commentList.Add(comment);
                    }
                    myConnection.Close();

                    return commentList;

                }

            }
            catch
            {

                return null;
            }

        }


        public string getGroupsTopicLikeCount(int TopicID, int UserId, string queryType, int TopicCat)
        {

            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@GroupTopicid", (object)TopicID);
                    cmd.Parameters.AddWithValue("@MemId", (object)UserId);
                    cmd.Parameters.AddWithValue("@title", (object)queryType);
                    cmd.Parameters.AddWithValue("@CatId", (object)TopicCat);
                    cmd.Parameters.AddWithValue("@command", (object)"_addDelGroupTopicLike"); //command op 
                    myConnection.Open();
                    // As in getNewInvitionCountByMemId, an empty result makes ExecuteScalar return
                    // null and ToString throw, so the caller gets an exception message.
                    string count = cmd.ExecuteScalar().ToString();

                    myConnection.Close();
                    return (count);

                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }


        public string _updateShareGroupTopicStatsu(int TopicID, int shareStatus, int UserId, int topicType)
        {

            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@GroupTopicid", (object)TopicID);
                    cmd.Parameters.AddWithValue("@MemId", (object)UserId);
                    cmd.Parameters.AddWithValue("@status", (object)shareStatus);
                    cmd.Parameters.AddWithValue("@CatId", (object)topicType);
                    cmd.Parameters.AddWithValue("@command", (object)"_topicShareStatusUpdate"); //command op 
                    myConnection.Open();
                    int count = Convert.ToInt32(cmd.ExecuteScalar());
                    myConnection.Close();
                    return count.ToString();

                }
            }
            catch (Exception e)
            {
                return e.Message;

            }

        }


        public string deleteCommentByMem(int CommId, int UserId)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", (object)CommId);
                    cmd.Parameters.AddWithValue("@MemId", (object)UserId);
                    cmd.Parameters.AddWithValue("@command", (object)"deleteCommentByMem"); //command op 
                    myConnection.Open();
                    string i = cmd.ExecuteScalar().ToString();
                    myConnection.Close();
                    return i;

                }

            }
            catch (Exception ex)
            {

                return ex.Message;
            }

        }



        #endregion


        #region Group Member List
        /// <summary>
        /// Lists one group's members via getGroupMemberList, reusing GroupViewModel. Only Mem_Id,
        /// Mem_Name, Status and GrMemId are filled, so group-level fields such as GroupId and
        /// CommunityGroup stay at their defaults.
        /// </summary>
        public List<GroupViewModel> getGroupMemberList(int GroupId)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Groupid", (object)GroupId);
                    cmd.Parameters.AddWithValue("@command", (object)"getGroupMemberList"); //command op 
                    myConnection.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    List<GroupViewModel> memberList = new List<GroupViewModel>();
                    while (rd.Read())
                    {
                        GroupViewModel member = new GroupViewModel();
                        member.Mem_Id = Convert.ToInt32(rd["MemId"]);
                        member.Mem_Name = rd["MemName"].ToString();
                        member.Status = Convert.ToInt32(rd["Status"]);
                        member.GrMemId = Convert.ToInt32(rd["MemGId"]);
                        memberList.Add(member);
                    }
                    myConnection.Close();

                    return memberList;

                }

            }
            catch
            {

                return null;
            }

        }


        public string uploadGroupImage(int memId, int GroupId, string GroupImg)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", (object)memId);
                    cmd.Parameters.AddWithValue("@Groupid", (object)GroupId);
                    cmd.Parameters.AddWithValue("@ImgUrl", (object)GroupImg);
                    cmd.Parameters.AddWithValue("@command", (object)"updateMemGroupImg"); //command op 
                    myConnection.Open();
                    int i = Convert.ToInt32(cmd.ExecuteScalar());
                    return i.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        #endregion


        public int _addExperienceTopic(int topicId, int userid, int grId, int ServiceCat, int serviceId, string description)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", (object)topicId);
                    cmd.Parameters.AddWithValue("@Groupid", (object)grId);
                    cmd.Parameters.AddWithValue("@MemId", (object)userid);
                    cmd.Parameters.AddWithValue("@CatId", (object)ServiceCat);
                    cmd.Parameters.AddWithValue("@ServiceOfferId", (object)serviceId);
                    cmd.Parameters.AddWithValue("@description", (object)description);
                    cmd.Parameters.AddWithValue("@command", (object)"_addExperienceTopic"); //command op 
                    myConnection.Open();
                    int i = Convert.ToInt32(cmd.ExecuteScalar());
                    return i;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }


        /// <summary>
        /// Pages experience topics through getExperienceTopics. CatId comes first, before userid
        /// and grId, unlike in getAllGroupTopicsById, so positional arguments must follow this
        /// order. The same defaults apply: page 1, pageSize 10 and an empty keyword.
        /// </summary>
        public List<GroupTopicDiscussionViewModel> getAllExpTopicsById(int CatId, int userid, int grId, int page = 1, int pageSize = 10, string keyword = "")
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", (object)userid);
                    cmd.Parameters.AddWithValue("@Groupid", (object)grId);
                    cmd.Parameters.AddWithValue("@page", (object)page);
                    cmd.Parameters.AddWithValue("@pageSize", (object)pageSize);
                    cmd.Parameters.AddWithValue("@CatId", (object)CatId);
                    cmd.Parameters.AddWithValue("@keyword", (object)keyword);
                    cmd.Parameters.AddWithValue("@command", (object)"getExperienceTopics"); //command op 
                    myConnection.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    List<GroupTopicDiscussionViewModel> groupTopicsList = new List<GroupTopicDiscussionViewModel>();
                    while (rd.Read())
                    {
                        GroupTopicDiscussionViewModel discuionsGroup = new GroupTopicDiscussionViewModel();
                        discuionsGroup.Count = Convert.ToInt32(rd["RecordCount"]);
                        discuionsGroup.id = Convert.ToInt32(rd["ExpTopicId"]);
                        discuionsGroup.title = rd["Name"].ToString();
                        discuionsGroup.description = rd["Description"].ToString();
                        // Experience rows are read from ExpTopicId, Name and Description into the
                        // same view model as group topics. No group name column is read, so
                        // GroupName is set explicitly instead of being left at its default.
                        discuionsGroup.GroupName = "";
                        groupTopicsList.Add(discuionsGroup);
                    }
                    myConnection.Close();

                    return groupTopicsList;

                }

            }
            catch
            {

                return null;
            }

        }


        public List<GroupTopicDiscussionViewModel> getExperienceTopicDetail(int userid, int TopicId)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {

                    SqlCommand cmd = new SqlCommand("AP_PR_Members_Community_Events", myConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", (object)userid);
                    cmd.Parameters.AddWithValue("@id", (object)TopicId);
                    cmd.Parameters.AddWithValue("@command", (object)"getExperienceTopicDetail"); //command op 
                    myConnection.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    List<GroupTopicDiscussionViewModel> groupTopicObj = new List<GroupTopicDiscussionViewModel>();
                    while (rd.Read())
                    {
                        GroupTopicDiscussionViewModel discuionsGroup = new GroupTopicDiscussionViewModel();
                        discuionsGroup.id = Convert.ToInt32(rd["ExpTopicId"]);
                        discuionsGroup.title = rd["Name"].ToString();
                        discuionsGroup.description = rd["Description"].ToString();
                        // A NULL CatID or Services_Offer_ID throws in Convert.ToInt32, so such a
                        // row makes the whole method return null rather than a partial list.
                        discuionsGroup.catId = Convert.ToInt32(rd["CatID"]);
                        discuionsGroup.ServiceOfferId = Convert.ToInt32(rd["Services_Offer_ID"]);
                        groupTopicObj.Add(discuionsGroup);
                    }
                    myConnection.Close();

                    return groupTopicObj;

                }

            }
            catch
            {

                return null;
            }

        }

    }
}
