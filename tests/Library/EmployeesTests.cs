/*
 * Runs the employee library against a real database and checks the results through the library's
 * own readers and through direct SQL via TestDb. Each test takes a suffix from TestDb.Unique(),
 * builds its own company, department and category rows with it, and adds employees whose codes
 * carry that suffix. The helpers Org, Employee, Import, Staff, IdOf and Line build inputs and find
 * rows again by those codes. Tests that change the shared MasterSettings row reset the changed
 * columns in a finally block so later tests do not see the flags.
 */
using System;
using System.Collections;
using System.Data;
using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Library
{
    /// <summary>
    /// xUnit creates one CleanDatabase before the first test of this class and shares that instance
    /// with every test here.
    /// </summary>
    public class EmployeesTests : IClassFixture<CleanDatabase>
    {
        // A company, department and category of this test's own, by short name "X" + suffix.
        static int[] Org(string s)
        {
            // The order is fixed: index 0 is the company id, 1 the department id and 2 the
            // category id. Employee, Staff and the tests all read them in that order. Both
            // weekly-off flags start at 0, and one test later sets them on this category.
            return new[] {
                TestDb.Insert("insert into Companies(CompanySName,CompanyFName,RecordStatus) values(?,?,1)", "Co" + s, "Company " + s),
                TestDb.Insert("insert into Departments(DepartmentSName,DepartmentFName,RecordStatus) values(?,?,1)", "Dep" + s, "Department " + s),
                TestDb.Insert("insert into Categories(CategorySName,CategoryName,IsWeeklyOff1,IsWeeklyOff2,RecordStatus) values(?,?,0,0,1)", "Cat" + s, "Category " + s) };
        }

        /// <summary>
        /// Builds the full hashtable that AddorEditEmployee and validateEmployee read. Tests pass
        /// id 0 with an empty where text to add an employee, and the real id with an "EmployeeId="
        /// clause to edit one. The device code is set equal to the employee code, and the duplicate
        /// device code check in the validation test relies on that. Callers change single keys
        /// afterwards so that only one rule is under test.
        /// </summary>
        static Hashtable Employee(int id, string code, string name, int[] org)
        {
            Hashtable h = new Hashtable();
            h["EmployeeId"] = id; h["EmployeeCode"] = code; h["EmployeeName"] = name; h["EmployeeCodeInDevice"] = code;
            h["CompanyId"] = org[0]; h["DepartmentId"] = org[1]; h["CategoryId"] = org[2];
            h["Designation"] = "Clerk"; h["Location"] = "Pune"; h["Grade"] = "G1"; h["Team"] = "T1"; h["EmployementType"] = "Permanent";
            // DOC is six months after DOJ, so the DOC-before-DOJ rule passes unless a test
            // overrides DOC. DOR is far in the future, which keeps a "Working" employee clear of
            // the resignation rule.
            h["Gender"] = "Male"; h["DOJ"] = "2025-04-01"; h["DOC"] = "2025-10-01"; h["DOR"] = "3000-01-01"; h["DOB"] = "1990-05-06";
            h["Status"] = "Working"; h["LoginName"] = ""; h["UIDNo"] = ""; h["LeaveCreditFromDate"] = "3000-01-01";
            h["RecordStatus"] = 1; h["ShiftType"] = "Single Shift in a Day";
            return h;
        }

        /// <summary>
        /// Finds the employee by code alone, with no RecordStatus filter. It relies on the suffixed
        /// codes being different in each test.
        /// </summary>
        static int IdOf(string code)
        {
            return Convert.ToInt32(TestDb.Scalar("select EmployeeId from Employees where EmployeeCode=?", code));
        }

        [Fact]
        public void EmployeesAreAddedEditedReadAndDeletedWithAuditAndHistory()
        {
            // Every code below is a letter plus s, so rows from this test can be found again by
            // code.
            string s = TestDb.Unique();
            int[] org = Org(s);
            EmployeeManagement em = new EmployeeManagement();
            // Adding returns a message string rather than throwing. The next line checks the same
            // contract for a second employee.
            Assert.Equal("Employee Added Successfully.", em.AddorEditEmployee(Employee(0, "A" + s, "Asha", org), "", ""));
            Assert.Equal("Employee Added Successfully.", em.AddorEditEmployee(Employee(0, "B" + s, "Bala", org), "", ""));
            // Reusing an existing code is refused with a message, even though the name differs. No
            // second row is written, so IdOf still finds a single employee.
            Assert.Equal("Employee Code is already exists", em.AddorEditEmployee(Employee(0, "A" + s, "Again", org), "", ""));
            int a = IdOf("A" + s);
            Assert.True(em.IsEmployeeCodeExists("B" + s));
            Assert.False(em.IsEmployeeCodeExists("C" + s));

            // The apostrophe in the name checks that both the update and the history text keep
            // quoted characters intact.
            Hashtable edit = Employee(a, "A" + s, "Asha O'Connor", org);
            edit["Designation"] = "Officer";
            // An edit passes the where clause and the employee's current code as the last two
            // arguments.
            Assert.Equal("Employee Updated Successfully.", em.AddorEditEmployee(edit, "EmployeeId=" + a, "A" + s));
            Employee read = em.GetEmployeeDetails(a);
            Assert.Equal("Asha O'Connor", read.EmployeeName);
            Assert.Equal("Officer", read.Designation);
            // DOC is read back as a "yyyy-MM-dd" string, so Employee keeps dates as text.
            Assert.Equal("2025-10-01", read.DOC);
            Assert.Equal(org[0], read.CompanyId);
            Assert.Equal("Asha O'Connor", em.GetEmployeeDetailsByEmployeeCode("A" + s).EmployeeName);
            Assert.Equal("Co" + s, em.GetEmployeeDetailWithCompanyDepartment(a).CompanySName);
            // The joined reader returns names from Categories and Departments next to the
            // employee's own Team value.
            EmployeeAllDetails joined = em.GetEmployeeInnerJoinDetailsByEmployeeId(a);
            Assert.Equal(new object[] { "T1", "Cat" + s, "Dep" + s }, new object[] { joined.Team, joined.CategorySName, joined.DepartmentSName });
            // The test expects exactly two audit rows for this employee, one from the add and one
            // from the edit.
            Assert.Equal(2L, TestDb.Scalar("select count(*) from EmployeesAudit where EmployeeId=?", a));
            // The history text is expected to hold "EmployeeName -" followed by the new name.
            Assert.Contains("EmployeeName -Asha O'Connor", (string)TestDb.Scalar("select EmployeeDetails from EmployeeHistory where EmployeeId=?", a));

            // Only the keys given here are written. The test then reads FatherName back while the
            // earlier fields stay in place.
            Hashtable other = new Hashtable { { "EmployeeId", a }, { "FatherName", "Ravi" }, { "BloodGroup", "O+" } };
            em.UpdateEmployeeOtherDetails(other, "EmployeeId=" + a);
            Assert.Equal("Ravi", em.GetEmployeeDetails(a).FatherName);

            // Deletion is soft. The row stays with RecordStatus 0 and its code gains a "Del_"
            // prefix, which frees the original code, so IsEmployeeCodeExists turns false for it
            // and stays true for the other employee.
            Assert.Equal("Employee Deleted Successfully.", em.DeleteEmployee(a, "A" + s));
            Assert.False(em.IsEmployeeCodeExists("A" + s));
            Assert.Equal("Del_A" + s, TestDb.Scalar("select EmployeeCode from Employees where EmployeeId=? and RecordStatus=0", a));
            Assert.True(em.IsEmployeeCodeExists("B" + s));
        }

        [Fact]
        public void EmployeeValidationRefusesBadInput()
        {
            string s = TestDb.Unique();
            int[] org = Org(s);
            EmployeeManagement em = new EmployeeManagement();
            // A name of a single space counts as empty. Each later case starts again from a fresh
            // Employee hashtable, so only one rule fails at a time.
            Hashtable h = Employee(0, "V" + s, " ", org);
            Assert.Equal("Please enter the Employee Name.", em.validateEmployee(h));
            // DOC is set one month before DOJ, which breaks the ordering rule.
            h = Employee(0, "V" + s, "Vani", org); h["DOC"] = "2025-03-01";
            Assert.Equal("Date of Confirmation should be greater than or equal to Date of Joining.", em.validateEmployee(h));
            // A "Resigned" status needs a DOR before today. Five days ahead is refused.
            h = Employee(0, "V" + s, "Vani", org); h["Status"] = "Resigned"; h["DOR"] = DateTime.Now.AddDays(5).ToString("yyyy-MM-dd");
            Assert.Equal("If status is resigned then Employee DOR should be less than Current Date", em.validateEmployee(h));
            // Seventeen digits are refused. The limit in the message is sixteen.
            h = Employee(0, "V" + s, "Vani", org); h["UIDNo"] = "12345678901234567";
            Assert.Equal("UID No Should not be more than 16 digit.", em.validateEmployee(h));
            // Stores an employee whose device code is "V" + s. The next hashtable reuses that
            // value as its device code under a new employee code, so only the device code check
            // can fail.
            em.AddorEditEmployee(Employee(0, "V" + s, "Vani", org), "", "");
            h = Employee(0, "W" + s, "Wasim", org); h["EmployeeCodeInDevice"] = "V" + s;
            Assert.Equal("Device Code is already exists", em.validateEmployee(h));
        }

        [Fact]
        public void GenerateNewCodeFollowsTheCompanyPrefixAndLength()
        {
            string s = TestDb.Unique();
            int[] org = Org(s);
            // Turns on automatic codes for this company with EmpCodePrefix 'E', pad character '0'
            // and Length 5.
            TestDb.Run("update Companies set IsAutoGenerateEmpCode=1,EmpCodePrefix='E',Prefix='0',Length=5 where CompanyId=?", org[0]);
            EmployeeManagement em = new EmployeeManagement();
            // StringCode and NumericCode are passed apart from EmployeeCode. GenerateNewCode
            // builds on these stored parts.
            Hashtable h = Employee(0, "E41" + s, "Esha", org); h["StringCode"] = "E"; h["NumericCode"] = 41;
            em.AddorEditEmployee(h, "", "");
            h = Employee(0, "E7" + s, "Emil", org); h["StringCode"] = "E"; h["NumericCode"] = 7;
            em.AddorEditEmployee(h, "", "");
            // The highest NumericCode for the company is 41, so the next number is 42. It is
            // padded with '0' to five digits after the 'E', giving "E00042". The smaller value 7
            // has no effect.
            Assert.Equal("E00042", em.GenerateNewCode(org[0]));
            // A fresh company without the auto-generate setting yields an empty string.
            Assert.Equal("", em.GenerateNewCode(Org(s + "n")[0]));
            int[] empty = Org(s + "e");
            TestDb.Run("update Companies set IsAutoGenerateEmpCode=1,EmpCodePrefix='E',Prefix='0',Length=5 where CompanyId=?", empty[0]);
            // With no employees, the expected value is "000E1": the number starts at 1, and the
            // '0' padding goes ahead of "E1" to make five characters in all.
            Assert.Equal("000E1", em.GenerateNewCode(empty[0]));
        }

        /// <summary>
        /// Import rows name the company, department, category, holiday group and shift group by
        /// text rather than by id. This test inserts none of those rows itself.
        /// </summary>
        static Hashtable Import(string code, string name, string s)
        {
            Hashtable h = new Hashtable();
            h["EmployeeCode"] = code; h["EmployeeName"] = name; h["EmployeeCodeInDevice"] = code;
            h["Company"] = "ICo" + s; h["Department"] = "IDep" + s; h["Category"] = "ICat" + s; h["Location"] = "Nashik"; h["Designation"] = "Fitter";
            h["Grade"] = "G2"; h["Team"] = "Night"; h["EmployementType"] = "Contract"; h["Gender"] = "Female"; h["Status"] = "Working";
            h["DOJ"] = "2025-01-10"; h["DOC"] = "2025-07-10"; h["DOR"] = "3000-01-01"; h["DOB"] = "1992-02-03";
            // PANNo is built from the code, so each imported employee has a value that can be told
            // apart.
            h["LoginName"] = ""; h["UIDNo"] = ""; h["PANNo"] = "PAN" + code; h["VoterIdNo"] = ""; h["CardNumber"] = "";
            h["HolidayGroupCode"] = "HG" + s; h["ShiftGroupCode"] = "SG" + s; h["ReportingManagerList"] = "";
            return h;
        }

        /// <summary>
        /// Returns the first line of the CSV text that starts with start, with any trailing '\r'
        /// removed so CRLF output compares equal. It returns null when no line matches.
        /// </summary>
        static string Line(string csv, string start)
        {
            foreach (string line in csv.Split('\n'))
                if (line.StartsWith(start)) return line.TrimEnd('\r');
            return null;
        }

        [Fact]
        public void EmployeesAndOtherDetailsAreImportedAndExported()
        {
            string s = TestDb.Unique();
            EmployeeManagement em = new EmployeeManagement();
            // The empty second argument mirrors the where text used by AddorEditEmployee.
            em.ImportEmployee(Import("M" + s, "Meera", s), "");
            // N lists M as its reporting manager by code. M must be imported first so that its
            // code can be found.
            Hashtable n = Import("N" + s, "Nitin", s); n["CardNumber"] = "778899"; n["ReportingManagerList"] = "M" + s;
            em.ImportEmployee(n, "");
            // A code of a single space makes the row be skipped. The count of rows named "Nobody"
            // is expected to stay at 0.
            Hashtable blank = Import(" ", "Nobody", s);
            em.ImportEmployee(blank, "");
            Assert.Equal(0L, TestDb.Scalar("select count(*) from Employees where EmployeeName='Nobody'"));
            int m = IdOf("M" + s), nId = IdOf("N" + s);
            Employee read = em.GetEmployeeDetails(nId);
            Assert.Equal(new object[] { "Nitin", "Female", "Fitter", "2025-07-10", "PANN" + s }, new object[] { read.EmployeeName, read.Gender, read.Designation, read.DOC, read.PANNo });
            // The company name comes back as given in the import, even though no Companies row was
            // inserted here beforehand.
            Assert.Equal("ICo" + s, em.GetEmployeeDetailWithCompanyDepartment(nId).CompanySName);
            // getRFID returns the CardNumber given at import.
            Assert.Equal("778899", em.getRFID("N" + s));
            // The manager code in ReportingManagerList is stored as M's id, and
            // GetEmployeeReportingManager2 returns that id as text.
            Assert.Equal(m.ToString(), em.GetEmployeeReportingManager2(nId.ToString()));

            // Importing an existing code updates that row. The id stays the same, while the name
            // and company change.
            Hashtable again = Import("M" + s, "Meera Iyer", s); again["Company"] = "ICo2" + s;
            em.ImportEmployee(again, "");
            Assert.Equal(m, IdOf("M" + s));
            Assert.Equal("Meera Iyer", em.GetEmployeeDetails(m).EmployeeName);
            Assert.Equal("ICo2" + s, em.GetEmployeeDetailWithCompanyDepartment(m).CompanySName);

            // Returns true when the code matches an employee.
            Assert.True(em.ImportEmployeeOtherDetails(new Hashtable { { "EmployeeCode", "M" + s }, { "FatherName", "Kiran" }, { "ContactNo", "98450" } }));
            // The _SpecialCharacter variant keeps the apostrophe in the stored MotherName.
            Assert.True(em.ImportEmployeeOtherDetails_SpecialCharacter(new Hashtable { { "EmployeeCode", "N" + s }, { "MotherName", "D'Souza" } }));
            // Returns false for a code with no employee.
            Assert.False(em.ImportEmployeeOtherDetails(new Hashtable { { "EmployeeCode", "X" + s }, { "FatherName", "None" } }));
            Assert.Equal("D'Souza", em.GetEmployeeDetails(nId).MotherName);

            string details = em.ExportEmployeeDetails();
            // The header's first columns fix the order that the expected row below depends on.
            Assert.StartsWith("EmployeeCode,EmployeeName,DeviceCode,Company", details);
            // Fields follow the header order. Blank imported values come out empty, and one comes
            // out as a single space. The reporting manager code ends with ';', and two empty
            // trailing fields follow.
            Assert.Equal("N" + s + ",Nitin,N" + s + ",ICo" + s + ",IDep" + s + ",Nashik,Fitter,G2,Night,ICat" + s + ",Contract,Female,2025-01-10,2025-07-10,1992-02-03,, ,778899,,PANN" + s + ",,Working,3000-01-01,HG" + s + ",SG" + s + ",M" + s + ";,,",
                Line(details, "N" + s + ","));
            // Only the leading columns are compared, since more columns follow ContactNo.
            Assert.Equal("M" + s + ",Kiran,,,,98450,", Line(em.ExportEmployeeOtherDetails(), "M" + s + ",").Substring(0, ("M" + s + ",Kiran,,,,98450,").Length));
            // Filters the returned DataTable by EmployeeCode with DataTable.Select and takes the
            // first match.
            DataRow other = em.ExportEmployeeOtherDetailsDatatable().Select("EmployeeCode='N" + s + "'")[0];
            Assert.Equal("D'Souza", other["MotherName"]);
            // Each manager's code and name are listed with a trailing ';'. The name comes after
            // the re-import, so it is "Meera Iyer".
            Assert.Equal("N" + s + ",Nitin,M" + s + ";,Meera Iyer;", Line(em.ExportEmployeeReportingManagerDetails(), "N" + s + ","));
        }

        // Adds employees with codes prefix + suffix through the library and returns their ids.
        static int[] Staff(string s, int[] org, params string[] prefixes)
        {
            // Adds each employee through the library and checks for the success message. It
            // returns the ids in the same order as prefixes, so id[i] belongs to prefixes[i] + s.
            EmployeeManagement em = new EmployeeManagement();
            int[] ids = new int[prefixes.Length];
            for (int i = 0; i < prefixes.Length; i++)
            {
                Assert.Equal("Employee Added Successfully.", em.AddorEditEmployee(Employee(0, prefixes[i] + s, "Name " + prefixes[i], org), "", ""));
                ids[i] = IdOf(prefixes[i] + s);
            }
            return ids;
        }

        [Fact]
        public void ReportingManagersAreImportedListedAndRemoved()
        {
            string s = TestDb.Unique();
            int[] org = Org(s);
            int[] id = Staff(s, org, "R1", "R2", "R3", "R4");
            EmployeeManagement em = new EmployeeManagement();
            // The leading space in the employee code is expected to be ignored, since R3 ends up
            // under both R1 and R2. Manager codes are separated by ';', here with a trailing one.
            em.ImportReportingManager(" R3" + s, "R1" + s + ";R2" + s + ";");
            // R9 has no employee row, and this call adds nothing to R1's list below.
            em.ImportReportingManager("R9" + s, "R1" + s);
            // The same employee and manager pair is sent twice with true. R1's list below still
            // holds R4 only once.
            em.UpdateEmployeeReportingManager(id[3].ToString(), id[0].ToString(), true);
            em.UpdateEmployeeReportingManager(id[3].ToString(), id[0].ToString(), true);
            // Ids of reporting employees are returned as text, each one followed by a comma.
            Assert.Equal(id[2] + "," + id[3] + ",", em.GetReportingEmployeesByManagerId(id[0].ToString()));
            Assert.Equal(id[2] + ",", em.GetReportingEmployeesByManagerId(id[1].ToString()));

            // Removes only the link from R3 to R1. The link from R3 to R2 remains.
            em.DeleteEmployeeReportingManager(id[2].ToString(), id[0].ToString());
            Assert.Equal(id[1].ToString(), em.GetEmployeeReportingManager2(id[2].ToString()));
            // An employee with no manager yields an empty string.
            Assert.Equal("", em.GetEmployeeReportingManager2(id[1].ToString()));
            // Once R4 is marked resigned and R3's link to R1 is gone, R1 is expected to have no
            // reporting employees listed.
            TestDb.Run("update Employees set Status='Resigned' where EmployeeId=?", id[3]);
            Assert.Equal("", em.GetReportingEmployeesByManagerId(id[0].ToString()));

            // Writes the ReportTo column directly, with commas on both sides of the id.
            em.UpdateEmployeeOtherDetails(new Hashtable { { "ReportTo", "," + id[0] + "," } }, "EmployeeId=" + id[1]);
            // GetEmployeeReportingManager returns the ReportTo text exactly as written.
            Assert.Equal("," + id[0] + ",", em.GetEmployeeReportingManager(id[1].ToString()));
        }

        [Fact]
        public void TransfersKeepTheFormerPostAndMoveTheEmployee()
        {
            string s = TestDb.Unique();
            int[] org = Org(s), to = Org(s + "t");
            int[] id = Staff(s, org, "T1", "T2");
            EmployeeManagement em = new EmployeeManagement();
            // All ids go in as strings. EffectiveFrom sets the date from which the new post
            // applies.
            Hashtable move = new Hashtable { { "EmployeeId", id[0].ToString() }, { "CompanyId", to[0].ToString() }, { "CategoryId", to[2].ToString() }, { "DepartmentId", to[1].ToString() }, { "Designation", "Manager" }, { "Location", "Goa" }, { "EffectiveFrom", "2026-03-10" } };
            // The transfer also changes the employee row itself, as the next reads show.
            Assert.Equal("Employee Transfered Successfully", em.TransferAndEditEmployee(move));
            Employee now = em.GetEmployeeDetails(id[0]);
            Assert.Equal(new object[] { to[0], to[1], "Manager", "Goa" }, new object[] { now.CompanyId, now.DepartmentId, now.Designation, now.Location });

            // A date a few days before EffectiveFrom returns the former post: the old company,
            // department, designation and location.
            Employee before = em.GetTransferedEmployeeByEmployeeId(id[0].ToString(), "2026-03-01");
            Assert.Equal(new object[] { "Co" + s, "Dep" + s, "Clerk", "Pune" }, new object[] { before.CompanySName, before.DepartmentSName, before.Designation, before.Location });
            // A date after EffectiveFrom returns the new post, looked up by employee code rather
            // than id.
            Employee after = em.GetTransferedEmployeeByEmployeeCode("T1" + s, "2026-04-01");
            Assert.Equal(new object[] { "Co" + s + "t", "Cat" + s + "t", "Manager", "Name T1" }, new object[] { after.CompanySName, after.CategorySName, after.Designation, after.EmployeeName });
            // For a date earlier still, and for an employee never transferred, an object is still
            // returned, but its CompanySName is null.
            Assert.Null(em.GetTransferedEmployeeByEmployeeId(id[0].ToString(), "2026-02-27").CompanySName);
            Assert.Null(em.GetTransferedEmployeeByEmployeeId(id[1].ToString(), "2026-04-01").CompanySName);

            // The same hashtable is reused for a second transfer. Only the location and the
            // effective date change.
            move["EmployeeId"] = id[0].ToString(); move["Location"] = "Agra"; move["EffectiveFrom"] = "2026-05-01";
            em.TransferAndEditEmployee(move);
            // After two transfers the test expects three EmployeeTransfer rows for this employee.
            Assert.Equal(3L, TestDb.Scalar("select count(*) from EmployeeTransfer where EmployeeId=?", id[0]));
            object last = TestDb.Scalar("select EmployeeTransferId from EmployeeTransfer where EmployeeId=? and Location='Agra'", id[0]);
            // Deleting the latest transfer row makes later dates report the previous post, so the
            // location is Goa again.
            em.DeleteEmployeeTransfer(last.ToString());
            Assert.Equal("Goa", em.GetTransferedEmployeeByEmployeeId(id[0].ToString(), "2026-06-01").Location);
        }

        [Fact]
        public void FamilyMembersDocumentsAndTrainingAreKept()
        {
            string s = TestDb.Unique();
            int[] org = Org(s);
            int e = Staff(s, org, "F1")[0];
            EmployeeFamilyMemberManagement fm = new EmployeeFamilyMemberManagement();
            Hashtable member = new Hashtable { { "EmployeeFamilyMemberId", 0 }, { "EmployeeId", e }, { "Name", "Lata" + s }, { "Relationship", "Mother" }, { "IsNominated", 1 }, { "IsDependent", 1 }, { "IsCoveredUnderMediclaim", 0 }, { "DateOfBirth", "1960-01-02" }, { "Gender", "Female" } };
            // Id 0 with an empty where text adds a member. This one stores a DateOfBirth, and the
            // second member added below has none.
            Assert.Equal("EmployeeFamilyMember Saved Successfully.", fm.AddorEditEmployeeFamilyMember(member, ""));
            fm.AddorEditEmployeeFamilyMember(new Hashtable { { "EmployeeFamilyMemberId", 0 }, { "EmployeeId", e }, { "Name", "Raj" + s }, { "Relationship", "Son" }, { "IsNominated", 0 }, { "IsDependent", 1 }, { "IsCoveredUnderMediclaim", 1 } }, "");
            int lata = Convert.ToInt32(TestDb.Scalar("select EmployeeFamilyMemberId from EmployeeFamilyMember where Name=?", "Lata" + s));
            // An edit sends only Profession with the id clause. Relationship, flags and
            // DateOfBirth are expected to stay as they were.
            fm.AddorEditEmployeeFamilyMember(new Hashtable { { "EmployeeFamilyMemberId", lata }, { "EmployeeId", e }, { "Profession", "Teacher" } }, "EmployeeFamilyMemberId=" + lata);
            EmployeeFamilyMember read = fm.GetEmployeeFamilyMemberDetails(lata);
            Assert.Equal(new object[] { e, "Mother", 1, 0, "Teacher", "1960-01-02" }, new object[] { read.EmployeeId, read.Relationship, read.IsNominated, read.IsCoveredUnderMediclaim, read.Profession, read.DateOfBirth });
            Assert.Equal("EmployeeFamilyMember Deleted Successfully.", fm.DeleteEmployeeFamilyMember(lata));
            // After deleting Lata, only the second member remains for this employee.
            Assert.Equal(1L, TestDb.Scalar("select count(*) from EmployeeFamilyMember where EmployeeId=?", e));

            EmployeeManagement em = new EmployeeManagement();
            // A fixed start time plus a random number of seconds. The second document is stamped
            // one second later.
            DateTime at = new DateTime(2001, 1, 1).AddSeconds(new Random().Next());
            // AddEditDocument returns the new document id as a string.
            string passport = em.AddEditDocument(new Hashtable { { "EmployeeId", e }, { "DocumentTitle", "Passport" }, { "Extension", ".pdf" }, { "UploadedDate", at.ToString("yyyy-MM-dd HH:mm:ss") } });
            string offer = em.AddEditDocument(new Hashtable { { "EmployeeId", e }, { "DocumentTitle", "Offer" }, { "Extension", ".doc" }, { "UploadedDate", at.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss") } });
            Assert.Equal("Offer", TestDb.Scalar("select DocumentTitle from EmployeeDocuments where EmployeeDocumentId=?", Convert.ToInt32(offer)));
            em.DeleteDocument(passport);
            // After the delete, the first row found for this employee is expected to be the Offer
            // document.
            Assert.Equal(offer, TestDb.Scalar("select EmployeeDocumentId from EmployeeDocuments where EmployeeId=?", e).ToString());

            TrainingManagement tm = new TrainingManagement();
            Hashtable course = new Hashtable { { "TrainingId", 0 }, { "CourseName", "Safety" + s }, { "TrainingTime", "10:00" }, { "Location", "Hall" }, { "DateSchedule", "2026-03-20" }, { "CompanyId", org[0] }, { "CoordinatorId", e }, { "Status", "Planned" }, { "Description", "" } };
            // Each call gets its own copy, so the changes made to course below reach only the
            // later calls.
            Assert.Equal("Training Saved Successfully.", tm.AddorEditTraining((Hashtable)course.Clone(), ""));
            // The same course name on the same schedule date is refused.
            Assert.Equal("Training Name is already exists on the Schedule Date.", tm.AddorEditTraining((Hashtable)course.Clone(), ""));
            course["DateSchedule"] = "2026-04-20";
            // The same name on another date is accepted.
            Assert.Equal("Training Saved Successfully.", tm.AddorEditTraining((Hashtable)course.Clone(), ""));
            course["Location"] = " ";
            // A location of a single space counts as empty.
            Assert.Equal("Please enter the Training Location.", tm.AddorEditTraining(course, ""));
            int t = Convert.ToInt32(TestDb.Scalar("select TrainingId from Training where CourseName=? and DateSchedule='2026-03-20'", "Safety" + s));
            Assert.Equal("Training Assigned Successfully.", tm.AddorEditEmployeeTraining(new Hashtable { { "EmployeeTrainingId", 0 }, { "TrainingId", t }, { "EmployeeId", e }, { "Status", "Assigned" } }, ""));
            Training tr = tm.GetTrainingDetails(t);
            // DateSchedule is converted before comparing, so the reader may return it as text or
            // as a date.
            Assert.Equal(new object[] { "Safety" + s, new DateTime(2026, 3, 20), org[0], e }, new object[] { tr.CourseName, Convert.ToDateTime(tr.DateSchedule), tr.CompanyId, tr.CoordinatorId });
            // Deleting the training also removes its EmployeeTraining rows, so the count for this
            // training is 0.
            Assert.Equal("Training Deleted Successfully.", tm.DeleteTraining(t));
            Assert.Equal(0L, TestDb.Scalar("select count(*) from EmployeeTraining where TrainingId=?", t));
        }

        [Fact]
        public void BulkHousekeepingMendsEveryEmployeeRow()
        {
            string s = TestDb.Unique();
            int[] org = Org(s);
            int[] id = Staff(s, org, "HK", "HM", "HN");
            EmployeeManagement em = new EmployeeManagement();
            // Gives HK a code ending in digits and an old DOR, no ExitInterviewDate, a comma list
            // of two managers in ReportTo, and a DOJ on the 17th.
            TestDb.Run("update Employees set EmployeeCode=?,DOR='1900-01-01',ExitInterviewDate=null,ReportTo=?,LeaveCreditFromDate='3000-01-01',DOJ='2025-04-17' where EmployeeId=?", "HK" + s + "Z42", "," + id[1] + "," + id[2] + ",", id[0]);
            // HM is resigned, so its old DOR must survive the repair.
            TestDb.Run("update Employees set Status='Resigned',DOR='1900-01-01' where EmployeeId=?", id[1]);
            // These global settings affect every employee row. The finally block resets them even
            // when a step throws.
            TestDb.Run("update MasterSettings set IsAutoGenerateEmpCode=1,LeaveCreditDay=5");
            TestDb.Run("insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,AllotFrom,RecordStatus) values(?,'LD','LeaveDate',0)", "LeaveDay" + s);
            try
            {
                // The calls run in this order, each one reading the state that the earlier ones
                // left.
                em.SegregateEmployeeCode();
                em.UpdateEmployeeDOR();
                em.MigrateReportingManagerToNewTable();
                em.SetEmployeeLeaveDay();
                em.UpdatePhotoAndDocRepositary();
            }
            finally
            {
                TestDb.Run("update MasterSettings set IsAutoGenerateEmpCode=0,LeaveCreditDay=0");
                TestDb.Run("delete from LeaveTypes where LeaveTypeName=?", "LeaveDay" + s);
            }
            DataRow hk = TestDb.Table("select StringCode,NumericCode,DOR,ExitInterviewDate,LeaveCreditFromDate from Employees where EmployeeId=?", id[0]).Rows[0];
            // SegregateEmployeeCode splits off the trailing digits: "HK" + s + "Z42" becomes the
            // string part "HK" + s + "Z" and the number 42.
            Assert.Equal(new object[] { "HK" + s + "Z", 42 }, new object[] { hk["StringCode"], hk["NumericCode"] });
            // A working employee's old DOR is replaced by the same far-future value that Employee
            // sets. A null ExitInterviewDate gets that value too.
            Assert.Equal(new DateTime(3000, 1, 1), hk["DOR"]);
            Assert.Equal(new DateTime(3000, 1, 1), hk["ExitInterviewDate"]);
            // LeaveCreditFromDate takes the year and month of DOJ with the day from
            // LeaveCreditDay: a DOJ on the 17th with a setting of 5 gives the 5th of that month.
            Assert.Equal(new DateTime(2025, 4, 5), hk["LeaveCreditFromDate"]);
            // The resigned employee keeps the DOR it had.
            Assert.Equal(new DateTime(1900, 1, 1), TestDb.Scalar("select DOR from Employees where EmployeeId=?", id[1]));
            // The two ids in ReportTo become two rows in EmployeeReportingManagers.
            Assert.Equal(2L, TestDb.Scalar("select count(*) from EmployeeReportingManagers where EmployeeId=?", id[0]));
            // The photo repository is set to the application base directory followed by "Employee
            // Photos".
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory + "Employee Photos", TestDb.Scalar("select EmployeePhotoRepository from MasterSettings"));

            // A random PTGroupRateId marks the row so that it can be found again after the update.
            int mark = new Random().Next(1000000, int.MaxValue);
            TestDb.Run("insert into PRoll_ActualEmployeePF_ESI_PT_Deductions(PTGroupRateId,SupplementaryVOLPF,OneTimeTax) values(?,null,12.5)", mark);
            em.ConvertNullToZeroForPayroll();
            DataRow pay = TestDb.Table("select SupplementaryVOLPF,OneTimeTax,SupplementaryEmployeePFAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions where PTGroupRateId=?", mark).Rows[0];
            // A null SupplementaryVOLPF and the never-set SupplementaryEmployeePFAmount both
            // become 0.0, while 12.5 is kept.
            Assert.Equal(new object[] { 0.0, 12.5, 0.0 }, pay.ItemArray);
        }

        [Fact]
        public void EmployeesAbsentForTheSetDaysAreResigned()
        {
            string s = TestDb.Unique();
            int[] org = Org(s);
            int[] id = Staff(s, org, "AA", "AB");
            // For each of the last three days, AA is logged absent and AB present.
            for (int d = 1; d <= 3; d++)
                foreach (int e in id)
                    TestDb.Run("insert into AttendanceLogs(EmployeeId,AttendanceDate,Absent,Present,ShiftId,InDeviceId,OutDeviceId) values(?,?,?,?,2,1,1)", e, DateTime.Today.AddDays(-d), e == id[0] ? 1 : 0, e == id[0] ? 0 : 1);
            // Turns on resigning employees who were not present for NotPresentDays days, with 3
            // days to match the logs above.
            TestDb.Run("update MasterSettings set IsResignEmpNotPFor=1,NotPresentDays=3");
            try { new EmployeeManagement().ResignEmployeeNotPresentForNNoDays(); }
            finally { TestDb.Run("update MasterSettings set IsResignEmpNotPFor=0,NotPresentDays=0"); }
            Assert.Equal("Resigned", TestDb.Scalar("select Status from Employees where EmployeeId=?", id[0]));
            // The resigned employee's DOR is set to today's date.
            Assert.Equal(DateTime.Today, TestDb.Scalar("select DOR from Employees where EmployeeId=?", id[0]));
            Assert.Equal("Working", TestDb.Scalar("select Status from Employees where EmployeeId=?", id[1]));
        }

        [Fact]
        public void EmployeeLookUpsAndIdListsFollowTheFilter()
        {
            string s = TestDb.Unique();
            int[] org = Org(s);
            EmployeeManagement em = new EmployeeManagement();
            // The count is taken first, because employees from other tests are also active.
            int active = em.GetActiveEmployeeCount();
            // Sets the fields that the single-value lookups below read back.
            Hashtable h = Employee(0, "LA" + s, "Lalit", org); h["Email"] = "la@example.test"; h["LoginName"] = "la" + s; h["ContactNo"] = "98111"; h["CTakeUnlimitedLe"] = 1;
            em.AddorEditEmployee(h, "", "");
            // LB works multiple shifts and has its own device code, which places it in the
            // multi-shift list and the device-code list.
            h = Employee(0, "LB" + s, "Lina", org); h["ShiftType"] = "Multiple Shifts in a Day"; h["EmployeeCodeInDevice"] = "LBD" + s;
            em.AddorEditEmployee(h, "", "");
            int[] id = Staff(s, org, "LC");
            int a = IdOf("LA" + s), b = IdOf("LB" + s), c = id[0];
            Assert.Equal(active + 3, em.GetActiveEmployeeCount());
            // LC is soft-deleted, so none of the lists below include it.
            em.DeleteEmployee(c, "LC" + s);
            string dep = "DepartmentId=" + org[1];

            string e = "", d = "", codes = "";
            // Only LA appears: LB is multi-shift and LC is deleted. Both outputs are
            // comma-terminated lists.
            em.GetEmployeeIdsDepartmentIds(dep, ref e, ref d);
            Assert.Equal(new[] { a + ",", org[1] + "," }, new[] { e, d });
            // The outputs are cleared before each call, so each assertion sees only that call's
            // values.
            e = ""; d = "";
            // This overload takes a filter qualified with "Departments." and also returns the
            // employee codes in single quotes.
            em.GetEmployeeIdsDepartmentIds("Departments." + dep, ref e, ref d, ref codes);
            Assert.Equal(new[] { a + ",", "'LA" + s + "',", org[1] + "," }, new[] { e, codes, d });
            e = "";
            em.GetEmployeeIdsDepartmentIds_MultiShift(dep, ref e, ref d);
            Assert.Equal(b + ",", e);
            string all = a + "," + b + ",";
            e = ""; em.GetEmployeeIdsDepartmentIds_ForAll(dep, ref e, ref d); Assert.Equal(all, e);
            e = ""; em.GetEmployeeIdsDepartmentIds_EmployeeLeaveSummary(dep, ref e, ref d); Assert.Equal(all, e);
            e = ""; em.GetEmployeeIdsDepartmentIdsForLeave(dep, ref e, ref d); Assert.Equal(all, e);
            e = ""; em.GetEmployeeIds(dep, ref e); Assert.Equal(all, e);
            // The list forms return bare ids and device codes in the order LA then LB.
            Assert.Equal(new[] { a.ToString(), b.ToString() }, em.GetDistinctEmployeewithFilterIds(dep).ToArray());
            // This filter must start with " and ".
            Assert.Equal(new[] { "LA" + s, "LBD" + s }, em.GetDistinctEmployeeCodeInDeviceswithFilterIds(" and " + dep).ToArray());
            Assert.Contains(b.ToString(), em.GetDistinctEmployeeIds());
            Assert.DoesNotContain(c.ToString(), em.GetDistinctEmployeeIds());
            Assert.Contains("LB" + s, em.GetDistinctEmployeeCodes());

            Assert.Equal(b.ToString(), em.GetEmployeeIdByEmployeeCode("LB" + s));
            // A deleted employee's code gives an empty string.
            Assert.Equal("", em.GetEmployeeIdByEmployeeCode("LC" + s));
            Assert.Equal(b.ToString(), em.GetEmployeeIdByEmployeeCodeInDevice("LBD" + s));
            Assert.Equal("LBD" + s, em.GetEmployeeCodeInDeviceByEmployeeCode("LB" + s));
            Assert.Equal("LA" + s, em.GetEmployeeCodeByEmployeeId(a.ToString()));
            // Id 0 gives back the text "0".
            Assert.Equal("0", em.GetEmployeeCodeByEmployeeId("0"));
            // Ids go in as a plain comma list. Codes come back quoted and comma-terminated.
            Assert.Equal("'LA" + s + "','LB" + s + "',", em.GetEmployeeCodesByEmployeeIds(a + "," + b));
            Assert.Equal("la@example.test", em.GetEmployeeeMailByEmployeeId(a.ToString()));
            Assert.Equal("la@example.test", em.GetEmployeeeMailByLogin("la" + s));
            Assert.Equal("98111", em.GetEmployeeContactNumberByEmployeeCode("LA" + s));
            // True only for the employee saved with CTakeUnlimitedLe 1.
            Assert.True(em.IsCTakeUnlimitedLe(a.ToString()));
            Assert.False(em.IsCTakeUnlimitedLe(b.ToString()));

            TestDb.Run("update Categories set IsWeeklyOff1=1,WeeklyOff1Day='Sunday',IsWeeklyOff2=1,WeeklyOff2Day='Saturday',WeeklyOff2days='2,4,' where CategoryId=?", org[2]);
            // The weekly off days are read through the employee's category, which was set on the
            // line above.
            DataRow wo = em.WeeklyOff1AndWeeklyOff2Day(a.ToString()).Rows[0];
            Assert.Equal(new object[] { "Sunday", "Saturday", "2,4," }, new object[] { wo["WeeklyOff1Day"], wo["WeeklyOff2Day"], wo["WeeklyOff2days"] });
        }
    }
}
