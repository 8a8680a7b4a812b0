/*
 * Wraps five admin operations on filter names and filter values as calls through DapperORM. Each
 * call sends the routine name Admin.FilterEvents, its own @command value and the fields that
 * operation needs. The two writes return the string DapperORM.ReturnSingleValue yields, or the
 * exception text on failure. The three reads return DapperORM.ReturnListType's list, or null on
 * failure. Every call builds a fresh DynamicParameters set, so no state is shared between calls
 * and they may be made in any order.
 */
using CydaRel.DataAccessLayer.Dapper;
using Dapper;
using ViewModels.Products;
using System;
using System.Collections.Generic;

namespace CydaRel.DataAccessLayer.Admin
{
    public class AdminFilterEvents_DAL
    {
        public String _AddFilterName(FilterNameViewModel data)
        {
            try
            {
                DynamicParameters m_objparam = new DynamicParameters();
                m_objparam.Add("@id", data.FilterId);
                m_objparam.Add("@CategoryId", data.CategoryId);
                m_objparam.Add("@SubCatId", data.Sub_CategoryId);
                m_objparam.Add("@FilterName", data.FilterName);
                m_objparam.Add("@command", "_addFilterName");
                return DapperORM.ReturnSingleValue<string>("Admin.FilterEvents", m_objparam);
            }
            catch (Exception e)
            {
                // A failure puts the exception message in the same string slot as a success
                // result, so callers cannot tell the two apart by type.
                return e.Message;
            }
        }
        public List<FilterNameViewModel> _getAllFilterName()
        {
            try
            {
                DynamicParameters m_objparam = new DynamicParameters();
                m_objparam.Add("@command", "_getAllFilterName");
                return DapperORM.ReturnListType<FilterNameViewModel>("Admin.FilterEvents", m_objparam);
            }
            catch (Exception)
            {
                // Null rather than an empty list marks a failure, so callers must check for null
                // before iterating.
                return null;
            }
        }
        public List<FilterNameViewModel> _getFilterDropdown(Int32 CategoryId,Int32 SubCatId)
        {
            try
            {
                DynamicParameters m_objparam = new DynamicParameters();
                m_objparam.Add("@CategoryId", CategoryId);
                m_objparam.Add("@SubCatId", SubCatId);
                // The dropdown read narrows by both category and sub category, where
                // _getAllFilterName sends no filter at all.
                m_objparam.Add("@command", "filterDropdown");
                return DapperORM.ReturnListType<FilterNameViewModel>("Admin.FilterEvents", m_objparam);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public List<FilterValuesViewModel> getFilterValues(int FilterId)
        {
            try
            {
                DynamicParameters m_objparam = new DynamicParameters();
                // The filter's id goes out as @id here, while addFilterValues sends the same model
                // field as @FilterId.
                m_objparam.Add("@id", FilterId); 
                m_objparam.Add("@command", "_getFilterValueById");
                return DapperORM.ReturnListType<FilterValuesViewModel>("Admin.FilterEvents", m_objparam);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public string addFilterValues(FilterValuesViewModel data)
        {
            try
            {
                DynamicParameters m_objparam = new DynamicParameters();
                 m_objparam.Add("@CategoryId", data.CategoryId);
                m_objparam.Add("@SubCatId", data.Sub_CategoryId);
                m_objparam.Add("@FilterId", data.FilterId);
                m_objparam.Add("@FilterValue", data.FilterValue);
                m_objparam.Add("@command", "_addFilterValues");
                return DapperORM.ReturnSingleValue<string>("Admin.FilterEvents", m_objparam);
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

    }
}
