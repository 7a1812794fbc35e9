<%@ Page Language="C#" AutoEventWireup="true" Inherits="SQLTable" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>SQL</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="txt_Query" runat="server" TextMode="MultiLine" Rows="5" Columns="80" />
        <telerik:RadButton ID="btn_Fetch" runat="server" Text="Fetch" OnClick="btn_Fetch_Click" />
        <telerik:RadGrid ID="Grid_DeviceCommand" runat="server" AutoGenerateColumns="true" AllowPaging="true" PageSize="10" OnNeedDataSource="Grid_DeviceCommand_NeedDataSource">
            <MasterTableView>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
