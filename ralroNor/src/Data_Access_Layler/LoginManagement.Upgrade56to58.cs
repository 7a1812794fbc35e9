/*
 * Moves the database schema forward one release per method: from 5.6 to 5.7, and from 5.7 to 5.8.
 * Each method reads the Version value from MasterSettings and makes no change unless it equals
 * that method's exact source string, so calling them in ascending order lets a 5.6 database reach
 * 5.8 in one pass. Inside one transaction on the shared connection, each step issues CREATE TABLE
 * and ALTER TABLE statements in one of two dialects chosen by DatabaseType. It then writes the new
 * version string to MasterSettings and to the passed MasterDetail. A failure rolls the step back
 * and returns the exception's message; a success or a skip returns an empty string.
 */
using System;
using System.Data.OleDb;
using System.Management;

namespace ralroNor.Data_Access_Layler
{
   public partial class LoginManagement : eTimeMate.DatabaseGlobal
    {


        /// <summary>
        /// Upgrades from 5.6 to 5.7 by adding the EmployeeFamilyMember and CustomizeReport tables
        /// and seeding one CustomizeReport row. It returns an empty string when the upgrade
        /// succeeds or when the stored version is not exactly 5.6, and the exception text when any
        /// statement fails.
        /// </summary>
        private string OfficeSuite56to57(ref ralroNor.ClassObj.MasterDetail objMasterDetail)
        {
            string strSQL = string.Empty;

            string strMasterSettingsVersion = "";
            // A scalar query returns one value, so only that value decides the step. Equals is
            // exact and case-sensitive, so a stored version with other casing or extra spaces
            // skips the upgrade entirely.
            strSQL = "Select Version from MasterSettings";
            strMasterSettingsVersion = eTime_ExecuteScalar(strSQL).ToString();
            if (strMasterSettingsVersion.Equals("Pelvalio Smart Office Suite 5.6"))
            {
                // Every later statement runs in this one transaction, including the version
                // update, so the catch block can roll them back together.
                OleDbTransaction oleDbTransaction = objOleDbConnection.BeginTransaction();
                try
                {
                    // Only the exact string "MS Access" selects the AUTOINCREMENT/Text/YesNo
                    // syntax. Any other DatabaseType value gets the identity/varchar form in the
                    // else branch.
                    if (DatabaseType == "MS Access")
                    {
                        // Flags are YesNo columns here, while the else branch stores the same
                        // flags as int.
                        strSQL = "CREATE TABLE EmployeeFamilyMember (EmployeeFamilyMemberId AUTOINCREMENT Not Null Primary key,EmployeeId Number,IsNominated YesNo,IsDependent YesNo,IsCoveredUnderMediclaim YesNo,Name Text,DateOfBirth Text,Nationality Text,Gender Text,BloodGroup Text,Profession Text,Relationship Text,MedicalHistory Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        // Group1, Group2 and Field1 through Field31 are fixed columns, so one
                        // layout row holds at most 31 fields, and the insert below must supply
                        // exactly 33 values in this order.
                        strSQL = "CREATE TABLE CustomizeReport (CustomizeReportId AUTOINCREMENT Not Null Primary key,Group1 Text,Group2 Text,Field1 Text,Field2 Text,Field3 Text,Field4 Text,Field5 Text,Field6 Text,Field7 Text,Field8 Text,Field9 Text,Field10 Text,Field11 Text,Field12 Text,Field13 Text,Field14 Text,Field15 Text,Field16 Text,Field17 Text,Field18 Text,Field19 Text,Field20 Text,Field21 Text,Field22 Text,Field23 Text,Field24 Text,Field25 Text,Field26 Text,Field27 Text,Field28 Text,Field29 Text,Field30 Text,Field31 Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        // Seeds the single layout row. Each Field value packs three $-separated
                        // parts. For example, 'false$EmployeeCode$Employee Code' holds the text
                        // false, a column name and a spaced label. All 31 values start with false,
                        // and Group1 and Group2 hold plain column names.
                        strSQL = "Insert Into CustomizeReport(Group1,Group2,Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20,Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31) values('AttendanceDate','DepartmentSName','false$AttendanceDate$Attendance Date','false$EmployeeCode$Employee Code','false$EmployeeName$Employee Name','false$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','false$ShiftCode$Shift Code','false$BeginTime$Begin Time','false$EndTime$End Time','false$InTime$In Time','false$OutTime$Out Time','false$Duration$Duration','false$LateBy$LateBy','false$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff','false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','false$OverTime$Over Time','false$AttStatus$Att Status','false$StatusCode$Status Code')";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                    }
                    else
                    {
                        // The key comes from a named CONSTRAINT, and identity(1,1) numbers rows
                        // from 1 in steps of 1.
                        strSQL = "CREATE TABLE EmployeeFamilyMember (EmployeeFamilyMemberId  Int identity(1,1),EmployeeId int,IsNominated int,IsDependent int,IsCoveredUnderMediclaim int,Name varchar(255),DateOfBirth varchar(255),Nationality varchar(255),Gender varchar(255),BloodGroup varchar(255),Profession varchar(255),Relationship varchar(255),MedicalHistory varchar(255),CONSTRAINT EmployeeFamilyMember_PK PRIMARY KEY (EmployeeFamilyMemberId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "CREATE TABLE CustomizeReport (CustomizeReportId Int identity(1,1),Group1 varchar(255),Group2 varchar(255),Field1 varchar(255),Field2 varchar(255),Field3 varchar(255),Field4 varchar(255),Field5 varchar(255),Field6 varchar(255),Field7 varchar(255),Field8 varchar(255),Field9 varchar(255),Field10 varchar(255),Field11 varchar(255),Field12 varchar(255),Field13 varchar(255),Field14 varchar(255),Field15 varchar(255),Field16 varchar(255),Field17 varchar(255),Field18 varchar(255),Field19 varchar(255),Field20 varchar(255),Field21 varchar(255),Field22 varchar(255),Field23 varchar(255),Field24 varchar(255),Field25 varchar(255),Field26 varchar(255),Field27 varchar(255),Field28 varchar(255),Field29 varchar(255),Field30 varchar(255),Field31 varchar(255),CONSTRAINT CustomizeReport_PK PRIMARY KEY (CustomizeReportId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        // Same seed row as the Access branch, apart from the last two Field
                        // values.
                        strSQL = "Insert Into CustomizeReport(Group1,Group2,Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20,Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31) values('AttendanceDate','DepartmentSName','false$AttendanceDate$Attendance Date','false$EmployeeCode$Employee Code','false$EmployeeName$Employee Name','false$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','false$ShiftCode$Shift Code','false$BeginTime$Begin Time','false$EndTime$End Time','false$InTime$In Time','false$OutTime$Out Time','false$Duration$Duration','false$LateBy$LateBy','false$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff','false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','false$OverTime$Over Time','false$Status$Status','false$StatusCode$StatusCode')";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);
                    }

                    // The version is raised inside the same transaction as the schema changes, so
                    // a rolled-back step leaves MasterSettings at 5.6 and a later run tries again.
                    // With no WHERE clause, this update sets every row of MasterSettings.
                    strSQL = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.7'";
                    eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                    // Keeps the caller's in-memory copy in step with the stored version; this
                    // assignment happens before Commit.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.7";

                    oleDbTransaction.Commit();
                }
                catch (Exception ex)
                {
                    // Undoes the statements that already ran in this step. The message is returned
                    // rather than thrown, so callers must treat any non-empty string as a failure.
                    oleDbTransaction.Rollback();
                    return ex.Message;
                }
            }
            // An empty string covers both success and a stored version other than 5.6, so callers
            // cannot tell these two cases apart from the return value.
            return "";
        }

        /// <summary>
        /// Upgrades from 5.7 to 5.8. It creates ten tables for job titles, vacancies, candidates,
        /// customers, projects and their activities, weekly time sheets and training, then adds
        /// columns to SMSSettings, DeviceLogs and EmployeesLeavesBalance. Its return contract is
        /// the same as the 5.6 step's.
        /// </summary>
        private string OfficeSuite57to58(ref ralroNor.ClassObj.MasterDetail objMasterDetail)
        {
            string strSQL = string.Empty;
            string strMasterSettingsVersion = "";
            strSQL = "Select Version from MasterSettings";
            strMasterSettingsVersion = eTime_ExecuteScalar(strSQL).ToString();
            // Only a 5.7 database is touched, and that includes one that OfficeSuite56to57 raised
            // earlier in the same run.
            if (strMasterSettingsVersion.Equals("Pelvalio Smart Office Suite 5.7"))
            {
                // Uses the same connection field as the 5.6 step, here qualified by the base class
                // name.
                OleDbTransaction oleDbTransaction = eTimeMate.DatabaseGlobal.objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseType == "MS Access")
                    {
                        //Manage JobTitles Table
                        strSQL = "CREATE TABLE JobTitles (JobTitleId AUTOINCREMENT Not Null Primary key,JobTitleName Text,Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        // Columns such as JobTitleId and HiringManagerId are plain numbers with no
                        // foreign key constraints, so only the code that writes these tables keeps
                        // the links between them consistent.
                        strSQL = "CREATE TABLE Vacancies (VacancyId AUTOINCREMENT Not Null Primary key,JobTitleId Number,VacancyName Text,HiringManagerId Number,NumberOfPosition Number,Description Text,IsActive YesNo)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "CREATE TABLE Candidates (CandidateId AUTOINCREMENT Not Null Primary key,VacancyId Number,CandidateStatus Text,CandidateName Text,Address Text,City Text,State Text,ZipCode Text,Country Text,MobileNumber Text,eMail Text,Keywords Text,Comment Text,DateOfApplication DateTime,MaritialStatus Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "CREATE TABLE Customers (CustomerId AUTOINCREMENT Not Null Primary key,CustomerName Text,Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "CREATE TABLE Projects (ProjectId AUTOINCREMENT Not Null Primary key,CustomerId Number,ProjectName Text,ProjectAdminId Number,Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "CREATE TABLE ProjectActivity (ProjectActivityId  AUTOINCREMENT Not Null Primary key,ProjectId Number,ActivityName Text,Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "CREATE TABLE EmployeesTimeSheet (EmployeesTimeSheetId   AUTOINCREMENT Not Null Primary key,EmployeeId Number,StartDate DateTime,EndDate DateTime)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        // Each row holds one project activity's hours for each weekday of the time
                        // sheet identified by EmployeesTimeSheetId.
                        strSQL = "CREATE TABLE TimeSheetHours (TimeSheetHoursId   AUTOINCREMENT Not Null Primary key,EmployeesTimeSheetId Number,ProjectId Number,ProjectActivityId Number,MondayHour Number,TuesdayHour Number,WednesdayHour Number,ThursdayHour Number,FridayHour Number,SaturdayHour Number,SundayHour Number)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "CREATE TABLE Training (TrainingId  AUTOINCREMENT Not Null Primary key,CourseName Text,CompanyId Number,DateSchedule DateTime,CoordinatorId Number,Status Text,TrainingTime Text,Location Text, Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "CREATE TABLE EmployeeTraining (EmployeeTrainingId AUTOINCREMENT Not Null Primary key,TrainingId Number,EmployeeId Number,Status Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        // ADD fails if the column already exists. That throws, rolls back every
                        // table created above in this step, and leaves the version at 5.7.
                        strSQL = "ALTER TABLE SMSSettings ADD IsAllInOutPunches YesNo";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "ALTER TABLE DeviceLogs ADD SMSFlag YesNo";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        // One ALTER statement adds two columns, so both columns are added or
                        // neither is.
                        strSQL = "ALTER TABLE EmployeesLeavesBalance ADD LeaveYear Number,LeaveLapse Number";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);
                    }
                    else
                    {
                        // Sizes are explicit in this dialect: names and short fields are mostly
                        // varchar(50) and descriptions varchar(500), so longer text is rejected on
                        // insert.
                        strSQL = "CREATE TABLE JobTitles (JobTitleId Int identity(1,1),JobTitleName varchar(50),Description varchar(500),CONSTRAINT JobTitle_PK PRIMARY KEY (JobTitleId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "CREATE TABLE Vacancies (VacancyId Int identity(1,1),JobTitleId int,VacancyName varchar(50),HiringManagerId int,NumberOfPosition int,Description varchar(500),IsActive int,CONSTRAINT Vacancies_PK PRIMARY KEY (VacancyId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "CREATE TABLE Candidates (CandidateId Int identity(1,1),VacancyId int,CandidateStatus varchar(50),CandidateName varchar(50),Address varchar(500),City varchar(50),State varchar(50),ZipCode varchar(50),Country varchar(50),MobileNumber varchar(50),eMail varchar(50),Keywords varchar(500),Comment varchar(500),DateOfApplication DateTime,MaritialStatus varchar(50))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "CREATE TABLE Customers (CustomerId Int identity(1,1),CustomerName varchar(50),Description varchar(500),CONSTRAINT Customers_PK PRIMARY KEY (CustomerId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "CREATE TABLE Projects (ProjectId Int identity(1,1),CustomerId int,ProjectName varchar(50),ProjectAdminId int,Description varchar(500),CONSTRAINT Projects_PK PRIMARY KEY (ProjectId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "CREATE TABLE ProjectActivity (ProjectActivityId Int identity(1,1),ProjectId int,ActivityName varchar(50),Description varchar(500),CONSTRAINT ProjectActivity_PK PRIMARY KEY (ProjectActivityId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "CREATE TABLE EmployeesTimeSheet (EmployeesTimeSheetId   Int identity(1,1),EmployeeId Int,StartDate DateTime,EndDate DateTime,CONSTRAINT EmployeesTimeSheet_PK PRIMARY KEY (EmployeesTimeSheetId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        // The weekday hour columns are Int here, so this form stores whole hours
                        // only.
                        strSQL = "CREATE TABLE TimeSheetHours (TimeSheetHoursId   Int identity(1,1),EmployeesTimeSheetId Int,ProjectId Int,ProjectActivityId Int,MondayHour Int,TuesdayHour Int,WednesdayHour Int,ThursdayHour Int,FridayHour Int,SaturdayHour Int,SundayHour Int,CONSTRAINT TimeSheetHours_PK PRIMARY KEY (TimeSheetHoursId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "CREATE TABLE Training (TrainingId Int identity(1,1),CourseName varchar(50),CompanyId int,DateSchedule DateTime,CoordinatorId int,Status varchar(50),TrainingTime varchar(50),Location varchar(50), Description varchar(500),CONSTRAINT Training_PK PRIMARY KEY (TrainingId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "CREATE TABLE EmployeeTraining (EmployeeTrainingId Int identity(1,1),TrainingId int,EmployeeId int,Status Varchar(50),CONSTRAINT EmployeeTraining_PK PRIMARY KEY (EmployeeTrainingId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        // The Access YesNo flags become int columns in this dialect, as in the 5.6
                        // step.
                        strSQL = "ALTER TABLE SMSSettings ADD IsAllInOutPunches int";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "ALTER TABLE DeviceLogs ADD SMSFlag int";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                        strSQL = "ALTER TABLE EmployeesLeavesBalance ADD LeaveYear Int,LeaveLapse Int";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                    }

                    // Writing 5.8 in the same transaction means a failed step leaves the stored
                    // version at 5.7, so the step can run again.
                    strSQL = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.8'";
                    eTime_ExecuteNonQueryWithTransaction(strSQL, oleDbTransaction);

                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.8";
                    oleDbTransaction.Commit();
                }
                catch (Exception ex)
                {
                    oleDbTransaction.Rollback();
                    return ex.Message;
                }
                finally
                {
                    // Runs on every path through the try after commit or rollback, including after
                    // the catch has produced its return value, so the transaction is released
                    // either way.
                    oleDbTransaction.Dispose();
                }
            }
            // Reached after a successful upgrade or when the stored version was not 5.7; both
            // cases return an empty string.
            return "";

        }





    }
}
