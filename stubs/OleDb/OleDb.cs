// Stand-in for System.Data.OleDb (Microsoft's OLE DB data provider, used here with the SQLOLEDB
// provider for SQL Server), compiled as source into each assembly that uses it; a type declared in
// the compilation wins over System.Data's own (warning CS0436). It has only the members the code
// calls and hands every command on to MariaDB through MySqlConnector:
// - the connection reads the SQLOLEDB connection string (Data Source host[,port], Initial Catalog,
//   User ID, Password) and sets the session sql_mode MSSQL,NO_BACKSLASH_ESCAPES;
// - a reader holds all its rows when it is returned, so the shared connection is never busy and a
//   command may run while a reader is still open, as SQLOLEDB allows;
// - `?` parameters pass through, bound by position;
// - MariaDbDialect.cs rewrites the few things MariaDB can't take and maps its errors.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using MySqlConnector;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        internal MySqlConnection Inner;
        readonly string database;

        /// <summary>
        /// A connection string that can't be translated is not rejected here; the error is kept and
        /// thrown from Open as an InvalidOperationException, whereas the real class throws
        /// ArgumentException as soon as it is given a malformed string.
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
            try { Inner = new MySqlConnection(MariaDbDialect.ToMySqlConnectionString(connectionString, out database)); }
            catch (Exception ex) { OpenError = ex; }
        }

        Exception OpenError;

        public string ConnectionString { get; }

        public string Database { get { return database; } }

        public ConnectionState State { get { return Inner == null ? ConnectionState.Closed : Inner.State; } }

        public void Open()
        {
            if (Inner == null) throw new InvalidOperationException(OpenError.Message, OpenError);
            Inner.Open();
            MariaDbDialect.SetSessionMode(Inner);
        }

        public void Close()
        {
            if (Inner != null) Inner.Close();
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(this, Inner.BeginTransaction());
        }

        public void Dispose()
        {
            if (Inner != null) Inner.Dispose();
        }
    }

    public sealed class OleDbTransaction : IDisposable
    {
        internal readonly MySqlTransaction Inner;

        internal OleDbTransaction(OleDbConnection connection, MySqlTransaction inner)
        {
            Connection = connection;
            Inner = inner;
        }

        public OleDbConnection Connection { get; }

        public void Commit() { Inner.Commit(); }

        public void Rollback() { Inner.Rollback(); }

        public void Dispose() { Inner.Dispose(); }
    }

    public sealed class OleDbParameter
    {
        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection : IEnumerable
    {
        readonly List<OleDbParameter> items = new List<OleDbParameter>();

        OleDbParameter Add(OleDbParameter parameter) { items.Add(parameter); return parameter; }

        public OleDbParameter AddWithValue(string parameterName, object value) { return Add(new OleDbParameter(parameterName, value)); }

        public void AddRange(Array values) { foreach (OleDbParameter p in values) Add(p); }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public sealed class OleDbCommand : IDisposable
    {

        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }

        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) : this(cmdText, connection) { Transaction = transaction; }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbTransaction Transaction { get; set; }

        public int CommandTimeout { get; set; } = 30;

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery()
        {
            int rows = 0;
            Run(cmd => rows += cmd.ExecuteNonQuery());
            return rows;
        }

        public object ExecuteScalar()
        {
            object value = null;
            Run(cmd => value = cmd.ExecuteScalar());
            return value;
        }

        public OleDbDataReader ExecuteReader()
        {
            var data = new DataSet();
            Fill(data);
            return new OleDbDataReader(data);
        }

        internal int Fill(DataSet data)
        {
            int rows = 0;
            Run(cmd => rows = new MySqlDataAdapter(cmd).Fill(data));
            return rows;
        }

        internal int Fill(DataTable table)
        {
            int rows = 0;
            Run(cmd => rows = new MySqlDataAdapter(cmd).Fill(table));
            return rows;
        }

        // Runs the statements of CommandText one after the other, each rewritten for MariaDB; the
        // last one that reaches the server gives the result.
        void Run(Action<MySqlCommand> execute)
        {
            MySqlConnection connection = Connection.Inner;
            if (connection == null || connection.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
            try
            {
                int parameter = 0;
                foreach (MariaDbDialect.Statement st in MariaDbDialect.Translate(CommandText, connection))
                {
                    if (st.Action == MariaDbDialect.Action.Skip) continue;
                    if (st.Action == MariaDbDialect.Action.Backup) { MariaDbDialect.Backup(connection, st.BackupPath); continue; }
                    using (var cmd = new MySqlCommand(st.Sql, connection, Transaction == null ? null : Transaction.Inner))
                    {
                        cmd.CommandTimeout = CommandTimeout;
                        int count = 0;
                        foreach (MariaDbDialect.Token token in MariaDbDialect.Lex(st.Sql))
                            if (token.Kind == MariaDbDialect.Kind.Param) count++;
                        var given = new List<OleDbParameter>();
                        foreach (OleDbParameter p in Parameters) given.Add(p);
                        for (int i = 0; i < given.Count; i++)
                            if (count == 0 || (i >= parameter && i < parameter + count))
                                cmd.Parameters.AddWithValue(given[i].ParameterName, given[i].Value ?? DBNull.Value);
                        parameter += count;
                        execute(cmd);
                    }
                }
            }
            catch (MySqlException ex) when (ex.ErrorCode == MySqlErrorCode.NoSuchTable)
            {
                // A missing table surfaces as a plain Exception with a rewritten message, where
                // the real provider throws OleDbException; other MariaDB errors come through as
                // MySqlException.
                throw new Exception(MariaDbDialect.InvalidObjectName(CommandText, ex.Message), ex);
            }
        }

        /// <summary>
        /// Disposing the command does nothing here; each MySqlCommand it creates is already
        /// disposed inside Run.
        /// </summary>
        public void Dispose() { }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        readonly DataTableReader rows;

        internal OleDbDataReader(DataSet data)
        {
            if (data.Tables.Count == 0) data.Tables.Add(new DataTable());
            var tables = new DataTable[data.Tables.Count];
            data.Tables.CopyTo(tables, 0);
            rows = new DataTableReader(tables);
        }

        public bool HasRows { get { return rows.HasRows; } }

        public object this[string name] { get { return rows[name]; } }

        public bool Read() { return rows.Read(); }

        public void Close() { rows.Close(); }

        public void Dispose() { rows.Dispose(); }
    }

    public sealed class OleDbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataTable dataTable) { return SelectCommand.Fill(dataTable); }

        public int Fill(DataSet dataSet) { return SelectCommand.Fill(dataSet); }

    }
}
