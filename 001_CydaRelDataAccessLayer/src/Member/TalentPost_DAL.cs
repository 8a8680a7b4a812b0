/*
 * Wraps one stored procedure, talent.AP_PR_Members_TalentPost, for talent posts, their media,
 * comments, likes and share status. Each method picks the operation with the @command text and
 * passes only the parameters that operation reads. Every call opens its own connection from the
 * ChatSystemEntites connection string, so the methods share no state and can be called in any
 * order. Write operations return the procedure's scalar as text, and reads map each result row
 * into a TalentPostViewModel. Failure handling differs: three methods rethrow, the four readers
 * return null, and three return the exception message in place of the result.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using ViewModels;

namespace CydaRel.DataAccessLayer.Member
{
    /// <summary>
    /// Holds no fields: each method builds its own SqlConnection and SqlCommand, so one instance
    /// can be reused across any number of calls.
    /// </summary>
    public class TalentPost_DAL
    {
        /// <summary>
        /// Returns the scalar from the procedure as text. A failure is thrown to the caller.
        /// </summary>
        public string _addTalentPost(int talentPostId, int userid, string description)
        {
            // The post id is sent as @id for this command, while the media, detail, like and share
            // operations send it as @Talentid.
            try
            {
                // The using block closes the connection on every exit, including the exception
                // path that the rethrow below takes.
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("talent.AP_PR_Members_TalentPost", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // AddWithValue infers the SQL type from the .NET value, so the int arguments
                    // go as int and the strings as nvarchar.
                    cmd.Parameters.AddWithValue("@id", talentPostId);
                    cmd.Parameters.AddWithValue("@MemId", userid);
                    cmd.Parameters.AddWithValue("@description", description);
                    cmd.Parameters.AddWithValue("@command", "addTalentPosts");
                    con.Open();
                    // Convert.ToInt32 turns a null scalar (no row returned) into 0, but a DBNull
                    // scalar throws.
                    int result = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();
                    return result.ToString();
                }
            }
            catch (Exception ex)
            {
                // throw; rethrows the original exception with its stack trace, so the caller sees
                // the SqlException or InvalidCastException itself.
                throw;
            }
        }
        public string uploadTalentMedia(int talentPostId, int userid, string mediaUrls)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("talent.AP_PR_Members_TalentPost", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Talentid", talentPostId);
                    cmd.Parameters.AddWithValue("@MemId", userid);
                    cmd.Parameters.AddWithValue("@imagePath", mediaUrls);
                    cmd.Parameters.AddWithValue("@command", "uploadTalentMedia");
                    con.Open();
                    // No Close follows here; leaving the using block by the return closes the
                    // connection.
                    int result = Convert.ToInt32(cmd.ExecuteScalar());
                    return result.ToString();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns one page of posts matching keywords, passing page, pageSize and login straight
        /// through to the procedure. Any failure, including a DBNull in an integer column, yields
        /// null rather than an exception, so callers must test for null as well as for an empty
        /// list.
        /// </summary>
        public System.Collections.Generic.List<TalentPostViewModel> getAllTalentPost(int userid, int login, int page, int pageSize, string keywords)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("talent.AP_PR_Members_TalentPost", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", userid);
                    cmd.Parameters.AddWithValue("@login", login);
                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@keyword", keywords);
                    cmd.Parameters.AddWithValue("@command", "getAllTalentPost");
                    con.Open();
                    // Columns are fetched by name, so a column missing from the result set throws
                    // IndexOutOfRangeException and the whole call returns null.
                    SqlDataReader rd = cmd.ExecuteReader();
                    System.Collections.Generic.List<TalentPostViewModel> list = new System.Collections.Generic.List<TalentPostViewModel>();
                    while (rd.Read())
                    {
                        TalentPostViewModel model = new TalentPostViewModel();
                        model.talentId = Convert.ToInt32(rd["TalentId"]);
                        // ToString on a DBNull column gives an empty string, so the text columns
                        // never fail, unlike the Convert.ToInt32 columns.
                        model.description = rd["Talent_Description"].ToString();
                        model.Mem_Name = rd["Mem_Name"].ToString();
                        model.Mem_Id = Convert.ToInt32(rd["Mem_ID"]);
                        model.Mem_photo = rd["Mem_photo"].ToString();
                        model.entryDate = rd["Entry_Date"].ToString();
                        // RecordCount is copied into Count on every row rather than kept once for
                        // the list.
                        model.Count = Convert.ToInt32(rd["RecordCount"]);
                        list.Add(model);
                    }
                    con.Close();
                    return list;
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Fills only talentId, description and Mem_Id; all other properties keep their defaults.
        /// </summary>
        public TalentPostViewModel getTalentPostDetail(int userid, int talentId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("talent.AP_PR_Members_TalentPost", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", userid);
                    cmd.Parameters.AddWithValue("@Talentid", talentId);
                    cmd.Parameters.AddWithValue("@command", "getTalentPostDetail");
                    con.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    TalentPostViewModel talentPostViewModel = new TalentPostViewModel();
                    // With no matching row the loop never runs and an empty model comes back, not
                    // null. With several rows each one overwrites the same model, so the last row
                    // wins.
                    while (rd.Read())
                    {
                        talentPostViewModel.talentId = Convert.ToInt32(rd["TalentId"]);
                        talentPostViewModel.description = rd["Talent_Description"].ToString();
                        // This result set names the member column MemID, unlike Mem_ID in the list
                        // query.
                        talentPostViewModel.Mem_Id = Convert.ToInt32(rd["MemID"]);
                    }
                    con.Close();
                    return talentPostViewModel;
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returns one model per media row of a post. Here the member goes into MemId, a different
        /// property from the Mem_Id that the other readers fill.
        /// </summary>
        public System.Collections.Generic.List<TalentPostViewModel> getTalentPostMedia(int userid, int talentId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("talent.AP_PR_Members_TalentPost", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@MemId", userid);
                    cmd.Parameters.AddWithValue("@Talentid", talentId);
                    cmd.Parameters.AddWithValue("@command", "getTalentPostMedia");
                    con.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    System.Collections.Generic.List<TalentPostViewModel> list = new System.Collections.Generic.List<TalentPostViewModel>();
                    while (rd.Read())
                    {
                        TalentPostViewModel talentPostViewModel = new TalentPostViewModel();
                        // The media row's key is stored in the general id property.
                        talentPostViewModel.id = Convert.ToInt32(rd["MediaId"]);
                        talentPostViewModel.MediaType = rd["MediaType"].ToString();
                        talentPostViewModel.MemId = Convert.ToInt32(rd["MemId"]);
                        talentPostViewModel.MediaPath = rd["MediaPath"].ToString();
                        list.Add(talentPostViewModel);
                    }
                    con.Close();
                    return list;
                }
            }
            catch
            {
                return null;
            }
        }
        public System.Collections.Generic.List<TalentPostViewModel> _getAllTalentPostComments(int talentId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("talent.AP_PR_Members_TalentPost", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Talentid", talentId);
                    cmd.Parameters.AddWithValue("@command", "_getTalentPostCommentById");
                    con.Open();
                    SqlDataReader rd = cmd.ExecuteReader();
                    System.Collections.Generic.List<TalentPostViewModel> list = new System.Collections.Generic.List<TalentPostViewModel>();
                    while (rd.Read())
                    {
                        TalentPostViewModel talentPostViewModel = new TalentPostViewModel();
                        talentPostViewModel.commentId = Convert.ToInt32(rd["CommentId"]);
                        talentPostViewModel.commentString = rd["Comments"].ToString();
                        talentPostViewModel.Mem_Name = rd["MemName"].ToString();
                        talentPostViewModel.Mem_photo = rd["Mem_photo"].ToString();
                        talentPostViewModel.Mem_Id = Convert.ToInt32(rd["Mem_ID"]);
                        talentPostViewModel.entryDate = rd["EntryDate"].ToString();
                        list.Add(talentPostViewModel);
                    }
                    con.Close();
                    return list;
                }
            }
            catch
            {
                return null;
            }
        }
        public string _addTalentPostComment(int CommId, int senderId, int talentPostId, string message)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("talent.AP_PR_Members_TalentPost", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", CommId);
                    cmd.Parameters.AddWithValue("@MemId", senderId);
                    cmd.Parameters.AddWithValue("@Talentid", talentPostId);
                    cmd.Parameters.AddWithValue("@Comment", message);
                    cmd.Parameters.AddWithValue("@command", "_addTalentPostComment");
                    con.Open();
                    int result = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();
                    return result.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        public string getTalentPostLikeCount(int talentPostId, int UserId, string queryType)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("talent.AP_PR_Members_TalentPost", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Runs the _addTalentPostLike operation and returns its scalar unconverted;
                    // queryType travels as @title, and the object casts only match AddWithValue's
                    // parameter type.
                    cmd.Parameters.AddWithValue("@Talentid", (object)talentPostId);
                    cmd.Parameters.AddWithValue("@MemId", (object)UserId);
                    cmd.Parameters.AddWithValue("@title", (object)queryType);
                    cmd.Parameters.AddWithValue("@command", (object)"_addTalentPostLike");
                    con.Open();
                    // ToString on a null scalar throws.
                    string count = cmd.ExecuteScalar().ToString();
                    con.Close();
                    return count;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// The arguments arrive as talentId, shareStatus, UserId, but parameters bind by name, so
        /// their order does not matter to the procedure. On failure the exception text is returned,
        /// as in _addTalentPostComment.
        /// </summary>
        public string _updateShareTalentPostStatus(int talentId, int shareStatus, int UserId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("talent.AP_PR_Members_TalentPost", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Talentid", talentId);
                    cmd.Parameters.AddWithValue("@MemId", UserId);
                    cmd.Parameters.AddWithValue("@status", shareStatus);
                    cmd.Parameters.AddWithValue("@command", "_talentPostShareStatusUpdate");
                    con.Open();
                    int result = Convert.ToInt32(cmd.ExecuteScalar());
                    con.Close();
                    return result.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Deletes a comment by its id for the requesting member and returns the scalar as text
        /// without numeric conversion. When no row comes back, the null scalar makes ToString
        /// throw, so the returned string is the exception message.
        /// </summary>
        public string deleteCommentByMem(int CommId, int UserId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("talent.AP_PR_Members_TalentPost", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id", (object)CommId);
                    cmd.Parameters.AddWithValue("@MemId", (object)UserId);
                    cmd.Parameters.AddWithValue("@command", (object)"deleteCommentByMem");
                    con.Open();
                    string _resultId = cmd.ExecuteScalar().ToString();
                    con.Close();
                    return _resultId;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
