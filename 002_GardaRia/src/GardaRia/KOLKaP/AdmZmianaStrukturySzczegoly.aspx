<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZmianaStrukturySzczegoly" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Wniosek o zmianę struktury</title>
</head>
<body>
    <form id="Form1" runat="server">
        Wniosek o zmianę struktury<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        Wysyłający <asp:TextBox ID="tbWysylajacy" runat="server" Enabled="false" /><br />
        Imię <asp:TextBox ID="tbImie" runat="server" Enabled="false" /> Nazwisko <asp:TextBox ID="tbNazwisko" runat="server" Enabled="false" /><br />
        Stanowisko <asp:TextBox ID="tbStanowisko" runat="server" Enabled="false" /> Umowa <asp:TextBox ID="tbUmowa" runat="server" Enabled="false" />
        Wynagrodzenie <asp:TextBox ID="tbWynagrodzenie" runat="server" Enabled="false" /><br />
        <asp:Label ID="lblOpiniaO" runat="server" Text="Opinia" /> <asp:TextBox ID="tbOpiniaOpiniujacego" runat="server" TextMode="MultiLine" /><br />
        <asp:Label ID="lblOpiniaPZ" runat="server" Text="Opinia prezesa" /> <asp:TextBox ID="tbOpiniaPZ" runat="server" TextMode="MultiLine" /><br />
        <asp:Label ID="lblAdresaciPZ" runat="server" Text="Do prezesa:" />
        <asp:CheckBoxList ID="cblPZ" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cblPZ_SelectedIndexChanged" />
        <asp:Label ID="lblAdresaciZA" runat="server" Text="Do zarządu:" />
        <asp:CheckBoxList ID="cblZarz" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cblZarz_SelectedIndexChanged" /><br />
        <asp:Button ID="btnAkceptuj" runat="server" Text="Wyślij opinię" OnClick="btnAkceptuj_Click" />
        <asp:Button ID="btnOdrzucOpiniujacy" runat="server" Text="Odrzuć" OnClick="btnOdrzucOpiniujacy_Click" />
        <asp:Button ID="btnAkceptujPZ" runat="server" Text="Do akceptacji zarządu" OnClick="btnAkceptujPZ_Click" />
        <asp:Button ID="btnOdrzucPZ" runat="server" Text="Odrzuć (prezes)" OnClick="btnOdrzucPZ_Click" />
        <asp:Button ID="btnAkceptujOstatecznie" runat="server" Text="Zaakceptuj" OnClick="btnAkceptujOstatecznie_Click" />
        <asp:Button ID="btnOdrzucAkcOst" runat="server" Text="Odrzuć (zarząd)" OnClick="btnOdrzucAkcOst_Click" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
    </form>
</body>
</html>
