<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportBlockUnblockUser" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Block/UnBlock Users</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindow ID="ImportDialog" runat="server" Title="Block/UnBlock Users">
            <asp:HyperLink ID="lnk_FileFormat" runat="server" NavigateUrl="ImportBlockUnblockUser.csv" Text="File format: EmployeeCodeInDevice,Name,SerialNumber" />
            <br />
            <telerik:RadAsyncUpload ID="fleup_Path" runat="server" />
            <asp:DropDownList ID="drp_BlockStatus" runat="server">
                <asp:ListItem>Block</asp:ListItem>
                <asp:ListItem>UnBlock</asp:ListItem>
            </asp:DropDownList>
            <telerik:RadButton ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_OnClick" />
            <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
        </telerik:RadWindow>
        <telerik:RadProgressManager ID="RadProgressManager1" runat="server" />
        <div id="RadProgess" runat="server">
            <telerik:RadProgressArea ID="RadProgressArea1" runat="server" />
        </div>
    </form>
</body>
</html>
