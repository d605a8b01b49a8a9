<%@ Page Language="C#" Inherits="Forms_Loginpage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sign in</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<h1><asp:Label ID="Label4" runat="server" Text="Trade licence: sign in" /></h1>
<p>Login <asp:TextBox ID="txtusername" runat="server" OnTextChanged="txtusername_TextChanged" /></p>
<p>Password <asp:TextBox ID="txtpassword" runat="server" TextMode="Password" /></p>
<p><asp:Button ID="btnsingin" runat="server" Text="Sign in" OnClick="btnsingin_Click" />
<asp:Button ID="btnreset" runat="server" Text="Reset" OnClick="btnreset_Click" /></p>
<p><asp:Label ID="lblnote1" runat="server" Text="Note:" />
<asp:Label ID="lblnotesub1" runat="server" Text="Sign in with the login and password given to you." />
<asp:Label ID="lblnotesub2" runat="server" Text="Change your password after the first sign-in." /></p>
</form>
</body>
</html>
