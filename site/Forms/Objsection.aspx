<%@ Page Language="C#" Inherits="Forms_Objsection" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Objected applications by financial year</title></head>
<body>
<form id="form1" runat="server">
<h1>Objected applications by financial year</h1>
<p>Financial year <asp:DropDownList ID="ddlyear" runat="server" />
<asp:Button ID="btn_submit" runat="server" Text="Submit" OnClick="btn_submit_Click" /></p>
<p>Search <asp:TextBox ID="tct_search" runat="server" OnTextChanged="tct_search_TextChanged" />
<asp:Button ID="Button1" runat="server" Text="Search" /></p>
<div id="print" runat="server">
<asp:GridView ID="GridView" runat="server" OnSelectedIndexChanged="GridView_SelectedIndexChanged" />
</div>
</form>
</body>
</html>
