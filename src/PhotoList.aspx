<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PhotoList.aspx.cs" Inherits="AlreRex.PhotoList" %>
<!DOCTYPE html>
<html>
<head><title>Photos</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Table ID="Table2" runat="server" />
        <asp:PlaceHolder ID="PlaceHolder1" runat="server" />
    </form>
</body>
</html>
