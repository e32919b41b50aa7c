<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.SpecyfikacjeUwagi" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Uwagi specyfikacji</title>
</head>
<body>
    <form id="frmKOLKaPSpecyfikacjeUwagi" runat="server">
        <asp:Label ID="lbTitle" runat="server" Text="Uwagi" /><br />
        <asp:TextBox ID="tbUwagi" runat="server" TextMode="MultiLine" ReadOnly="true" Rows="10" Columns="60" /><br />
        <a href="javascript:window.close();">Zamknij</a>
    </form>
</body>
</html>
