using System.Data;

namespace eTimeMate.Tests.Web
{
    /// <summary>Makes and reads the rows behind the pages: the names that page tests call, kept; the work is TestDb's.</summary>
    static class SiteDb
    {
        /// <summary>A suffix that makes one test's names and codes unique.</summary>
        public static string Unique() { return TestDb.Unique(); }

        public static DataTable Table(string sql, params object[] values) { return TestDb.Table(sql, values); }

        public static object Scalar(string sql, params object[] values) { return TestDb.Scalar(sql, values); }

        /// <summary>Runs an insert and returns the id it made.</summary>
        public static int Insert(string sql, params object[] values) { return TestDb.Insert(sql, values); }
    }
}
