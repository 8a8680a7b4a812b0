/*
 * Searches products by keyword. _getProductByKeword puts the keywords, the sort order and fixed
 * paging values into Dapper parameters, then passes them with the Act_Advance_Search procedure
 * name to DapperORM.ReturnListType.
 */
using System.Collections.Generic;
using ViewModels.Products;
using CydaRel.DataAccessLayer.Dapper;
using ViewModels.Commans;
using Dapper;

namespace CydaRel.DataAccessLayer.Shop
{
    public class AdvanceSearchEvents_DAL
    {
        public List<ProductViewModels> _getProductByKeword(string keywords, string sortBy)
        {
            try
            {
                var p = new DynamicParameters();
                p.Add("@keyword", keywords);
                p.Add("@sortBy", sortBy);
                // Page and page size are fixed at 1 and 10, so callers cannot request other pages.
                p.Add("@page", 1);
                p.Add("@pageSize", 10);
                p.Add("@command", "getProductByKeword");
                var collection = DapperORM.ReturnListType<ProductViewModels>("Act_Advance_Search", p);
                return collection;
            }
            catch
            {
                // Any exception becomes null, so callers must tell a failure apart from an empty
                // list.
                return null;
            }
        }
    }
}
