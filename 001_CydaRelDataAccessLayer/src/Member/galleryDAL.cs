/*
 * Photo and album operations for a member's gallery. Each method opens its own SqlConnection from
 * the "ChatSystemEntites" connection string and calls the stored procedure Mem_photos, where the
 * @command value picks the operation. The writers return nothing and pass any exception on to the
 * caller, while the three readers catch every exception and return null instead. An album is
 * created by name, photos are added with its id, and getMemPhotosById and getMemAlbum read them
 * back, the latter with a photo count and one photo name per album.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using ViewModels;

namespace CydaRel.DataAccessLayer.Member
{
    public  class galleryDAL
    {
        public void add_member_photos(string photoName, int Mem_id, int Album_id, int CamPhoto = 0)
        {
            try
            {
                using (SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand sqlcom = new SqlCommand("Mem_photos", sqlcon);
                    sqlcom.CommandType = CommandType.StoredProcedure;
                    sqlcom.Parameters.AddWithValue("@photo_name", photoName);
                    sqlcom.Parameters.AddWithValue("@Mem_id", Mem_id);
                    sqlcom.Parameters.AddWithValue("@Album_id", Album_id);
                    sqlcom.Parameters.AddWithValue("@Cam_photo_id", CamPhoto);
                    sqlcom.Parameters.AddWithValue("@command", "addMemPhoto");
                    sqlcon.Open();
                    sqlcom.ExecuteNonQuery();
                    sqlcon.Close();
                }
            }
            catch (Exception){ throw; }
        }

        /// <summary>
        /// Lists a member's photos for one album; userType is passed straight to the procedure and
        /// not used here. An empty result gives an empty list. Any exception gives null, including
        /// a NULL Photo_date or Status that Convert cannot turn into a value.
        /// </summary>
        public List<FileDataMemberViewModel> getMemPhotosById(int Mem_id, int albumId, string userType)
        {
            try
            {
                using (SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand sqlcom = new SqlCommand("Mem_photos", sqlcon);
                    sqlcom.CommandType = CommandType.StoredProcedure;
                    sqlcom.Parameters.AddWithValue("@Mem_id", Mem_id);
                    sqlcom.Parameters.AddWithValue("@Album_id", albumId);
                    sqlcom.Parameters.AddWithValue("@UserType", userType);
                    sqlcom.Parameters.AddWithValue("@command", "getMemPhotosById");
                    sqlcon.Open();
                    SqlDataReader read = sqlcom.ExecuteReader();
                    List<FileDataMemberViewModel> list = new List<FileDataMemberViewModel>();
                    while (read.Read())
                    {
                        FileDataMemberViewModel m = new FileDataMemberViewModel();
                        m.photo_id = Convert.ToInt32(read["Photo_id"]);
                        m.photo_name = read["Photo_name"].ToString();
                        m.date = Convert.ToDateTime(read["Photo_date"]);
                        m.status = Convert.ToInt32(read["Status"]);
                        // photo_path is relative and built from the Mem_id argument, not from a
                        // column: member 42 with photo "a.jpg" gives "42/a.jpg".
                        m.photo_path = Mem_id + "/" + m.photo_name;
                        list.Add(m);
                    }
                    sqlcon.Close();
                    return list;
                }
            }
            catch
            {
                //no code
            }
            // This is reached only after an exception, since the try block returns the list on
            // success.
            return null;
        }

        public void removeMemPhotosById(int photo_id, int status, string userType)
        {
            try
            {
                using (SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand sqlcom = new SqlCommand("Mem_photos", sqlcon);
                    sqlcom.CommandType = CommandType.StoredProcedure;
                    sqlcom.Parameters.AddWithValue("@id", photo_id);
                    sqlcom.Parameters.AddWithValue("@status", status);
                    sqlcom.Parameters.AddWithValue("@userType", userType);
                    sqlcom.Parameters.AddWithValue("@command", "removeMemPhotosById");
                    sqlcon.Open();
                    sqlcom.ExecuteNonQuery();
                    sqlcon.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Creates an album named albumName for the member. The new album id is not returned, so a
        /// caller that needs it has to read the albums again, for example through getMemAlbum.
        /// </summary>
        public void createMemAlbum(string albumName, int MemId)
        {
            try
            {
                using (SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand sqlcom = new SqlCommand("Mem_photos", sqlcon);
                    sqlcom.CommandType = CommandType.StoredProcedure;
                    sqlcom.Parameters.AddWithValue("@Mem_id", MemId);
                    sqlcom.Parameters.AddWithValue("@Album_name", albumName);
                    sqlcom.Parameters.AddWithValue("@command", "createMemAlbum");
                    sqlcon.Open();
                    sqlcom.ExecuteNonQuery();
                    sqlcon.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        public void updateMemAlbum(string albumName, int albumId)
        {
            try
            {
                using (SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand sqlcom = new SqlCommand("Mem_photos", sqlcon);
                    sqlcom.CommandType = CommandType.StoredProcedure;
                    sqlcom.Parameters.AddWithValue("@id", albumId);
                    sqlcom.Parameters.AddWithValue("@Album_name", albumName);
                    sqlcom.Parameters.AddWithValue("@command", "updateMemAlbumName");
                    sqlcon.Open();
                    sqlcom.ExecuteNonQuery();
                    sqlcon.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Lists a member's albums, one item per result row, each with phCount and a Photo_name
        /// from that row. A NULL Photo_name becomes an empty string, because DBNull.ToString()
        /// returns "". A NULL Album_date or phCount throws instead, and the call returns null.
        /// Mem_id is copied from the argument, not read from a column.
        /// </summary>
        public List<FileDataMemberViewModel> getMemAlbum(int MemId)
        {
            try
            {
                using (SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand sqlcom = new SqlCommand("Mem_photos", sqlcon);
                    sqlcom.CommandType = CommandType.StoredProcedure;
                    sqlcom.Parameters.AddWithValue("@Mem_id", MemId);
                    sqlcom.Parameters.AddWithValue("@command", "getMemAlbum");
                    sqlcon.Open();
                    SqlDataReader read = sqlcom.ExecuteReader();
                    List<FileDataMemberViewModel> list = new List<FileDataMemberViewModel>();
                    while (read.Read())
                    {
                        FileDataMemberViewModel m = new FileDataMemberViewModel();
                        m.album_id = Convert.ToInt32(read["Album_id"]);
                        m.name = read["Album_name"].ToString();
                        m.date = Convert.ToDateTime(read["Album_date"]);
                        // strDate uses the pattern "MMM dd, yyyy": the month name abbreviated in
                        // the current culture, a two-digit day, a comma and a four-digit year.
                        m.strDate = m.date.ToString("MMM dd, yyyy");
                        m.phCount = Convert.ToInt32(read["phCount"]);
                        m.photo_name = read["Photo_name"].ToString();
                        m.Mem_id = MemId;
                        list.Add(m);
                    }
                    sqlcon.Close();
                    return list;
                }
            }
            catch
            {
                return null;
            }
        }

        public void removeMemAlbumById(int albumeId)
        {
            try
            {
                using (SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand sqlcom = new SqlCommand("Mem_photos", sqlcon);
                    sqlcom.CommandType = CommandType.StoredProcedure;
                    sqlcom.Parameters.AddWithValue("@id", albumeId);
                    sqlcom.Parameters.AddWithValue("@command", "removeMemAlbumById");
                    sqlcon.Open();
                    sqlcom.ExecuteNonQuery();
                    sqlcon.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the first column of the first row as a string. With no rows, ExecuteScalar
        /// returns null, the ToString call throws, and the method returns null. A NULL value in
        /// that column gives an empty string instead.
        /// </summary>
        public string getMemAlbumNameById(int albumId)
        {
            try
            {
                using (SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand sqlcom = new SqlCommand("Mem_photos", sqlcon);
                    sqlcom.CommandType = CommandType.StoredProcedure;
                    sqlcom.Parameters.AddWithValue("@Album_id", albumId);
                    sqlcom.Parameters.AddWithValue("@command", "getMemAlbumName");
                    sqlcon.Open();
                    string got = sqlcom.ExecuteScalar().ToString();
                    sqlcon.Close();
                    return got;
                }
            }
            catch
            {
                return null;
            }
        }

        public void coverAlbum(int coverId, int albumId)
        {
            try
            {
                using (SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand sqlcom = new SqlCommand("Mem_photos", sqlcon);
                    sqlcom.CommandType = CommandType.StoredProcedure;
                    sqlcom.Parameters.AddWithValue("@Album_cover_id", coverId);
                    sqlcom.Parameters.AddWithValue("@Album_id", albumId);
                    sqlcom.Parameters.AddWithValue("@command", "createAlbumCover");
                    sqlcon.Open();
                    sqlcom.ExecuteNonQuery();
                    sqlcon.Close();
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
