/*
 * Tests the management classes for system users, role groups and approval workflows against the
 * CleanDatabase fixture. Each test takes a suffix from TestDb.Unique() so that its names differ
 * from those of other tests and runs. It saves through the management class, checks the message
 * string returned, then reads back through a getter or a TestDb.Scalar query. User builds the
 * hashtable that AddorEditUser and validateUser take, and UserId looks up the id the database
 * assigned to a login name.
 */
using System;
using System.Collections;
using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Library
{
    public class UsersTests : IClassFixture<CleanDatabase>
    {
        /// <summary>
        /// UserId 0 marks a new user. The role name follows isAdmin: 1 gives "Admin" and any other
        /// value gives "Clerk". EmployeeId is always 0.
        /// </summary>
        static Hashtable User(int userId, string name, string password, int isAdmin)
        {
            Hashtable h = new Hashtable();
            h["UserId"] = userId;
            h["LoginName"] = name;
            h["LoginPassword"] = password;
            h["IsAdmin"] = isAdmin;
            h["RoleName"] = isAdmin == 1 ? "Admin" : "Clerk";
            h["EmployeeId"] = 0;
            return h;
        }

        /// <summary>
        /// This looks up the id by login name, which works only while names are unique, and the
        /// validation test shows duplicates are refused.
        /// </summary>
        static int UserId(string name)
        {
            return Convert.ToInt32(TestDb.Scalar("select UserId from SystemUsers where LoginName=?", name));
        }

        [Fact]
        public void SystemUsersAreSavedReadChangedAndDeleted()
        {
            string s = TestDb.Unique();
            UserManagement um = new UserManagement();
            // The condition string is empty for an add and "UserId=n" for an edit. The third and
            // fourth arguments are company ids and permission ids, both passed as strings.
            Assert.Equal("User Saved Successfully.", um.AddorEditUser(User(0, "clerk" + s, "pw-one", 0), "", new ArrayList { "3", "4" }, new ArrayList { "11", "12", "13" }));
            Assert.Equal("User Saved Successfully.", um.AddorEditUser(User(0, "boss" + s, "pw-two", 1), "", new ArrayList(), new ArrayList { "11" }));
            int clerk = UserId("clerk" + s), boss = UserId("boss" + s);

            SystemUser read = um.GetSystemUserDetails(clerk);
            Assert.Equal("clerk" + s, read.LoginName);
            // The stored password is encrypted, so the test decrypts it before comparing.
            Assert.Equal("pw-one", CommonFunction.Decrypt(read.LoginPassword));
            Assert.Equal(0, read.IsAdmin);
            // Company ids come back as shorts. A boxed int 3 does not equal a boxed short 3, so
            // the expected list casts each value.
            Assert.Equal(new ArrayList { (short)3, (short)4 }, read.CompanyIds);
            Assert.Equal(3, read.PermissionIds.Count);
            Assert.Equal(1, um.GetSystemUserDetails(boss).IsAdmin);

            // An edit with a blank password keeps the stored one and rewrites the links.
            Assert.Equal("User Saved Successfully.", um.AddorEditUser(User(clerk, "clerk2" + s, "", 0), "UserId=" + clerk, new ArrayList { "5" }, new ArrayList()));
            read = um.GetSystemUserDetails(clerk);
            Assert.Equal("clerk2" + s, read.LoginName);
            Assert.Equal("pw-one", CommonFunction.Decrypt(read.LoginPassword));
            Assert.Equal(new ArrayList { (short)5 }, read.CompanyIds);
            // An empty permission list removes all of the clerk's permission links.
            Assert.Empty(read.PermissionIds);

            // ChangePassword takes the plain password and stores it encrypted, as the decrypt
            // below shows.
            um.ChangePassword("pw-new", clerk.ToString());
            um.UpdateUserLastLogin("2026-03-02 09:15:00", clerk.ToString());
            Assert.Equal("pw-new", CommonFunction.Decrypt(um.GetSystemUserDetails(clerk).LoginPassword));
            // LastLogin reads back as the same string it was written with.
            Assert.Equal("2026-03-02 09:15:00", TestDb.Scalar("select LastLogin from SystemUsers where UserId=?", clerk));

            Assert.Equal("User Deleted Successfully.", um.DeleteUser(clerk));
            // count(*) comes back as a long, so the expected values are 0L and 1L.
            Assert.Equal(0L, TestDb.Scalar("select count(*) from SystemUsers where UserId=?", clerk));
            Assert.Equal(0L, TestDb.Scalar("select count(*) from UserCompanies where UserId=?", clerk));
            // Deleting the clerk leaves the other user's permission link in place.
            Assert.Equal(1L, TestDb.Scalar("select count(*) from UserPermissions where UserId=?", boss));

            new DatabaseSettingsManagement().SetIsLoginUserAdmin();
            // The admin flag is process-wide state that stays set after this test.
            Assert.True(eTimeMate.DatabaseGlobal.IsLoginUserAdmin);
        }

        [Fact]
        public void UserValidationRefusesBlankDuplicateAndLongNamesAndBlankNewPasswords()
        {
            string s = TestDb.Unique();
            UserManagement um = new UserManagement();
            // The same message covers both blank and duplicate names.
            string refused = "The specified Login name is not valid, because user name cannot be blank or duplicate.";
            // A name made only of spaces counts as blank.
            Assert.Equal(refused, um.AddorEditUser(User(0, "  ", "pw", 0), "", new ArrayList(), new ArrayList()));
            Assert.Equal("The specified LoginPassword is not valid, because LoginPassword cannot be blank.", um.validateUser(User(0, "new" + s, " ", 0)));
            // A name of 51 characters is refused.
            Assert.Equal("Please enter the LoginName with less than 50 character.", um.validateUser(User(0, new string('x', 51), "pw", 0)));
            um.AddorEditUser(User(0, "dup" + s, "pw", 0), "", new ArrayList(), new ArrayList());
            // A duplicate is refused even when its company list differs, and no second row is
            // written.
            Assert.Equal(refused, um.AddorEditUser(User(0, "dup" + s, "pw", 0), "", new ArrayList { "1" }, new ArrayList()));
            Assert.Equal(1L, TestDb.Scalar("select count(*) from SystemUsers where LoginName=?", "dup" + s));
            // Validating an existing user under its own id and name is not treated as a duplicate,
            // and a blank password is accepted on this edit.
            Assert.Equal("", um.validateUser(User(UserId("dup" + s), "dup" + s, "", 0)));
        }

        [Fact]
        public void UserIdsAbove32767AreSavedWithTheirLinks()
        {
            string s = TestDb.Unique();
            // The id falls between 40000 and 139999, above the largest short (32767), yet the
            // company id still reads back as the short 7.
            int id = 40000 + new Random().Next(100000);
            // The user row is inserted directly, so the only save through AddorEditUser is the
            // edit that writes the company link.
            TestDb.Run("insert into SystemUsers(UserId,LoginName,LoginPassword,IsAdmin) values(?,?,?,0)", id, "high" + s, CommonFunction.Encrypt("pw"));
            UserManagement um = new UserManagement();
            Assert.Equal("User Saved Successfully.", um.AddorEditUser(User(id, "high" + s, "", 0), "UserId=" + id, new ArrayList { "7" }, new ArrayList()));
            Assert.Equal(new ArrayList { (short)7 }, um.GetSystemUserDetails(id).CompanyIds);
        }

        [Fact]
        public void RoleGroupsKeepTheirEmployees()
        {
            string s = TestDb.Unique();
            RoleGroupManagement rg = new RoleGroupManagement();
            // The first argument "0" adds a new group, and the employee ids are a comma-separated
            // string.
            Assert.Equal("Saved Successfully.", rg.AddRoleGroup("0", "Leads" + s, "team leads", "101,102,"));
            Assert.Equal("Saved Successfully.", rg.AddRoleGroup("0", "Heads" + s, "department heads", "103"));
            // A name made only of spaces is refused, as is a second group with an existing name.
            Assert.Equal("Please enter the RoleGroupName.", rg.AddRoleGroup("0", " ", "", "104"));
            Assert.Equal("RoleGroupName is already exists", rg.AddRoleGroup("0", "Heads" + s, "again", "104"));
            int leads = Convert.ToInt32(TestDb.Scalar("select RoleGroupId from RoleGroup where RoleGroupName=?", "Leads" + s));

            EmployeesRoleGroup g = rg.GetRoleGroupDetails(leads);
            Assert.Equal("Leads" + s, g.RoleGroupName);
            Assert.Equal("team leads", g.Description);
            Assert.Equal("101,102,", g.EmployeeIds);

            // Passing an existing id edits that group. An apostrophe in the description is stored
            // as given.
            Assert.Equal("Saved Successfully.", rg.AddRoleGroup(leads.ToString(), "Leaders" + s, "leads' leaders", "102,105"));
            g = rg.GetRoleGroupDetails(leads);
            Assert.Equal("Leaders" + s, g.RoleGroupName);
            Assert.Equal("leads' leaders", g.Description);
            // The id list given without a trailing comma reads back with one, "102,105,".
            Assert.Equal("102,105,", g.EmployeeIds);

            Assert.Equal("RoleGroup Deleted Successfully.", rg.DeleteRoleGroup(leads));
            Assert.Equal(0L, TestDb.Scalar("select count(*) from RoleGroupEmployees where RoleGroupId=?", leads));
            // A deleted group still returns an object, with its name left null.
            Assert.Null(rg.GetRoleGroupDetails(leads).RoleGroupName);
        }

        [Fact]
        public void ApprovalWorkFlowsAreAddedEditedAndDeleted()
        {
            string s = TestDb.Unique();
            DefineWorkFlowManagement wf = new DefineWorkFlowManagement();
            // ApprovalWorkFlowId is left at its default, so this save adds. A RoleGroup3Id of 0
            // stores and reads back as 0.
            ApprovalWorkFlow leave = new ApprovalWorkFlow { WorkFlowName = "Leave" + s, WorkFlowDescription = "two levels", RoleGroup1Id = 4, RoleGroup2Id = 5, RoleGroup3Id = 0, EntityType = "Leave" };
            Assert.Equal("Work Flow Added Successfully.", wf.AddorEditWorkFlow(leave));
            Assert.Equal("Work Flow Added Successfully.", wf.AddorEditWorkFlow(new ApprovalWorkFlow { WorkFlowName = "OD" + s, WorkFlowDescription = "", RoleGroup1Id = 6, EntityType = "OD" }));
            // The name decides duplicates, whatever the other fields are.
            Assert.Equal("WorkFlowName is already exists", wf.AddorEditWorkFlow(new ApprovalWorkFlow { WorkFlowName = "OD" + s, EntityType = "OD" }));
            // A blank name with id "0" is refused by validateWorkFlow on its own.
            Assert.Equal("Please enter the WorkFlowName.", wf.validateWorkFlow("0", ""));

            int id = Convert.ToInt32(TestDb.Scalar("select ApprovalWorkFlowId from ApprovalWorkFlow where WorkFlowName=?", "Leave" + s));
            ApprovalWorkFlow read = wf.GetApprovalWorkFlowDetails(id);
            Assert.Equal(new object[] { "Leave" + s, "two levels", 4, 5, 0, "Leave" }, new object[] { read.WorkFlowName, read.WorkFlowDescription, read.RoleGroup1Id, read.RoleGroup2Id, read.RoleGroup3Id, read.EntityType });

            // Setting the id found in the database turns the next save into an update of that
            // workflow.
            leave.ApprovalWorkFlowId = id; leave.RoleGroup3Id = 7; leave.EntityType = "Leave Cancel";
            Assert.Equal("Work Flow Updated Successfully.", wf.AddorEditWorkFlow(leave));
            read = wf.GetApprovalWorkFlowDetails(id);
            Assert.Equal(7, read.RoleGroup3Id);
            Assert.Equal("Leave Cancel", read.EntityType);

            Assert.Equal("Work Flow Deleted Successfully.", wf.DeleteWorkFlow(id));
            // The delete removes the workflow's row.
            Assert.Equal(0L, TestDb.Scalar("select count(*) from ApprovalWorkFlow where ApprovalWorkFlowId=?", id));
        }
    }
}
