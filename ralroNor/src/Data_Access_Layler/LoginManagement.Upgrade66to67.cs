/*
 * Upgrades the database schema and data from version 6.6 to 6.7, but only when MasterSettings
 * holds exactly the 6.6 version string; any other value returns an empty string with nothing
 * changed. Most steps run inside a single OleDb transaction on the shared connection, picking
 * Access or SQL Server DDL by DatabaseType. The version row and the caller's MasterDetail are
 * updated just before commit. On Access, a unique DeviceLogs index is then created outside the
 * transaction. The method returns "" on success or skip, or an exception message from the guarded
 * part.
 */
using System;
using System.Data.OleDb;
using System.Data;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {

        private string OfficeSuite66to67(ref MasterDetail objMasterDetail)
        {

            string strSQL = string.Empty;
            string itsVersion = "";
            strSQL = "Select Version from MasterSettings";
            // The scalar is converted with ToString, so the exact text, including case and
            // spacing, decides whether the upgrade runs.
            itsVersion = eTime_ExecuteScalar(strSQL).ToString();
            writeErrorLogFile("Begin version OfficeSuite66to67 and Current version - " + itsVersion);

            if (itsVersion.Equals("Pelvalio Smart Office Suite 6.6"))
            {
                // Every later statement passes this transaction so the whole upgrade can commit or
                // roll back as one unit.
                OleDbTransaction objTrans = objOleDbConnection.BeginTransaction();

                if (DatabaseType == "MS Access")
                {
                    strSQL = "ALTER TABLE Employees alter column ContactNo Text(200)";
                    eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);
                }
                //--split employee code into sting and numeric code

                DataTable dtemploye = new DataTable();
                eTime_FillDataTableWithTransaction("Select EmployeeId,EmployeeCode from Employees", "", dtemploye, objTrans);
                // Each employee row is updated on its own, keyed by EmployeeId.
                foreach (DataRow dr in dtemploye.Rows)
                {
                    string strcode = "";
                    // These are the starting values passed by reference, so they remain whenever
                    // the helper leaves a part unset.
                    string numcode = "0";
                    CommonFunction.BreakStringIntoStringandNumber(dr["EmployeeCode"].ToString(), ref strcode, ref numcode);
                    // OleDb binds ? placeholders by position, not by name, so the three
                    // AddWithValue calls must stay in the same order as the placeholders.
                    string strupdsql = "Update Employees set StringCode=?,NumericCode=? where EmployeeId=?";
                    using (OleDbCommand objUpdCmd = new OleDbCommand(strupdsql, objOleDbConnection, objTrans))
                    {
                        // Null results are turned into empty strings so no null parameter value is
                        // bound.
                        objUpdCmd.Parameters.AddWithValue("@StringCode", strcode ?? "");
                        objUpdCmd.Parameters.AddWithValue("@NumericCode", numcode ?? "");
                        objUpdCmd.Parameters.AddWithValue("@EmployeeId", dr["EmployeeId"]);
                        objUpdCmd.ExecuteNonQuery();
                    }
                }

                long lngCnt;
                try
                {

                    if (DatabaseType == "MS Access")
                    {
                        strSQL = "ALTER TABLE SMSSettings Add AppStatus Text(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);

                        strSQL = "ALTER TABLE MessageLogs Add SMSLogMobileNumber Text(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);

                        // Existing rows get an empty string in the new column instead of null; the
                        // later empty-string updates for new columns do the same.
                        strSQL = "update MessageLogs set SMSLogMobileNumber =''";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);




                        //for update application setting
                        strSQL = "Update SMSSettings set AppStatus='0'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);
                        // for rfid mapping fields

                        strSQL = "ALTER TABLE ParallelDatabaseExportDetails ADD  RFIDNoWithIssueNoMappedField Text(50),RFIDIssueNoMappedField Text(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);

                        strSQL = "Update ParallelDatabaseExportDetails set RFIDNoWithIssueNoMappedField='',RFIDIssueNoMappedField=''";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);

                        //--For Devicelogs
                        strSQL = "SELECT count(*) FROM DeviceLogs group by UserId, LogDate having count(*)>1";
                        // The grouped query returns rows only for UserId and LogDate pairs that
                        // occur more than once, so a value above zero means duplicates exist.
                        lngCnt = Convert.ToInt64(eTime_ExecuteScalarWithTransaction(strSQL, objTrans));
                        if (lngCnt > 0)
                        {
                            // For each UserId and LogDate pair, only the row with the highest
                            // DeviceLogId is kept. For example, ids 5, 9 and 12 sharing a pair
                            // leave only 12. This must run before the unique index is created
                            // after commit.
                            strSQL = "DELETE FROM DeviceLogs WHERE DeviceLogId NOT IN (SELECT MAX(DeviceLogId) FROM DeviceLogs GROUP BY UserId,LogDate)";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);
                        }

                        // Resets the import format to a fixed three-field layout of code, date and
                        // direction, with the other fields set to None.
                        strSQL = "Update CustomizeFormatSettings set IsEtimeTrackLiteFormat=1,DataField1='EmployeeCode',DataField2='LogDate',DataField3='Direction',DataField4='None',DataField5='None',DataField6='None',DataField7='None',DataField8='None',DataField9='None',DataField1Header='EmployeeCode',DataField2Header='LogDate',DataField3Header='Direction',DataField4Header='None',DataField5Header='None',DataField6Header='None',DataField7Header='None',DataField8Header='',DataField9Header='None',DataField1Format='0',DataField2Format='dd-MM-yyyy HH:mm:ss',DataField3Format='in',DataField4Format='0',DataField5Format='0',DataField6Format='0',DataField7Format='0',DataField8Format='0',DataField9Format='0',InText='in',OutText='out',FieldSeparator='Comma'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);
                        // These three updates give open-ended entries a one-day range: a row
                        // without ToDate ends on its own start date.
                        strSQL = "Update EmployeeShift set ToDate=Shiftdate where ToDate is null";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);
                        strSQL = "Update EmployeeSpecialEntries set ToDate=SpecialEntryDate where ToDate is null";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);
                        strSQL = "Update EmployeeLeaveEntries set ToDate=LeaveDate where ToDate is null";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);

                    }
                    else
                    {
                        //start sqlserver  

                        strSQL = "ALTER TABLE SMSSettings Add AppStatus varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);
                        strSQL = "Update SMSSettings set AppStatus='0'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);

                        strSQL = "ALTER TABLE MessageLogs Add SMSLogMobileNumber varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);

                        strSQL = "update MessageLogs set SMSLogMobileNumber =''";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);

                        // for rfid mapping fields


                        strSQL = "ALTER TABLE ParallelDatabaseExportDetails ADD  RFIDNoWithIssueNoMappedField varchar(50),RFIDIssueNoMappedField varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);

                        strSQL = "Update ParallelDatabaseExportDetails set RFIDNoWithIssueNoMappedField='',RFIDIssueNoMappedField=''";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);

                        // Only the SQL Server branch adds these employee code prefix columns, with
                        // defaults of no prefix and a length of 1.
                        strSQL = "ALTER TABLE ParallelDatabaseExportDetails ADD  EmpCodeFieldName varchar(50),IsEmpCodePrefixText int ,EmpCodePrefixLength int, EmpCodePrefixText varchar(1)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);

                        strSQL = "Update ParallelDatabaseExportDetails set EmpCodeFieldName='',IsEmpCodePrefixText=0,EmpCodePrefixLength=1, EmpCodePrefixText=''";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);

                        strSQL = "Update EmployeeShift set ToDate=Shiftdate where ToDate is null";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);
                        strSQL = "Update EmployeeSpecialEntries set ToDate=SpecialEntryDate where ToDate is null";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);
                        strSQL = "Update EmployeeLeaveEntries set ToDate=LeaveDate where ToDate is null";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);
                    }
                    strSQL = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.7'";
                    eTime_ExecuteNonQueryWithTransaction(strSQL, objTrans);
                    // objMasterDetail is passed by ref, so the caller sees the new version. It is
                    // set before Commit, so a failed commit still leaves it changed.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.7";
                    objTrans.Commit();


                    // Creating the index comes after Commit and does not use the transaction, so
                    // it sees the deduplicated DeviceLogs.
                    if (DatabaseType == "MS Access")
                    {
                        //For Devicelogs

                        strSQL = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON DeviceLogs (UserId ASC, LogDate ASC)";
                        eTime_ExecuteNonQuery(strSQL);
                    }

                }
                catch (Exception ex)
                {
                    // After Commit the transaction's Connection is null, so an error while
                    // creating the index skips Rollback. The message is returned with the 6.7
                    // changes already saved.
                    if (objTrans.Connection != null)
                        objTrans.Rollback();
                    return ex.Message;
                }

            }
            return "";

        }

    }
}
