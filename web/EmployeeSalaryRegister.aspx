<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_DeviceLogsMatrixReport" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Device Logs Matrix Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <script type="text/javascript">
            // Copies a list box's selected values into its hidden field ("3,7,"), where the page
            // reads the company and department filters.
            function copySelection(list, hiddenId) {
                var ids = "";
                for (var i = 0; i < list.options.length; i++) {
                    if (list.options[i].selected) { ids += list.options[i].value + ","; }
                }
                document.getElementById(hiddenId).value = ids;
            }
        </script>
        <telerik:RadWindow ID="MonthlyDialog" runat="server" Title="Device Logs Matrix Report">
            <table>
                <tr>
                    <td></td>
                    <td><asp:CheckBox ID="chk_FilterEmployee" runat="server" Text="Filter Employee" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lbl_EmployeeCode" runat="server" /></td>
                    <td><asp:TextBox ID="txt_EmployeeCode" runat="server" /> <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lbl_EmployeeName" runat="server" /></td>
                    <td><asp:TextBox ID="txt_EmployeeName" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lbl_EmployeeCategory" runat="server" /></td>
                    <td><asp:DropDownList ID="drp_Category" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lbl_EmployeeDesignation" runat="server" /></td>
                    <td><asp:DropDownList ID="drp_Designation" runat="server" /></td>
                </tr>
                <tr>
                    <td>Location</td>
                    <td><asp:DropDownList ID="drp_Location" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lbl_EmploymentType" runat="server" /></td>
                    <td><asp:DropDownList ID="drp_EmploymentType" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:CheckBox ID="chk_IsFilterCompany" runat="server" /></td>
                    <td><asp:ListBox ID="lst_company" runat="server" SelectionMode="Multiple" onchange="copySelection(this, 'hdn_Companies')" /><asp:HiddenField ID="hdn_Companies" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:CheckBox ID="chk_IsFilterDepartment" runat="server" /></td>
                    <td><asp:ListBox ID="lst_Department" runat="server" SelectionMode="Multiple" onchange="copySelection(this, 'hdn_Departments')" /><asp:HiddenField ID="hdn_Departments" runat="server" /></td>
                </tr>
                <tr>
                    <td>From Date</td>
                    <td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td>
                </tr>
                <tr>
                    <td>To Date</td>
                    <td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td>
                </tr>
                <tr>
                    <td>Prefix</td>
                    <td><asp:TextBox ID="txt_Prefix" runat="server" MaxLength="1" /></td>
                </tr>
            </table>
            <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
            <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
            <asp:Label ID="lbl_Message" runat="server" />
        </telerik:RadWindow>
    </form>
</body>
</html>
