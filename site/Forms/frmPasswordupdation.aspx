<%@ Page Language="C#" Inherits="Forms_frmPasswordupdation" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Change password</title></head>
<body>
<form id="form1" runat="server">
<h1>Change password</h1>
<p><asp:Label ID="alertmessage" runat="server" /></p>
<asp:Label ID="lblirefid" runat="server" Visible="false" />
<asp:Label ID="lbloldpassword" runat="server" Visible="false" />
<p>Login <asp:TextBox ID="txtusername" runat="server" /></p>
<p>New password <asp:TextBox ID="txtNewpassword" runat="server" TextMode="Password" />
<asp:RegularExpressionValidator ID="Regex5" runat="server" ControlToValidate="txtNewpassword" ValidationExpression=".{6,}" ErrorMessage="The password needs at least 6 characters." /></p>
<p>Confirm new password <asp:TextBox ID="txtconfrimnewpassword" runat="server" TextMode="Password" /></p>
<p><asp:Button ID="btnupdate" runat="server" Text="Update" OnClick="btnupdate_Click" /></p>
<p><asp:Label ID="lblnote1" runat="server" Text="Note:" />
<asp:Label ID="lblnotesub1" runat="server" Text="The new password must differ from the old one." />
<asp:Label ID="lblnotesub2" runat="server" Text="After the change, sign in again with the new password." /></p>
</form>
</body>
</html>
