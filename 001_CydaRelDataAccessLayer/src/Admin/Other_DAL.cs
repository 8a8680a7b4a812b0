/*
 * Runs two admin updates through stored procedures that pick their action from a @command
 * argument, each on its own connection from the ChatSystemEntites connection string. Errors are
 * caught and turned into sentinel return values instead of being thrown.
 */
using System;
using Models;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using ViewModels;


namespace CydaRel.DataAccessLayer.Admin
{
    public class Other_DAL
    {
        public int ChangeStatusSPByAdmin(int id, int status) {
            try
            {
                using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("service_provider_account", cn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ServiceProvider_ID", id);
                    cmd.Parameters.AddWithValue("@Status", status);
                    cmd.Parameters.AddWithValue("@command", "ChangeStatusSPByAdmin");
                    cn.Open();
                    // Returns the affected row count, which is -1 if the procedure turns row
                    // counting off with SET NOCOUNT ON.
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                // A failure gives 0, which looks the same as an update that matched no rows.
                return 0;
            }
        }

        public int updateProfilePhoto(string fname,int adminId)
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Admin_Account", cn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@imgPath", fname);
                    cmd.Parameters.AddWithValue("@id", adminId);
                    cmd.Parameters.AddWithValue("@command", "updateProfileImg");
                    cn.Open();
                    // A null scalar converts to 0.
                    int _id = Convert.ToInt32(cmd.ExecuteScalar());
                    cn.Close();
                    return _id;

                }
            }
            catch(Exception)
            {
                // -1 marks a failure here, unlike the 0 that ChangeStatusSPByAdmin uses.
                return -1;
            }

        }
    }
}
