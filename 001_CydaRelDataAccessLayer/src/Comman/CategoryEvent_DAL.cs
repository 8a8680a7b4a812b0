/*
 * Fetches product categories through the DapperORM helper and the shop.categoryEvents procedure.
 */
using CydaRel.DataAccessLayer.Dapper;
using Dapper;
using System;
using System.Collections.Generic;
using ViewModels.Commans;

namespace CydaRel.DataAccessLayer.Comman
{
    public class CategoryEvent_DAL
    {
        #region Get Categories Events
        /// <summary>
        /// Returns the helper's list for getProductCategories unchanged, or null when an exception
        /// is caught.
        /// </summary>
        public List<CategoryViewModel> _getProductCategory()
        {
            try
            {
                DynamicParameters prm = new DynamicParameters();
                prm.Add("@command", "getProductCategories");
                var results = DapperORM.ReturnListType<CategoryViewModel>("shop.categoryEvents", prm);
                return results;

            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

    }
}
