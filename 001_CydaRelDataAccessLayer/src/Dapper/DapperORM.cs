/*
 * Runs stored procedures on SQL Server through Dapper, using one connection string read from
 * configuration when the class is first used. Every method opens its own connection, runs the
 * named procedure with the given parameters and disposes the connection before returning. The
 * methods differ only in how they shape the result: nothing, a scalar, exactly one row, the first
 * row, or all rows.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace CydaRel.DataAccessLayer.Dapper
{
    public static class DapperORM
    {
        /// <summary>
        /// If the configuration entry is missing, the ToString call throws, and the class fails to
        /// initialize on first use.
        /// </summary>
        private static string connection=ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString();

        public static void NonReturnExecute(string storeProcedure, DynamicParameters param)
        {
            using (SqlConnection conStr=new SqlConnection(connection))
            {
                conStr.Open();
                // The affected-row count that Execute returns is discarded.
                conStr.Execute(storeProcedure, param, commandType: CommandType.StoredProcedure);
            }
        }

        public static T ReturnExecuteScalar<T>(string storeProcedure, DynamicParameters param)
        {
            using (SqlConnection conStr = new SqlConnection(connection))
            {
                conStr.Open();
                // The first column of the first row the procedure selects; no row gives default(T).
                return conStr.ExecuteScalar<T>(storeProcedure, param, commandType: CommandType.StoredProcedure);
            }
        }

        public static T ReturnSingleValue<T>(string storeProcedure, DynamicParameters param)
        {
            using (SqlConnection conStr = new SqlConnection(connection))
            {
                conStr.Open();
                // Single throws when the procedure returns zero rows or more than one.
                return conStr.Query<T>(storeProcedure, param, commandType: CommandType.StoredProcedure).Single();
            }
        }

        public static IEnumerable<T> ReturnList<T>(string storeProcedure, DynamicParameters param)
        {
            using (SqlConnection conStr=new SqlConnection(connection))
            {
                conStr.Open();
                // Dapper's default buffered query reads every row before the connection is
                // disposed, so the caller can still enumerate the result.
                return conStr.Query<T>(storeProcedure, param, commandType: CommandType.StoredProcedure);
            }
        }

        public static List<T> ReturnListType<T>(string storeProcedure, DynamicParameters param)
        {
            using (SqlConnection conStr = new SqlConnection(connection))
            {
                conStr.Open();
                return conStr.Query<T>(storeProcedure, param, commandType: CommandType.StoredProcedure).ToList();
            }
        }

        public static T ReturnSingleRow<T>(string storeProcedure, DynamicParameters param)
        {
            using (SqlConnection conStr = new SqlConnection(connection))
            {
                conStr.Open();
                // Returns default(T) when there are no rows, and ignores any rows after the first.
                return conStr.Query<T>(storeProcedure, param, commandType: CommandType.StoredProcedure).FirstOrDefault();
            }
        }
    }
}
