<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienie" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Wnioski</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:DropDownList ID="ddlWnioski" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlWnioski_SelectedIndexChanged" /><br />
        <iframe id="Panel" runat="server" name="Panel" width="100%" height="600"></iframe>
    </form>
</body>
</html>
