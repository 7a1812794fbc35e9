<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEmployeeTransfer" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Employee Transfer</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <script type="text/javascript">
            // Closes this dialog and shows the transfers again: the opener's grid when the dialog
            // was opened as a window, else the transfer list page itself.
            function GetRadWindow() {
                if (window.radWindow) return window.radWindow;
                if (window.frameElement && window.frameElement.radWindow) return window.frameElement.radWindow;
                return null;
            }
            function CloseAndRebind() {
                var oWindow = GetRadWindow();
                if (oWindow) {
                    oWindow.BrowserWindow.location.reload();
                    oWindow.close();
                } else if (window.opener) {
                    window.opener.location.reload();
                    window.close();
                } else {
                    window.location.href = "EmployeeTransferDetails.aspx";
                }
            }
        </script>
        <table>
            <tr>
                <td>Employee</td>
                <td><telerik:RadComboBox ID="cmb_Employees" runat="server" EnableLoadOnDemand="true" AutoPostBack="true" OnItemsRequested="cmb_Employees_ItemsRequested" OnSelectedIndexChanged="cmb_Employees_SelectedIndexChanged" /></td>
            </tr>
            <tr>
                <td>Company</td>
                <td><asp:DropDownList ID="cmb_Company" runat="server" /></td>
            </tr>
            <tr>
                <td>Category</td>
                <td><asp:DropDownList ID="cmb_Category" runat="server" /></td>
            </tr>
            <tr>
                <td>Department</td>
                <td><asp:DropDownList ID="cmb_Department" runat="server" /></td>
            </tr>
            <tr>
                <td>Designation</td>
                <td><asp:DropDownList ID="cmb_Designation" runat="server" /></td>
            </tr>
            <tr>
                <td>Location</td>
                <td><asp:DropDownList ID="cmb_Location" runat="server" /></td>
            </tr>
            <tr>
                <td>Effective From</td>
                <td><telerik:RadDatePicker ID="dtp_RadDatePicker" runat="server" /></td>
            </tr>
        </table>
        <telerik:RadButton ID="btn_Change" runat="server" Text="Change" OnClick="btn_Change_Click" />
    </form>
</body>
</html>
