<%-- Stand-in for the program's missing sign-in page (see SignIn.aspx.cs). --%>
<%@ Page Language="C#" AutoEventWireup="true" Inherits="SignIn" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Sign in</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        <asp:Label ID="lbl_LoginName" runat="server" AssociatedControlID="txt_LoginName" Text="Login name" />
        <asp:TextBox ID="txt_LoginName" runat="server" />
        <asp:Label ID="lbl_Password" runat="server" AssociatedControlID="txt_Password" Text="Password" />
        <asp:TextBox ID="txt_Password" runat="server" TextMode="Password" />
        <asp:Button ID="btn_SignIn" runat="server" Text="Sign in" OnClick="btn_SignIn_Click" />
        <asp:Label ID="lbl_Message" runat="server" />
    </div>
    </form>
</body>
</html>
