<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWspSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wniosek o zmianę warunków współpracy</title>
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
        Wniosek o zmianę warunków współpracy<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:LinkButton ID="btnUsun" runat="server" Text="Usuń" Visible="false" />
        <asp:LinkButton ID="btnAkceptuj" runat="server" Text="Akceptuj" OnClick="btnAkceptuj_Click" />
        <a id="btnZarzOdrzucPopUp" runat="server" href="javascript:Pokaz('textAreaPopUp', true);">Odrzuć</a>
        <a id="btnOdrzucPZPopUp" runat="server" href="javascript:Pokaz('textAreaPopUp', true);">Odrzuć</a>
        <asp:LinkButton ID="btnOdrzucPZ" runat="server" Text="Odrzuć (PZ)" OnClick="btnOdrzucPZ_Click" />
        <asp:LinkButton ID="btnOdrzucOstat" runat="server" Text="Odrzuć" OnClick="btnOdrzucOstat_Click" />
        <asp:LinkButton ID="btnDrukuj" runat="server" Text="Drukuj" />
        <asp:LinkButton ID="btnDrukujUZ" runat="server" Text="Drukuj aneks UZ" />
        <asp:LinkButton ID="btnDrukujUOD" runat="server" Text="Drukuj aneks UOD" />
        <asp:LinkButton ID="btnMailDoPracownika" runat="server" Text="Mail do pracownika" OnClick="btnMailDoPracownika_Click" />
        <asp:LinkButton ID="btnWydrukowana" runat="server" Text="Wydrukowana" OnClick="btnWydrukowana_Click" />
        <asp:LinkButton ID="btnPodpisana" runat="server" Text="Podpisana" OnClick="btnPodpisana_Click" />
        <asp:LinkButton ID="btnAnulowana" runat="server" Text="Anulowana" OnClick="btnAnulowana_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <div id="menupraca" style="display: none">
            <table id="tableMenuPraca1" runat="server">
                <tr><td id="menuPracaZakres1" runat="server"><asp:LinkButton ID="btnAneksUOP" runat="server" Text="Aneks do umowy o pracę" OnClick="btnAneksUOP_Click" /></td></tr>
                <tr><td id="menuPracaZakres2" runat="server"></td></tr>
            </table>
        </div>
        <div id="textAreaPopUp" runat="server" style="display: none">
            Powód odrzucenia: <asp:TextBox ID="tbOpiniaOdrzuc" runat="server" TextMode="MultiLine" />
            <asp:Button ID="btnOpiniaPZOdrzucZapisz" runat="server" Text="Odrzuć (PZ)" OnClick="btnOpiniaPZOdrzucZapisz_Click" />
            <asp:Button ID="btnOpiniaOdrzucZapisz" runat="server" Text="Odrzuć" OnClick="btnOpiniaOdrzucZapisz_Click" />
            <asp:Button ID="btnOpiniaOdrzucAnuluj" runat="server" Text="Anuluj" OnClick="btnOpiniaOdrzucAnuluj_Click" />
        </div>
        <br />
        Pracownik: <asp:Label ID="lblPracownik" runat="server" />
        Status: <asp:Label ID="lblStatus" runat="server" /><br />
        Jednostka: <asp:TextBox ID="tbJednostka" runat="server" ReadOnly="true" /> <asp:TextBox ID="tbJednostkaNew" runat="server" ReadOnly="true" /> <asp:Button ID="btnJednostka" runat="server" Text="..." OnClick="btnJednostka_Click" /><br />
        Stanowisko: <asp:TextBox ID="tbStanowisko" runat="server" ReadOnly="true" /> <asp:TextBox ID="tbStanowiskoNew" runat="server" ReadOnly="true" /> <asp:Button ID="btnStanowisko" runat="server" Text="..." OnClick="btnStanowisko_Click" /><br />
        Etat: <asp:TextBox ID="tbEtat" runat="server" ReadOnly="true" /> <asp:TextBox ID="tbEtatNew" runat="server" ReadOnly="true" /> <asp:Button ID="btnEtat" runat="server" Text="..." OnClick="btnEtat_Click" /><br />
        <div id="divOkresy" runat="server">Okres: <asp:TextBox ID="tbOkres" runat="server" ReadOnly="true" /> <asp:TextBox ID="tbOkresNew" runat="server" ReadOnly="true" /> <asp:Button ID="btnOkres" runat="server" Text="..." OnClick="btnOkres_Click" /></div>
        Kwota: <asp:TextBox ID="tbKwota" runat="server" ReadOnly="true" /> <asp:TextBox ID="tbKwotaNew" runat="server" /><br />
        <asp:Label ID="lblDataZmiany" runat="server" Text="Data zmiany:" /> <asp:TextBox ID="tbDataZmiany" runat="server" /><br />
        <div id="divLimityTelefon" runat="server"><asp:Label ID="lblLimitTelefonOld" runat="server" Text="Limit telefonu:" /> <asp:TextBox ID="tbLimitTelefonOld" runat="server" /> <asp:Label ID="lblLimitTelefonNew" runat="server" Text="nowy:" /> <asp:TextBox ID="tbLimitTelefonNew" runat="server" /></div>
        <div id="divLimityTelefonModem" runat="server"><asp:Label ID="lblLimitTelefonModemOld" runat="server" Text="Limit modemu:" /> <asp:TextBox ID="tbLimitTelefonModemOld" runat="server" /> <asp:Label ID="lblLimitTelefonModemNew" runat="server" Text="nowy:" /> <asp:TextBox ID="tbLimitTelefonModemNew" runat="server" /></div>
        <div id="divLimityKilometry" runat="server"><asp:Label ID="lblLimitKilometrowOld" runat="server" Text="Limit kilometrów:" /> <asp:TextBox ID="tbLimitKilometrowOld" runat="server" /> <asp:Label ID="lblLimitKilometrowNew" runat="server" Text="nowy:" /> <asp:TextBox ID="tbLimitKilometrowNew" runat="server" /></div>
        <div id="divLimityInfo" runat="server"><asp:Label ID="lblLimityInfo" runat="server" /></div>
        <div id="divUzasadnienie" runat="server"><asp:Label ID="lblUzasadnienie" runat="server" Text="Uzasadnienie:" /> <asp:TextBox ID="tbUzasadnienie" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpinia" runat="server"><asp:Label ID="lblOpiniaAP" runat="server" Text="Opinia AP:" /> <asp:TextBox ID="tbOpinia" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpiniaPZ" runat="server"><asp:Label ID="lblOpiniaPZ" runat="server" Text="Opinia PZ:" /> <asp:TextBox ID="tbOpiniaPZ" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpiniaZA" runat="server"><asp:Label ID="lblOpiniaZA" runat="server" Text="Opinia zarządu:" /> <asp:TextBox ID="tbOpiniaZA" runat="server" TextMode="MultiLine" /></div>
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
                        DataSource="<%# dsWspolpraca %>" DataMember="S_POCHODNYCH_PLACY_LIST" DataTextField="NAZWA" DataValueField="ID_POCHODNEJ" />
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
