<%@ Page Language="C#" Inherits="Forms_tempRegistrtion" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Registration</title></head>
<body>
<h1>Registration</h1>
<p><a href="Loginpage.aspx">Sign in</a></p>
</body>
</html>
