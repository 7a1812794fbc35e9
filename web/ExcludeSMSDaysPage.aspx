<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExcludeSMSDaysPage" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Exclude SMS Days</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <asp:CheckBox ID="chk_FirstIn" runat="server" Text="First In" />
        <asp:CheckBox ID="chk_LastOut" runat="server" Text="Last Out" />
        <asp:CheckBox ID="chk_NoPunch" runat="server" Text="No Punch" />
        <asp:CheckBox ID="chk_AllInOut" runat="server" Text="All In Out" />
        <br />
        Exclude Date <telerik:RadDatePicker ID="dtp_ExcludeDate" runat="server" />
        <telerik:RadButton ID="RadButton2" runat="server" Text="Add" OnClick="btn_Add_Click" />
        <telerik:RadButton ID="RadButton1" runat="server" Text="Delete" OnClick="btn_Delete_Click" />
        <telerik:RadButton ID="btn_Close" runat="server" Text="Save" OnClick="btn_Save_Click" />
        <telerik:RadGrid ID="Grid_ExludeSMSDays" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" AllowPaging="true" PageSize="10" OnNeedDataSource="Grid_ExludeSMSDays_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="ExcludeDays">
                <Columns>
                    <telerik:GridBoundColumn DataField="ExcludeDays" HeaderText="Exclude Day" />
                    <telerik:GridBoundColumn DataField="DayName" HeaderText="Day" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
