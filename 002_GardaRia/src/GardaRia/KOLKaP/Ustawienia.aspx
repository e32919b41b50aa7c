<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.Ustawienia" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>GardaRia - ustawienia</title>
</head>
<body>
    <form id="frmLanriZoUstawienia" runat="server">
        Liczba wierszy na stronie listy: <asp:TextBox ID="tbIloscLinii" runat="server" />
        <asp:Button ID="btnOK" runat="server" Text="OK" OnClick="btnOK_Click" />
    </form>
</body>
</html>
