using System;
using System.Data;
using System.IO;
using System.Linq;
using MySqlConnector;

namespace eTimeMate.Tests
{
    /// <summary>
    /// The tests' own reads and writes, behind the program's back, on the MariaDB that
    /// DatabaseSettings.txt names (line 3 host,port; 4 database; 6 user; 7 password), with the
    /// values as ? parameters bound by position.
    /// </summary>
    static class TestDb
    {
        public static readonly string[] Settings = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DatabaseSettings.txt")).Select(l => l.Trim()).ToArray();
        public static readonly string Database = Settings[3];
        // The second database, which the parallel export and the door controllers' logs point at.
        public static readonly string Parallel = Database + "_parallel";

        public static string ConnectionString(string database = null)
        {
            string[] hostPort = Settings[2].Split(',');
            return new MySqlConnectionStringBuilder { Server = hostPort[0], Port = hostPort.Length > 1 ? uint.Parse(hostPort[1]) : 3306, Database = database ?? Database,
                UserID = Settings[5], Password = Settings[6], ConvertZeroDateTime = true }.ConnectionString;
        }

        public static MySqlConnection Open(string database = null)
        {
            var connection = new MySqlConnection(ConnectionString(database));
            connection.Open();
            return connection;
        }

        static T With<T>(string database, string sql, object[] values, Func<MySqlCommand, T> run)
        {
            using (MySqlConnection connection = Open(database))
            using (var command = new MySqlCommand(sql, connection))
            {
                foreach (object value in values) command.Parameters.Add(new MySqlParameter { Value = value ?? DBNull.Value });
                return run(command);
            }
        }

        public static int Run(string sql, params object[] values) { return With(null, sql, values, c => c.ExecuteNonQuery()); }

        // The same in another database of the server, e.g. Parallel.
        public static int RunIn(string database, string sql, params object[] values) { return With(database, sql, values, c => c.ExecuteNonQuery()); }

        // The first value of the first row; null for no row and for NULL.
        public static object Scalar(string sql, params object[] values)
        {
            object result = With(null, sql, values, c => c.ExecuteScalar());
            return result == DBNull.Value ? null : result;
        }

        // The number a count(*) query gives.
        public static long Count(string sql, params object[] values) { return Convert.ToInt64(Scalar(sql, values)); }

        public static DataTable Table(string sql, params object[] values) { return TableIn(null, sql, values); }

        public static DataTable TableIn(string database, string sql, params object[] values)
        {
            return With(database, sql, values, c =>
            {
                var table = new DataTable();
                using (MySqlDataReader reader = c.ExecuteReader()) table.Load(reader);
                return table;
            });
        }

        // Each row as its values joined by spaces (NULL as empty), for comparing whole rows.
        public static string[] Lines(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Select(v => Convert.ToString(v)))).ToArray();
        }

        // Runs an insert and returns the id it made.
        public static int Insert(string sql, params object[] values) { return Convert.ToInt32(Scalar(sql + "; SELECT LAST_INSERT_ID()", values)); }

        // A suffix that makes one test's names and codes unique.
        public static string Unique() { return Guid.NewGuid().ToString("N").Substring(0, 8); }

        // Keeps the rows of a settings table as they are and puts them back when disposed.
        public static IDisposable Keep(string table, string where = "1=1")
        {
            DataTable rows = Table("select * from " + table + " where " + where);
            return new Restore(() =>
            {
                Run("delete from " + table + " where " + where);
                string cols = string.Join(",", rows.Columns.Cast<DataColumn>().Select(col => "`" + col.ColumnName + "`"));
                string marks = string.Join(",", rows.Columns.Cast<DataColumn>().Select(col => "?"));
                foreach (DataRow r in rows.Rows) Run("insert into " + table + "(" + cols + ") values(" + marks + ")", r.ItemArray);
            });
        }

        sealed class Restore : IDisposable
        {
            readonly Action action;
            public Restore(Action action) { this.action = action; }
            public void Dispose() { action(); }
        }
    }
}
