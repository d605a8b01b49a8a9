<%@ Page Language="C#" Inherits="Forms_SeesionExp" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Session expired</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1"><ProgressTemplate>Please wait.</ProgressTemplate></asp:UpdateProgress>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<h1>Your session has expired</h1>
<p><a href="Loginpage.aspx">Sign in again</a></p>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
