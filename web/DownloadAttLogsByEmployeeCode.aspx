<%@ Page Language="C#" AutoEventWireup="true" Inherits="DownloadAttLogsByEmployeeCode" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Download Attendance Logs</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr>
                <td>From Date</td>
                <td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td>
            </tr>
            <tr>
                <td>To Date</td>
                <td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td>
            </tr>
            <tr>
                <td>Employee</td>
                <td><asp:DropDownList ID="drp_EmployeeDeviceCode" runat="server" /></td>
            </tr>
        </table>
        <telerik:RadGrid ID="Grid_Device" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" AllowPaging="true" PageSize="10" OnNeedDataSource="Grid_Device_NeedDataSource">
            <MasterTableView DataKeyNames="DeviceId">
                <Columns>
                    <telerik:GridBoundColumn DataField="DeviceSName" UniqueName="DeviceName" HeaderText="Device" />
                    <telerik:GridBoundColumn DataField="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn DataField="DeviceDirection" HeaderText="Direction" />
                    <telerik:GridBoundColumn DataField="LastPing" HeaderText="Last Ping" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <telerik:RadButton ID="btn_DownloadLogs" runat="server" Text="Download Logs" OnClick="btn_DownloadLogs_OnClick" />
    </form>
</body>
</html>
