<%@ Page Language="C#" AutoEventWireup="true" Inherits="UploadEmployeesFromExcel" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Upload Employee Fingerprints to Device</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadScriptBlock ID="RadScriptBlock1" runat="server" />
        <telerik:RadWindow ID="ImportDialog" runat="server" Title="Upload Employee Fingerprints to Device">
            <asp:HyperLink ID="lnk_FileFormat" runat="server" NavigateUrl="UploadEmployeesFromExcel.csv" Text="File format: EmployeeCodeInDevice (one a line)" />
            <br />
            Device <asp:DropDownList ID="drp_Device" runat="server" />
            <telerik:RadAsyncUpload ID="fleup_Path" runat="server" />
            <telerik:RadButton ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_OnClick" />
            <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
        </telerik:RadWindow>
    </form>
</body>
</html>
