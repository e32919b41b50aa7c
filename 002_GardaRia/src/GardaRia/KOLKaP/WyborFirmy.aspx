<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.WyborFirmy" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>GardaRia - wybór firmy</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body>
    <form id="frmKOLKaP" runat="server">
        <p>Użytkownik: <asp:Label ID="lbUzytkownik" runat="server" /></p>
        <p>Firma: <asp:DropDownList ID="ddlFirma" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFirma_SelectedIndexChanged" /></p>
        <p>
            <asp:ImageButton ID="btnDalej" runat="server" AlternateText="Dalej" OnClick="lbDalej_Click" />
            <asp:LinkButton ID="lbZalogujWZastepstwie" runat="server" Visible="false" Text="Zaloguj w zastępstwie" OnClick="lbZalogujWZastepstwie_Click" />
            <asp:LinkButton ID="lbWyloguj" runat="server" Text="Wyloguj" OnClick="lbWyloguj_Click" />
        </p>
        <asp:Label ID="lbError" runat="server" />
    </form>
</body>
</html>
