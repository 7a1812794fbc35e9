using System;
using System.Data;
using System.IO;
using System.Linq;
using MySqlConnector;

namespace eTimeMate.Tests.Library
{
    // Test-side reads and writes on the MariaDB named by DatabaseSettings.txt, values as `?` parameters.
    static class SettingsDevicesSql
    {
        public static string Database = "";

        public static MySqlConnection Open(string database = null)
        {
            string[] s = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DatabaseSettings.txt"));
            string[] hostPort = s[2].Split(',');
            Database = s[3];
            var c = new MySqlConnection(new MySqlConnectionStringBuilder { Server = hostPort[0], Port = uint.Parse(hostPort[1]),
                Database = database ?? s[3], UserID = s[5], Password = s[6], ConvertZeroDateTime = true }.ConnectionString);
            c.Open();
            return c;
        }

        public static DataTable Table(string sql, params object[] values)
        {
            using (MySqlConnection c = Open())
            using (var cmd = Command(c, sql, values))
            {
                var t = new DataTable();
                new MySqlDataAdapter(cmd).Fill(t);
                return t;
            }
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (MySqlConnection c = Open())
            using (var cmd = Command(c, sql, values)) return cmd.ExecuteScalar();
        }

        public static int Exec(string sql, params object[] values)
        {
            using (MySqlConnection c = Open())
            using (var cmd = Command(c, sql, values)) return cmd.ExecuteNonQuery();
        }

        static MySqlCommand Command(MySqlConnection c, string sql, object[] values)
        {
            var cmd = new MySqlCommand(sql, c);
            foreach (object v in values) cmd.Parameters.AddWithValue("", v ?? DBNull.Value);
            return cmd;
        }

        // Keeps the rows of a settings table as they are and puts them back when disposed.
        public static IDisposable Keep(string table, string where = "1=1")
        {
            DataTable rows = Table("select * from " + table + " where " + where);
            return new Restore(() =>
            {
                Exec("delete from " + table + " where " + where);
                string cols = string.Join(",", rows.Columns.Cast<DataColumn>().Select(col => "`" + col.ColumnName + "`"));
                string marks = string.Join(",", rows.Columns.Cast<DataColumn>().Select(col => "?"));
                foreach (DataRow r in rows.Rows) Exec("insert into " + table + "(" + cols + ") values(" + marks + ")", r.ItemArray);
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
