<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWspPrzedluzenieSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wniosek o przedłużenie umowy</title>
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
        Wniosek o przedłużenie umowy<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:LinkButton ID="btnUsun" runat="server" Text="Usuń" Visible="false" />
        <asp:LinkButton ID="btnAkceptuj" runat="server" Text="Akceptuj" OnClick="btnAkceptuj_Click" />
        <asp:LinkButton ID="btnZmianaStruktury" runat="server" Text="Zmiana struktury" OnClick="btnZmianaStruktury_Click" />
        <a id="btnZarzOdrzucPopUp" runat="server" href="javascript:Pokaz('textAreaPopUp', true);">Odrzuć</a>
        <a id="btnPZOdrzucPopUp" runat="server" href="javascript:Pokaz('textAreaPopUp', true);">Odrzuć</a>
        <asp:LinkButton ID="btnDrukuj" runat="server" Text="Drukuj" />
        <asp:LinkButton ID="btnWydrukowana" runat="server" Text="Wydrukowana" OnClick="btnWydrukowana_Click" />
        <asp:LinkButton ID="btnPodpisana" runat="server" Text="Podpisana" OnClick="btnPodpisana_Click" />
        <asp:LinkButton ID="btnAnulowana" runat="server" Text="Anulowana" OnClick="btnAnulowana_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <div id="menupraca" style="display: none"><table id="tableMenuPraca1" runat="server"></table></div>
        <div id="menuzlecenie" style="display: none"><table id="tableMenuzlecenie1" runat="server"><tr><td id="menuzlecenie1" runat="server"></td></tr></table></div>
        <div id="textAreaPopUp" runat="server" style="display: none">
            Odrzucić wniosek? (opinia w polu opinii)
            <asp:LinkButton ID="btnOdrzuc" runat="server" Text="Odrzuć" OnClick="btnOdrzuc_Click" />
            <a href="javascript:Pokaz('textAreaPopUp', false);">Anuluj</a>
        </div>
        <br />
        Pracownik: <asp:Label ID="lblPracownik" runat="server" />
        Status: <asp:Label ID="lblStatus" runat="server" /><br />
        Umowa: <asp:TextBox ID="tbUmowa" runat="server" ReadOnly="true" /> <asp:TextBox ID="tbUmowaNew" runat="server" ReadOnly="true" /> <asp:Button ID="btnUmowa" runat="server" Text="..." OnClick="btnUmowa_Click" /><br />
        Jednostka: <asp:TextBox ID="tbJednostka" runat="server" ReadOnly="true" /> <asp:TextBox ID="tbJednostkaNew" runat="server" ReadOnly="true" /> <asp:Button ID="btnJednostka" runat="server" Text="..." OnClick="btnJednostka_Click" /><br />
        Stanowisko: <asp:TextBox ID="tbStanowisko" runat="server" ReadOnly="true" /> <asp:TextBox ID="tbStanowiskoNew" runat="server" ReadOnly="true" /> <asp:Button ID="btnStanowisko" runat="server" Text="..." OnClick="btnStanowisko_Click" /><br />
        Etat: <asp:TextBox ID="tbEtat" runat="server" ReadOnly="true" /> <asp:TextBox ID="tbEtatNew" runat="server" ReadOnly="true" /> <asp:Button ID="btnEtat" runat="server" Text="..." OnClick="btnEtat_Click" /><br />
        Kwota: <asp:TextBox ID="tbKwota" runat="server" ReadOnly="true" /> <asp:TextBox ID="tbKwotaNew" runat="server" /><br />
        <div id="divLimityTelefon" runat="server"><asp:Label ID="lblLimitTelefonOld" runat="server" Text="Limit telefonu:" /> <asp:TextBox ID="tbLimitTelefonOld" runat="server" /> <asp:Label ID="lblLimitTelefonNew" runat="server" Text="nowy:" /> <asp:TextBox ID="tbLimitTelefonNew" runat="server" /></div>
        <div id="divLimityTelefonModem" runat="server"><asp:Label ID="lblLimitTelefonModemOld" runat="server" Text="Limit modemu:" /> <asp:TextBox ID="tbLimitTelefonModemOld" runat="server" /> <asp:Label ID="lblLimitTelefonModemNew" runat="server" Text="nowy:" /> <asp:TextBox ID="tbLimitTelefonModemNew" runat="server" /></div>
        <div id="divLimityKilometry" runat="server"><asp:Label ID="lblLimitKilometrowOld" runat="server" Text="Limit kilometrów:" /> <asp:TextBox ID="tbLimitKilometrowOld" runat="server" /> <asp:Label ID="lblLimitKilometrowNew" runat="server" Text="nowy:" /> <asp:TextBox ID="tbLimitKilometrowNew" runat="server" /></div>
        <div id="divLimityInfo" runat="server"><asp:Label ID="lblLimityInfo" runat="server" /></div>
        Data przedłużenia: <asp:TextBox ID="tbDataRozpoczecia" runat="server" /><br />
        <asp:Label ID="lblOkresUmowy" runat="server" Text="Okres umowy:" />
        <asp:DropDownList ID="ddlOkresyUmow" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlOkresyUmow_SelectedIndexChanged"
            DataSource="<%# dsPrzedluzenie %>" DataMember="AK_CZASY_UMOW_LIST" DataTextField="NAZWA" DataValueField="ID_OKRESU_UMOWY" />
        <asp:Label ID="lblOkres" runat="server" Text="Okres:" />
        <asp:DropDownList ID="ddlOkresy" runat="server" DataTextField="NAZWA" DataValueField="ID_OKRESU" /><br />
        <div id="divUzasadnienie" runat="server"><asp:Label ID="lblUzasadnienie" runat="server" Text="Uzasadnienie:" /> <asp:TextBox ID="tbUzasadnienie" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpiniaPrawnika" runat="server"><asp:Label ID="lblOpiniaPrawnika" runat="server" Text="Opinia prawnika:" /> <asp:TextBox ID="tbOpiniaPrawnika" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpiniaAP" runat="server"><asp:Label ID="lblOpiniaAP" runat="server" Text="Opinia AP:" /> <asp:TextBox ID="tbOpiniaAP" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpiniaPZ" runat="server"><asp:Label ID="lblOpiniaPZ" runat="server" Text="Opinia PZ:" /> <asp:TextBox ID="tbOpiniaPZ" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpniaZarzadu" runat="server"><asp:Label ID="lblOpiniaZA" runat="server" Text="Opinia zarządu:" /> <asp:TextBox ID="tbOpiniaZA" runat="server" TextMode="MultiLine" /></div>
        <asp:Label ID="lblAdresaciPZ" runat="server" Text="Adresaci PZ:" />
        <asp:CheckBoxList ID="cblPZ" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cblPZ_SelectedIndexChanged" />
        <asp:Label ID="lblAdresaciZA" runat="server" Text="Adresaci zarządu:" />
        <asp:CheckBoxList ID="cblZarz" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cblZarz_SelectedIndexChanged" />
        <div id="divPochodnePlacy" runat="server">
            <div id="divPochodneLista" runat="server">
                <asp:Label ID="Label3" runat="server" Text="Dodatkowe wynagrodzenie / pochodne:" />
                <asp:Label ID="lblPochdnaError" runat="server" EnableViewState="false" />
                <a id="btnDodajPochodne" runat="server" href="javascript:Pokaz('divPochodnePlacySzczegoly', true);">Dodaj</a>
                <asp:GridView ID="gvPochodnePlacy" runat="server" AutoGenerateColumns="false" DataKeyNames="ID_POCHODNEJ,KOD_NAZWA"
                    OnRowCommand="gvPochodnePlacy_RowCommand" OnRowDataBound="gvPochodnePlacy_RowDataBound">
                    <Columns>
                        <asp:BoundField DataField="KOD_NAZWA" HeaderText="Pochodna" />
                        <asp:BoundField DataField="WARTOSC" HeaderText="Wartość" />
                        <asp:TemplateField>
                            <ItemTemplate><asp:ImageButton ID="ibUsunPochodna" runat="server" CommandName="USUN" AlternateText="Usuń" /></ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </div>
            <div id="divPochodnePlacySzczegoly" runat="server" style="display: none">
                <div id="divPochodnePlacySlownik" runat="server">
                    <asp:DropDownList ID="ddlPochodnePlacy" runat="server" onchange="PochodnePlacyChanged();"
                        DataSource="<%# dsPrzedluzenie %>" DataMember="S_POCHODNYCH_PLACY_LIST" DataTextField="NAZWA" DataValueField="ID_POCHODNEJ" />
                </div>
                Wartość: <asp:TextBox ID="tbPochodneWartosc" runat="server" />
                <asp:LinkButton ID="btnDodajPochodneSzczegoly" runat="server" Text="Dodaj" OnClick="btnDodajPochodneSzczegoly_Click" />
                <asp:LinkButton ID="btnAnulujPochodneSzczegoly" runat="server" Text="Anuluj" OnClick="btnAnulujPochodneSzczegoly_Click" />
            </div>
        </div>
        <div id="dialog-form-prawa" style="display: none">
            Zmienić prawa pracownika?
            <asp:Button ID="btnCzyPrawaTak" runat="server" Text="Tak" OnClick="btnCzyPrawaTak_Click" />
            <asp:Button ID="btnCzyPrawaNie" runat="server" Text="Nie" OnClick="btnCzyPrawaNie_Click" />
        </div>
    </form>
</body>
</html>
