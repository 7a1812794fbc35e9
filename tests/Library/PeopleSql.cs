using System;
using System.Data;
using System.IO;
using MySqlConnector;

namespace eTimeMate.Tests.Library
{
    // Reads and writes rows behind the library's back, on the database DatabaseSettings.txt names.
    static class PeopleSql
    {
        static string ConnectionString()
        {
            string[] s = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt");
            string[] hostPort = s[2].Trim().Split(',');
            return "Server=" + hostPort[0] + ";Port=" + (hostPort.Length > 1 ? hostPort[1] : "3306") + ";Database=" + s[3].Trim()
                + ";User ID=" + s[5].Trim() + ";Password=" + s[6].Trim();
        }

        static MySqlCommand Command(MySqlConnection cn, string sql, object[] values)
        {
            MySqlCommand cmd = new MySqlCommand(sql, cn);
            foreach (object v in values) cmd.Parameters.Add(new MySqlParameter { Value = v });
            return cmd;
        }

        public static DataTable Table(string sql, params object[] values)
        {
            using (MySqlConnection cn = new MySqlConnection(ConnectionString()))
            {
                cn.Open();
                DataTable dt = new DataTable();
                using (MySqlDataReader dr = Command(cn, sql, values).ExecuteReader()) dt.Load(dr);
                return dt;
            }
        }

        public static object Scalar(string sql, params object[] values)
        {
            DataTable dt = Table(sql, values);
            return dt.Rows.Count == 0 ? null : dt.Rows[0][0];
        }

        public static int Execute(string sql, params object[] values)
        {
            using (MySqlConnection cn = new MySqlConnection(ConnectionString()))
            {
                cn.Open();
                return Command(cn, sql, values).ExecuteNonQuery();
            }
        }

        public static string Suffix() { return Guid.NewGuid().ToString("N").Substring(0, 8); }
    }
}
