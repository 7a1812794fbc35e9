// Stand-in for SqlConnection and SqlBulkCopy of System.Data.SqlClient (Microsoft's data provider
// for SQL Server), compiled as source into each assembly that uses them, together with
// stubs/OleDb (whose MariaDbDialect reads the connection string). Only the members the code calls:
// the connection hands on to MariaDB through MySqlConnector, and the bulk copy writes the rows of a
// DataTable with one parameterised INSERT per row inside a transaction.
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : IDisposable
    {
        internal readonly MySqlConnection Inner;

        public SqlConnection(string connectionString)
        {
            Inner = new MySqlConnection(MariaDbDialect.ToMySqlConnectionString(connectionString, out _));
        }

        public ConnectionState State { get { return Inner.State; } }

        public void Open()
        {
            Inner.Open();
            MariaDbDialect.SetSessionMode(Inner);
        }

        public void Close() { Inner.Close(); }

        public void Dispose() { Inner.Dispose(); }
    }

    public sealed class SqlBulkCopyColumnMappingCollection
    {
        internal readonly List<KeyValuePair<string, string>> Items = new List<KeyValuePair<string, string>>();

        public void Add(string sourceColumn, string destinationColumn)
        {
            Items.Add(new KeyValuePair<string, string>(sourceColumn, destinationColumn));
        }
    }

    public sealed class SqlBulkCopy
    {
        readonly SqlConnection connection;

        public SqlBulkCopy(SqlConnection connection) { this.connection = connection; }

        public string DestinationTableName { get; set; }

        public SqlBulkCopyColumnMappingCollection ColumnMappings { get; } = new SqlBulkCopyColumnMappingCollection();

        public void WriteToServer(DataTable table)
        {
            var mappings = new List<KeyValuePair<string, string>>(ColumnMappings.Items);
            if (mappings.Count == 0)
                foreach (DataColumn column in table.Columns)
                    mappings.Add(new KeyValuePair<string, string>(column.ColumnName, column.ColumnName));
            var names = new StringBuilder();
            var marks = new StringBuilder();
            foreach (var mapping in mappings)
            {
                names.Append(names.Length == 0 ? "" : ",").Append(mapping.Value);
                marks.Append(marks.Length == 0 ? "?" : ",?");
            }
            string destination = DestinationTableName.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase) ? DestinationTableName.Substring(4) : DestinationTableName;
            using (MySqlTransaction transaction = connection.Inner.BeginTransaction())
            {
                using (var cmd = new MySqlCommand("INSERT INTO " + destination + " (" + names + ") VALUES (" + marks + ")", connection.Inner, transaction))
                    foreach (DataRow row in table.Rows)
                    {
                        cmd.Parameters.Clear();
                        foreach (var mapping in mappings)
                            cmd.Parameters.AddWithValue(mapping.Value, row[mapping.Key]);
                        cmd.ExecuteNonQuery();
                    }
                transaction.Commit();
            }
        }
    }
}
