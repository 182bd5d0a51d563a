<%@ Page Language="C#" CodeFile="Default2.aspx.cs" Inherits="Default2" %>
<html>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
