using System;
using System.Data;
using System.IO;
using MySqlConnector;

namespace eTimeMate.Tests.Web
{
    /// <summary>Makes and reads the rows behind the pages, on the database DatabaseSettings.txt names, with the values as parameters.</summary>
    static class SiteDb
    {
        static readonly string ConnectionString = Build();

        static string Build()
        {
            string[] s = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DatabaseSettings.txt"));
            string[] hostPort = s[2].Trim().Split(',');
            return "Server=" + hostPort[0] + ";Port=" + (hostPort.Length > 1 ? hostPort[1] : "3306") + ";Database=" + s[3].Trim()
                + ";User ID=" + s[5].Trim() + ";Password=" + s[6].Trim() + ";AllowUserVariables=true";
        }

        /// <summary>A suffix that makes one test's names and codes unique.</summary>
        public static string Unique() { return Guid.NewGuid().ToString("N").Substring(0, 8); }

        static T Run<T>(string sql, object[] values, Func<MySqlCommand, T> run)
        {
            using (var connection = new MySqlConnection(ConnectionString))
            using (var command = new MySqlCommand(sql, connection))
            {
                connection.Open();
                foreach (object value in values) command.Parameters.Add(new MySqlParameter { Value = value });
                return run(command);
            }
        }

        public static DataTable Table(string sql, params object[] values)
        {
            return Run(sql, values, command =>
            {
                var table = new DataTable();
                using (MySqlDataReader reader = command.ExecuteReader()) table.Load(reader);
                return table;
            });
        }

        public static object Scalar(string sql, params object[] values)
        {
            return Run(sql, values, command => command.ExecuteScalar());
        }

        /// <summary>Runs an insert and returns the id it made.</summary>
        public static int Insert(string sql, params object[] values)
        {
            return Convert.ToInt32(Scalar(sql + "; SELECT LAST_INSERT_ID()", values));
        }
    }
}
