<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWspCPSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wniosek o zmianę warunków umowy cywilnoprawnej</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
    <link rel="stylesheet" type="text/css" href="../Scripts/jquery-ui.css" />
    <script type="text/javascript" src="../Scripts/jquery-ui.js"></script>
    <script type="text/javascript">/* the rights question that PytajOPrawa opens: modal, inside the form so that Tak/Nie post back */ $(function () { $("#dialog-form-prawa").dialog({ autoOpen: false, modal: true, appendTo: "form:first" }); });</script>
    <script type="text/javascript">
        function Pokaz(id, widoczny) { var e = document.getElementById(id); if (e) e.style.display = widoczny ? 'block' : 'none'; }
        function ItemSelMenu(nazwa) { var e = document.getElementById(nazwa); if (e) Pokaz(nazwa, e.style.display == 'none'); }
    </script>
</head>
<body id="body" runat="server">
    <form id="Form1" runat="server">
        <asp:Button ID="btnDaneOgolne" runat="server" Text="Dane ogólne" />
        <asp:Button ID="btnPrawa" runat="server" Text="Prawa" OnClick="btnPrawa_Click" /><br />
        Wniosek o zmianę warunków umowy cywilnoprawnej<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" />
        <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:LinkButton ID="btnUsun" runat="server" Text="Usuń" Visible="false" />
        <asp:LinkButton ID="btnAkceptuj" runat="server" Text="Akceptuj" OnClick="btnAkceptuj_Click" />
        <a id="btnZarzOdrzucPopUp" runat="server" href="javascript:Pokaz('textAreaPopUp', true);">Odrzuć</a>
        <a id="btnPZOdrzucPopUp" runat="server" href="javascript:Pokaz('textAreaPopUp', true);">Odrzuć</a>
        <asp:LinkButton ID="btnOdrzucPZZA" runat="server" Text="Odrzuć" OnClick="btnOdrzucPZZA_Click" />
        <asp:LinkButton ID="btnZmianaStruktury" runat="server" Text="Wniosek o zmianę struktury" Visible="false" OnClick="btnZmianaStruktury_Click" />
        <asp:LinkButton ID="btnDrukuj" runat="server" Text="Drukuj" />
        <asp:LinkButton ID="btnWarunkiUmowy" runat="server" Text="Warunki aneksu" OnClick="btnWarunkiUmowy_Click" />
        <asp:LinkButton ID="btnMailDoPracownika" runat="server" Text="Mail do współpracownika" OnClick="btnMailDoPracownika_Click" />
        <asp:LinkButton ID="btnWydrukowana" runat="server" Text="Wydrukowana" OnClick="btnWydrukowana_Click" />
        <asp:LinkButton ID="btnPodpisana" runat="server" Text="Podpisana" OnClick="btnPodpisana_Click" />
        <asp:LinkButton ID="btnAnulowana" runat="server" Text="Anulowana" OnClick="btnAnulowana_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <div id="menu" style="display: none">
            <table id="tableMenu1" runat="server">
                <tr><td id="menu1" runat="server"></td></tr>
            </table>
        </div>
        <div id="textAreaPopUp" runat="server" style="display: none">
            Powód odrzucenia wpisz w opinii i wybierz: <a href="javascript:Pokaz('textAreaPopUp', false);">Anuluj</a>
        </div>
        <br />
        Współpracownik: <asp:Label ID="lblPracownik" runat="server" />
        Status: <asp:Label ID="lblStatus" runat="server" /><br />
        Sekcje aneksu:
        <asp:DataList ID="dlSekcje" runat="server" DataSource="<%# dsWspolpracaCP.AK_ZMIANA_WARUNKOW_CP_SEKCJE_WYBRANE_LIST %>" DataKeyField="ID_SEKCJI">
            <ItemTemplate> <asp:CheckBox ID="cbSekcja" runat="server" Text='<%# Eval("NAZWA") %>' Checked='<%# Eval("WYBRANA").ToString() == "T" %>' /></ItemTemplate>
        </asp:DataList>
        <div id="divJednostka" runat="server"><asp:Label ID="lblJednostka" runat="server" Text="Jednostka:" /> <asp:TextBox ID="tbJednostka" runat="server" ReadOnly="true" /> <asp:Label ID="lblJednostkaNew" runat="server" Text="nowa:" /> <asp:TextBox ID="tbJednostkaNew" runat="server" ReadOnly="true" /> <asp:Button ID="btnJednostka" runat="server" Text="..." OnClick="btnJednostka_Click" /></div>
        <div id="divStanowisko" runat="server"><asp:Label ID="lblStanowisko" runat="server" Text="Stanowisko:" /> <asp:TextBox ID="tbStanowisko" runat="server" ReadOnly="true" /> <asp:Label ID="lblstanowiskoNew" runat="server" Text="nowe:" /> <asp:TextBox ID="tbStanowiskoNew" runat="server" ReadOnly="true" /> <asp:Button ID="btnStanowisko" runat="server" Text="..." OnClick="btnStanowisko_Click" /></div>
        <div id="divKwota" runat="server"><asp:Label ID="lblKwotaOld" runat="server" Text="Kwota:" /> <asp:TextBox ID="tbKwotaOld" runat="server" ReadOnly="true" /> <asp:Label ID="lblKwotaNew" runat="server" Text="nowa:" /> <asp:TextBox ID="tbKwotaNew" runat="server" /></div>
        <div id="divLimityTelefon" runat="server"><asp:Label ID="lblLimitTelefonOld" runat="server" Text="Limit telefonu:" /> <asp:TextBox ID="tbLimitTelefonOld" runat="server" /> <asp:Label ID="lblLimitTelefonNew" runat="server" Text="nowy:" /> <asp:TextBox ID="tbLimitTelefonNew" runat="server" /></div>
        <div id="divLimityTelefonModem" runat="server"><asp:Label ID="lblLimitTelefonModemOld" runat="server" Text="Limit modemu:" /> <asp:TextBox ID="tbLimitTelefonModemOld" runat="server" /> <asp:Label ID="lblLimitTelefonModemNew" runat="server" Text="nowy:" /> <asp:TextBox ID="tbLimitTelefonModemNew" runat="server" /></div>
        <div id="divLimityKilometry" runat="server"><asp:Label ID="lblLimitKilometrowOld" runat="server" Text="Limit kilometrów:" /> <asp:TextBox ID="tbLimitKilometrowOld" runat="server" /> <asp:Label ID="lblLimitKilometrowNew" runat="server" Text="nowy:" /> <asp:TextBox ID="tbLimitKilometrowNew" runat="server" /></div>
        <div id="divLimityInfo" runat="server"><asp:Label ID="lblLimityInfo" runat="server" /></div>
        <asp:Label ID="lblDataZmiany" runat="server" Text="Data zmiany:" /> <asp:TextBox ID="tbDataZmiany" runat="server" /><br />
        <div id="divUzasadnienie" runat="server"><asp:Label ID="lblUzasadnienie" runat="server" Text="Uzasadnienie:" /> <asp:TextBox ID="tbUzasadnienie" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpiniaAP" runat="server"><asp:Label ID="lblOpiniaAP" runat="server" Text="Opinia AP:" /> <asp:TextBox ID="tbOpiniaAP" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpiniaPrawnika" runat="server"><asp:Label ID="lblOpiniaPrawnika" runat="server" Text="Opinia prawnika:" /> <asp:TextBox ID="tbOpiniaPrawnika" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpiniaPZ" runat="server"><asp:Label ID="lblOpiniaPZ" runat="server" Text="Opinia PZ:" /> <asp:TextBox ID="tbOpiniaPZ" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpniaZarzadu" runat="server"><asp:Label ID="lblOpniaZarzadu" runat="server" Text="Opinia zarządu:" /> <asp:TextBox ID="tbOpiniaZarzadu" runat="server" TextMode="MultiLine" /></div>
        <asp:Label ID="lblAdresaciPZ" runat="server" Text="Adresaci PZ:" />
        <asp:CheckBoxList ID="cblPZ" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cblPZ_SelectedIndexChanged" />
        <asp:Label ID="lblAdresaciZA" runat="server" Text="Adresaci zarządu:" />
        <asp:CheckBoxList ID="cblZarz" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cblZarz_SelectedIndexChanged" />
        <div id="dialog-form-prawa" style="display: none">
            Zmienić prawa współpracownika?
            <asp:Button ID="btnCzyPrawaTak" runat="server" Text="Tak" OnClick="btnCzyPrawaTak_Click" />
            <asp:Button ID="btnCzyPrawaNie" runat="server" Text="Nie" OnClick="btnCzyPrawaNie_Click" />
        </div>
    </form>
</body>
</html>
