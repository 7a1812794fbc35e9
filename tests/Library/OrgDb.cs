namespace eTimeMate.Tests.Library
{
    // Seeds the organisation rows the masters, shifts and page tests share.
    static class OrgDb
    {
        // A working employee "Emp<u>" coded "E<u>", in the given company, category and department.
        public static int Employee(string u, int companyId, int categoryId, int departmentId)
        {
            return TestDb.Insert("INSERT INTO Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, CompanyId, CategoryId, DepartmentId, RecordStatus, Status) VALUES(?, ?, ?, ?, ?, ?, 1, 'Working')",
                "Emp" + u, "E" + u, u, companyId, categoryId, departmentId);
        }
    }
}
