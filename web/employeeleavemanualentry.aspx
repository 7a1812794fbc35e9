<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeLeaveManualEntry" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Leave Manual Entries</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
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
                <td><asp:Label ID="lbl_EmployeeCode" runat="server" /></td>
                <td><asp:TextBox ID="txt_EmployeeCode" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lbl_EmployeeName" runat="server" /></td>
                <td><asp:TextBox ID="txt_EmployeeName" runat="server" /></td>
            </tr>
        </table>
        <asp:Button ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_OnClick" />
        <asp:Button ID="btn_DeleteSelected" runat="server" Text="Delete Selected" OnClick="DeleteSelectedemployees_click" />
        <telerik:RadGrid ID="Grid_EmployeeLeaveManualEntry" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" AllowPaging="true" PageSize="10" OnNeedDataSource="Grid_EmployeeLeaveManualEntry_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="EmployeeLeaveManualEntryId">
                <Columns>
                    <telerik:GridBoundColumn DataField="EmployeeLeaveManualEntryId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="EmployeeId" HeaderText="Employee Id" />
                    <telerik:GridBoundColumn DataField="LeaveTypeId" HeaderText="Leave Type Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="LeaveTypeName" HeaderText="Leave Type" />
                    <telerik:GridBoundColumn DataField="CreditedDate" HeaderText="Credited Date" />
                    <telerik:GridBoundColumn DataField="CreditedCycle" HeaderText="Credited Cycle" />
                    <telerik:GridBoundColumn DataField="Credited" HeaderText="Credited" />
                    <telerik:GridBoundColumn DataField="Remarks" HeaderText="Remarks" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
