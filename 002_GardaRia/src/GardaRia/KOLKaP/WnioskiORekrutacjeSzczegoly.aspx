<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.WnioskiORekrutacjeSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wniosek o rekrutację</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" Text="Wniosek o rekrutację" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        <div>
            <asp:LinkButton ID="btnAkceptuj" runat="server" Text="Akceptuj" OnClick="btnAkceptuj_Click" />
            <a id="btnZarzOdrzucPopUp" runat="server" href="#divOdrzucZA">Odrzuć (zarząd)</a>
            <a id="btnPZOdrzucPopUp" runat="server" href="#divOdrzucPZ">Odrzuć (przedstawiciel zarządu)</a>
            <asp:LinkButton ID="btnOdrzucPZ" runat="server" Text="Odrzuć" OnClick="btnOdrzucPZ_Click" />
            <asp:LinkButton ID="btnOdrzucZA" runat="server" Text="Odrzuć" OnClick="btnOdrzucZA_Click" />
            <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
            <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
            <asp:LinkButton ID="btnUsun" runat="server" Text="Usuń" OnClick="btnUsun_Click" />
        </div>
        Status: <asp:Label ID="lblStatus" runat="server" />
        <div id="divAdresaciZA" runat="server"><asp:Label ID="lblAdresaciZA" runat="server" Text="Adresaci (zarząd):" />
            <asp:CheckBoxList ID="cblZarz" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cblZarz_SelectedIndexChanged" /></div>
        <div id="divAdresaciPZ" runat="server"><asp:Label ID="lblAdresaciPZ" runat="server" Text="Adresaci (przedstawiciel zarządu):" />
            <asp:CheckBoxList ID="cblPZ" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cblPZ_SelectedIndexChanged" /></div>
        <div id="divAdresaciHR" runat="server"><asp:Label ID="lblAdresaciHR" runat="server" Text="Adresaci (HR):" />
            <asp:CheckBoxList ID="cblHR" runat="server" /></div>
        Stanowisko: <asp:TextBox ID="tbStanowisko" runat="server" ReadOnly="true" /> <asp:LinkButton ID="btnStanowisko" runat="server" Text="Wybierz" OnClick="btnStanowisko_Click" /><br />
        Jednostka: <asp:TextBox ID="tbJednostka" runat="server" ReadOnly="true" /> <asp:LinkButton ID="btnJednostka" runat="server" Text="Wybierz" OnClick="btnJednostka_Click" /><br />
        Przyczyna: <asp:DropDownList ID="ddlPrzyczyna" runat="server" OnSelectedIndexChanged="ddlPrzyczyna_SelectedIndexChanged" /><br />
        Pracownik na wakat: <asp:TextBox ID="tbPracownikWakat" runat="server" ReadOnly="true" />
        <asp:LinkButton ID="btnPracownikWakat" runat="server" Text="Wybierz" OnClick="btnPracownikWakat_Click" />
        <asp:LinkButton ID="btnPracownikWakatUsun" runat="server" Text="Usuń" OnClick="btnPracownikWakatUsun_Click" /><br />
        Wynagrodzenie od: <asp:TextBox ID="tbWynagrodzenieOd" runat="server" /> do: <asp:TextBox ID="tbWynagrodzenieDo" runat="server" Enabled="false" /><br />
        Data zatrudnienia: <asp:TextBox ID="tbDataZatrudnienia" runat="server" /><br />
        Liczba wakatów: <asp:TextBox ID="tbLiczbaWakatow" runat="server" /><br />
        Sugerowany rodzaj rekrutacji: <asp:DropDownList ID="ddlRodzajRekrutacji" runat="server" /><br />
        <div id="divUzasadnienieRekrutacji" runat="server">Uzasadnienie rodzaju rekrutacji: <asp:TextBox ID="tbUzasadnienieRekrutacji" runat="server" TextMode="MultiLine" /></div>
        <div id="divUzasadnienie" runat="server">Uzasadnienie: <asp:TextBox ID="tbUzasadnienie" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpiniaAP" runat="server">Opinia administratora personalnego: <asp:TextBox ID="tbOpiniaAP" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpiniaPZ" runat="server">Opinia przedstawiciela zarządu: <asp:TextBox ID="tbOpiniaPZ" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpiniaZA" runat="server">Opinia zarządu: <asp:TextBox ID="tbOpiniaZA" runat="server" TextMode="MultiLine" /></div>
        <div id="divOdrzucZA">Powód odrzucenia: <asp:TextBox ID="tbPowodOdrzucenia" runat="server" TextMode="MultiLine" />
            <asp:LinkButton ID="btnOdrzucZAForm" runat="server" Text="Odrzuć" OnClick="btnOdrzucZAForm_Click" />
            <asp:LinkButton ID="btnOdrzucZAAnuluj" runat="server" Text="Anuluj" OnClick="btnOdrzucZAAnuluj_Click" /></div>
        <div id="divOdrzucPZ">Powód odrzucenia: <asp:TextBox ID="tbPowodOdrzuceniaOpn" runat="server" TextMode="MultiLine" />
            <asp:LinkButton ID="btnOdrzucPZForm" runat="server" Text="Odrzuć" OnClick="btnOdrzucPZForm_Click" />
            <asp:LinkButton ID="btnOdrzucPZAnuluj" runat="server" Text="Anuluj" OnClick="btnOdrzucPZAnuluj_Click" /></div>
    </form>
</body>
</html>
