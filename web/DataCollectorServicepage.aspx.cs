/*
 * Loads one settings record for the data collector service into the form on the first request, and
 * writes the whole form back when the user saves. The device grid lists Device rows through
 * PopulateDataGrid, which does nothing until Page_Load clears IsDirtyRead. The grid's selected
 * rows record which devices are chosen. SaveCheckedDevices turns every control into a field of a
 * DataCollectorService object, with checkboxes as 1/0, times as "HH:mm" strings and dates as
 * "yyyy-MM-dd" strings, each with a fixed fallback, and passes it to SettingsManagement.
 * LoadCheckedDevices does the reverse, so the string formats written on save must stay ones that
 * Convert.ToDateTime and the id matching on load can read back.
 */
using System;
using System.Data;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Telerik.Web.UI;

public partial class DataCollectorServicePage : System.Web.UI.Page
{
    /// <summary>
    /// Gate for PopulateDataGrid. It starts true on every new page instance, so a data request that
    /// arrives before Page_Load has run gets no data source.
    /// </summary>
    private bool IsDirtyRead = true;
    
    /// <summary>
    /// Handles the Page_Load event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>

    protected void Page_Load(object sender, EventArgs e)
    {
        //Keeps the Grid configuration.
        Grid_Devices.AutoGenerateColumns = false;
        // Cleared on every request, postbacks included, so later NeedDataSource events on
        // postbacks can reload the device table.
        IsDirtyRead = false;
        
        //Populates the grid with all the Device Details.
        if (!IsPostBack)
        {
            // Only on the first request: the grid gets its data and the stored settings fill the
            // form. On postbacks the controls keep what the user entered, and that is what
            // SaveCheckedDevices reads.
            PopulateDataGrid();
            //Loads the Checked Devices based on last saved entry.
            LoadCheckedDevices();
        }
    }
    
    /// <summary>
    /// Populates the data grid.
    /// </summary>
    private void PopulateDataGrid()
    {
        // Skips the query while IsDirtyRead is still true. The grid's DataSource is then left as
        // it was.
        if (!IsDirtyRead)
        {
            DataGridManagement clsdatagrid = new DataGridManagement();
            string ls_conditon = "";
            // Filters the Device table to rows whose DeviceId is greater than 5. The leading space
            // keeps the condition apart from any text getDataGridRecords puts before it.
            ls_conditon += " DeviceId>5"; 
            // Only the table name and the condition are passed; the two empty strings leave the
            // other arguments blank.
            DataTable dt = clsdatagrid.getDataGridRecords("Device", ls_conditon, "", "");
            // Assigns the data without calling DataBind. The RadGrid binds it itself when it
            // raises NeedDataSource or when Rebind is called.
            Grid_Devices.DataSource = dt;
        }
    }
    
    /// <summary>
    /// Handles the Click event of the btn_OK control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>

    protected void btn_OK_Click(object sender, EventArgs e)
    {
        // The message is shown only after SaveCheckedDevices returns. If saving throws, the label
        // is not updated.
        string msg = "DataCollectorService Settings Saved Successfully";
        SaveCheckedDevices();
        MessageBox(msg);                        
    }

    /// <summary>
    /// Handles the Click event of the btn_Close control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>

    protected void btn_Close_Click(object sender, EventArgs e)
    {
    }
    
    /// <summary>
    /// Handles the NeedDataSource event of the Grid_Devices control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
    
