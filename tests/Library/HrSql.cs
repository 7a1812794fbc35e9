using System;
using System.IO;
using MySqlConnector;

namespace eTimeMate.Tests.Library
{
    // Sets up and reads rows for the licence, leave and recruitment tests in the database named by
    // DatabaseSettings.txt, with ? parameters bound by position.
    static class HrSql
    {
        static string ConnectionString()
        {
            string[] s = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt");
            string[] hostPort = s[2].Split(',');
            return new MySqlConnectionStringBuilder { Server = hostPort[0], Port = uint.Parse(hostPort[1]), Database = s[3], UserID = s[5], Password = s[6], AllowUserVariables = true }.ConnectionString;
        }

        static T With<T>(string sql, object[] args, Func<MySqlCommand, T> run)
        {
            using (var con = new MySqlConnection(ConnectionString()))
            using (var cmd = new MySqlCommand(sql, con))
            {
                con.Open();
                foreach (object a in args) cmd.Parameters.Add(new MySqlParameter { Value = a });
                return run(cmd);
            }
        }

        public static object Scalar(string sql, params object[] args) { return With(sql, args, c => c.ExecuteScalar()); }

        public static long Count(string sql, params object[] args) { return Convert.ToInt64(Scalar(sql, args)); }

        public static int Run(string sql, params object[] args) { return With(sql, args, c => c.ExecuteNonQuery()); }

        public static string Suffix() { return Guid.NewGuid().ToString("N").Substring(0, 8); }
    }
}
