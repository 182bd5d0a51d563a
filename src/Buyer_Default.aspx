<%@ Page Language="C#" CodeFile="Buyer_Default.aspx.cs" Inherits="Buyer_Default" %>
<html>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager runat="server" />

        <h2>Residential</h2>
        <asp:DropDownList ID="DropDownList7" runat="server"><asp:ListItem>Sale</asp:ListItem><asp:ListItem>Rent</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
        <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="0">--Select City--</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="DropDownList3" runat="server" />
        <asp:DropDownList ID="DropDownList4" runat="server"><asp:ListItem>1 BHK</asp:ListItem><asp:ListItem>2 BHK</asp:ListItem><asp:ListItem>3 BHK</asp:ListItem></asp:DropDownList>
        Max Price <asp:TextBox ID="TextBox1" runat="server" />
        Min Price <asp:TextBox ID="TextBox2" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="Search" OnClick="Button1_Click" />
        <asp:DataList ID="DataList1" runat="server" DataKeyField="adv_id" OnItemCommand="DataList1_ItemCommand">
            <ItemTemplate>
                <%# Eval("category_name") %> <%# Eval("bhk") %> for <%# Eval("req_type") %>, <%# Eval("cityname") %>, <%# Eval("statename") %>: <%# Eval("price") %> <%# Eval("description") %>
                <asp:Button runat="server" CommandName="book" Text="Book" /> <asp:Button runat="server" CommandName="moreinfo" Text="More Info" />
            </ItemTemplate>
        </asp:DataList>
        <asp:Button ID="btnfirst1" runat="server" Text="First" Visible="false" OnClick="btnfirst1_Click" />
        <asp:Button ID="btnprev1" runat="server" Text="Prev" Visible="false" OnClick="btnprev1_Click" />
        <asp:Button ID="btnnext1" runat="server" Text="Next" Visible="false" OnClick="btnnext1_Click" />
        <asp:Button ID="btnlast1" runat="server" Text="Last" Visible="false" OnClick="btnlast1_Click" />

        <h2>Commercial</h2>
        <asp:DropDownList ID="DropDownList8" runat="server"><asp:ListItem>Sale</asp:ListItem><asp:ListItem>Rent</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="DropDownList9" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList9_SelectedIndexChanged" />
        <asp:DropDownList ID="DropDownList10" runat="server"><asp:ListItem Value="0">--Select City--</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="DropDownList11" runat="server" />
        Max Price <asp:TextBox ID="TextBox5" runat="server" />
        Min Price <asp:TextBox ID="TextBox6" runat="server" />
        <asp:Button ID="Button2" runat="server" Text="Search" OnClick="Button2_Click" />
        <asp:DataList ID="DataList2" runat="server" DataKeyField="adv_id" OnItemCommand="DataList2_ItemCommand">
            <ItemTemplate>
                <%# Eval("category_name") %> for <%# Eval("req_type") %>, <%# Eval("cityname") %>, <%# Eval("statename") %>: <%# Eval("price") %> <%# Eval("description") %>
                <asp:Button runat="server" CommandName="book" Text="Book" /> <asp:Button runat="server" CommandName="moreinfo" Text="More Info" />
            </ItemTemplate>
        </asp:DataList>
        <asp:Button ID="btnfirst2" runat="server" Text="First" Visible="false" OnClick="btnfirst2_Click" />
        <asp:Button ID="btnprev2" runat="server" Text="Prev" Visible="false" OnClick="btnprev2_Click" />
        <asp:Button ID="btnnext2" runat="server" Text="Next" Visible="false" OnClick="btnnext2_Click" />
        <asp:Button ID="btnlast2" runat="server" Text="Last" Visible="false" OnClick="btnlast2_Click" />

        <h2>Luxurious</h2>
        <asp:DropDownList ID="DropDownList12" runat="server"><asp:ListItem>Sale</asp:ListItem><asp:ListItem>Rent</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="DropDownList15" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList15_SelectedIndexChanged" />
        <asp:DropDownList ID="DropDownList16" runat="server"><asp:ListItem Value="0">--Select City--</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="DropDownList17" runat="server" />
        <asp:DropDownList ID="DropDownList18" runat="server"><asp:ListItem>1 BHK</asp:ListItem><asp:ListItem>2 BHK</asp:ListItem><asp:ListItem>3 BHK</asp:ListItem></asp:DropDownList>
        Max Price <asp:TextBox ID="TextBox3" runat="server" />
        Min Price <asp:TextBox ID="TextBox4" runat="server" />
        <asp:Button ID="Button3" runat="server" Text="Search" OnClick="Button3_Click" />
        <asp:DataList ID="DataList3" runat="server" DataKeyField="adv_id" OnItemCommand="DataList3_ItemCommand">
            <ItemTemplate>
                <%# Eval("category_name") %> <%# Eval("bhk") %> for <%# Eval("req_type") %>, <%# Eval("cityname") %>, <%# Eval("statename") %>: <%# Eval("price") %> <%# Eval("description") %>
                <asp:Button runat="server" CommandName="book" Text="Book" /> <asp:Button runat="server" CommandName="moreinfo" Text="More Info" />
            </ItemTemplate>
        </asp:DataList>
        <asp:Button ID="btnfirst" runat="server" Text="First" Visible="false" OnClick="btnfirst_Click" />
        <asp:Button ID="btnprev" runat="server" Text="Prev" Visible="false" OnClick="btnprev_Click" />
        <asp:Button ID="btnnext" runat="server" Text="Next" Visible="false" OnClick="btnnext_Click" />
        <asp:Button ID="btnlast" runat="server" Text="Last" Visible="false" OnClick="btnlast_Click" />
    </form>
</body>
</html>
