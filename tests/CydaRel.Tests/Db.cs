/*
 * Gives tests direct SQL access to the MySQL database that the repositories use, through the
 * connection string named in config. Each call opens its own connection. Parallel test runs are
 * switched off for the assembly because every test shares this one database and some compare
 * counts before and after.
 */
using MySqlConnector;
using System;
using System.Configuration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Adds the rows that no job of the program writes (members, admins, items) and reads back what no job reads.
/// </summary>
static class Db
{
    public static object Scalar(string sql, params object[] values)
    {
        using (var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString()))
        using (var command = new MySqlCommand(sql, connection))
        {
            // Values bind by position as @p0, @p1 and so on, matching the placeholders in the SQL.
            for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
            connection.Open();
            return command.ExecuteScalar();
        }
    }

    /// <summary>
    /// LAST_INSERT_ID is read in the same command and on the same connection as the insert, which
    /// is how it returns this row's id.
    /// </summary>
    public static int Insert(string sql, params object[] values) => Convert.ToInt32(Scalar(sql + "; SELECT LAST_INSERT_ID();", values));

    public static int NewMember(string name = "Ann", string password = "secret") =>
        Insert("INSERT INTO UserProfile (Mem_Name, Mem_LName, Email, Mem_UserName, Mem_Password, Mem_Gender) VALUES (@p0, 'Lee', @p1, @p1, @p2, 'F')",
            name, Guid.NewGuid().ToString("N") + "@example.com", password);
}
