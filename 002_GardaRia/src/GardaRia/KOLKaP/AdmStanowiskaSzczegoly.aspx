<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmStanowiskaSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wniosek o utworzenie nowego stanowiska</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Button ID="Button1" runat="server" Text="Wniosek" />
        <asp:Button ID="btnObowiazki" runat="server" Text="Obowiązki" OnClick="btnObowiazki_Click" />
        <br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <table>
            <tr><td>Jednostka:</td><td><asp:TextBox ID="tbJednostka" runat="server" ReadOnly="true" /> <asp:Button ID="btnJednostka" runat="server" Text="..." OnClick="btnJednostka_Click" /></td></tr>
            <tr><td>Kod:</td><td><asp:TextBox ID="tbKod" runat="server" MaxLength="10" /></td></tr>
            <tr><td>Nazwa stanowiska:</td><td><asp:TextBox ID="tbNazwa" runat="server" MaxLength="100" /></td></tr>
            <tr><td>Grupa zaszeregowania:</td><td><asp:TextBox ID="tbGrupaZaszeregowania" runat="server" ReadOnly="true" /> <asp:Button ID="btnGrupaZaszeregowania" runat="server" Text="..." OnClick="btnGrupaZaszeregowania_Click" /></td></tr>
            <tr><td>Opis:</td><td><asp:TextBox ID="tbOpis" runat="server" MaxLength="255" /></td></tr>
            <tr><td>Uzasadnienie:</td><td><asp:TextBox ID="tbUzasadnienie" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>Data powstania:</td><td><asp:TextBox ID="tbDataPowstania" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblOpiniaOpn" runat="server" Text="Opinia administratora personalnego:" Visible="false" /></td><td><asp:TextBox ID="tbOpiniaOpn" runat="server" TextMode="MultiLine" Visible="false" /></td></tr>
            <tr><td><asp:Label ID="lblOpiniaAkc" runat="server" Text="Opinia zarządu:" /></td><td><asp:TextBox ID="tbOpiniaAkc" runat="server" TextMode="MultiLine" /></td></tr>
        </table>
        <asp:Button ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:Button ID="btnDoAkceptacji" runat="server" Text="Wyślij do opinii" OnClick="btnDoAkceptacji_Click" />
        <asp:Button ID="btnAkceptuj" runat="server" Text="Zaopiniuj pozytywnie" OnClick="btnAkceptuj_Click" />
        <asp:Button ID="btnOdrzuc" runat="server" Text="Odrzuć" OnClick="btnOdrzuc_Click" />
        <asp:Button ID="btnAkceptujOstatecznie" runat="server" Text="Zaakceptuj" OnClick="btnAkceptujOstatecznie_Click" />
        <asp:Button ID="btnOdrzucOstatecznie" runat="server" Text="Odrzuć ostatecznie" OnClick="btnOdrzucOstatecznie_Click" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
    </form>
</body>
</html>
