/*
 * Fetches shop filter names for a category, and the values of one filter within that category,
 * from the shop.FilterEvents procedure through DapperORM, passing ctype and CategoryId along with
 * a @command that picks the query.
 */
using CydaRel.DataAccessLayer.Dapper;
using Dapper;
using ViewModels.Products;
using System.Collections.Generic;

namespace CydaRel.DataAccessLayer.Shop
{
    public class Shop_Filter_Events_DAL
    {
        public List<FilterNameViewModel> _getFilterByCategory(int CategoryId,string ctype)
        {
            try
            {
                DynamicParameters _params = new DynamicParameters();
                _params.Add("@ctype", ctype);
                _params.Add("@CategoryId", CategoryId);
                _params.Add("@command", "getFilterByCategory");
                var ret = DapperORM.ReturnListType<FilterNameViewModel>("shop.FilterEvents", _params);
                return ret;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Adds FilterId to the parameters that _getFilterByCategory sends, so the values are
        /// scoped to one filter within the category. It returns null on any failure.
        /// </summary>
        public List<FilterValuesViewModel> _getFilterValuesByCategory(int FilterId,int CategoryId, string ctype)
        {
            try
            {
                DynamicParameters _params = new DynamicParameters();
                _params.Add("@ctype", ctype);
                _params.Add("@FilterId", FilterId);
                _params.Add("@CategoryId", CategoryId);
                _params.Add("@command", "getFilterValuesByCategory");
                var ret = DapperORM.ReturnListType<FilterValuesViewModel>("shop.FilterEvents", _params);
                return ret;
            }
            catch
            {
                return null;
            }
        }
    }
}
