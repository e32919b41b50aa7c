<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.ZleceniaRachunki" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Rozliczanie umów zleceń</title>
    <script type="text/javascript">
        function PoleKwotaShow() { document.getElementById('divKwota').style.display = 'block'; }
        function showDialogRachunek() { document.getElementById('divRachunek').style.display = 'block'; }
    </script>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" />
        <div id="textAreaPopUp" runat="server"><asp:Label ID="lblOpis" runat="server" /></div>
        <div>
            Nazwisko <asp:TextBox ID="tbNazwisko" runat="server" />
            Imię <asp:TextBox ID="tbImie" runat="server" />
            PESEL <asp:TextBox ID="tbPesel" runat="server" />
            Nr kartoteki <asp:TextBox ID="tbNrKartoteki" runat="server" />
            Rok <asp:TextBox ID="tbRok" runat="server" />
            <asp:Label ID="lblMiesiac" runat="server" Text="Miesiąc" />
            <asp:DropDownList ID="ddlMiesiac" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem><asp:ListItem Value="7">7</asp:ListItem><asp:ListItem Value="8">8</asp:ListItem><asp:ListItem Value="9">9</asp:ListItem><asp:ListItem Value="10">10</asp:ListItem><asp:ListItem Value="11">11</asp:ListItem><asp:ListItem Value="12">12</asp:ListItem></asp:DropDownList>
            <asp:Label ID="lblJednostka" runat="server" Text="Jednostka" />
            <asp:DropDownList ID="ddlJednostka" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="">(wszystkie)</asp:ListItem></asp:DropDownList>
            <asp:Label ID="lblStatus" runat="server" Text="Status" />
            <asp:DropDownList ID="ddlStaus" runat="server">
                <asp:ListItem Value="0">Wszystkie</asp:ListItem>
                <asp:ListItem Value="DO_WYPLATY">Do wypłacenia / wypłacone</asp:ListItem>
                <asp:ListItem Value="BEZ_RACHUNKU">Bez rachunku</asp:ListItem>
                <asp:ListItem Value="ANULOWANE">Anulowane</asp:ListItem>
            </asp:DropDownList>
            <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        </div>
        <div>
            <a id="btnKwota" runat="server" href="javascript:void(0);">Kwota</a>
            <a id="btnDrukuj" runat="server" href="javascript:void(0);">Drukuj rachunek</a>
        </div>
        <div id="divKwota" style="display: none">
            <asp:Label ID="lblKwotaBruttoNetto" runat="server" /> <asp:TextBox ID="tbPopUpKwota" runat="server" />
            <asp:Label ID="lblStawkaZaGodzine" runat="server" />
            <div id="divGodziny" runat="server">
                Liczba godzin <asp:TextBox ID="tbPopUpLiczbaGodzin" runat="server" />
                <asp:DropDownList ID="ddlPopUpLiczbaMinut" runat="server" /><span id="lblPopUpMinuty" runat="server">minut</span>
            </div>
            <asp:Label ID="lblPopUpKomunikat" runat="server" />
            <a id="btnPopUpOk" runat="server" href="javascript:__doPostBack('btnKwotaAkceptuj','');">OK</a>
            <asp:LinkButton ID="btnPopUpAnuluj" runat="server" Text="Anuluj" OnClick="btnPopUpAnuluj_Click" />
            <asp:LinkButton ID="btnKwotaAkceptuj" runat="server" Text="Zapisz kwotę" OnClick="btnKwotaAkceptuj_Click" />
        </div>
        <div id="divRachunek" style="display: none">
            Data wypłaty <asp:TextBox ID="tbRachunekDataWyplaty" runat="server" />
            <asp:Label ID="lblDataWyplatyInfo" runat="server" Text="(rrrr-mm-dd)" />
            <asp:LinkButton ID="btnRachunekDrukuj" runat="server" Text="Drukuj" OnClick="btnRachunekDrukuj_Click" />
            <asp:LinkButton ID="btnRachunekZamknij" runat="server" Text="Zamknij" OnClick="btnRachunekZamknij_Click" />
        </div>
        <div style="display: none">
            <asp:TextBox ID="tbKwotaTmp" runat="server" />
            <asp:TextBox ID="tbRozliczenieNetto" runat="server" />
            <asp:TextBox ID="tbKwotaMin" runat="server" />
            <asp:TextBox ID="tbKwotaMax" runat="server" />
            <asp:TextBox ID="tbKwotaBruttoMin" runat="server" />
            <asp:TextBox ID="tbKwotaBruttoMax" runat="server" />
            <asp:TextBox ID="tbLiczbaGodzinMax" runat="server" />
            <asp:TextBox ID="tbMinGodz" runat="server" />
            <asp:TextBox ID="tbLiczbaGodzinTmp" runat="server" />
            <asp:TextBox ID="tbEdycja" runat="server" />
            <asp:TextBox ID="tbMinutyPokaz" runat="server" />
            <asp:TextBox ID="tbGodzinyPokaz" runat="server" />
            <asp:TextBox ID="tbId" runat="server" />
            <asp:TextBox ID="tbIdRok" runat="server" />
            <asp:TextBox ID="tbIdMiesiac" runat="server" />
            <asp:TextBox ID="tbStawkaGodzinowa" runat="server" />
        </div>
        <asp:Label ID="lblRachunkiZlecenia" runat="server" Visible="false" />
        <asp:DataGrid ID="dgRachunkiZlecenia" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataSource="<%# dvRachunkiZlecenia %>">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="&gt;" />
                <asp:BoundColumn DataField="ID_RACHUNKU" SortExpression="ID_RACHUNKU" Visible="false" />
                <asp:BoundColumn DataField="ID_UMOWY" SortExpression="ID_UMOWY" Visible="false" />
                <asp:BoundColumn DataField="ID_WNIOSKU" SortExpression="ID_WNIOSKU" Visible="false" />
                <asp:BoundColumn DataField="NAZWISKO" SortExpression="NAZWISKO" HeaderText="Nazwisko" />
                <asp:BoundColumn DataField="IMIE" SortExpression="IMIE" HeaderText="Imię" />
                <asp:BoundColumn DataField="PESEL" SortExpression="PESEL" HeaderText="PESEL" />
                <asp:BoundColumn DataField="NAZWA_UMOWY" SortExpression="NAZWA_UMOWY" HeaderText="Umowa" />
                <asp:BoundColumn DataField="ROK" SortExpression="ROK" HeaderText="Rok" />
                <asp:BoundColumn DataField="MIESIAC" SortExpression="MIESIAC" HeaderText="Miesiąc" />
                <asp:BoundColumn DataField="JEDNOSTKA" SortExpression="JEDNOSTKA" HeaderText="Jednostka" />
                <asp:BoundColumn DataField="KWOTA" SortExpression="KWOTA" HeaderText="Kwota brutto" />
                <asp:BoundColumn DataField="LICZBA_GODZIN" SortExpression="LICZBA_GODZIN" HeaderText="Liczba godzin" />
                <asp:BoundColumn DataField="KWOTA_NETTO" SortExpression="KWOTA_NETTO" HeaderText="Kwota netto" />
                <asp:BoundColumn DataField="STATUS" SortExpression="STATUS" HeaderText="Status" />
                <asp:BoundColumn DataField="NR_KARTOTEKI" SortExpression="NR_KARTOTEKI" Visible="false" />
                <asp:BoundColumn DataField="DATA_UTWORZENIA" SortExpression="DATA_UTWORZENIA" HeaderText="Utworzony" />
                <asp:BoundColumn DataField="UTWORZYL" SortExpression="UTWORZYL" Visible="false" />
                <asp:BoundColumn DataField="DATA_WYDRUKOWANIA" SortExpression="DATA_WYDRUKOWANIA" HeaderText="Wydrukowany" />
                <asp:BoundColumn DataField="WYDRUKOWANY" SortExpression="WYDRUKOWANY" Visible="false" />
                <asp:BoundColumn DataField="DATA_ANULOWANIA" SortExpression="DATA_ANULOWANIA" Visible="false" />
                <asp:BoundColumn DataField="ANULOWANY" SortExpression="ANULOWANY" Visible="false" />
                <asp:BoundColumn DataField="EDYCJA_KWOTY" SortExpression="EDYCJA_KWOTY" Visible="false" />
                <asp:BoundColumn DataField="DODANIE_KWOTY" SortExpression="DODANIE_KWOTY" Visible="false" />
                <asp:BoundColumn DataField="KWOTA_UMOWY" SortExpression="KWOTA_UMOWY" HeaderText="Stawka z umowy" />
                <asp:BoundColumn DataField="KWOTA_MIN" SortExpression="KWOTA_MIN" Visible="false" />
                <asp:BoundColumn DataField="KWOTA_MAX" SortExpression="KWOTA_MAX" Visible="false" />
                <asp:BoundColumn DataField="ROZLICZENIE_NETTO" SortExpression="ROZLICZENIE_NETTO" Visible="false" />
                <asp:BoundColumn DataField="KWOTA_BRUTTO_MIN" SortExpression="KWOTA_BRUTTO_MIN" Visible="false" />
                <asp:BoundColumn DataField="KWOTA_BRUTTO_MAX" SortExpression="KWOTA_BRUTTO_MAX" Visible="false" />
                <asp:BoundColumn DataField="LICZBA_GODZIN_MAX" SortExpression="LICZBA_GODZIN_MAX" Visible="false" />
                <asp:BoundColumn DataField="MIN_GODZ" SortExpression="MIN_GODZ" Visible="false" />
                <asp:BoundColumn DataField="RODZAJ_UMOWY" SortExpression="RODZAJ_UMOWY" Visible="false" />
                <asp:BoundColumn DataField="NA_GODZINE" SortExpression="NA_GODZINE" Visible="false" />
                <asp:BoundColumn DataField="DATA_WYPLATY" SortExpression="DATA_WYPLATY" HeaderText="Data wypłaty" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
