<%@ Page Language="C#" Inherits="Forms_FrmLogoutPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sign out</title></head>
<body><p>Signing out.</p></body>
</html>
