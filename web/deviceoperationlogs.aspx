<%@ Page Language="C#" AutoEventWireup="true" Inherits="DeviceOperationLogs" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Device Operation Logs</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadGrid ID="Grid_DeviceOperationLogs" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" OnNeedDataSource="Grid_DeviceOperationLogs_NeedDataSource">
            <MasterTableView>
                <Columns>
                    <telerik:GridBoundColumn DataField="DeviceSName" HeaderText="Device" />
                    <telerik:GridBoundColumn DataField="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn DataField="DeviceOperationLogCode" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="OperationLogTypeName" HeaderText="Operation" />
                    <telerik:GridBoundColumn DataField="DeviceOperationLogExecutedOn" HeaderText="Executed On" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
