<%@ Page Language="C#" Inherits="Forms_Chopending" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Applications pending with the CHO</title></head>
<body>
<form id="form1" runat="server">
<h1>Applications pending with the CHO</h1>
<p><asp:Button ID="btn2019" runat="server" Text="2019" OnClick="btn2019_Click" />
<asp:Button ID="btn2020" runat="server" Text="2020" OnClick="btn2020_Click" />
<asp:Button ID="btn2021" runat="server" Text="2021" OnClick="btn2021_Click" />
<asp:Button ID="btn2022" runat="server" Text="2022" OnClick="btn2022_Click" /></p>
<p>Search <asp:TextBox ID="tct_search" runat="server" OnTextChanged="txtSearch_TextChanged" />
<asp:Button ID="Button1" runat="server" Text="Search" /></p>
<div id="print" runat="server">
<asp:GridView ID="GridView" runat="server" AutoGenerateColumns="false"><Columns>
<asp:BoundField DataField="applicationnumber" HeaderText="Application number" />
<asp:BoundField DataField="DeemedApproval" HeaderText="Deemed approval" />
<asp:BoundField DataField="licenceApplicationStatusID" HeaderText="Status" />
<asp:BoundField DataField="Sakala_ProcessingCode" HeaderText="Sakala code" />
<asp:BoundField DataField="GSC_No" HeaderText="GSC number" />
<asp:BoundField DataField="Licencestatus" HeaderText="Licence status" />
<asp:BoundField DataField="Sakala_STATUS" HeaderText="Sakala status" />
<asp:BoundField DataField="DEEMEDSTATUS" HeaderText="Deemed status" />
</Columns></asp:GridView>
</div>
</form>
</body>
</html>
