/*
 * Data access for service provider accounts. Every method opens its own SqlConnection from the
 * "ChatSystemEntites" connection string and calls the one stored procedure
 * service_provider_account, where the @command parameter picks the operation. The two readers map
 * rows onto ServiceProviderViewModel objects and return null on any exception. The four writers
 * return ExecuteNonQuery's result, or 0 on any exception. The three availability writers share the
 * "addServAvailability" command and differ only by their @ServiceAvailability mode string; two of
 * them first parse caller-formatted text into a ServiceProviderAvailability. No state is kept
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using ViewModels;

namespace CydaRel.DataAccessLayer.Member
{
    public class ServiceProvider_Member
    {
        /// <summary>
        /// Loads one provider's details. The reader loop overwrites the same object on each row, so
        /// the last row wins if there are several. With no rows, an empty ServiceProviderViewModel
        /// with default field values comes back rather than null. Convert.ToInt32 throws on DBNull,
        /// so a NULL in any integer column sends control to the catch and the caller gets null.
        /// </summary>
        public ServiceProviderViewModel getServiceProviderByMemId(int userId, string userType)
        {
            try
            {
                using (SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand sqlcom = new SqlCommand("service_provider_account", sqlcon);
                    sqlcom.CommandType = CommandType.StoredProcedure;
                    // An empty userType sends the id as @Mem_id. Any other value, null included,
                    // sends it as @ServiceProvider_ID. So this flag decides whether the same int
                    // is read as a member id or a provider id.
                    if (userType == "")
                    {
                        sqlcom.Parameters.AddWithValue("@Mem_id", userId);
                    }
                    else
                    {
                        sqlcom.Parameters.AddWithValue("@ServiceProvider_ID", userId);
                    }
                    sqlcom.Parameters.AddWithValue("@command", "getServiceProviderById");
                    sqlcon.Open();
                    SqlDataReader read = sqlcom.ExecuteReader();
                    ServiceProviderViewModel m = new ServiceProviderViewModel();
                    while (read.Read())
                    {
                        m.ServiceProvider_ID = Convert.ToInt32(read["ServiceProvider_ID"]);
                        m.ServiceProvider_Name = read["ServiceProvider_Name"].ToString();
                        m.address = read["ServiceProvider_Address"].ToString();
                        m.countryId = Convert.ToInt32(read["ServiceProvider_CountryID"]);
                        m.stateId = Convert.ToInt32(read["ServiceProvider_StateID"]);
                        m.cityId = Convert.ToInt32(read["ServiceProvider_CityID"]);
                        m.zipCode = read["ServiceProvider_Zip"].ToString();
                        // The telephone column goes into phone here, while the list reader below
                        // puts the same column into tel.
                        m.phone = read["ServiceProvider_Tel"].ToString();
                        m.fax = read["ServiceProvider_Fax"].ToString();
                        m.industryId = Convert.ToInt32(read["Industry_ID"]);
                        m.businessTypeId = Convert.ToInt32(read["BusinessType_ID"]);
                        m.businessCommId = Convert.ToInt32(read["Community_ID"]);
                        m.BusinessEmail = read["ServiceProvider_Email"].ToString();
                        m.Bus_user_name = read["ServiceProvider_UserName"].ToString();
                    }
                    // Close runs only on the success path; on an exception the using block still
                    // disposes the connection.
                    sqlcon.Close();
                    return m;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a page of provider summaries. All five arguments go to the procedure unchanged,
        /// and this method does no paging, searching or status filtering of its own. No rows give
        /// an empty list; an exception gives null.
        /// </summary>
        public List<ServiceProviderViewModel> getAllServiceProviderRecord(int page, int pagesize, string searchKey, int status, int emailConfirm)
        {
            try
            {
                using (SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand sqlcom = new SqlCommand("service_provider_account", sqlcon);
                    sqlcom.CommandType = CommandType.StoredProcedure;
                    sqlcom.Parameters.AddWithValue("@page", page);
                    sqlcom.Parameters.AddWithValue("@pagesize", pagesize);
                    sqlcom.Parameters.AddWithValue("@searchKey", searchKey);
                    sqlcom.Parameters.AddWithValue("@Status", status);
                    sqlcom.Parameters.AddWithValue("@EmailConfirm", emailConfirm);
                    sqlcom.Parameters.AddWithValue("@command", "getAllServiceProviderRecord");
                    sqlcon.Open();
                    SqlDataReader read = sqlcom.ExecuteReader();
                    List<ServiceProviderViewModel> list = new List<ServiceProviderViewModel>();
                    while (read.Read())
                    {
                        ServiceProviderViewModel m = new ServiceProviderViewModel();
                        m.ServiceProvider_ID = Convert.ToInt32(read["ServiceProvider_ID"]);
                        m.ServiceProvider_Name = read["ServiceProvider_Name"].ToString();
                        m.Bus_user_name = read["ServiceProvider_UserName"].ToString();
                        // This fills tel, not phone, from ServiceProvider_Tel, so code reading
                        // this list must use tel.
                        m.tel = read["ServiceProvider_Tel"].ToString();
                        m.address = read["ServiceProvider_Address"].ToString();
                        m.status = Convert.ToInt32(read["Status"]);
                        // Any non-zero Email_confirm maps to true: 0 gives false, while 1 or 2
                        // give true. A NULL here throws, and the whole call returns null.
                        m.Email_confirm = (Convert.ToInt32(read["Email_confirm"]) == 0) ? false : true;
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

        /// <summary>
        /// Sends every field plus both ids to the procedure's addServiceProvider branch and returns
        /// ExecuteNonQuery's result. That result is the affected row count, or -1 when the
        /// procedure suppresses row counts. Any exception also returns 0, the same value as a call
        /// that touched no rows. When ServiceProvider_Password is omitted, an empty string is sent,
        /// not DBNull.
        /// </summary>
        public int addServiceProvider(int userId, int ServiceProvider_ID, string ServiceProvider_Name, string ServiceProvider_Address, int Mem_CountryID, int Mem_StateID, int Mem_CityID, string ServiceProvider_Zip, string ServiceProvider_Tel, string ServiceProvider_Fax, int Mem_IndustryId, int BusTypeId, int CommunityId, string ServiceProvider_Email, string ServiceProvider_UserName, string ServiceProvider_Password = "")
        {
            try
            {
                using (SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand sqlcom = new SqlCommand("service_provider_account", sqlcon);
                    sqlcom.CommandType = CommandType.StoredProcedure;
                    // Both ids are always sent; which one matters is settled inside the procedure,
                    // not here.
                    sqlcom.Parameters.AddWithValue("@Mem_id", userId);
                    sqlcom.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProvider_ID);
                    sqlcom.Parameters.AddWithValue("@ServiceProvider_Name", ServiceProvider_Name);
                    sqlcom.Parameters.AddWithValue("@Address", ServiceProvider_Address);
                    sqlcom.Parameters.AddWithValue("@CountryID", Mem_CountryID);
                    sqlcom.Parameters.AddWithValue("@StateID", Mem_StateID);
                    sqlcom.Parameters.AddWithValue("@CityID", Mem_CityID);
                    sqlcom.Parameters.AddWithValue("@Zip", ServiceProvider_Zip);
                    sqlcom.Parameters.AddWithValue("@Tel", ServiceProvider_Tel);
                    sqlcom.Parameters.AddWithValue("@Fax", ServiceProvider_Fax);
                    sqlcom.Parameters.AddWithValue("@Industry_ID", Mem_IndustryId);
                    sqlcom.Parameters.AddWithValue("@BusinessType_ID", BusTypeId);
                    sqlcom.Parameters.AddWithValue("@Community_ID", CommunityId);
                    sqlcom.Parameters.AddWithValue("@Email", ServiceProvider_Email);
                    sqlcom.Parameters.AddWithValue("@ServiceProvider_UserName", ServiceProvider_UserName);
                    sqlcom.Parameters.AddWithValue("@Password", ServiceProvider_Password);
                    sqlcom.Parameters.AddWithValue("@command", "addServiceProvider");
                    sqlcon.Open();
                    return sqlcom.ExecuteNonQuery();
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Marks a provider as available around the clock. Only the provider id and the
        /// "serAvailability24x7" mode go with the shared addServAvailability command, and no day or
        /// time parameters are sent.
        /// </summary>
        public int _serAvailable24x7(int ServiceProvider_ID)
        {
            try
            {
                using (SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand sqlcom = new SqlCommand("service_provider_account", sqlcon);
                    sqlcom.CommandType = CommandType.StoredProcedure;
                    sqlcom.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProvider_ID);
                    sqlcom.Parameters.AddWithValue("@ServiceAvailability", "serAvailability24x7");
                    sqlcom.Parameters.AddWithValue("@command", "addServAvailability");
                    sqlcon.Open();
                    return sqlcom.ExecuteNonQuery();
                }
            }
            catch { return 0; }
        }

        /// <summary>
        /// Stores per-weekday availability parsed from weekDetail. The text is split on commas into
        /// at least 21 items, read purely by position, three per day from Monday to Sunday: a flag,
        /// a start time and an end time. Each item is "key:value", and only the text between the
        /// first and any second colon is kept, so the key is never checked.
        /// </summary>
        public int _serAvailableDays(int ServiceProvider_ID, string weekDetail)
        {
            try
            {
                using (SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    // Every "weekDetail:" substring is removed, not just a leading one. Example:
                    // "weekDetail:m:1,ms:09**30,me:17**00,..." gives mon = 1 and mon_STime
                    // "09**30", which becomes "09:30". Times carry "**" for ":" because
                    // Split(':')[1] would otherwise keep only "09".
                    string[] getWeekDays = weekDetail.Replace("weekDetail:", "").Split(',');
                    ServiceProviderAvailability m = new ServiceProviderAvailability();
                    // An exception here returns 0 with nothing saved, before the connection is
                    // opened. That happens when there are fewer than 21 items, an item has no
                    // colon, weekDetail is null, or a flag is not an integer.
                    m.mon = Convert.ToInt32(getWeekDays[0].Split(':')[1]);
                    m.mon_STime = getWeekDays[1].Split(':')[1].Replace("**", ":");
                    m.mon_ETime = getWeekDays[2].Split(':')[1].Replace("**", ":");

                    m.tue = Convert.ToInt32(getWeekDays[3].Split(':')[1]);
                    m.tue_STime = getWeekDays[4].Split(':')[1].Replace("**", ":");
                    m.tue_ETime = getWeekDays[5].Split(':')[1].Replace("**", ":");

                    m.wed = Convert.ToInt32(getWeekDays[6].Split(':')[1]);
                    m.wed_STime = getWeekDays[7].Split(':')[1].Replace("**", ":");
                    m.wed_ETime = getWeekDays[8].Split(':')[1].Replace("**", ":");

                    m.thur = Convert.ToInt32(getWeekDays[9].Split(':')[1]);
                    m.thur_STime = getWeekDays[10].Split(':')[1].Replace("**", ":");
                    m.thur_ETime = getWeekDays[11].Split(':')[1].Replace("**", ":");

                    m.fri = Convert.ToInt32(getWeekDays[12].Split(':')[1]);
                    m.fri_STime = getWeekDays[13].Split(':')[1].Replace("**", ":");
                    m.fri_ETime = getWeekDays[14].Split(':')[1].Replace("**", ":");
                    
                    m.sat = Convert.ToInt32(getWeekDays[15].Split(':')[1]);
                    m.sat_STime = getWeekDays[16].Split(':')[1].Replace("**", ":");
                    m.sat_ETime = getWeekDays[17].Split(':')[1].Replace("**", ":");

                    m.sun = Convert.ToInt32(getWeekDays[18].Split(':')[1]);
                    m.sun_STime = getWeekDays[19].Split(':')[1].Replace("**", ":");
                    m.sun_ETime = getWeekDays[20].Split(':')[1].Replace("**", ":");

                    // Each day's flag and two time strings go out as @Mon, @Mon_S, @Mon_E and
                    // likewise for the other days. The times stay strings and are not checked as
                    // times here.
                    SqlCommand sqlcom = new SqlCommand("service_provider_account", sqlcon);
                    sqlcom.CommandType = CommandType.StoredProcedure;
                    sqlcom.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProvider_ID);

                    sqlcom.Parameters.AddWithValue("@Mon", m.mon);
                    sqlcom.Parameters.AddWithValue("@Mon_S", m.mon_STime);
                    sqlcom.Parameters.AddWithValue("@Mon_E", m.mon_ETime);

                    sqlcom.Parameters.AddWithValue("@Tue", m.tue);
                    sqlcom.Parameters.AddWithValue("@Tue_S", m.tue_STime);
                    sqlcom.Parameters.AddWithValue("@Tue_E", m.tue_ETime);

                    sqlcom.Parameters.AddWithValue("@Wed", m.wed);
                    sqlcom.Parameters.AddWithValue("@Wed_S", m.wed_STime);
                    sqlcom.Parameters.AddWithValue("@Wed_E", m.wed_ETime);

                    sqlcom.Parameters.AddWithValue("@Thur", m.thur);
                    sqlcom.Parameters.AddWithValue("@Thur_S", m.thur_STime);
                    sqlcom.Parameters.AddWithValue("@Thur_E", m.thur_ETime);
                    
                    sqlcom.Parameters.AddWithValue("@Fri", m.fri);
                    sqlcom.Parameters.AddWithValue("@Fri_S", m.fri_STime);
                    sqlcom.Parameters.AddWithValue("@Fri_E", m.fri_ETime);

                    sqlcom.Parameters.AddWithValue("@Sat", m.sat);
                    sqlcom.Parameters.AddWithValue("@Sat_S", m.sat_STime);
                    sqlcom.Parameters.AddWithValue("@Sat_E", m.sat_ETime);

                    sqlcom.Parameters.AddWithValue("@Sun", m.sun);
                    sqlcom.Parameters.AddWithValue("@Sun_S", m.sun_STime);
                    sqlcom.Parameters.AddWithValue("@Sun_E", m.sun_ETime);

                    // The "serAvailDays" mode string is what sets this call apart from the 24x7
                    // and date-range calls sharing the addServAvailability command.
                    sqlcom.Parameters.AddWithValue("@ServiceAvailability", "serAvailDays");
                    sqlcom.Parameters.AddWithValue("@command", "addServAvailability");
                    sqlcon.Open();
                    return sqlcom.ExecuteNonQuery();
                }
            }
            catch { return 0; }
        }
                
        public int _serAvailableDuring(int ServiceProvider_ID, string duration)
        {
            try
            {
                using (SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    string[] durationD = duration.Split('@');
                    ServiceProviderAvailability m = new ServiceProviderAvailability();
                    m.startDate = durationD[0];
                    m.endDate = durationD[1];
                    // The Monday time fields only serve here as holders for the range's start and
                    // end times.
                    m.mon_STime = durationD[2];
                    m.mon_ETime = durationD[3];

                    SqlCommand sqlcom = new SqlCommand("service_provider_account", sqlcon);
                    sqlcom.CommandType = CommandType.StoredProcedure;
                    sqlcom.Parameters.AddWithValue("@ServiceProvider_ID", ServiceProvider_ID);

                    sqlcom.Parameters.AddWithValue("@Start_Date", m.startDate);
                    sqlcom.Parameters.AddWithValue("@End_Date", m.endDate);
                    sqlcom.Parameters.AddWithValue("@Start_Time", m.mon_STime);
                    sqlcom.Parameters.AddWithValue("@End_Time", m.mon_ETime);
                    sqlcom.Parameters.AddWithValue("@ServiceAvailability", "serAvailDuring");
                    sqlcom.Parameters.AddWithValue("@command", "addServAvailability");
                    sqlcon.Open();
                    return sqlcom.ExecuteNonQuery();
                }
            }
            catch { return 0; }
        }
    }
}
