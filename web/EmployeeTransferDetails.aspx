<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeTransferDetails" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Employee Transfer Details</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadGrid ID="Grid_EmployeeTransfer" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" OnNeedDataSource="Grid_EmployeeTransfer_NeedDataSource">
            <MasterTableView>
                <Columns>
                    <telerik:GridBoundColumn DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn DataField="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn DataField="CategorySName" HeaderText="Category" />
                    <telerik:GridBoundColumn DataField="Designation" HeaderText="Designation" />
                    <telerik:GridBoundColumn DataField="Location" HeaderText="Location" />
                    <telerik:GridBoundColumn DataField="EffectiveFrom" HeaderText="Effective From" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
