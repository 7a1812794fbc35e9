using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using MySqlConnector;

namespace eTimeMate.Tests
{
    /// <summary>
    /// Gives each test class that takes it (IClassFixture&lt;CleanDatabase&gt;) the database as
    /// db/schema.sql makes it: every table of the database that DatabaseSettings.txt names, and of
    /// its second database &lt;name&gt;_parallel, is dropped, then the schema and its seed rows are
    /// loaded again. The program's jobs read every row of a table (all devices, all employees), so a
    /// class must not see the rows another class made. The library's open connection stays usable.
    /// It also gives back the test process's own App.config settings, which the service reads: once
    /// a test has made an HttpContext, Mono reads settings from a web configuration instead (and
    /// fails outside a web host).
    /// </summary>
    public class CleanDatabase
    {
        static readonly FieldInfo ConfigSystemField = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
        static readonly object AppConfigSystem = ConfigurationManager.AppSettings == null ? null : ConfigSystemField.GetValue(null);

        public CleanDatabase()
        {
            ConfigSystemField.SetValue(null, AppConfigSystem);
            string[] s = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DatabaseSettings.txt"));
            string[] hostPort = s[2].Split(',');
            var connectionString = new MySqlConnectionStringBuilder { Server = hostPort[0], Port = uint.Parse(hostPort[1]), UserID = s[5], Password = s[6], AllowUserVariables = true };
            using (var connection = new MySqlConnection(connectionString.ConnectionString))
            {
                connection.Open();
                foreach (string database in new[] { s[3], s[3] + "_parallel" })
                {
                    var tables = new List<string>();
                    using (var command = new MySqlCommand("select table_name from information_schema.tables where table_schema=@db", connection))
                    {
                        command.Parameters.AddWithValue("@db", database);
                        using (var reader = command.ExecuteReader())
                            while (reader.Read()) tables.Add(reader.GetString(0));
                    }
                    foreach (string table in tables)
                        new MySqlCommand("drop table `" + database + "`.`" + table + "`", connection).ExecuteNonQuery();
                }
                connection.ChangeDatabase(s[3]);
                new MySqlCommand(File.ReadAllText(SchemaFile()), connection) { CommandTimeout = 300 }.ExecuteNonQuery();
            }
        }

        // db/schema.sql of the checkout the tests were built in.
        static string SchemaFile()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, "db", "schema.sql");
                if (File.Exists(path)) return path;
            }
            throw new FileNotFoundException("db/schema.sql not found above " + AppDomain.CurrentDomain.BaseDirectory);
        }
    }
}
