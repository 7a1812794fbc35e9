using System;
using System.IO;
using MySqlConnector;

namespace eTimeMate.Tests.Library
{
    // Reads and seeds the MariaDB that DatabaseSettings.txt names, with the values as parameters.
    static class OrgDb
    {
        static readonly string ConnectionString = Build();

        static string Build()
        {
            string[] s = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DatabaseSettings.txt"));
            string[] hostPort = s[2].Split(',');
            return "Server=" + hostPort[0] + ";Port=" + (hostPort.Length > 1 ? hostPort[1] : "3306") + ";Database=" + s[3]
                + ";User ID=" + s[5] + ";Password=" + s[6] + ";AllowUserVariables=true";
        }

        // A suffix that makes names and codes of one test unique.
        public static string Unique() { return Guid.NewGuid().ToString("N").Substring(0, 8); }

        public static object Scalar(string sql, params object[] values)
        {
            using (MySqlConnection connection = new MySqlConnection(ConnectionString))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                connection.Open();
                foreach (object value in values) command.Parameters.AddWithValue("", value);
                object result = command.ExecuteScalar();
                return result == DBNull.Value ? null : result;
            }
        }

        // Runs an insert and returns the id it made.
        public static int Insert(string sql, params object[] values)
        {
            return Convert.ToInt32(Scalar(sql + "; SELECT LAST_INSERT_ID()", values));
        }

        // A working employee "Emp<u>" coded "E<u>", in the given company, category and department.
        public static int Employee(string u, int companyId, int categoryId, int departmentId)
        {
            return Insert("INSERT INTO Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, CompanyId, CategoryId, DepartmentId, RecordStatus, Status) VALUES(?, ?, ?, ?, ?, ?, 1, 'Working')",
                "Emp" + u, "E" + u, u, companyId, categoryId, departmentId);
        }
    }
}
