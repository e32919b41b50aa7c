<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.WnioskiOSwiadczeniaSocjalneSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wniosek o świadczenie socjalne</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="spanWniosekTitle" runat="server" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:LinkButton ID="btnZatwierdz" runat="server" Text="Wyślij" OnClick="btnZatwierdz_Click" />
        <asp:LinkButton ID="btnAnuluj" runat="server" Text="Usuń" OnClick="btnAnuluj_Click" />
        <asp:LinkButton ID="btnDrukuj" runat="server" Text="Drukuj" OnClick="btnDrukuj_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <asp:PlaceHolder ID="phOswiadczenie" runat="server" />
        <div id="divOsoba">
            Osoba: <asp:TextBox ID="tbOsoba" runat="server" />
            <asp:LinkButton ID="btnOsobaZapisz" runat="server" Text="Dodaj osobę" OnClick="btnOsobaZapisz_Click" />
            <asp:LinkButton ID="btnOsobaAnuluj" runat="server" Text="Anuluj" />
        </div>
    </form>
</body>
</html>
