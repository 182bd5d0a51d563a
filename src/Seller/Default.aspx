<%@ Page Language="C#" CodeFile="Default.aspx.cs" Inherits="Seller_Default" %>
<html>
<body>
    <form id="form1" runat="server">
        <asp:DataList ID="DataList3" runat="server">
            <ItemTemplate>
                Ad No: <%# Eval("adv_id") %><br />
                Property: <%# Eval("property_type") %><br />
                For: <%# Eval("req_type") %><br />
                State: <%# Eval("statename") %><br />
                City: <%# Eval("cityname") %><br />
                Category: <%# Eval("category_name") %><br />
                BHK: <%# Eval("bhk") %><br />
                Price: <%# Eval("price") %><br />
                Description: <%# Eval("description") %>
            </ItemTemplate>
        </asp:DataList>
    </form>
</body>
</html>
