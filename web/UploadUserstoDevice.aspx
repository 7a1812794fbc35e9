<%@ Page Language="C#" AutoEventWireup="true" Inherits="UploadUserstoDevice" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Upload Users to Device</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <h3>Devices</h3>
        <telerik:RadGrid ID="Grid_Device" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" AllowPaging="true" PageSize="10" OnNeedDataSource="Grid_Device_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="DeviceId">
                <Columns>
                    <telerik:GridBoundColumn DataField="DeviceSName" HeaderText="Device" />
                    <telerik:GridBoundColumn DataField="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn DataField="DeviceDirection" HeaderText="Direction" />
                    <telerik:GridBoundColumn DataField="LastPing" HeaderText="Last Ping" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <h3>Employees</h3>
        <telerik:RadGrid ID="Grid_Users" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" AllowPaging="true" PageSize="10" AllowCustomPaging="true" OnNeedDataSource="Grid_Users_NeedDataSource" OnItemCreated="Grid_UIsers_ItemCreated" OnPageIndexChanged="Grid_Users_PageIndexChanged">
            <MasterTableView DataKeyNames="EmployeeCodeInDevice">
                <Columns>
                    <telerik:GridBoundColumn DataField="EmployeeCodeInDevice" HeaderText="Device Code" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="EmployeeDeviceName" HeaderText="Name in Device" />
                    <telerik:GridBoundColumn DataField="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn DataField="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn DataField="Location" HeaderText="Location" />
                    <telerik:GridBoundColumn DataField="Privilege" HeaderText="Privilege" />
                    <telerik:GridBoundColumn DataField="DetailedPrivilege" HeaderText="Privilege Name" />
                    <telerik:GridBoundColumn DataField="FPCount" HeaderText="Fingerprints" />
                    <telerik:GridBoundColumn DataField="IsPassword" HeaderText="Password" />
                    <telerik:GridBoundColumn DataField="BioPassword" HeaderText="Device Password" />
                    <telerik:GridBoundColumn DataField="CardNumber" HeaderText="Card" />
                    <telerik:GridBoundColumn DataField="IsFaceTmp" HeaderText="Face" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <asp:CheckBox ID="chk_IsCard" runat="server" Text="Card" />
        <asp:CheckBox ID="chk_IsFinger" runat="server" Text="Finger" />
        <asp:CheckBox ID="chk_Face" runat="server" Text="Face" />
        <telerik:RadButton ID="btn_Upload" runat="server" Text="Upload" OnClick="btn_Upload_OnClick" />
    </form>
</body>
</html>
