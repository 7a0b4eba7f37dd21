<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Search.aspx.cs" Inherits="AlreRex.Search" %>
<!DOCTYPE html>
<html>
<head><title>Search</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Table ID="Table2" runat="server" />
        <asp:TextBox ID="TextBox1" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="Search" OnClick="SearchButton_Click" />
        <p>
            <asp:LinkButton ID="LinkButton1" runat="server" Text="sunset" OnClick="Tag_Click" />
            <asp:LinkButton ID="LinkButton2" runat="server" Text="mountains" OnClick="Tag_Click" />
            <asp:LinkButton ID="LinkButton3" runat="server" Text="sea" OnClick="Tag_Click" />
            <asp:LinkButton ID="LinkButton4" runat="server" Text="forest" OnClick="Tag_Click" />
            <asp:LinkButton ID="LinkButton5" runat="server" Text="birds" OnClick="Tag_Click" />
            <asp:LinkButton ID="LinkButton6" runat="server" Text="flowers" OnClick="Tag_Click" />
            <asp:LinkButton ID="LinkButton7" runat="server" Text="night" OnClick="Tag_Click" />
            <asp:LinkButton ID="LinkButton8" runat="server" Text="winter" OnClick="Tag_Click" />
        </p>
        <asp:Label ID="Label1" runat="server" Text="Type a tag, or pick one above." />
        <asp:PlaceHolder ID="PlaceHolder1" runat="server" />
    </form>
</body>
</html>
