/*
 * Reads and writes attributes through the AttributesEvents stored procedure by way of the
 * DapperORM helper, choosing the operation with @command. The list read returns null when an
 * exception is caught, while the insert lets exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Dapper;
using ViewModels.Commans;
using CydaRel.DataAccessLayer.Dapper;

namespace CydaRel.DataAccessLayer.Comman
{
    public class Attribute_DAL
    {
        #region get attributes in dropdwon 
        /// <summary>
        /// Returns whatever DapperORM.ReturnListType gives for getAllAttributes; null here means an
        /// exception was caught.
        /// </summary>
        public List<AttributesViewModel> getDropdownAttributes()
        {
            try
            {
                DynamicParameters prm = new DynamicParameters();
                prm.Add("@command", "getAllAttributes");
                return DapperORM.ReturnListType<AttributesViewModel>("AttributesEvents", prm);
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        #region Add new Attributes
        /// <summary>
        /// Returns the procedure's scalar as a string; a failure is thrown to the caller.
        /// </summary>
        public string addNewAttribute(AttributesViewModel data)
        {
            try
            {
                DynamicParameters prm = new DynamicParameters();
                prm.Add("@id", data.id);
                // ItemCatId comes from the Sub_Category_ItemsViewModels that an attribute extends.
                prm.Add("@ItemCatId", ((Sub_Category_ItemsViewModels)data).ItemCatId);
                prm.Add("@Attribute", data.Attribute);
                prm.Add("@command", "addNewAttributes");

                return DapperORM.ReturnSingleValue<string>("AttributesEvents", prm);
            }
            catch (Exception e) { throw; }
        }
        #endregion

    }
}
