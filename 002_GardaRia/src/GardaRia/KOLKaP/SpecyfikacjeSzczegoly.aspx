<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.SpecyfikacjeSzczegoly" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Specyfikacja</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
</head>
<body>
    <form id="frmLanriZoSpecyfikacjeSzczegoly" runat="server">
        <asp:Label ID="lblTitle" runat="server" Text="Specyfikacja" />
        <asp:Label ID="lblEtapTytul" runat="server" Text="Etap:" /> <asp:Label ID="lblEtap" runat="server" />
        <asp:Label ID="lblNazwisko" runat="server" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" /><br />
        <div id="Panel" runat="server">
        <asp:TextBox ID="tbIdSpecyfikacji" runat="server" style="display: none" Text='<%# dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_SPECYFIKACJI"] %>' />
        <asp:TextBox ID="tbShowLiczbaGodzin" runat="server" style="display: none" />
        <asp:TextBox ID="tbLiczbaGodzinMax" runat="server" style="display: none" />
        <asp:TextBox ID="tbMinGodz" runat="server" style="display: none" />
        <asp:TextBox ID="tbKwotaBrutto" runat="server" style="display: none" />
        <asp:Button ID="btnPoprzedni" runat="server" Text="&lt; Poprzednia" OnClick="btnPoprzedni_Click" />
        <asp:Button ID="btnNastepny" runat="server" Text="Następna &gt;" OnClick="btnNastepny_Click" />
        <asp:Button ID="btnTest" runat="server" Text="Test" Visible="false" />
        <div id="divPrzyciskiZamknijAkceptuj" runat="server">
            <asp:LinkButton ID="btnZamknijAsp" runat="server" Text="Zamknij" OnClick="btnZamknij_Click" />
            <button id="btnZamknij" runat="server" type="button" onclick="document.getElementById('divLiczbaGodzin').style.display='block';">Zamknij</button>
            <asp:LinkButton ID="btnDoSprawdzenia" runat="server" Text="Do sprawdzenia" OnClick="btnDoSprawdzenia_Click" />
            <button id="btnDoSpr" runat="server" type="button" onclick="document.getElementById('divLiczbaGodzin').style.display='block';">Do sprawdzenia</button>
            <asp:LinkButton ID="btnSprawdzone" runat="server" Text="Sprawdzone" OnClick="btnSprawdzone_Click" />
            <button id="btnDoPoprawySpr" runat="server" type="button" onclick="document.getElementById('divOpiniaOdrzuc').style.display='block';">Do poprawy</button>
            <asp:LinkButton ID="btnAkceptuj" runat="server" Text="Akceptuj" OnClick="btnAkceptuj_Click" />
            <button id="btnDoPoprawy" runat="server" type="button" onclick="document.getElementById('divOpiniaOdrzuc').style.display='block';">Do poprawy</button>
            <asp:LinkButton ID="btnZatwierdz" runat="server" Text="Zatwierdź" OnClick="btnZatwierdz_Click" />
        </div>
        <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:LinkButton ID="LinkButton1" runat="server" Text="Powrót" OnClick="LinkButton1_Click" /><br />
        Pracownik: <asp:DropDownList ID="ddlPracownik" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPracownik_SelectedIndexChanged"
            DataTextField="NAZWISKO_IMIE" DataValueField="ID_PRACOWNIKA" /><br />
        Okres płacowy: <asp:DropDownList ID="ddlOkresPlacowy" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlOkresPlacowy_SelectedIndexChanged"
            DataSource='<%# dsSpecyfikacje.OKRESY_PLACOWE_MIESIACE_LIST.DefaultView %>' DataTextField="ROK_MIESIAC" DataValueField="ID_OKRESU" /><br />
        Umowa: <asp:DropDownList ID="ddlUmowa" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUmowa_SelectedIndexChanged"
            DataSource='<%# dsSpecyfikacje.UMOWY_LIST.DefaultView %>' DataTextField="NUMER_DATA_OD" DataValueField="ID_UMOWY" /><br />
        MPZ: <asp:TextBox ID="tbMPZ" runat="server" Enabled="false" Text='<%# dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["NAZWA_MPZ"] %>' /><br />
        <asp:Label ID="lblNumer" runat="server" Text="Faktura numer:" /> <asp:TextBox ID="tbNumer" runat="server" Text='<%# dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["NUMER"] %>' /><br />
        Stawka VAT: <asp:DropDownList ID="ddlStavkaVAT" runat="server"
            DataSource='<%# dsSpecyfikacje.S_STAWEK_VAT_LIST.DefaultView %>' DataTextField="KOD" DataValueField="ID_STAWKI" /><br />
        <asp:Label ID="lblNazwaPozycji" runat="server" Text="Nazwa pozycji:" /> <asp:TextBox ID="tbNazwaPozycji" runat="server" Text='<%# dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["NAZWA_POZYCJI"] %>' /><br />
        Data wystawienia: <asp:TextBox ID="tbDataWystawienia" runat="server" AutoPostBack="true" OnTextChanged="tbDataWystawienia_TextChanged" /><br />
        Data sprzedaży: <asp:TextBox ID="tbDataSprzedazy" runat="server" /><br />
        Data płatności: <asp:TextBox ID="tbDataPlatnosci" runat="server" /><br />
        <asp:Label ID="lblDataWplywu" runat="server" Text="Data wpływu:" /> <asp:TextBox ID="tbDataWplyniecia" runat="server" /><br />
        <asp:CheckBox ID="cbSplitPayment" runat="server" Text="Split payment" />
        <asp:CheckBox ID="cbKsef" runat="server" Text="KSeF" AutoPostBack="true" OnCheckedChanged="cbKsef_CheckedChanged" />
        <asp:CheckBox ID="ceZatrudniaPracownikow" runat="server" Text="Zatrudnia pracowników" /><br />
        <div id="divSkladniki" runat="server">
            <asp:Label ID="Label2" runat="server" Text="Składniki" />
            <asp:LinkButton ID="btnDodaj" runat="server" Text="Dodaj" OnClick="btnDodaj_Click" />
            <asp:LinkButton ID="btnPopraw" runat="server" Text="Popraw" OnClick="btnPopraw_Click" />
            <asp:LinkButton ID="btnUsun" runat="server" Text="Usuń" OnClick="btnUsun_Click" />
            <asp:LinkButton ID="btnOdswiezSkladniki" runat="server" Text="Składniki z umowy" OnClick="btnOdswiezSkladniki_Click" /><br />
            <asp:Label ID="lblKwotaNettoNazwa" runat="server" Text="Kwota netto:" /> <asp:Label ID="lblKwota" runat="server" />
            <asp:Label ID="lblNrRachunkuLabel" runat="server" Text="Rachunek:" /> <asp:Label ID="lblRachunek" runat="server" Text='<%# dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["RACHUNEK"] %>' />
            <div id="divKomunikatSkladniki" runat="server"><asp:Label ID="lblKomunikatSkladniki" runat="server" /></div>
            <asp:GridView ID="gvSkladnikiSpecyfikacji" runat="server" DataSourceID="sdsSpecyfikacjeSkladniki" AutoGenerateColumns="false"
                DataKeyNames="ID_SKLADNIKA,ID_SKLADNIKA_SLOWNIK,ID_SPECYFIKACJI,OPIS,KOSZTY_DODATKOWE,KWOTA,ID_SKLADNIKA_DOD_SLOWNIK,SUMA_SKLADNIKOW,SUMA_SKLADNIKOW_BRUTTO"
                OnRowCommand="gvSkladnikiSpecyfikacji_RowCommand" OnRowDataBound="gvSkladnikiSpecyfikacji_RowDataBound"
                OnDataBound="gvSkladnikiSpecyfikacji_DataBound" OnSelectedIndexChanged="gvSkladnikiSpecyfikacji_SelectedIndexChanged">
                <Columns>
                    <asp:BoundField DataField="NAZWA" HeaderText="Składnik" />
                    <asp:BoundField DataField="OPIS" HeaderText="Opis" />
                    <asp:BoundField DataField="KWOTA" HeaderText="Kwota" DataFormatString="{0:0.00}" />
                    <asp:BoundField DataField="KOSZTY_DODATKOWE" HeaderText="Koszty dodatkowe" />
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="sdsSpecyfikacjeSkladniki" runat="server" SelectCommand="SPECYFIKACJE_SKLADNIKI_LIST" SelectCommandType="StoredProcedure"
                OnSelected="sdsSpecyfikacjeSkladniki_Selected" CancelSelectOnNullParameter="false">
                <SelectParameters>
                    <asp:ControlParameter Name="P_ID_SPECYFIKACJI" ControlID="tbIdSpecyfikacji" PropertyName="Text" />
                </SelectParameters>
            </asp:SqlDataSource>
            <div id="divSkladnikiSzczegly" runat="server" style="display: none">
                <div id="divSkladnikiSzczeglyRodzajSkladnika" runat="server">Składnik:
                    <asp:DropDownList ID="ddlSkladnik" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSkladnik_SelectedIndexChanged"
                        DataSource='<%# dsSpecyfikacje.S_SKLADNIKOW_FAKTURY_LIST.DefaultView %>' DataTextField="NAZWA" DataValueField="ID_SKLADNIKA" /></div>
                <div id="divSkladnikiSzczeglyRodzajSkladnikaDod" runat="server" style="display: none">Składnik dodatkowy:
                    <asp:DropDownList ID="ddlSkladnikiDod" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSkladnikiDod_SelectedIndexChanged"
                        DataSource='<%# dsSpecyfikacje.S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LIST.DefaultView %>' DataTextField="NAZWA" DataValueField="ID_SKLADNIKA" /></div>
                Kwota: <asp:TextBox ID="tbKwota" runat="server" />
                Opis: <asp:TextBox ID="tbOpis" runat="server" />
                <asp:CheckBox ID="cbKosztyDodatkowe" runat="server" Text="Koszty dodatkowe" />
                <asp:LinkButton ID="btnZapiszSkladnikiSzczegoly" runat="server" Text="Zapisz składnik" OnClick="btnZapiszSkladnikiSzczegoly_Click" />
                <asp:LinkButton ID="btnUsunSkladnikiSzczegoly" runat="server" Text="Usuń składnik" OnClick="btnUsunSkladnikiSzczegoly_Click" />
                <asp:LinkButton ID="btnDodajSkladnikiSzczegoly" runat="server" Text="Dodaj składnik" OnClick="btnDodajSkladnikiSzczegoly_Click" />
                <asp:LinkButton ID="btnAnulujSkladnikiSzczegoly" runat="server" Text="Anuluj" OnClick="btnAnulujSkladnikiSzczegoly_Click" />
            </div>
        </div>
        <asp:Label ID="lblUwagi" runat="server" Text="Uwagi:" /> <asp:TextBox ID="tbUwagi" runat="server" TextMode="MultiLine" Text='<%# dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["UWAGI"] %>' /><br />
        <div id="divZalaczniki" runat="server" style="display: none">
            <asp:Label ID="lblZalaczniki" runat="server" Text="Załączniki" />
            <asp:LinkButton ID="btnDodajZalacznik" runat="server" Text="Dodaj załącznik" OnClick="btnDodajZalacznik_Click" />
            <div id="divDodajZalacznik" runat="server" style="display: none">
                <asp:FileUpload ID="fuKlucz" runat="server" />
                <asp:LinkButton ID="btnDodajZalacznikOk" runat="server" Text="OK" OnClick="btnDodajZalacznikOk_Click" />
                <asp:LinkButton ID="btnDodajZalacznikAnuluj" runat="server" Text="Anuluj" OnClick="btnDodajZalacznikAnuluj_Click" />
            </div>
            <asp:GridView ID="gvSpecyfikacjeZalaczniki" runat="server" DataSourceID="sdsSpecyfikacjeZalaczniki" AutoGenerateColumns="false"
                DataKeyNames="ID_ZALACZNIKA,ZALACZNIK_NAZWA,USUN_ENABLED" OnRowCommand="gvSpecyfikacjeZalaczniki_RowCommand"
                OnRowDataBound="gvSpecyfikacjeZalaczniki_RowDataBound" OnDataBound="gvSpecyfikacjeZalaczniki_DataBound">
                <Columns>
                    <asp:BoundField DataField="ZALACZNIK_NAZWA" HeaderText="Załącznik" />
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:ImageButton ID="ibPodgladZalacznik" runat="server" CommandName="PODGLAD" AlternateText="Podgląd" />
                            <asp:ImageButton ID="ibUsunZalacznik" runat="server" CommandName="USUN" AlternateText="Usuń" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="sdsSpecyfikacjeZalaczniki" runat="server" SelectCommand="SPECYFIKACJE_ZALACZNIKI_LIST" SelectCommandType="StoredProcedure"
                OnSelected="sdsSpecyfikacjeZalaczniki_Selected" CancelSelectOnNullParameter="false">
                <SelectParameters>
                    <asp:ControlParameter Name="P_ID_SPECYFIKACJI" ControlID="tbIdSpecyfikacji" PropertyName="Text" />
                </SelectParameters>
            </asp:SqlDataSource>
        </div>
        <div id="divOpiniaOdrzuc" style="display: none">
            Uzasadnienie: <asp:TextBox ID="tbOpiniaOdrzuc" runat="server" TextMode="MultiLine" />
            <asp:Button ID="btnOpiniaOdrzucZapisz" runat="server" Text="Do poprawy" OnClick="btnOpiniaOdrzucZapisz_Click" />
            <asp:Button ID="btnOpiniaOdrzucAnuluj" runat="server" Text="Anuluj" OnClick="btnOpiniaOdrzucAnuluj_Click" />
        </div>
        <div id="divLiczbaGodzin" style="display: none">
            Liczba godzin: <asp:TextBox ID="tbLiczbaGodzin" runat="server" />
            <asp:Button ID="btnLiczbaGodzinZapisz" runat="server" Text="Zamknij" OnClick="btnZamknij_Click" />
            <asp:Button ID="btnLiczbaGodzinAnuluj" runat="server" Text="Anuluj" OnClientClick="document.getElementById('divLiczbaGodzin').style.display='none'; return false;" />
        </div>
        <asp:LinkButton ID="lbPowrot" runat="server" Text="Powrót" OnClick="LinkButton1_Click" />
        <asp:HyperLink ID="hlPowrot" runat="server" NavigateUrl="Specyfikacje.aspx" Text="Lista specyfikacji" />
        </div>
    </form>
</body>
</html>
