<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.KOLKaPStrona" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>GardaRia</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>GardaRia - portal kadrowy</h3>
        <p><%= HttpUtility.HtmlEncode(Session["NAZWA_FIRMY"]) %></p>
        <asp:Label ID="lblError" runat="server" />
        <p><asp:LinkButton ID="btnSzkolenia" runat="server" Visible="false" OnClick="btnSzkolenia_Click" /></p>
        <p><asp:LinkButton ID="btnKartyEwidencjiObecnosci" runat="server" Visible="false" OnClick="btnKartyEwidencjiObecnosci_Click" /></p>
    </form>
</body>
</html>
