/*
 * Wraps one stored procedure, Request_file_proc, in methods that each open their own connection
 * from the ChatSystemEntites connection string, fill named parameters and pass a @command string
 * that picks the operation inside the procedure. Inserts, shares, removals and readDocById use
 * ExecuteNonQuery, the two counts and the member lookup read one value with ExecuteScalar, and the
 * list methods map reader rows onto RequestFileDataViewModel objects. The class has no fields, so
 * calls share no state and need no set order. Failures are handled per kind: add and share methods
 * rethrow, scalar methods return 0, list methods return null, and the remove and read methods have
 * no try block at all.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using ViewModels;
using Models;

namespace CydaRel.DataAccessLayer.Requests
{
    public class RequestFiles
    {
        public string add_request_document(string docName, string title, string Doc_type, int userId, int sentTo, int folderId)
        {
            // The result is "0" once the insert has run; a failure is thrown to the caller.
            string status = "0";
            try
            {
                // The connection string named ChatSystemEntites must exist in the config file. If
                // it is missing, the indexer returns null and ToString throws.
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    // The command is built before the connection opens. Opening happens only once
                    // all parameters are in place.
                    SqlCommand cmd = new SqlCommand("Request_file_proc", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@doc_name", docName);
                    cmd.Parameters.AddWithValue("@Mem_id", userId);
                    cmd.Parameters.AddWithValue("@shareto", sentTo);
                    cmd.Parameters.AddWithValue("@doc_type", Doc_type);
                    cmd.Parameters.AddWithValue("@folderId", folderId);
                    cmd.Parameters.AddWithValue("@title", title);
                    // Only the @command value tells this call apart from every other method here,
                    // because they all use the same procedure name.
                    cmd.Parameters.AddWithValue("@command", "addRequestDoc");
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            // Control reaches this line only after ExecuteNonQuery has returned, so callers never
            // see any value other than "0".
            return status;
        }
        /// <summary>
        /// Returns the scalar from getNewDocumentCount as an int. A null scalar converts to 0,
        /// while a DBNull or a database error is caught and also gives 0, so callers cannot tell
        /// "none" from "failed".
        /// </summary>
        public int getNewDocumentCount(int userid)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Request_file_proc", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Mem_id", userid);
                    cmd.Parameters.AddWithValue("@command", "getNewDocumentCount");
                    conn.Open();
                    // Convert.ToInt32 accepts the boxed numeric types SQL Server returns, for
                    // example an int 3 or a bigint 3 both become 3.
                    int empCount = Convert.ToInt32(cmd.ExecuteScalar());
                    conn.Close();
                    return empCount;
                }
            }
            catch
            {
                return 0;
            }

        }
        /// <summary>
        /// Reads one page of document rows for a member, filtered by friend, keyword and type.
        /// Without arguments it sends frndId 0, keywords "", docTypeId 0, page 1 and pageSize 10,
        /// and the procedure decides how those values filter.
        /// </summary>
        public List<RequestFileDataViewModel> getRequestDocById(int Mem_id, int frndId = 0, string keywords = "", int docTypeId = 0, int page = 1, int pageSize = 10)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Request_file_proc", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Mem_id", Mem_id);
                    cmd.Parameters.AddWithValue("@keyword", keywords);
                    // The type filter travels in @doc_id. In shareDocWithFriends the same
                    // parameter carries a document id instead.
                    cmd.Parameters.AddWithValue("@doc_id", docTypeId);
                    cmd.Parameters.AddWithValue("@page", page);
                    cmd.Parameters.AddWithValue("@pageSize", pageSize);
                    cmd.Parameters.AddWithValue("@frndId", frndId);
                    cmd.Parameters.AddWithValue("@command", "getDocByUserId");
                    conn.Open();
                    // The reader is left for the procedure's rows to drive the loop. Disposing the
                    // connection at the end of the using block also closes the reader.
                    SqlDataReader datareader = cmd.ExecuteReader();
                    List<RequestFileDataViewModel> requestdetailList = new List<RequestFileDataViewModel>();
                    while (datareader.Read())
                    {
                        RequestFileDataViewModel RequestDetail = new RequestFileDataViewModel();
                        // Each column is converted strictly. A DBNull in any Int32 or DateTime
                        // column throws, and the catch below then drops every row already read and
                        // returns null.
                        RequestDetail.doc_id = Convert.ToInt32(datareader["Doc_id"]);
                        RequestDetail.Mem_id = Convert.ToInt32(datareader["Mem_ID"]);
                        RequestDetail.sentTo = Convert.ToInt32(datareader["sentTo"]);
                        RequestDetail.status = Convert.ToInt32(datareader["statusTo"]);
                        RequestDetail.doc_title = datareader["Doc_title"].ToString();
                        RequestDetail.doc_name = datareader["Doc_name"].ToString();
                        RequestDetail.doc_type = datareader["Doc_type"].ToString();
                        RequestDetail.Mem_name = datareader["MemName"].ToString();
                        RequestDetail.sentToName = datareader["SentToName"].ToString();
                        RequestDetail.date = Convert.ToDateTime(datareader["Doc_date"]);
                        // doc_path gets the stored file name unchanged; no folder or URL is
                        // prepended here.
                        RequestDetail.doc_path = RequestDetail.doc_name;
                        requestdetailList.Add(RequestDetail);
                    }
                    conn.Close();
                    // A query that matches nothing returns an empty list rather than null. Null is
                    // kept for failures only.
                    return requestdetailList;
                }
            }
            catch
            {
            }
            // Reached only from the empty catch, so null means an exception occurred: connection,
            // procedure or column conversion.
            return null;

        }
        /// <summary>
        /// Takes the same member, friend, keyword and type filters as getRequestDocById but no
        /// paging, and asks the procedure for getDocumentCount. A failure returns 0.
        /// </summary>
        public int getDocumentCount(int userid, int frndId = 0, string keywords = "", int docTypeId = 0)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Request_file_proc", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Mem_id", userid);
                    cmd.Parameters.AddWithValue("@keyword", keywords);
                    cmd.Parameters.AddWithValue("@doc_id", docTypeId);
                    cmd.Parameters.AddWithValue("@frndId", frndId);
                    cmd.Parameters.AddWithValue("@command", "getDocumentCount");
                    conn.Open();
                    int empCount = Convert.ToInt32(cmd.ExecuteScalar());
                    conn.Close();
                    return empCount;
                }
            }
            catch
            {
                return 0;
            }

        }
        public void removeDocById(int docId, int userId)
        {
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
            {
                SqlCommand cmd = new SqlCommand("Request_file_proc", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@id", docId);
                cmd.Parameters.AddWithValue("@Mem_id", userId);
                cmd.Parameters.AddWithValue("@command", "removeDocById");
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }

        }
        /// <summary>
        /// Same parameters as removeDocById but command readDocById. It returns nothing, and errors
        /// propagate unchanged.
        /// </summary>
        public void readDocById(int docId, int userId)
        {
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
            {
                SqlCommand cmd = new SqlCommand("Request_file_proc", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@id", docId);
                cmd.Parameters.AddWithValue("@Mem_id", userId);
                cmd.Parameters.AddWithValue("@command", "readDocById");
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }

        }
        public string add_request_photo(string docName, int Req_id)
        {
            // "0" once the insert has run; a failure is thrown to the caller.
            string status = "0";
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Request_file_proc", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@doc_name", docName);
                    cmd.Parameters.AddWithValue("@Req_id", Req_id);
                    cmd.Parameters.AddWithValue("@command", "addReqPhoto");
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return status;
        }
        /// <summary>
        /// Lists the photos of one request. The list is empty when there are none and null when
        /// anything throws.
        /// </summary>
        public List<RequestFileDataViewModel> getRequestPhotoById(int reqId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Request_file_proc", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Req_id", reqId);
                    cmd.Parameters.AddWithValue("@command", "getReqPhotoByReqId");
                    conn.Open();
                    SqlDataReader datareader = cmd.ExecuteReader();
                    List<RequestFileDataViewModel> requestdetailList = new List<RequestFileDataViewModel>();
                    while (datareader.Read())
                    {
                        RequestFileDataViewModel FileDetail = new RequestFileDataViewModel();
                        FileDetail.doc_id = Convert.ToInt32(datareader["Req_photo_id"]);
                        FileDetail.doc_name = datareader["Req_photo_name"].ToString();
                        // doc_type is filled with the request id as text, so a row from request 5
                        // has doc_type "5". doc_title, sentTo and status keep their defaults.
                        FileDetail.doc_type = datareader["Req_id"].ToString();
                        FileDetail.date = Convert.ToDateTime(datareader["Date"]);
                        FileDetail.Mem_id = Convert.ToInt32(datareader["Mem_Id"]);
                        requestdetailList.Add(FileDetail);
                    }
                    conn.Close();
                    return requestdetailList;
                }
            }
            catch
            {
            }
            // Null here again means the try block threw; the empty catch hides which step failed.
            return null;

        }
        public void removeReqPhotosById(int docId)
        {
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
            {
                SqlCommand cmd = new SqlCommand("Request_file_proc", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@id", docId);
                cmd.Parameters.AddWithValue("@command", "removeReqPhotoById");
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }

        }
        /// <summary>
        /// Returns the scalar from getRequestMemId. A failure, a null result or a stored id of 0
        /// all come back as 0.
        /// </summary>
        public int getRequestMemId(int reqId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Request_file_proc", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Req_id", reqId);
                    cmd.Parameters.AddWithValue("@command", "getRequestMemId");
                    conn.Open();
                    int empCount = Convert.ToInt32(cmd.ExecuteScalar());
                    conn.Close();
                    return empCount;
                }
            }
            catch
            {
                return 0;
            }
        }
        public string add_request_movie(string docName, int Req_id, string movieTitle)
        {
            // "0" once the insert has run; a failure is thrown to the caller.
            string status = "0";
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Request_file_proc", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@doc_name", docName);
                    cmd.Parameters.AddWithValue("@Req_id", Req_id);
                    cmd.Parameters.AddWithValue("@title", movieTitle);
                    cmd.Parameters.AddWithValue("@command", "addReqMovie");
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return status;
        }
        /// <summary>
        /// Lists the movies of one request, with the same empty-versus-null rule as the other list
        /// readers. Mem_id is not read, so it stays at its default.
        /// </summary>
        public List<RequestFileDataViewModel> getRequestMovieById(int reqId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Request_file_proc", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Req_id", reqId);
                    cmd.Parameters.AddWithValue("@command", "getRequestMovieById");
                    conn.Open();
                    SqlDataReader datareader = cmd.ExecuteReader();
                    List<RequestFileDataViewModel> requestdetailList = new List<RequestFileDataViewModel>();
                    while (datareader.Read())
                    {
                        RequestFileDataViewModel FileDetail = new RequestFileDataViewModel();
                        FileDetail.doc_id = Convert.ToInt32(datareader["Req_movie_id"]);
                        // The chained assignment puts the title in both doc_title and doc_type.
                        // The next line replaces doc_type, so only doc_title keeps the title.
                        FileDetail.doc_title = FileDetail.doc_type = datareader["Req_movie_title"].ToString();
                        FileDetail.doc_name = datareader["Req_movie_name"].ToString();
                        // doc_type ends as the request id text, which matches the photo list
                        // layout.
                        FileDetail.doc_type = datareader["Req_id"].ToString();
                        FileDetail.date = Convert.ToDateTime(datareader["Req_movie_date"]);
                        requestdetailList.Add(FileDetail);
                    }
                    conn.Close();
                    return requestdetailList;
                }
            }
            catch
            {
            }
            return null;

        }
        public void removeReqMovieById(int docId)
        {
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
            {
                SqlCommand cmd = new SqlCommand("Request_file_proc", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@id", docId);
                cmd.Parameters.AddWithValue("@command", "removeReqMovie");
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }

        }

        public string shareDocWithFriends(int docId, int currMem, int shareWith)
        {
            // "0" once the share has run; a failure is thrown to the caller.
            string status = "0";
            try
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Request_file_proc", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Here @doc_id holds the document id itself, unlike the list and count
                    // queries, which put a type filter in it.
                    cmd.Parameters.AddWithValue("@doc_id", docId);
                    cmd.Parameters.AddWithValue("@shareby", currMem);
                    cmd.Parameters.AddWithValue("@shareto", shareWith);
                    cmd.Parameters.AddWithValue("@command", "shareUserDoc");
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return status;
        }
    }
}
