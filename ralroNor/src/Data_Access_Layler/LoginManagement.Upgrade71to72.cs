/*
 * Upgrades the database from version 7.1 to 7.2 by adding new columns to several tables. It reads
 * the version string from MasterSettings and only acts when it matches the 7.1 text exactly.
 * Within one transaction on the shared connection objOleDbConnection, it runs DDL written for the
 * configured database type (Access, SQL Server, or Oracle syntax for anything else). It then
 * stamps the new version into MasterSettings and into the caller's object, and commits. The method
 * returns an empty string on success or when no upgrade applies, and the exception message when a
 * guarded step fails.
 */
using System;
using System.Net.Mail;
using System.Windows.Forms;
using eTimeMate;
using System.Management; // need to add System.Management to your project references.

namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {
        #region ConvertVersionMethods(Database Script)

        /// <summary>
        /// The caller sees an empty string both when the upgrade ran and when the database was not
        /// at 7.1, so the return value alone does not tell these two cases apart. Only the Version
        /// member of the passed object is changed.
        /// </summary>
        private string OfficeSuite71to72(ref ralroNor.ClassObj.MasterDetail objMasterDetail)
        {
            string strSQL = string.Empty; string Version = "";
            strSQL = "Select Version from MasterSettings";
            Version = eTime_ExecuteScalar(strSQL).ToString();
            writeErrorLogFile("Begin version OfficeSuite71to72 and Current version - " + Version);
            // The comparison is exact and case-sensitive, so a database already stamped 7.2 skips
            // every statement, which makes repeated calls harmless once the version update has
            // committed.
            if (Version.Equals("Pelvalio Smart Office Suite 7.1"))
            {
                // Every statement below must receive this transaction because it runs on the
                // shared connection that the transaction was opened on.
                System.Data.OleDb.OleDbTransaction objOleDbTransaction = objOleDbConnection.BeginTransaction();
                try
                {

                    // DatabaseType is matched against exact strings, and any value other than
                    // these two falls through to the Oracle-syntax branch.
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // In the Access syntax, Text(n) sets a character length and Number holds
                        // the integer flags; the sub-category columns get 100 characters here
                        // against 500 in the other branches.
                        strSQL = "ALTER TABLE LeaveTypes Add  LeaveSubCategories Text(100)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "ALTER TABLE EmployeeLeaveEntries Add  LeaveSubCategory Text(100)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "ALTER TABLE MasterSettings Add  IsSingleAttTable Number";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "ALTER TABLE Categories Add  IsMarkWOAHOAforLDur Number";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "ALTER TABLE Categories Add  IsUseHHmmss Number";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "ALTER TABLE Employees Add  CTakeUnlimitedLe Number";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "ALTER TABLE EmployeesAudit Add  CTakeUnlimitedLe Number";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        // A single ALTER adds two columns. In this branch and the SQL Server one,
                        // no statement is guarded on its own, so any failure, such as a column
                        // that already exists, jumps to the catch below and rolls back.
                        strSQL = "ALTER TABLE MasterSettings Add  CCMailId Text(50),IsIncludeManagerInCC Number";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                    }
                    else if (DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        // SQL Server gets the same columns in the same order, using varchar and
                        // int instead of Text and Number.
                        strSQL = "ALTER TABLE LeaveTypes Add  LeaveSubCategories varchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "ALTER TABLE EmployeeLeaveEntries Add  LeaveSubCategory varchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "ALTER TABLE MasterSettings Add  IsSingleAttTable int";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "ALTER TABLE Categories Add  IsMarkWOAHOAforLDur int";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "ALTER TABLE Categories Add  IsUseHHmmss int";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "ALTER TABLE Employees Add  CTakeUnlimitedLe int";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "ALTER TABLE EmployeesAudit Add  CTakeUnlimitedLe int";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "ALTER TABLE MasterSettings Add  CCMailId varchar(50),IsIncludeManagerInCC int";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                    }
                    else
                    {
                        // The Oracle statements run on the pending transaction, as the connection
                        // requires. Each is wrapped on its own, so a failing ALTER is ignored and
                        // the next one still runs. Oracle commits each ALTER itself, so these
                        // changes are not undone by the rollback below.
                        try
                        {
                            // Oracle wants the added columns in parentheses, and NUMBER(10,0)
                            // stores whole numbers for the flag columns.
                            strSQL = "ALTER TABLE LEAVETYPES ADD  (LEAVESUBCATEGORIES VARCHAR2(500))";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            strSQL = "ALTER TABLE EMPLOYEELEAVEENTRIES ADD  (LEAVESUBCATEGORY VARCHAR2(500))";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            strSQL = "ALTER TABLE MASTERSETTINGS ADD  (ISSINGLEATTTABLE NUMBER(10,0))";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            strSQL = "ALTER TABLE CATEGORIES ADD  (ISMARKWOAHOAFORLDUR NUMBER(10,0))";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            strSQL = "ALTER TABLE CATEGORIES ADD  (ISUSEHHMMSS NUMBER(10,0))";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            strSQL = "ALTER TABLE EMPLOYEES ADD  (CTAKEUNLIMITEDLE NUMBER(10,0))";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            strSQL = "ALTER TABLE EMPLOYEESAUDIT ADD  (CTAKEUNLIMITEDLE NUMBER(10,0))";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            strSQL = "ALTER TABLE MASTERSETTINGS ADD  (CCMAILID VARCHAR2(50),ISINCLUDEMANAGERINCC NUMBER(10,0))";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        }
                        catch (Exception ex) { }
                    }

                    // The version stamp runs after the DDL for every branch; in the Oracle branch
                    // it is reached even if each ALTER above failed and was ignored.
                    strSQL = "Update MasterSettings set Version='Pelvalio Smart Office Suite 7.2'";
                    eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                    // The caller's object is updated before the commit, so it already holds the
                    // new version text when the commit call runs.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 7.2";

                    // Commit is reached only when no unguarded statement has thrown.
                    objOleDbTransaction.Commit();
                }
                catch (Exception ex)
                {
                    // The error is rolled back and its message returned instead of being rethrown,
                    // so the caller must check the returned string to detect the failure.
                    objOleDbTransaction.Rollback();
                    return ex.Message;
                }
                finally
                {
                    // The transaction is disposed on every path, whether it committed, rolled
                    // back, or returned early from the catch.
                    objOleDbTransaction.Dispose();
                }

            }

            // This line is reached after a successful commit or when the stored version was not
            // 7.1.
            return "";
        }
    }
    #endregion
}
