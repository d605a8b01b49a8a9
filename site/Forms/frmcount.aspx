<%@ Page Language="C#" Inherits="Forms_frmcount" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Pending applications</title></head>
<body>
<form id="form1" runat="server">
<h1>Pending licence applications</h1>
<p><asp:Label ID="lbluser" runat="server" /> <asp:Label ID="lblDat" runat="server" /></p>
<p><asp:Label ID="lblTnd" runat="server" Text="All pending" />: <asp:Label ID="lblpending" runat="server" /></p>
<p><asp:Label ID="Label1" runat="server" Text="Pending with CHO" />: <asp:Label ID="lblcho" runat="server" /></p>
<p><asp:Label ID="Label2" runat="server" Text="Objected" />: <asp:Label ID="lblobj" runat="server" /></p>
<p><asp:Label ID="Label3" runat="server" Text="Pending with IT" />: <asp:Label ID="lblit" runat="server" /></p>
<p><a href="Pending.aspx">Pending</a> | <a href="Chopending.aspx">CHO pending</a> | <a href="Objectionpending.aspx">Objected</a> | <a href="ITlist.aspx">IT list</a> |
<a href="Itsection.aspx">IT by year</a> | <a href="Objsection.aspx">Objected by year</a> | <a href="frmPasswordupdation.aspx">Change password</a> | <a href="FrmLogoutPage.aspx">Sign out</a></p>
</form>
</body>
</html>