    protected void Grid_Devices_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // RadGrid raises this whenever it needs data, for example after Rebind in
        // LoadCheckedDevices or on paging and sorting. Routing it through PopulateDataGrid keeps
        // the IsDirtyRead gate and the DeviceId filter in one place.
        PopulateDataGrid();
    }
    
    
    /// <summary>
    /// Saves the checked devices.
    /// </summary>
    public void SaveCheckedDevices()
    {
        // Collects the selected device ids as a comma-joined list with a trailing comma. Selecting
        // devices 7 and 9 gives "7,9,", and selecting none gives an empty string.
        string Ids = string.Empty;
        //Fetches the values in the textboxes with their dates.
        SettingsManagement managesettings = new SettingsManagement();
        // The local variable has the same name as its type, so from here on every use of
        // DataCollectorService in this method means this instance.
        DataCollectorService DataCollectorService = new DataCollectorService();
        foreach (GridDataItem item in Grid_Devices.SelectedItems)
        {
            // Reads the row's DeviceId from the grid's data keys, so DeviceId must be one of the
            // grid's DataKeyNames. Convert.ToInt32 turns a null key into 0.
            int DeviceId = Convert.ToInt32(((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("DeviceId"));
            Ids += DeviceId + ",";
        }
        
        //Sets the existing value of the class object.
        DataCollectorService.CheckedDeviceIds = Ids;
        // Each checkbox is stored as 1 when checked and 0 otherwise. LoadCheckedDevices turns
        // these back into booleans with Convert.ToBoolean.
        DataCollectorService.IsExportLogs = Chk_IsExportLogs.Checked == true ? 1 : 0;
        DataCollectorService.DeviceLogsInterval = txt_Interval.Text;
        // With no time picked the stored value is "00:00". Otherwise only hours and minutes are
        // kept, in 24-hour form, so 2:30 PM becomes "14:30" and the picker's date part is dropped.
        DataCollectorService.DeviceLogsScheduledTime = !Dtp_DeviceLogsSchedule.SelectedDate.HasValue ? "00:00" : Dtp_DeviceLogsSchedule.SelectedDate.Value.ToString("HH:mm"); 
        DataCollectorService.IsCollectDeviceLogs = Chk_IsCollectDeviceLogs.Checked == true ? 1 : 0;
        // With no date picked the stored value is "1900-01-01". Otherwise the date is written as
        // "yyyy-MM-dd" and the time of day is dropped. The same pattern is used for every "last
        // run" picker below.
        DataCollectorService.DeviceLogsLastRun = !lnk_LastDownloadDate.SelectedDate.HasValue ? "1900-01-01" : lnk_LastDownloadDate.SelectedDate.Value.ToString("yyyy-MM-dd").Replace("Last Run at ", "");
        DataCollectorService.IsFTPUpload = ChK_IsFTPUpload.Checked == true ? 1 : 0;
        DataCollectorService.IsProxyEnable = Chk_IsProxyEnable.Checked ? 1 : 0;
        DataCollectorService.IsPrefix = Chk_IsPrefix.Checked ? 1 : 0;
        DataCollectorService.ExportDevicelogsPath = txt_ExportDeviceLogPath.Text;
        DataCollectorService.FTPDeviceLogsPath = txt_FTPDeviceLogPath.Text;
        DataCollectorService.FTPAttendanceLogsPath = txt_FTPAttendanceLogPath.Text;
        DataCollectorService.FTPProxyServer = txt_FTPProxyServer.Text;
        DataCollectorService.FTPProxyPort = txt_FTPProxyPort.Text;
        DataCollectorService.FTPUserName = txt_FTPUserName.Text;
        DataCollectorService.FTPPassword = txt_FTPPassword.Text;
        DataCollectorService.FileNameFormat = txt_FileNameFormat.Text;
        DataCollectorService.PrefixText = txt_PrefixText.Text;
        DataCollectorService.FileExtension = txt_FileExtension.Text;
        // Reads the drop-down's Text property, which holds the value of the selected item.
        // LoadCheckedDevices writes the same property back to reselect that item.
        DataCollectorService.FieldSeparator = drp_FieldSeparator.Text;
        DataCollectorService.CreateFileLastDownload = Chk_IsCreateFileLastDownload.Checked == true ? 1 : 0;
        DataCollectorService.IsClearAfterDownload = Chk_IsClearLogsAfterDownload.Checked == true ? 1 : 0;
        DataCollectorService.CheckMisedLogsDays = txt_CheckMissedLogsDays.Text;
        DataCollectorService.ExportAttlogsPath = txt_SendAttendanceLogs.Text;
        DataCollectorService.SendAttendanceLogs = Chk_IsCollectAttendanceLogs.Checked == true ? 1 : 0;
        DataCollectorService.SendAttLogSchedule = !dtp_AttendanceLogsTime.SelectedDate.HasValue ? "00:00" : dtp_AttendanceLogsTime.SelectedDate.Value.ToString("HH:mm");
        DataCollectorService.SendAttLogLastRun = !drp_LastRunAttendanceLogsPath.SelectedDate.HasValue ? "1900-01-01" : drp_LastRunAttendanceLogsPath.SelectedDate.Value.ToString("yyyy-MM-dd").Replace("Last Run at ", "");
        DataCollectorService.AttFileNameFormat = txt_AttFileNameFormat.Text;
        DataCollectorService.AttFieldSeparator = drp_AttFieldSeparator.Text;
        DataCollectorService.AttIsPrefix = Chk_AttIsPrefix.Checked ? 1 : 0;
        DataCollectorService.StartFromLastRunForAttLogs = (chk_StartFromLastRunForAttLogs.Checked? 1 : 0);
        DataCollectorService.AttPrefixText = txt_AttPrefixText.Text;
        DataCollectorService.AttFileExtension = txt_AttFileExtension.Text;
        DataCollectorService.SendSMSIsFirstIn = Chk_IsFirstInSMS.Checked == true ? 1 : 0;
        DataCollectorService.SendSMSFirstInScheduledTime = !dtp_FirstInSMS.SelectedDate.HasValue ? "00:00" : dtp_FirstInSMS.SelectedDate.Value.ToString("HH:mm");
        DataCollectorService.SendSMSForFirstInLastRun = !lnk_FirstInSMSLastRun.SelectedDate.HasValue ? "1900-01-01" : lnk_FirstInSMSLastRun.SelectedDate.Value.ToString("yyyy-MM-dd").Replace("Last Run at ", "");
        DataCollectorService.SendSMSIsLastOut = Chk_IsLastOutSMS.Checked == true ? 1 : 0;
        DataCollectorService.SendSMSLastOutScheduledTime = !dtp_LastOutSMS.SelectedDate.HasValue ? "00:00" : dtp_LastOutSMS.SelectedDate.Value.ToString("HH:mm");
        DataCollectorService.SendSMSForLastOutLastRun = !lnk_LastOutSMSLastRun.SelectedDate.HasValue ? "1900-01-01" : lnk_LastOutSMSLastRun.SelectedDate.Value.ToString("yyyy-MM-dd").Replace("Last Run at ", "");
        DataCollectorService.SendSMSIsNoPunches = Chk_IsNoPunchesSMS.Checked == true ? 1 : 0;
        DataCollectorService.SendSMSNoPunchScheduledTime = !dtp_NopunchesSMS.SelectedDate.HasValue ? "00:00" : dtp_NopunchesSMS.SelectedDate.Value.ToString("HH:mm");
        DataCollectorService.SendSMSForNoPunchLastRun = !lnk_NoPunchesSMSLastRun.SelectedDate.HasValue ? "1900-01-01" : lnk_NoPunchesSMSLastRun.SelectedDate.Value.ToString("yyyy-MM-dd").Replace("Last Run at ", "");
        DataCollectorService.SendSMSAllInOut = Chk_IsAllInoutSMS.Checked == true ? 1 : 0;
        // A blank or all-space box saves 0. Otherwise the raw text goes to Convert.ToInt16, so
        // "15" becomes 15, non-numeric text throws FormatException, and values outside
        // -32768..32767 throw OverflowException before anything is saved.
        DataCollectorService.SendSMSInterval = (txt_AllInOutSMS.Text.Trim() == "") ? 0 : Convert.ToInt16(txt_AllInOutSMS.Text);
        DataCollectorService.SendSMSForAllInOutLastRun = !lnk_AllInOuttSMSLastRun.SelectedDate.HasValue ? "1900-01-01" : lnk_AllInOuttSMSLastRun.SelectedDate.Value.ToString("yyyy-MM-dd").Replace("Last Run at ", "");
        DataCollectorService.SendSMSIsLateBy = Chk_IsLateBySMS.Checked == true ? 1 : 0;
        DataCollectorService.SendSMSLateByScheduledTime = !dtp_LateBySMS.SelectedDate.HasValue ? "00:00" : dtp_LateBySMS.SelectedDate.Value.ToString("HH:mm");
        DataCollectorService.SendSMSLateLastRun = !lnk_LateBySMSLastRun.SelectedDate.HasValue ? "1900-01-01" : lnk_LateBySMSLastRun.SelectedDate.Value.ToString("yyyy-MM-dd").Replace("Last Run at ", "");
        DataCollectorService.SendSMSIsEarlyBy = Chk_IsEarlyBySMS.Checked == true ? 1 : 0;
        DataCollectorService.SendSMSEarlyByScheduledTime = !dtp_EarlyBySMS.SelectedDate.HasValue ? "00:00" : dtp_EarlyBySMS.SelectedDate.Value.ToString("HH:mm");
        DataCollectorService.SendSMSEarlyLastRun = !lnk_EarlyBySMSLastRun.SelectedDate.HasValue ? "1900-01-01" : lnk_EarlyBySMSLastRun.SelectedDate.Value.ToString("yyyy-MM-dd").Replace("Last Run at ", "");
        DataCollectorService.SendMailLateEarly = Chk_SendLateEarlyMail.Checked == true ? 1 : 0;
        DataCollectorService.SendMailLateEarlySchTime = !Dtp_SendLateEarlyMail.SelectedDate.HasValue ? "00:00" : Dtp_SendLateEarlyMail.SelectedDate.Value.ToString("HH:mm");
        DataCollectorService.SendMailLateEarlyLastRun = !lnk_SendEmailLateEarlyLastRun.SelectedDate.HasValue ? "1900-01-01" : lnk_SendEmailLateEarlyLastRun.SelectedDate.Value.ToString("yyyy-MM-dd").Replace("Last Run at ", "");
        DataCollectorService.SendMailAbsent = Chk_SendAbsentMail.Checked == true ? 1 : 0;
        DataCollectorService.SendMailAbsentSchTime = !Dtp_SendAbsentMail.SelectedDate.HasValue ? "00:00" : Dtp_SendAbsentMail.SelectedDate.Value.ToString("HH:mm");
        DataCollectorService.SendMailAbsentLastRun = !lnk_SendEmailAbsentLastRun.SelectedDate.HasValue ? "1900-01-01" : lnk_SendEmailAbsentLastRun.SelectedDate.Value.ToString("yyyy-MM-dd").Replace("Last Run at ", "");
        //Saves the Details.
        managesettings.SaveDataCollectorServiceDetails(DataCollectorService);
    }
    
    /// <summary>
    /// Loads the checked devices.
    /// </summary>
    public void LoadCheckedDevices()
    {
        // Rebind makes the grid raise NeedDataSource and rebuild its rows now, so
        // Grid_Devices.Items holds the device rows before the stored ids are matched against them.
        Grid_Devices.Rebind();
        SettingsManagement managesettings = new SettingsManagement();
        DataCollectorService DataCollectorService = managesettings.GetDataCollectorServiceDetails();
        // Adding a leading comma to a stored "7,9," gives ",7,9,". Split(',') then yields "", "7",
        // "9" and "". Empty pieces match no row, because a non-null key is formatted as a
        // non-empty digit string.
        string checkeddeviceids = ",";
        checkeddeviceids += DataCollectorService.CheckedDeviceIds;
        string str = checkeddeviceids;
        // Compares every stored id with every grid row. An id that is no longer in the grid, for
        // example a device with DeviceId 5 or below, selects nothing, and a duplicate id only
        // selects the same row again.
        foreach (string val in str.Split(','))
        {
            foreach( GridDataItem gr in Grid_Devices.Items)
            {
                // Formats the key as a plain string so it can be compared as text with the pieces
                // of the stored list.
                string deviceid = Convert.ToString(((Telerik.Web.UI.GridEditableItem)(gr)).GetDataKeyValue("DeviceId"));
                if (val.Equals(deviceid))
                {
                    gr.Selected=true;
                }
                
            }
        }
        //Loads the Device Log Settings.
        Chk_IsExportLogs.Checked = Convert.ToBoolean(DataCollectorService.IsExportLogs);
        // Convert.ToBoolean on a number gives true for any non-zero value, so the 1/0 written by
        // SaveCheckedDevices maps back to checked and unchecked.
        Chk_IsCollectDeviceLogs.Checked = Convert.ToBoolean(DataCollectorService.IsCollectDeviceLogs);
        ChK_IsFTPUpload.Checked = Convert.ToBoolean(DataCollectorService.IsFTPUpload);
        Chk_IsProxyEnable.Checked = Convert.ToBoolean(DataCollectorService.IsProxyEnable);
        Chk_IsPrefix.Checked = Convert.ToBoolean(DataCollectorService.IsPrefix);
        txt_ExportDeviceLogPath.Text = DataCollectorService.ExportDevicelogsPath;
        txt_FTPDeviceLogPath.Text = DataCollectorService.FTPDeviceLogsPath;
        txt_FTPAttendanceLogPath.Text = DataCollectorService.FTPAttendanceLogsPath;
        txt_FTPProxyServer.Text = DataCollectorService.FTPProxyServer;
        txt_FTPProxyPort.Text = DataCollectorService.FTPProxyPort;
        txt_FTPUserName.Text = DataCollectorService.FTPUserName;
        txt_FTPPassword.Text = DataCollectorService.FTPPassword;
        txt_FileNameFormat.Text = DataCollectorService.FileNameFormat;
        txt_PrefixText.Text = DataCollectorService.PrefixText;
        txt_FileExtension.Text = DataCollectorService.FileExtension;
        drp_FieldSeparator.Text = DataCollectorService.FieldSeparator;
        Chk_IsCreateFileLastDownload.Checked = Convert.ToBoolean(DataCollectorService.CreateFileLastDownload);
        Chk_IsClearLogsAfterDownload.Checked = Convert.ToBoolean(DataCollectorService.IsClearAfterDownload);
        txt_CheckMissedLogsDays.Text = DataCollectorService.CheckMisedLogsDays;
        
        // A null time falls back to midnight. Otherwise a stored "HH:mm" such as "14:30" is parsed
        // by Convert.ToDateTime as that time on the current date, which the time picker shows as
        // 14:30.
        Dtp_DeviceLogsSchedule.SelectedDate = DataCollectorService.DeviceLogsScheduledTime == null ? DateTime.Parse("00:00") : Convert.ToDateTime(DataCollectorService.DeviceLogsScheduledTime.ToString());

        txt_Interval.Text = DataCollectorService.DeviceLogsInterval;
        
        // A null date falls back to 1 January 1900, the same fallback that saving writes. Day and
        // month are both 01, so the order in which the current culture reads them does not change
        // the result.
        lnk_LastDownloadDate.SelectedDate = DataCollectorService.DeviceLogsLastRun == null ? DateTime.Parse("01-01-1900") : Convert.ToDateTime(DataCollectorService.DeviceLogsLastRun.ToString());

        //Loads the Attendance Logs Settings.
        Chk_IsCollectAttendanceLogs.Checked = Convert.ToBoolean(DataCollectorService.SendAttendanceLogs);
        // Null text values are shown as empty boxes, so the form never receives null for these
        // attendance fields.
        txt_SendAttendanceLogs.Text = DataCollectorService.ExportAttlogsPath == null ? "" : DataCollectorService.ExportAttlogsPath.ToString();
        txt_AttFileExtension.Text = DataCollectorService.AttFileExtension == null ? "" : DataCollectorService.AttFileExtension.ToString();
        txt_AttFileNameFormat.Text = DataCollectorService.AttFileNameFormat == null ? "" : DataCollectorService.AttFileNameFormat.ToString();
        txt_AttPrefixText.Text = DataCollectorService.AttPrefixText == null ? "" : DataCollectorService.AttPrefixText.ToString();
        drp_AttFieldSeparator.Text = DataCollectorService.AttFieldSeparator.ToString();
        Chk_AttIsPrefix.Checked = Convert.ToBoolean(DataCollectorService.AttIsPrefix);
        chk_StartFromLastRunForAttLogs.Checked = Convert.ToBoolean(DataCollectorService.StartFromLastRunForAttLogs);

        // Same null-to-midnight rule as the device log schedule. Saving the picker unchanged
        // writes the same "HH:mm" value back.
        dtp_AttendanceLogsTime.SelectedDate = DataCollectorService.SendAttLogSchedule == null ? DateTime.Parse("00:00") : Convert.ToDateTime(DataCollectorService.SendAttLogSchedule.ToString());
        
        // Reads the "yyyy-MM-dd" string written on save, or falls back to 1 January 1900 when
        // nothing is stored.
        drp_LastRunAttendanceLogsPath.SelectedDate = DataCollectorService.SendAttLogLastRun == null ? DateTime.Parse("01-01-1900") : Convert.ToDateTime(DataCollectorService.SendAttLogLastRun.ToString());
        
        
        // The SMS and mail sections below repeat the same three-part pattern: a 1/0 flag to a
        // checkbox, an "HH:mm" schedule to a time picker with a midnight fallback, and a
        // "yyyy-MM-dd" last run to a date picker with a 1900 fallback.
        Chk_IsFirstInSMS.Checked = Convert.ToBoolean(DataCollectorService.SendSMSIsFirstIn);
        dtp_FirstInSMS.SelectedDate = DataCollectorService.SendSMSFirstInScheduledTime == null ? DateTime.Parse("00:00") : Convert.ToDateTime(DataCollectorService.SendSMSFirstInScheduledTime.ToString());

        // The string is passed straight to Convert.ToDateTime, so it must be in a format the
        // current culture can parse, as the "yyyy-MM-dd" written on save is.
        lnk_FirstInSMSLastRun.SelectedDate = DataCollectorService.SendSMSForFirstInLastRun == null ? DateTime.Parse("01-01-1900") : Convert.ToDateTime(DataCollectorService.SendSMSForFirstInLastRun);

        Chk_IsLastOutSMS.Checked = Convert.ToBoolean(DataCollectorService.SendSMSIsLastOut);
        
        dtp_LastOutSMS.SelectedDate = DataCollectorService.SendSMSLastOutScheduledTime == null ? DateTime.Parse("00:00") : Convert.ToDateTime(DataCollectorService.SendSMSLastOutScheduledTime.ToString());

        lnk_LastOutSMSLastRun.SelectedDate = DataCollectorService.SendSMSForLastOutLastRun == null ? DateTime.Parse("01-01-1900") : Convert.ToDateTime(DataCollectorService.SendSMSForLastOutLastRun);

        Chk_IsNoPunchesSMS.Checked = Convert.ToBoolean(DataCollectorService.SendSMSIsNoPunches);
        
        dtp_NopunchesSMS.SelectedDate = DataCollectorService.SendSMSNoPunchScheduledTime == null ? DateTime.Parse("00:00") : Convert.ToDateTime(DataCollectorService.SendSMSNoPunchScheduledTime.ToString());

        lnk_NoPunchesSMSLastRun.SelectedDate = DataCollectorService.SendSMSForNoPunchLastRun == null ? DateTime.Parse("01-01-1900") : Convert.ToDateTime(DataCollectorService.SendSMSForNoPunchLastRun);
        
        Chk_IsAllInoutSMS.Checked = Convert.ToBoolean(DataCollectorService.SendSMSAllInOut);
        // The interval is shown as a number. A blank box saved as 0 therefore comes back as "0"
        // rather than empty.
        txt_AllInOutSMS.Text = DataCollectorService.SendSMSInterval.ToString();
        
        lnk_AllInOuttSMSLastRun.SelectedDate = DataCollectorService.SendSMSForAllInOutLastRun == null ? DateTime.Parse("01-01-1900") : Convert.ToDateTime(DataCollectorService.SendSMSForAllInOutLastRun);
        
        Chk_IsLateBySMS.Checked = Convert.ToBoolean(DataCollectorService.SendSMSIsLateBy);
        dtp_LateBySMS.SelectedDate = DataCollectorService.SendSMSLateByScheduledTime == null ? DateTime.Parse("00:00") : Convert.ToDateTime(DataCollectorService.SendSMSLateByScheduledTime.ToString());
        lnk_LateBySMSLastRun.SelectedDate = DataCollectorService.SendSMSLateLastRun == null ? DateTime.Parse("01-01-1900") : Convert.ToDateTime(DataCollectorService.SendSMSLateLastRun);
        
        Chk_IsEarlyBySMS.Checked = Convert.ToBoolean(DataCollectorService.SendSMSIsEarlyBy);
        dtp_EarlyBySMS.SelectedDate = DataCollectorService.SendSMSEarlyByScheduledTime == null ? DateTime.Parse("00:00") : Convert.ToDateTime(DataCollectorService.SendSMSEarlyByScheduledTime.ToString());
        lnk_EarlyBySMSLastRun.SelectedDate = DataCollectorService.SendSMSEarlyLastRun == null ? DateTime.Parse("01-01-1900") : Convert.ToDateTime(DataCollectorService.SendSMSEarlyLastRun);
        
        Chk_SendLateEarlyMail.Checked = Convert.ToBoolean(DataCollectorService.SendMailLateEarly);
        Dtp_SendLateEarlyMail.SelectedDate = DataCollectorService.SendMailLateEarlySchTime == null ? DateTime.Parse("00:00") : Convert.ToDateTime(DataCollectorService.SendMailLateEarlySchTime.ToString());
        // Mail "last run" values go through the same null check and parsing as the SMS ones.
        // Saving without changes writes the same "yyyy-MM-dd" string back.
        lnk_SendEmailLateEarlyLastRun.SelectedDate = DataCollectorService.SendMailLateEarlyLastRun == null ? DateTime.Parse("01-01-1900") : Convert.ToDateTime(DataCollectorService.SendMailLateEarlyLastRun.ToString());
        
        Chk_SendAbsentMail.Checked = Convert.ToBoolean(DataCollectorService.SendMailAbsent);
        Dtp_SendAbsentMail.SelectedDate = DataCollectorService.SendMailAbsentSchTime == null ? DateTime.Parse("00:00") : Convert.ToDateTime(DataCollectorService.SendMailAbsentSchTime.ToString());
        lnk_SendEmailAbsentLastRun.SelectedDate = DataCollectorService.SendMailAbsentLastRun == null ? DateTime.Parse("01-01-1900") : Convert.ToDateTime(DataCollectorService.SendMailAbsentLastRun.ToString());


    }
    
    /// <summary>
    /// Messages the box.
    /// </summary>
    /// <param name="str">The STR.</param>
    private void MessageBox(string str)
    {
        // Shows feedback in the page label rather than a browser dialog, so the text appears when
        // the page or its AJAX region is rendered again.
        lbl_Message.Text = str;
    }
}
