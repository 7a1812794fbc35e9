<%@ Page Language="C#" AutoEventWireup="true" Inherits="DataCollectorServicePage" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Data Collector Service</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <script type="text/javascript">
            // Shows the dialog window (its link to the dialog page) that the link names.
            function openWindow(id) {
                var w = document.getElementById(id);
                if (w) { w.style.display = "block"; }
                return false;
            }
        </script>
        <telerik:RadWindow ID="CustomizeFormat" runat="server" Title="Customize Format" style="display:none" />
        <telerik:RadWindow ID="ExcludeSMSDays" runat="server" Title="Exclude SMS Days" NavigateUrl="ExcludeSMSDaysPage.aspx" style="display:none" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <asp:Label ID="lbl_Message" runat="server" />
        <h3>Device Logs</h3>
        <table>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="Chk_IsExportLogs" runat="server" Text="Export Logs" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="Chk_IsCollectDeviceLogs" runat="server" Text="Collect Device Logs" /></td>
            </tr>
            <tr>
                <td>Schedule Time</td>
                <td><telerik:RadTimePicker ID="Dtp_DeviceLogsSchedule" runat="server" /></td>
            </tr>
            <tr>
                <td>Interval (minutes)</td>
                <td><asp:TextBox ID="txt_Interval" runat="server" /></td>
            </tr>
            <tr>
                <td>Last Run</td>
                <td><telerik:RadDatePicker ID="lnk_LastDownloadDate" runat="server" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="Chk_IsPrefix" runat="server" Text="Prefix" /></td>
            </tr>
            <tr>
                <td>Prefix Text</td>
                <td><asp:TextBox ID="txt_PrefixText" runat="server" /></td>
            </tr>
            <tr>
                <td>File Extension</td>
                <td><asp:TextBox ID="txt_FileExtension" runat="server" /></td>
            </tr>
            <tr>
                <td>Field Separator</td>
                <td><asp:DropDownList ID="drp_FieldSeparator" runat="server">
                <asp:ListItem Value="None">None</asp:ListItem>
                <asp:ListItem Value="Comma">Comma</asp:ListItem>
                <asp:ListItem Value="Tab">Tab</asp:ListItem>
                <asp:ListItem Value="Space">Space</asp:ListItem>
            </asp:DropDownList></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:LinkButton ID="lnk_CustomizeFormat" runat="server" Text="Customize Format" OnClientClick="return openWindow('CustomizeFormat');" /></td>
            </tr>
            <tr>
                <td>Export Device Log Path</td>
                <td><asp:TextBox ID="txt_ExportDeviceLogPath" runat="server" /></td>
            </tr>
            <tr>
                <td>File Name Format</td>
                <td><asp:TextBox ID="txt_FileNameFormat" runat="server" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="Chk_IsCreateFileLastDownload" runat="server" Text="Create File Last Download" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="Chk_IsClearLogsAfterDownload" runat="server" Text="Clear Logs After Download" /></td>
            </tr>
            <tr>
                <td>Check Missed Logs (days)</td>
                <td><asp:TextBox ID="txt_CheckMissedLogsDays" runat="server" /></td>
            </tr>
        </table>
        <h3>Attendance Logs</h3>
        <table>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="Chk_IsCollectAttendanceLogs" runat="server" Text="Export Attendance Logs" /></td>
            </tr>
            <tr>
                <td>Export Attendance Logs Path</td>
                <td><asp:TextBox ID="txt_SendAttendanceLogs" runat="server" /></td>
            </tr>
            <tr>
                <td>Schedule Time</td>
                <td><telerik:RadTimePicker ID="dtp_AttendanceLogsTime" runat="server" /></td>
            </tr>
            <tr>
                <td>Last Run</td>
                <td><telerik:RadDatePicker ID="drp_LastRunAttendanceLogsPath" runat="server" /></td>
            </tr>
            <tr>
                <td>File Name Format</td>
                <td><asp:TextBox ID="txt_AttFileNameFormat" runat="server" /></td>
            </tr>
            <tr>
                <td>File Extension</td>
                <td><asp:TextBox ID="txt_AttFileExtension" runat="server" /></td>
            </tr>
            <tr>
                <td>Field Separator</td>
                <td><asp:DropDownList ID="drp_AttFieldSeparator" runat="server">
                <asp:ListItem Value="None">None</asp:ListItem>
                <asp:ListItem Value="Comma">Comma</asp:ListItem>
                <asp:ListItem Value="Tab">Tab</asp:ListItem>
                <asp:ListItem Value="Space">Space</asp:ListItem>
            </asp:DropDownList></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="Chk_AttIsPrefix" runat="server" Text="Prefix" /></td>
            </tr>
            <tr>
                <td>Prefix Text</td>
                <td><asp:TextBox ID="txt_AttPrefixText" runat="server" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="chk_StartFromLastRunForAttLogs" runat="server" Text="Start From Last Run For Att Logs" /></td>
            </tr>
        </table>
        <h3>FTP</h3>
        <table>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="Chk_IsProxyEnable" runat="server" Text="Proxy Enable" /></td>
            </tr>
            <tr>
                <td>FTPProxy Server</td>
                <td><asp:TextBox ID="txt_FTPProxyServer" runat="server" /></td>
            </tr>
            <tr>
                <td>FTPProxy Port</td>
                <td><asp:TextBox ID="txt_FTPProxyPort" runat="server" /></td>
            </tr>
            <tr>
                <td>FTPUser Name</td>
                <td><asp:TextBox ID="txt_FTPUserName" runat="server" /></td>
            </tr>
            <tr>
                <td>FTPPassword</td>
                <td><asp:TextBox ID="txt_FTPPassword" runat="server" TextMode="Password" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="ChK_IsFTPUpload" runat="server" Text="FTP Upload" /></td>
            </tr>
            <tr>
                <td>FTPDevice Log Path</td>
                <td><asp:TextBox ID="txt_FTPDeviceLogPath" runat="server" /></td>
            </tr>
            <tr>
                <td>FTPAttendance Log Path</td>
                <td><asp:TextBox ID="txt_FTPAttendanceLogPath" runat="server" /></td>
            </tr>
        </table>
        <h3>SMS</h3>
        <table>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="Chk_IsFirstInSMS" runat="server" Text="First In SMS" /></td>
            </tr>
            <tr>
                <td>First In SMS</td>
                <td><telerik:RadTimePicker ID="dtp_FirstInSMS" runat="server" /></td>
            </tr>
            <tr>
                <td>Last Run</td>
                <td><telerik:RadDatePicker ID="lnk_FirstInSMSLastRun" runat="server" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="Chk_IsLastOutSMS" runat="server" Text="Last Out SMS" /></td>
            </tr>
            <tr>
                <td>Last Out SMS</td>
                <td><telerik:RadTimePicker ID="dtp_LastOutSMS" runat="server" /></td>
            </tr>
            <tr>
                <td>Last Run</td>
                <td><telerik:RadDatePicker ID="lnk_LastOutSMSLastRun" runat="server" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="Chk_IsNoPunchesSMS" runat="server" Text="No Punches SMS" /></td>
            </tr>
            <tr>
                <td>Nopunches SMS</td>
                <td><telerik:RadTimePicker ID="dtp_NopunchesSMS" runat="server" /></td>
            </tr>
            <tr>
                <td>Last Run</td>
                <td><telerik:RadDatePicker ID="lnk_NoPunchesSMSLastRun" runat="server" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="Chk_IsAllInoutSMS" runat="server" Text="All In/Out SMS" /></td>
            </tr>
            <tr>
                <td>All In/Out SMS Interval (minutes)</td>
                <td><asp:TextBox ID="txt_AllInOutSMS" runat="server" /></td>
            </tr>
            <tr>
                <td>Last Run</td>
                <td><telerik:RadDatePicker ID="lnk_AllInOuttSMSLastRun" runat="server" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="Chk_IsLateBySMS" runat="server" Text="Late By SMS" /></td>
            </tr>
            <tr>
                <td>Late By SMS</td>
                <td><telerik:RadTimePicker ID="dtp_LateBySMS" runat="server" /></td>
            </tr>
            <tr>
                <td>Last Run</td>
                <td><telerik:RadDatePicker ID="lnk_LateBySMSLastRun" runat="server" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="Chk_IsEarlyBySMS" runat="server" Text="Early By SMS" /></td>
            </tr>
            <tr>
                <td>Early By SMS</td>
                <td><telerik:RadTimePicker ID="dtp_EarlyBySMS" runat="server" /></td>
            </tr>
            <tr>
                <td>Last Run</td>
                <td><telerik:RadDatePicker ID="lnk_EarlyBySMSLastRun" runat="server" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:LinkButton ID="lnk_ExcludeSMSDays" runat="server" Text="Exclude SMS Days" OnClientClick="return openWindow('ExcludeSMSDays');" /></td>
            </tr>
        </table>
        <h3>Mail</h3>
        <table>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="Chk_SendLateEarlyMail" runat="server" Text="Send Late Early Mail" /></td>
            </tr>
            <tr>
                <td>Send Late Early Mail</td>
                <td><telerik:RadTimePicker ID="Dtp_SendLateEarlyMail" runat="server" /></td>
            </tr>
            <tr>
                <td>Last Run</td>
                <td><telerik:RadDatePicker ID="lnk_SendEmailLateEarlyLastRun" runat="server" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="Chk_SendAbsentMail" runat="server" Text="Send Absent Mail" /></td>
            </tr>
            <tr>
                <td>Send Absent Mail</td>
                <td><telerik:RadTimePicker ID="Dtp_SendAbsentMail" runat="server" /></td>
            </tr>
            <tr>
                <td>Last Run</td>
                <td><telerik:RadDatePicker ID="lnk_SendEmailAbsentLastRun" runat="server" /></td>
            </tr>
        </table>
        <h3>Devices</h3>
        <telerik:RadGrid ID="Grid_Devices" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" OnNeedDataSource="Grid_Devices_NeedDataSource">
            <MasterTableView DataKeyNames="DeviceId">
                <Columns>
                    <telerik:GridBoundColumn DataField="DeviceSName" HeaderText="Device" />
                    <telerik:GridBoundColumn DataField="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn DataField="DeviceDirection" HeaderText="Direction" />
                    <telerik:GridBoundColumn DataField="IpAddress" HeaderText="IP Address" />
                    <telerik:GridBoundColumn DataField="DeviceLocation" HeaderText="Location" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_OK_Click" />
        <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_Click" />
        <telerik:RadWindow ID="RD_DataCollectorService" runat="server" Title="Data Collector Service" />
    </form>
</body>
</html>
