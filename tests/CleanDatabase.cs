using System;
using System.Configuration;
using System.Data;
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
            foreach (string database in new[] { TestDb.Database, TestDb.Parallel })
                foreach (DataRow table in TestDb.Table("select table_name from information_schema.tables where table_schema=?", database).Rows)
                    TestDb.Run("drop table `" + database + "`.`" + table[0] + "`");
            using (MySqlConnection connection = TestDb.Open())
                new MySqlCommand(File.ReadAllText(SchemaFile()), connection) { CommandTimeout = 300 }.ExecuteNonQuery();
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
