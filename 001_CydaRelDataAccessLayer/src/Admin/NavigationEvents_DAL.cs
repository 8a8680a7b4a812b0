/*
 * Saves and loads navigation menu rows through one stored procedure, menus.NavigationEvents, which
 * picks its action from the @command argument. Saving packs a list of view models into a
 * table-valued parameter and returns the scalar the procedure selects, as text. Loading reads rows
 * back into view models. Each call opens and closes its own connection from the ChatSystemEntites
 * connection string, so the methods share no state.
 */
using System;
using System.Collections.Generic;
using Dapper;
using ViewModels;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;


namespace CydaRel.DataAccessLayer.Admin
{
    public class NavigationEvents_DAL
    {
        /// <summary>
        /// Sends every record in one round trip as a structured parameter, so an empty list still
        /// calls the procedure, with a table that has no rows.
        /// </summary>
        public string _save_menu_data(List<NavigationViewModel> data)
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    DataTable _nav_table = new DataTable("NavigationType");

                    // Table-valued parameters map columns by position, so the order of these seven
                    // columns must match the order in the NavigationType table type. The columns
                    // are untyped, so they hold strings.
                    _nav_table.Columns.Add("MenuId");
                    _nav_table.Columns.Add("ServiceCatId");
                    _nav_table.Columns.Add("MenuTitle");
                    _nav_table.Columns.Add("MenuType");
                    _nav_table.Columns.Add("MenuURL");
                    _nav_table.Columns.Add("MenuDepth");
                    _nav_table.Columns.Add("Position");

                    foreach (NavigationViewModel _record in data)
                    {
                        _nav_table.Rows.Add(_record.MenuId, _record.ServiceCatId, _record.MenuTitle, _record.MenuType, _record.MenuURL, _record.MenuDepth, _record.Position);
                    }

                    SqlCommand cmd = new SqlCommand("menus.NavigationEvents",cn);
                    SqlParameter _param = new SqlParameter();
                    _param.SqlDbType = System.Data.SqlDbType.Structured;
                    _param.ParameterName = "@NavigationType";
                    _param.Value = _nav_table;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(_param);
                    cmd.Parameters.AddWithValue("@command", "addNavigation");
                    cn.Open();

                    // Convert.ToInt32 turns a null scalar (no rows selected) into 0, but throws on
                    // a DBNull value.
                    var _id =  Convert.ToInt32(cmd.ExecuteScalar());
                    cn.Close();

                    return _id.ToString();
                }
            }
            catch (Exception e)
            {
                // Rethrows with the original stack, so callers see every failure, unlike the
                // loader below.
                throw;
            }

        }

        /// <summary>
        /// Only five fields are filled from each row; ServiceCatId and Position keep their
        /// defaults.
        /// </summary>
        public List<NavigationViewModel> get_navigationBySerId(int id)
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
                {
                    SqlCommand cmd = new SqlCommand("menus.NavigationEvents", cn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@id",id);
                    cmd.Parameters.AddWithValue("@command", "getMenusAllMenus");

                    cn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    List<NavigationViewModel> _list = new List<NavigationViewModel>();
                    while (dr.Read())
                    {
                        NavigationViewModel category = new NavigationViewModel();
                        category.MenuId = Convert.ToInt32(dr["MenuId"]);
                        category.MenuTitle = dr["MenuTitle"].ToString();
                        category.MenuType = dr["MenuType"].ToString();
                        category.MenuURL = dr["MenuURL"].ToString();
                        category.MenuDepth = Convert.ToInt32(dr["MenuDepth"]);
                        _list.Add(category);
                    }
                    cn.Close();
                    return _list;
                }

            }
            catch (Exception)
            {
                // Any failure, including a missing column or a null MenuId or MenuDepth, gives
                // null rather than an empty list, so callers must check for null.
                return null;
            }

        }
    }
}
