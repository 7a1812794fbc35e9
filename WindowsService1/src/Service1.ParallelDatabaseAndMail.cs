/*
 * Copies one device punch into an external database and emails per-day attendance notices to
 * employees, either to everyone or only to those marked absent. The export reads its settings from
 * objParallelDatabaseExport and resolves the employee's card and code from
 * objEmployeeBioDatatable, falling back to the data layer. It then opens an OLE DB connection for
 * the configured database type and builds an insert whose columns and values come only from the
 * mapped fields that are not blank. The insert runs only when a count query over the fields
 * flagged as unique returns zero or null. The two mail methods follow the same path: read a stored
 * last-run date, recalculate attendance from the day before it through today, load attendance rows
 * for the range once, mail each matching employee who has an address, one day at a time, and then
 * save today's date as the new last run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.ServiceProcess;
using log4net;

namespace WindowsService1
{
    public partial class Service1 : ServiceBase
    {
        /// <summary>
        /// To Export Logs to other database
        /// </summary>
        private void InsertParallelDatabaseLogs(string EmployeeDeviceCode, string LogDate, string DownloadDate, string punchDirection, string WorkCode, string DeviceId, string DeviceName)
        {
            string StrSelect = string.Empty;
            string sqlquery = string.Empty;

            // For the "Oracle" type the date is wrapped in To_Date with a fixed 'YYYY-MM-DD' mask,
            // so any custom LogDateFormat must produce text in that shape. Other types get a
            // quoted literal with " 00:00" appended. A blank format falls back to yyyy-MM-dd. This
            // text is spliced straight into the SQL and is not sent as a parameter.
            string strlogdt = (objParallelDatabaseExport.DatabaseType == "Oracle") ? "To_Date('" + Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateFormat.Trim() == "" ? "yyyy-MM-dd" : objParallelDatabaseExport.LogDateFormat) + "','YYYY-MM-DD')" : "'" + Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateFormat.Trim() == "" ? "yyyy-MM-dd" : objParallelDatabaseExport.LogDateFormat) + " 00:00'";
            // The time is left unquoted because, unlike the two date values, it is later bound as
            // a ? parameter.
            string strlogTime = Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogTimeFormat.Trim() == "" ? "HH:mm:ss" : objParallelDatabaseExport.LogTimeFormat);
            string strlogDateTime = (objParallelDatabaseExport.DatabaseType == "Oracle") ? "To_Date('" + Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateTimeFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.LogDateTimeFormat) + "','YYYY-MM-DD HH24:MI:SS')" : "'" + Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateTimeFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.LogDateTimeFormat) + "'";
            // The DownloadDate argument is overwritten here. The stored value is always the
            // current time as a SQL literal, and for "Oracle" DownloadDateFormat is not consulted.
            if (objParallelDatabaseExport.DatabaseType == "Oracle")
            {
                DownloadDate = "To_Date('" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS')";
            }
            else
            {
                if (objParallelDatabaseExport.DownloadDateFormat.Trim() == "")
                {
                    DownloadDate = "'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                }
                else
                {
                    DownloadDate = "'" + DateTime.Now.ToString(objParallelDatabaseExport.DownloadDateFormat.Trim()) + "'";
                }
            }

            //Check Employee Card Number and Employee Code from EmployeeCodeInDevice in Datatable
            string EmployeeCard = " ";
            string EmployeeCode = " ";
            // Doubling single quotes keeps the code a single string literal inside the
            // DataTable.Select filter. A null code becomes an empty string.
            string EscapedDeviceCode = (EmployeeDeviceCode ?? "").Replace("'", "''");
            // The in-memory employee table is checked first, and only a miss goes to the data
            // layer below.
            if (objEmployeeBioDatatable.Select("EmployeeCodeInDevice='" + EscapedDeviceCode + "'").Length > 0)
            {
                EmployeeCard = objEmployeeBioDatatable.Select("EmployeeCodeInDevice='" + EscapedDeviceCode + "'")[0]["CardNumber"].ToString();
                EmployeeCode = objEmployeeBioDatatable.Select("EmployeeCodeInDevice='" + EscapedDeviceCode + "'")[0]["EmployeeCode"].ToString();
            }
            else
            {
                ralroNor.Data_Access_Layler.DataGridManagement objdatagrid = new ralroNor.Data_Access_Layler.DataGridManagement();
                System.Data.DataTable objEmpBio = objdatagrid.getDataGridRecords("EmployeesBio", "Employees.EmployeeCodeInDevice='" + EscapedDeviceCode + "'", "", "");
                // If the code is found in neither place, the method returns before any connection
                // is opened, so the punch is not exported.
                if (objEmpBio.Rows.Count > 0)
                {
                    EmployeeCard = objEmpBio.Rows[0]["CardNumber"].ToString();
                    EmployeeCode = objEmpBio.Rows[0]["EmployeeCode"].ToString();
                }
                else
                {
                    return;
                }
            }

            // Only the three DatabaseType names below are recognised. Any other value leaves this
            // string empty.
            string sqlConnection = string.Empty;

            if (objParallelDatabaseExport.DatabaseType == "SQL Server")
            {
                if (objParallelDatabaseExport.Authentication == "Windows Authentication")
                {
                    // Integrated Security=SSPI connects as the Windows identity the service runs
                    // under, so no user name or password is sent.
                    sqlConnection = "Provider=SQLOLEDB;Data Source=" + objParallelDatabaseExport.DatabaseServer + ";Initial Catalog=" + objParallelDatabaseExport.DatabaseName + ";Integrated Security=SSPI;";
                }
                else
                {
                    sqlConnection = "Provider=SQLOLEDB;Data Source=" + objParallelDatabaseExport.DatabaseServer + ";Initial Catalog=" + objParallelDatabaseExport.DatabaseName + ";User ID=" + objParallelDatabaseExport.UserName + ";Password=" + objParallelDatabaseExport.DatabasePassword + ";";
                }
            }
            else if (objParallelDatabaseExport.DatabaseType == "MS Access")
            {
                // The Access file is opened through the Jet OLE DB provider using FilePath.
                // Server, user and password settings play no part for this type.
                sqlConnection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + objParallelDatabaseExport.FilePath;
            }
            else if (objParallelDatabaseExport.DatabaseType == "Oracle")
            {
                // For Oracle an inline connect descriptor is built from server, port and service
                // name, so no external alias file is needed.
                sqlConnection = "Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + objParallelDatabaseExport.DatabaseServer + ")(PORT = " + objParallelDatabaseExport.PortNumber + ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + objParallelDatabaseExport.ServiceName + "))); User Id =" + objParallelDatabaseExport.UserName + "; Password = " + objParallelDatabaseExport.DatabasePassword + ";";
            }

            OleDbConnection CONNECTION = new OleDbConnection(sqlConnection);

            CONNECTION.Open();
            // PadLeft pads to a total width, so EmpCodePrefixLength is the final length, not the
            // number of characters added. For example, code "45" with length 6 and prefix "0"
            // becomes "000045", and codes already that long are unchanged. Convert.ToChar on a
            // string needs exactly one character.
            if (Convert.ToBoolean(objParallelDatabaseExport.IsEmpCodePrefixText))
            {
                EmployeeCode = EmployeeCode.PadLeft(Convert.ToInt16(objParallelDatabaseExport.EmpCodePrefixLength), Convert.ToChar(objParallelDatabaseExport.EmpCodePrefixText));
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsEmployeeCodePrefix))
            {
                // The same width padding applies to the device-side code, so the value written and
                // the value compared in the duplicate check are both the padded form.
                EmployeeDeviceCode = EmployeeDeviceCode.PadLeft(Convert.ToInt16(objParallelDatabaseExport.EmployeeCodeLength), Convert.ToChar(objParallelDatabaseExport.EmployeeCodePrefixText));
            }
            // Device id padding has no flag of its own. A non-blank prefix character turns it on.
            if (objParallelDatabaseExport.DeviceIdPrefixText.Trim() != "")
            {
                DeviceId = DeviceId.PadLeft(Convert.ToInt16(objParallelDatabaseExport.DeviceIdPrefixLength), Convert.ToChar(objParallelDatabaseExport.DeviceIdPrefixText.Trim()));
            }

            if (objParallelDatabaseExport.PunchDirectionInName.Trim() != "")
            {
                // Raw directions "0", "3" and "4" map to the configured In name.
                if (punchDirection == "0" || punchDirection == "3" || punchDirection == "4")
                {
                    punchDirection = objParallelDatabaseExport.PunchDirectionInName.Trim();
                }
            }

            // "3" appears in both lists, but when an In name is set it has already replaced "3"
            // above. So "3" becomes the Out name only when the In name is blank.
            if (objParallelDatabaseExport.PunchDirectionOutName.Trim() != "")
            {
                if (punchDirection == "1" || punchDirection == "2" || punchDirection == "3" || punchDirection == "5")
                {
                    punchDirection = objParallelDatabaseExport.PunchDirectionOutName.Trim();
                }
            }

            // The column list is built in a fixed order. The value list below must test the same
            // fields in the same order, or columns and values will not line up.
            sqlquery = "Insert into " + objParallelDatabaseExport.TableNameMappedField.Trim() + "(";

            if (objParallelDatabaseExport.EmployeeCodeMappedField.Trim() != "")
            {
                sqlquery += objParallelDatabaseExport.EmployeeCodeMappedField.Trim() + ",";
            }
            if (objParallelDatabaseExport.EmpCodeFieldName.Trim() != "")
            {
                sqlquery += objParallelDatabaseExport.EmpCodeFieldName.Trim() + ",";
            }
            if (objParallelDatabaseExport.LogDateMappedField.Trim() != "")
            {
                sqlquery += objParallelDatabaseExport.LogDateMappedField.Trim() + ",";
            }
            if (objParallelDatabaseExport.LogDateTimeMappedField.Trim() != "")
            {
                sqlquery += objParallelDatabaseExport.LogDateTimeMappedField.Trim() + ",";
            }
            if (objParallelDatabaseExport.LogTimeMappedField.Trim() != "")
            {
                sqlquery += objParallelDatabaseExport.LogTimeMappedField.Trim() + ",";
            }
            if (objParallelDatabaseExport.RFIDMappedField.Trim() != "")
            {
                sqlquery += objParallelDatabaseExport.RFIDMappedField.Trim() + ",";
            }
            if (objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim() != "")
            {
                sqlquery += objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim() + ",";
            }
            if (objParallelDatabaseExport.RFIDIssueNoMappedField.Trim() != "")
            {
                sqlquery += objParallelDatabaseExport.RFIDIssueNoMappedField.Trim() + ",";
            }
            if (objParallelDatabaseExport.DeviceNameMappedField.Trim() != "")
            {
                sqlquery += objParallelDatabaseExport.DeviceNameMappedField.Trim() + ",";
            }
            if (objParallelDatabaseExport.DeviceIdMappedField.Trim() != "")
            {
                sqlquery += objParallelDatabaseExport.DeviceIdMappedField.Trim() + ",";
            }
            if (objParallelDatabaseExport.PunchDirectionMappedField.Trim() != "")
            {
                sqlquery += objParallelDatabaseExport.PunchDirectionMappedField.Trim() + ",";
            }
            if (objParallelDatabaseExport.WorkCodeMappedField.Trim() != "")
            {
                sqlquery += objParallelDatabaseExport.WorkCodeMappedField.Trim() + ",";
            }
            if (objParallelDatabaseExport.DownloadDateMappedField.Trim() != "")
            {
                sqlquery += objParallelDatabaseExport.DownloadDateMappedField.Trim() + ",";
            }
            if (objParallelDatabaseExport.ReservedField1MappedField.Trim() != "")
            {
                sqlquery += objParallelDatabaseExport.ReservedField1MappedField.Trim() + ",";
            }
            if (objParallelDatabaseExport.ReservedField2MappedField.Trim() != "")
            {
                sqlquery += objParallelDatabaseExport.ReservedField2MappedField.Trim() + ",";
            }
            if (objParallelDatabaseExport.ReservedField3MappedField.Trim() != "")
            {
                sqlquery += objParallelDatabaseExport.ReservedField3MappedField.Trim() + ",";
            }
            //Remove Last Comma
            sqlquery = sqlquery.Remove(sqlquery.LastIndexOf(","));
            // Cutting the trailing comma needs at least one mapped field. With none, "Insert into
            // T(" has no comma, LastIndexOf returns -1 and Remove throws.
            sqlquery = sqlquery + ") Values(";

            // OleDbCommand binds ? placeholders by position, not by name. Each Add below must
            // therefore happen exactly where its ? is appended.
            List<OleDbParameter> insertParameters = new List<OleDbParameter>();
            if (objParallelDatabaseExport.EmployeeCodeMappedField.Trim() != "")
            {
                sqlquery += "?,";
                insertParameters.Add(new OleDbParameter("EmployeeDeviceCode", EmployeeDeviceCode ?? ""));
            }
            if (objParallelDatabaseExport.EmpCodeFieldName.Trim() != "")
            {
                sqlquery += "?,";
                insertParameters.Add(new OleDbParameter("EmployeeCode", EmployeeCode));
            }
            if (objParallelDatabaseExport.LogDateMappedField.Trim() != "")
            {
                // Log date, log date-time and download date are inlined as the literals built
                // above. They add no placeholder and no parameter.
                sqlquery += strlogdt + ",";
            }
            if (objParallelDatabaseExport.LogDateTimeMappedField.Trim() != "")
            {
                sqlquery += strlogDateTime + ",";
            }
            if (objParallelDatabaseExport.LogTimeMappedField.Trim() != "")
            {
                sqlquery += "?,";
                insertParameters.Add(new OleDbParameter("LogTime", strlogTime));
            }
            if (objParallelDatabaseExport.RFIDMappedField.Trim() != "")
            {
                sqlquery += "?,";
                // The RFID column receives the card number resolved from the employee lookup,
                // which stays " " only if no row was found, and that case already returned.
                insertParameters.Add(new OleDbParameter("CardNumber", EmployeeCard));
            }
            // The card is issued once unless told otherwise, so the issue number is "1" and the
            // card-with-issue value is that number followed by the card number.
            if (objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim() != "")
            {
                sqlquery += "?,";
                insertParameters.Add(new OleDbParameter("RFIDNoWithIssueNo", "1" + EmployeeCard));
            }
            if (objParallelDatabaseExport.RFIDIssueNoMappedField.Trim() != "")
            {
                sqlquery += "?,";
                insertParameters.Add(new OleDbParameter("RFIDIssueNo", "1"));
            }
            if (objParallelDatabaseExport.DeviceNameMappedField.Trim() != "")
            {
                sqlquery += "?,";
                insertParameters.Add(new OleDbParameter("DeviceName", DeviceName ?? ""));
            }
            if (objParallelDatabaseExport.DeviceIdMappedField.Trim() != "")
            {
                sqlquery += "?,";
                insertParameters.Add(new OleDbParameter("DeviceId", DeviceId ?? ""));
            }
            if (objParallelDatabaseExport.PunchDirectionMappedField.Trim() != "")
            {
                sqlquery += "?,";
                insertParameters.Add(new OleDbParameter("PunchDirection", punchDirection ?? ""));
            }
            if (objParallelDatabaseExport.WorkCodeMappedField.Trim() != "")
            {
                sqlquery += "?,";
                insertParameters.Add(new OleDbParameter("WorkCode", WorkCode ?? ""));
            }
            if (objParallelDatabaseExport.DownloadDateMappedField.Trim() != "")
            {
                sqlquery += DownloadDate + ",";
            }
            if (objParallelDatabaseExport.ReservedField1MappedField.Trim() != "")
            {
                sqlquery += "?,";
                // Reserved fields write fixed values taken from the settings, so every exported
                // punch carries the same text in them.
                insertParameters.Add(new OleDbParameter("ReservedField1", objParallelDatabaseExport.ReservedField1MappedFieldValue.Trim()));
            }
            if (objParallelDatabaseExport.ReservedField2MappedField.Trim() != "")
            {
                sqlquery += "?,";
                insertParameters.Add(new OleDbParameter("ReservedField2", objParallelDatabaseExport.ReservedField2MappedFieldValue.Trim()));
            }
            if (objParallelDatabaseExport.ReservedField3MappedField.Trim() != "")
            {
                sqlquery += "?,";
                insertParameters.Add(new OleDbParameter("ReservedField3", objParallelDatabaseExport.ReservedField3MappedFieldValue.Trim()));
            }
            //Remove Last Comma
            sqlquery = sqlquery.Remove(sqlquery.LastIndexOf(","));
            // The parameter list now holds one entry per ? in the values clause, in the same
            // order.
            sqlquery = sqlquery + ")";


            //Set Select command
            List<OleDbParameter> selectParameters = new List<OleDbParameter>();
            // The duplicate check uses only fields that are both flagged unique and mapped. Each
            // condition ends in " and ", which is trimmed below. Its parameters are new objects in
            // their own list because the order differs from the insert, and one OleDbParameter
            // cannot belong to two commands' collections.
            StrSelect = "Select count(*) from " + objParallelDatabaseExport.TableNameMappedField.Trim() + " where ";
            if (Convert.ToBoolean(objParallelDatabaseExport.IsEmpDeviceCodeUnique) && !string.IsNullOrWhiteSpace(objParallelDatabaseExport.EmployeeCodeMappedField))
            {
                StrSelect += objParallelDatabaseExport.EmployeeCodeMappedField.Trim() + "=? and ";
                selectParameters.Add(new OleDbParameter("EmployeeDeviceCode", EmployeeDeviceCode ?? ""));
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsEmpCodeUnique) && !string.IsNullOrWhiteSpace(objParallelDatabaseExport.EmpCodeFieldName))
            {
                StrSelect += objParallelDatabaseExport.EmpCodeFieldName.Trim() + "=? and ";
                selectParameters.Add(new OleDbParameter("EmployeeCode", EmployeeCode));
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsLogDateUnique) && !string.IsNullOrWhiteSpace(objParallelDatabaseExport.LogDateMappedField))
            {
                // The date and date-time conditions compare against the same literals that are
                // inserted, so a repeat of the same punch matches exactly.
                StrSelect += objParallelDatabaseExport.LogDateMappedField.Trim() + "=" + strlogdt + " and ";
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsLogTimeUnique) && !string.IsNullOrWhiteSpace(objParallelDatabaseExport.LogTimeMappedField))
            {
                StrSelect += objParallelDatabaseExport.LogTimeMappedField.Trim() + "=? and ";
                selectParameters.Add(new OleDbParameter("LogTime", strlogTime));
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsLogDateTimeUnique) && !string.IsNullOrWhiteSpace(objParallelDatabaseExport.LogDateTimeMappedField))
            {
                StrSelect += objParallelDatabaseExport.LogDateTimeMappedField.Trim() + "=" + strlogDateTime + " and ";
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsRFIDUnique) && !string.IsNullOrWhiteSpace(objParallelDatabaseExport.RFIDMappedField))
            {
                StrSelect += objParallelDatabaseExport.RFIDMappedField.Trim() + "=? and ";
                selectParameters.Add(new OleDbParameter("CardNumber", EmployeeCard));
            }
            // With no unique flag set the WHERE is dropped entirely and the count covers the whole
            // table. Then only an empty table lets a row in. After the first export the count is 1
            // and later punches are not inserted.
            if (StrSelect.EndsWith("where "))
            {
                StrSelect = StrSelect.Remove(StrSelect.LastIndexOf("where "));
            }
            if (StrSelect.EndsWith("and "))
            {
                StrSelect = StrSelect.Remove(StrSelect.LastIndexOf("and "));
            }

            // The logged SQL shows ? placeholders only. Bound values such as codes and card
            // numbers do not appear in the log.
            log.Info(" Insert command is-" + sqlquery + Environment.NewLine);
            log.Info(" Select command is-" + StrSelect + Environment.NewLine);

            OleDbCommand oleCmd = new OleDbCommand(StrSelect, CONNECTION);
            oleCmd.Parameters.AddRange(selectParameters.ToArray());
            // The insert runs when the count is null or zero. The count goes through
            // Convert.ToInt16, so a count above 32767 throws an OverflowException before any
            // insert.
            object resRec = oleCmd.ExecuteScalar();

            if (resRec == null)
            {
                oleCmd = new OleDbCommand(sqlquery, CONNECTION);
                oleCmd.Parameters.AddRange(insertParameters.ToArray());
                oleCmd.ExecuteNonQuery();
            }
            else if (resRec != null && Convert.ToInt16(resRec) == 0)
            {
                oleCmd = new OleDbCommand(sqlquery, CONNECTION);
                oleCmd.Parameters.AddRange(insertParameters.ToArray());
                oleCmd.ExecuteNonQuery();
            }
            // Only the command last assigned to oleCmd is disposed here: the insert command when
            // an insert ran, otherwise the count command.
            oleCmd.Dispose();
            CONNECTION.Close();
        }

        /// <summary>
        /// To Send Email All Employees Attendance Log Logic
        /// </summary>
        private void SendMailToAllEmployees()
        {
            log.Info("{" + DateTime.Now + "}SendMailToAllEmployees Started");
            // Sends every employee with an address one mail per attendance day, using the
            // all-employee memo template filled with that day's times and durations.
            ralroNor.Data_Access_Layler.EmployeeManagement objEmp = new ralroNor.Data_Access_Layler.EmployeeManagement();
            ralroNor.Data_Access_Layler.SettingsManagement objSettings = new ralroNor.Data_Access_Layler.SettingsManagement();
            ralroNor.ClassObj.DataCollectorService objData = objSettings.GetDataCollectorServiceDetails();//Fetch Last Run Settings
            log.Info("{" + DateTime.Now + "}Fetch DataCollectorService Details");
            string StrDepartmentIds = "";
            string StrEmployeeIds = "";
            string StrCategoryIds = "";
            ralroNor.Data_Access_Layler.AttendanceLogManagement objattlog = new ralroNor.Data_Access_Layler.AttendanceLogManagement();
            //Fetch Last Run Settings
            DateTime FromDate = Convert.ToDateTime(objData.SendMailAllLastRun.Replace("Last Run at ", ""));
            // FromDate is the stored last-run date with any "Last Run at " prefix removed before
            // parsing. ToDate is today at midnight, and the mailing window runs from FromDate to
            // ToDate inclusive.
            DateTime ToDate = DateTime.Now.Date;
            // Recalculation starts one day earlier than mailing. For example, a last run on the
            // 10th recalculates the 9th through today but mails from the 10th.
            DateTime BaseDate = Convert.ToDateTime(FromDate).AddDays(-1);
            DateTime Todaysdate = DateTime.Now.Date;
            log.Info("{" + DateTime.Now + "} Sending mail for AllEmployees FromDate - " + BaseDate.ToString("yyyy-MM-dd") + " and ToDate - " + Todaysdate.ToString("yyyy-MM-dd"));
            //Get All Employees/Department/category
            objEmp.GetEmployeeIdsDepartmentIds("", ref StrEmployeeIds, ref StrDepartmentIds, ref StrCategoryIds);
            //Calculate Attendance for All active Employees
            log.Info("{" + DateTime.Now + "} Start Calculating Attendance");
            // The calculator receives the whole window, from 00:00:01 on BaseDate to 23:59:59
            // today, along with the department, employee and category id lists filled just above.
            ralroNor.Data_Access_Layler.CalculateAttendance Ob = new ralroNor.Data_Access_Layler.CalculateAttendance(BaseDate.ToString("yyyy-MM-dd") + " 00:00:01", Todaysdate.ToString("yyyy-MM-dd") + " 23:59:59", StrDepartmentIds, StrEmployeeIds, StrCategoryIds);
            // StrEmployeeIds is comma-separated. Empty pieces, such as those from a trailing comma
            // or an empty list, are skipped.
            foreach (string EmpId in StrEmployeeIds.Split(','))
            {
                if (EmpId != "")
                    Ob.CalculateEmployeeAttendance(BaseDate.ToString("yyyy-MM-dd"), Todaysdate.ToString("yyyy-MM-dd"), EmpId, false);
            }

            log.Info("{" + DateTime.Now + "} End Calculating Attendance");
            System.Data.DataTable objdatatable = new System.Data.DataTable();

            ralroNor.Data_Access_Layler.SettingsManagement objgSet = new ralroNor.Data_Access_Layler.SettingsManagement();
            ralroNor.ClassObj.Maildetail objMailReports = objgSet.GetMailSettingsDetails();
            ralroNor.ClassObj.MasterDetail objmasterallReport = objgSet.GetMasterSettingsDetails();
            log.Info("{" + DateTime.Now + "}SendMailToAllEmployees Details Fetched.");
            ralroNor.Data_Access_Layler.DataGridManagement objdatagrid = new ralroNor.Data_Access_Layler.DataGridManagement();
            // The filter covers FromDate through ToDate, as does the range passed separately. Rows
            // for each day are then picked out of this one table in the loop below.
            string StrsqlAttendanceLogs = "AttendanceDate between #" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and #" + ToDate.ToString("yyyy-MM-dd") + " 23:59:59#";
            // All rows for the window are fetched in one call. The daily loop only filters this
            // table and makes no further database reads.
            System.Data.DataTable objdatatableAll = objdatagrid.getDataGridRecords("AttendanceLogs", StrsqlAttendanceLogs, FromDate.ToString("yyyy-MM-dd"), ToDate.ToString("yyyy-MM-dd"));
            // The loop advances FromDate itself and includes today. If the stored date is later
            // than today the loop body never runs, but the last-run date is still saved.
            for (; FromDate <= ToDate; FromDate = FromDate.AddDays(1))
            {
                // Only rows whose AttendanceDate equals midnight of the current day are picked, so
                // attendance rows are expected to carry a zero time part.
                System.Data.DataRow[] dr = objdatatableAll.Select("AttendanceDate='" + FromDate.ToString("yyyy-MM-dd ") + " 00:00'");
                // A fresh empty table each day makes a day with no rows report zero rather than
                // the previous day's rows. The length check is needed because CopyToDataTable
                // throws on an empty array.
                objdatatable = new System.Data.DataTable();
                if (dr.Length > 0)
                {
                    objdatatable = dr.CopyToDataTable();
                }

                log.Info("{" + DateTime.Now + "}total absentees Employees count for Date " + FromDate.ToString("dd-MMM-yyyy") + ":" + objdatatable.Rows.Count);
                foreach (System.Data.DataRow dr1 in objdatatable.Rows)
                {
                    string StrEmployeeId = dr1["EmployeeId"].ToString();
                    string EmployeeCode = Convert.ToString(dr1["EmployeeCode"]);
                    string EmployeeName = Convert.ToString(dr1["EmployeeName"]);
                    string CompanySName = Convert.ToString(dr1["CompanySName"]);
                    string DepartmentSName = Convert.ToString(dr1["DepartmentSName"]);
                    string CategorySName = Convert.ToString(dr1["CategorySName"]);
                    //New Fields
                    string InTime = Convert.ToString(dr1["InTime"]);
                    string OutTime = Convert.ToString(dr1["OutTime"]);
                    string TotalDuration = Convert.ToString(dr1["TotalDurationInHHMM"]);
                    string LateGoing = Convert.ToString(dr1["LateGoingInHHMM"]);
                    string EarlyComing = Convert.ToString(dr1["EarlyComingInHHMM"]);

                    log.Info("{" + DateTime.Now + "}SendMailToAbsentees for EmployeeId-" + StrEmployeeId + " FromDate " + FromDate + " to ToDate " + ToDate);
                    //Check for SendMailToAllEmployees to All 
                    string Mailid = objEmp.GetEmployeeeMailByEmployeeId(StrEmployeeId);
                    // Employees with a blank or missing mail address are skipped without any log
                    // entry.
                    if (!string.IsNullOrWhiteSpace(Mailid))
                    {
                        // The body replaces every $$...$$ token the memo may use with the row's
                        // values, while the subject replaces only $$EmployeeCode$$ and
                        // $$EmployeeName$$. A token not in these lists is left as written.
                        string msg = "Attendance Date:-" + FromDate.ToString("dd-MMM-yyyy") + Environment.NewLine + objmasterallReport.MemoAllEmpText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$CompanySName$$", CompanySName).Replace("$$DepartmentSName$$", DepartmentSName).Replace("$$CategorySName$$", CategorySName).Replace("$$InTime$$", InTime).Replace("$$OutTime$$", OutTime).Replace("$$TotalDuration$$", TotalDuration).Replace("$$LateGoing$$", LateGoing).Replace("$$EarlyComing$$", EarlyComing);

                        // Sender address, SMTP host, port, SSL flag and credentials all come from
                        // the mail settings. The port must fit in an Int16.
                        ralroNor.CommonFunction.SendmailString_Async(objMailReports.email, objMailReports.SMTPHost, Convert.ToInt16(objMailReports.Port), Convert.ToBoolean(objMailReports.EnableSSL), objMailReports.SMTPUserName, objMailReports.SMTPPassword, Mailid, objmasterallReport.MemoAllEmpSubject.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName), msg, true, false);
                    }
                }
            }
            //Save Last Send mail Run Status
            SaveLastRunSettings("SendMailAllLastRun", DateTime.Now.ToString("yyyy-MM-dd"));
            // Only today's date is stored, so the next call's FromDate is today and its window
            // includes today again.
            log.Info("{" + DateTime.Now + "}SendMailToAllEmployees End");
        }

        /// <summary>
        /// To Mail Report To Absentees Employees
        /// </summary>
        private void SendMailToAbsentees()
        {
            log.Info("{" + DateTime.Now + "}SendMailToAbsentees Started");
            ralroNor.Data_Access_Layler.EmployeeManagement objEmp = new ralroNor.Data_Access_Layler.EmployeeManagement();
            // Works like SendMailToAllEmployees, but only employees marked absent receive the
            // absence memo.
            ralroNor.Data_Access_Layler.SettingsManagement objSettings = new ralroNor.Data_Access_Layler.SettingsManagement();
            ralroNor.ClassObj.DataCollectorService objData = objSettings.GetDataCollectorServiceDetails();//Fetch Last Run Settings
            log.Info("{" + DateTime.Now + "}Fetch DataCollectorService Details");
            string StrDepartmentIds = "";
            string StrEmployeeIds = "";
            string StrCategoryIds = "";
            ralroNor.Data_Access_Layler.AttendanceLogManagement objattlog = new ralroNor.Data_Access_Layler.AttendanceLogManagement();
            //Fetch Last Run Settings
            DateTime FromDate = Convert.ToDateTime(objData.SendMailAbsentLastRun.Replace("Last Run at ", ""));
            // FromDate comes from the separate SendMailAbsentLastRun setting, so this schedule
            // advances independently of the all-employee mail.
            DateTime ToDate = DateTime.Now.Date;
            // As in the all-employee mail, attendance is recalculated from the day before the
            // mailing window starts.
            DateTime BaseDate = Convert.ToDateTime(FromDate).AddDays(-1);
            DateTime Todaysdate = DateTime.Now.Date;
            log.Info("{" + DateTime.Now + "} Sending mail for Absentees FromDate - " + BaseDate.ToString("yyyy-MM-dd") + " and ToDate - " + Todaysdate.ToString("yyyy-MM-dd"));
            //Get All Employees/Department/category
            objEmp.GetEmployeeIdsDepartmentIds("", ref StrEmployeeIds, ref StrDepartmentIds, ref StrCategoryIds);
            //Calculate Attendance for All active Employees
            log.Info("{" + DateTime.Now + "} Start Calculating Attendance");
            // Recalculation runs before the query below, so the Absent flags read afterwards
            // reflect the refreshed attendance.
            ralroNor.Data_Access_Layler.CalculateAttendance Ob = new ralroNor.Data_Access_Layler.CalculateAttendance(BaseDate.ToString("yyyy-MM-dd") + " 00:00:01", Todaysdate.ToString("yyyy-MM-dd") + " 23:59:59", StrDepartmentIds, StrEmployeeIds, StrCategoryIds);
            foreach (string EmpId in StrEmployeeIds.Split(','))
            {
                if (EmpId != "")
                    Ob.CalculateEmployeeAttendance(BaseDate.ToString("yyyy-MM-dd"), Todaysdate.ToString("yyyy-MM-dd"), EmpId, false);
            }

            log.Info("{" + DateTime.Now + "} End Calculating Attendance");
            System.Data.DataTable objdatatable = new System.Data.DataTable();

            ralroNor.Data_Access_Layler.SettingsManagement objgSet = new ralroNor.Data_Access_Layler.SettingsManagement();
            ralroNor.ClassObj.Maildetail objMailReports = objgSet.GetMailSettingsDetails();
            ralroNor.ClassObj.MasterDetail objmasterallReport = objgSet.GetMasterSettingsDetails();
            log.Info("{" + DateTime.Now + "}SendMailToAbsentees Details Fetched.");
            ralroNor.Data_Access_Layler.DataGridManagement objdatagrid = new ralroNor.Data_Access_Layler.DataGridManagement();
            // The extra Absent=1 condition limits the fetched rows to absences. Everything after
            // this is per-day filtering of that smaller set.
            string StrsqlAttendanceLogs = "AttendanceDate between #" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and #" + ToDate.ToString("yyyy-MM-dd") + " 23:59:59# and Absent=1 ";

            System.Data.DataTable objdatatableAll = objdatagrid.getDataGridRecords("AttendanceLogs", StrsqlAttendanceLogs,FromDate.ToString("yyyy-MM-dd"),ToDate.ToString("yyyy-MM-dd"));
            for (; FromDate <= ToDate; FromDate = FromDate.AddDays(1))
            {
                System.Data.DataRow[] dr = objdatatableAll.Select("AttendanceDate='" + FromDate.ToString("yyyy-MM-dd ") + " 00:00'");
                objdatatable = new System.Data.DataTable();
                if (dr.Length > 0)
                {
                    // CopyToDataTable is called only when rows exist, because it throws on an
                    // empty array.
                    objdatatable = dr.CopyToDataTable();
                }

                log.Info("{" + DateTime.Now + "}total absentees Employees count for Date " + FromDate.ToString("dd-MMM-yyyy") + ":" + objdatatable.Rows.Count);
                foreach (System.Data.DataRow dr1 in objdatatable.Rows)
                {
                    string StrEmployeeId = dr1["EmployeeId"].ToString();
                    string EmployeeCode = Convert.ToString(dr1["EmployeeCode"]);
                    string EmployeeName = Convert.ToString(dr1["EmployeeName"]);
                    string CompanySName = Convert.ToString(dr1["CompanySName"]);
                    string DepartmentSName = Convert.ToString(dr1["DepartmentSName"]);
                    string CategorySName = Convert.ToString(dr1["CategorySName"]);
                    log.Info("{" + DateTime.Now + "}SendMailToAbsentees for EmployeeId-" + StrEmployeeId + " FromDate " + FromDate + " to ToDate " + ToDate);
                    //Check for SendMailToAbsentees to Absentees 
                    //Check Absentees
                    string Mailid = objEmp.GetEmployeeeMailByEmployeeId(StrEmployeeId);
                    // Absentees without an address get no mail.
                    if (!string.IsNullOrWhiteSpace(Mailid))
                    {
                        // The absence memo supports only $$EmployeeCode$$ and $$EmployeeName$$,
                        // since absent rows have no in or out times to report.
                        string msg = "Attendance Date:-" + FromDate.ToString("dd-MMM-yyyy") + Environment.NewLine + objmasterallReport.MemoAbsentText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName);
                        ralroNor.CommonFunction.SendmailString_Async(objMailReports.email, objMailReports.SMTPHost, Convert.ToInt16(objMailReports.Port), Convert.ToBoolean(objMailReports.EnableSSL), objMailReports.SMTPUserName, objMailReports.SMTPPassword, Mailid, objmasterallReport.MemoAbsentSubject.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName), msg, true, false);
                    }
                }
            }
            //Save Last Send mail Run Status
            SaveLastRunSettings("SendMailAbsentLastRun", DateTime.Now.ToString("yyyy-MM-dd"));
            // The saved date is today's, so the next run starts from today and the window includes
            // today again.
            log.Info("{" + DateTime.Now + "}SendMailToAbsentees End");
        }
    }
}
