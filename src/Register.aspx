<%@ Page Language="C#" CodeFile="Register.aspx.cs" Inherits="Register" %>
<html>
<body>
    <form id="form1" runat="server">
        Name <asp:TextBox ID="TextBox1" runat="server" /><br />
        Email <asp:TextBox ID="TextBox2" runat="server" /><br />
        Mobile <asp:TextBox ID="TextBox3" runat="server" /><br />
        <asp:Button ID="Button1" runat="server" Text="Register" OnClick="Button1_Click" />
    </form>
</body>
</html>
