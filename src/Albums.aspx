<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Albums.aspx.cs" Inherits="AlreRex.Albums" %>
<!DOCTYPE html>
<html>
<head><title>Albums</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Table ID="Table2" runat="server" />
        <table><asp:PlaceHolder ID="PlaceHolder1" runat="server" /></table>
    </form>
</body>
</html>
