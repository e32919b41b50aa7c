<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PitPlik.aspx.cs" Inherits="ePaski.PitPlik" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>PIT-11</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
    </form>
</body>
</html>
