<%@ Page Language="C#" AutoEventWireup="true" Inherits="AppChangeLogs" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Application Change Logs</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadGrid ID="Grid_AppChangeLog" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" OnNeedDataSource="Grid_AppChangeLog_NeedDataSource">
            <MasterTableView>
                <Columns>
                    <telerik:GridBoundColumn DataField="ChangeDate" HeaderText="Date" />
                    <telerik:GridBoundColumn DataField="Message" HeaderText="Message" />
                    <telerik:GridBoundColumn DataField="ModifiedBy" HeaderText="Modified By" />
                    <telerik:GridBoundColumn DataField="IPAddress" HeaderText="IP Address" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
