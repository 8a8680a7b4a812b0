/*
 * Adds a service type through the Add_Modify_Services stored procedure and returns the new id
 * taken from its scalar.
 */
using CydaRel.DataAccessLayer.Dapper;
using Dapper;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using ViewModels.Commans;

namespace CydaRel.DataAccessLayer.Comman
{
    public class ServicesEvent_DAL
    {
        #region Add new Service
        /// <summary>
        /// Sends the member id, its MemType, the service category id and the title under
        /// _addServicesType. Returns 0 when the procedure selects nothing or when anything throws,
        /// so a caller cannot tell a failure from an id of 0.
        /// </summary>
        public int _addServiceType(int userId, string MemType, int serCatId, string ServiceName)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("Add_Modify_Services", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Mem_Id", userId);
                    cmd.Parameters.AddWithValue("@Service_Category_Id", serCatId);
                    cmd.Parameters.AddWithValue("@Title", ServiceName);
                    cmd.Parameters.AddWithValue("@MemType",MemType);
                    cmd.Parameters.AddWithValue("@command", "_addServicesType");
                    con.Open();
                    int newId = Convert.ToInt32(cmd.ExecuteScalar());
                    return newId;
                }
            }
            catch
            {
                return 0;
            }
        }
        #endregion
    }
}
