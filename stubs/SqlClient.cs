// Stand-in for SQL Server's System.Data.SqlClient (SQL Server can't be had here): the types and
// members the data access layer calls, handing on to MySqlConnector against the local MariaDB.
// A stored procedure "db.Name" runs as CALL db.Name(...), each @X parameter feeding p_X; declared
// parameters not added are passed as NULL, and a DataTable value goes as a JSON array of rows.
using MySqlConnector;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.Json;

namespace System.Data.SqlClient
{
    public class SqlConnection : DbConnection
    {
        internal readonly MySqlConnection Inner;

        public SqlConnection(string connectionString)
        {
            Inner = new MySqlConnection(connectionString);
        }

        public override string ConnectionString { get => Inner.ConnectionString; set => Inner.ConnectionString = value; }
        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => new SqlCommand(null, this);

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public class SqlCommand : DbCommand
    {
        static readonly ConcurrentDictionary<string, string[]> ProcedureParameters = new ConcurrentDictionary<string, string[]>();
        readonly SqlParameterCollection parameters = new SqlParameterCollection();

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public new SqlConnection Connection { get; set; }
        public new SqlParameterCollection Parameters => parameters;
        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get => Connection; set => Connection = (SqlConnection)value; }
        protected override DbParameterCollection DbParameterCollection => parameters;
        protected override DbTransaction DbTransaction { get; set; }
        /// <summary>
        /// Cancel and Prepare do nothing here. In SqlClient, Cancel tries to stop a running command
        /// and Prepare prepares it on the server.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new SqlParameter();

        public new SqlDataReader ExecuteReader() => new SqlDataReader(Build().ExecuteReader());
        /// <summary>
        /// This path returns the MySqlConnector reader itself, while SqlClient's ExecuteReader
        /// overloads always give a SqlDataReader.
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Build().ExecuteReader(behavior);
        public override object ExecuteScalar() => Build().ExecuteScalar();
        public override int ExecuteNonQuery() => Build().ExecuteNonQuery();

        MySqlCommand Build()
        {
            var command = new MySqlCommand { Connection = Connection.Inner, CommandTimeout = CommandTimeout };
            if (DbTransaction != null) command.Transaction = (MySqlTransaction)DbTransaction;
            if (CommandType != CommandType.StoredProcedure)
            {
                command.CommandText = CommandText;
                foreach (SqlParameter p in parameters) command.Parameters.AddWithValue(p.ParameterName, ToArgument(p.Value));
                return command;
            }
            string[] parts = CommandText.Split('.');
            string database = parts.Length > 1 ? parts[0] : Connection.Database;
            string procedure = parts[parts.Length - 1];
            string[] declared = ProcedureParameters.GetOrAdd(Connection.ConnectionString + "|" + database + "." + procedure, _ => Declared(database, procedure));
            foreach (SqlParameter p in parameters)
            {
                // An added parameter that the procedure does not declare throws
                // InvalidOperationException before anything runs. SqlClient sends the call, and
                // the server's error comes back as a SqlException.
                if (!declared.Contains("p_" + p.ParameterName.TrimStart('@'), StringComparer.OrdinalIgnoreCase))
                    throw new InvalidOperationException($"Procedure {CommandText} has no parameter {p.ParameterName}.");
            }
            var arguments = new List<string>();
            foreach (string name in declared)
            {
                SqlParameter given = parameters.FirstOrDefault(p => string.Equals("p_" + p.ParameterName.TrimStart('@'), name, StringComparison.OrdinalIgnoreCase));
                // A declared parameter the caller did not add is sent as NULL. SQL Server would
                // instead use the parameter's default or fail with a missing-parameter error.
                command.Parameters.AddWithValue("@" + name, given == null ? DBNull.Value : ToArgument(given.Value));
                arguments.Add("@" + name);
            }
            command.CommandText = $"CALL `{database}`.`{procedure}`({string.Join(", ", arguments)})";
            return command;
        }

        string[] Declared(string database, string procedure)
        {
            using (var command = new MySqlCommand("SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = @db AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' ORDER BY ORDINAL_POSITION", Connection.Inner))
            {
                command.Parameters.AddWithValue("@db", database.ToLowerInvariant());
                command.Parameters.AddWithValue("@name", procedure);
                var names = new List<string>();
                using (var reader = command.ExecuteReader())
                    while (reader.Read()) names.Add(reader.GetString(0));
                return names.ToArray();
            }
        }

        static object ToArgument(object value)
        {
            if (value == null) return DBNull.Value;
            // A DataTable is sent as one JSON string of row objects, not as SqlClient's
            // table-valued parameter.
            if (value is DataTable table)
            {
                var rows = table.Rows.Cast<DataRow>().Select(row => table.Columns.Cast<DataColumn>()
                    .ToDictionary(c => c.ColumnName, c => row[c] is DBNull ? null : row[c]));
                return JsonSerializer.Serialize(rows);
            }
            return value;
        }
    }

    public class SqlParameter : DbParameter
    {
        /// <summary>
        /// SqlDbType and DbType are separate fields here. SqlClient keeps them in sync and infers
        /// both from Value when neither is set.
        /// </summary>
        public SqlDbType SqlDbType { get; set; }
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { }
    }

    public class SqlParameterCollection : DbParameterCollection, IEnumerable<SqlParameter>
    {
        readonly List<SqlParameter> items = new List<SqlParameter>();

        public SqlParameter AddWithValue(string parameterName, object value)
        {
            var parameter = new SqlParameter { ParameterName = parameterName, Value = value };
            items.Add(parameter);
            return parameter;
        }

        public SqlParameter Add(SqlParameter value)
        {
            items.Add(value);
            return value;
        }

        public override int Count => items.Count;
        public override object SyncRoot => items;
        public override int Add(object value) { items.Add((SqlParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() => items.Clear();
        public override bool Contains(object value) => items.Contains(value);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => items.GetEnumerator();
        IEnumerator<SqlParameter> IEnumerable<SqlParameter>.GetEnumerator() => items.GetEnumerator();
        public override int IndexOf(object value) => items.IndexOf((SqlParameter)value);
        public override int IndexOf(string parameterName) => items.FindIndex(p => p.ParameterName == parameterName);
        public override void Insert(int index, object value) => items.Insert(index, (SqlParameter)value);
        public override void Remove(object value) => items.Remove((SqlParameter)value);
        public override void RemoveAt(int index) => items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => items[index];
        protected override DbParameter GetParameter(string parameterName) => items[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => items[index] = (SqlParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => items[IndexOf(parameterName)] = (SqlParameter)value;
    }

    /// <summary>
    /// Exposes only HasRows, the name indexer, Read and Dispose, and does not derive from
    /// DbDataReader, unlike SqlClient's reader.
    /// </summary>
    public class SqlDataReader : IDisposable
    {
        readonly MySqlDataReader inner;

        internal SqlDataReader(MySqlDataReader inner)
        {
            this.inner = inner;
        }

        public bool HasRows => inner.HasRows;
        public object this[string name] => inner[name];
        public bool Read() => inner.Read();
        public void Dispose() => inner.Dispose();
    }
}
