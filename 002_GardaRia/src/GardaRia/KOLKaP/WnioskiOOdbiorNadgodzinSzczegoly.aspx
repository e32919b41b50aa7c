<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.WnioskiOOdbiorNadgodzinSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wniosek o odbiór nadgodzin</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" Text="Wniosek o odbiór nadgodzin" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:LinkButton ID="btnDoOpinii" runat="server" Text="Wyślij do akceptacji" OnClick="btnDoOpinii_Click" />
        <asp:LinkButton ID="btnDoAkceptacji" runat="server" Text="Zaopiniuj" OnClick="btnDoAkceptacji_Click" />
        <button id="btnOdrzucOpn" runat="server" type="button" onclick="document.getElementById('divOdrzucOpn').style.display='block';">Odrzuć (opinia)</button>
        <asp:LinkButton ID="btnZatwierdz" runat="server" Text="Zatwierdź" OnClick="btnZatwierdz_Click" />
        <button id="btnOdrzuc" runat="server" type="button" onclick="document.getElementById('divOdrzuc').style.display='block';">Odrzuć</button>
        <asp:LinkButton ID="btnDrukuj" runat="server" Text="Drukuj" OnClick="btnDrukuj_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <div id="divOdrzuc" style="display: none">
            Powód odrzucenia: <asp:TextBox ID="tbPowodOdrzucenia" runat="server" TextMode="MultiLine" />
            <asp:LinkButton ID="btnOdrzucForm" runat="server" Text="Odrzuć wniosek" OnClick="btnOdrzucForm_Click" />
            <asp:LinkButton ID="btnOdrzucAnuluj" runat="server" Text="Anuluj" OnClick="btnOdrzucAnuluj_Click" />
        </div>
        <div id="divOdrzucOpn" style="display: none">
            Powód odrzucenia: <asp:TextBox ID="tbPowodOdrzuceniaOpn" runat="server" TextMode="MultiLine" />
            <asp:LinkButton ID="btnOdrzucOpnForm" runat="server" Text="Odrzuć wniosek" OnClick="btnOdrzucOpnForm_Click" />
            <asp:LinkButton ID="btnOdrzucOpnAnuluj" runat="server" Text="Anuluj" OnClick="btnOdrzucOpnAnuluj_Click" />
        </div>
        Nazwisko: <asp:Label ID="lblNazwisko" runat="server" /> Imię: <asp:Label ID="lblImie" runat="server" /><br />
        Status: <asp:Label ID="lblStatus" runat="server" /><br />
        Stanowisko: <asp:Label ID="lblStanowisko" runat="server" /> Jednostka: <asp:Label ID="lblJednostka" runat="server" /><br />
        <div id="divGodziny" runat="server">
            <asp:Label ID="Label2" runat="server" Text="Godziny odbioru" />
            <asp:LinkButton ID="btnDodaj" runat="server" Text="Dodaj godziny" OnClick="btnDodaj_Click" />
            <div id="divGridGodziny" runat="server">
                <asp:GridView ID="gvGodziny" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyNames="ID_GODZINY,DATA_OD,DATA_DO"
                    OnRowCommand="gvGodziny_RowCommand" OnRowDataBound="gvGodziny_RowDataBound" OnSorting="gvGodziny_Sorting" EmptyDataText="Brak godzin">
                    <Columns>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:LinkButton ID="lbPodgladGrid" runat="server" Text="Podgląd" CommandName="PODGLAD" CommandArgument='<%# Container.DataItemIndex %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:LinkButton ID="lbUsunGrid" runat="server" Text="Usuń" CommandName="USUN" CommandArgument='<%# Container.DataItemIndex %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="DATA_OD" HeaderText="Od" SortExpression="DATA_OD" />
                        <asp:BoundField DataField="DATA_DO" HeaderText="Do" SortExpression="DATA_DO" />
                        <asp:BoundField DataField="RODZAJ_NAZWA" HeaderText="Rodzaj" />
                        <asp:BoundField DataField="MINUTY_STR" HeaderText="Godziny" />
                    </Columns>
                </asp:GridView>
            </div>
        </div>
        <div id="divGodzinySzczegly" runat="server" visible="false">
            Nadgodziny, z których odbiór:
            <asp:GridView ID="gvNadgodzinyWybor" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="gvNadgodzinyWybor_Sorting">
                <Columns>
                    <asp:BoundField DataField="DATA_OD" HeaderText="Dzień nadgodzin" SortExpression="DATA_OD" />
                    <asp:BoundField DataField="RODZAJ_NAZWA" HeaderText="Rodzaj" />
                    <asp:BoundField DataField="MINUTY_STR" HeaderText="Godziny" SortExpression="MINUTY" />
                </Columns>
            </asp:GridView>
            <asp:Label ID="lblPodajGodzinyCalyDzien" runat="server" Text="Podaj godziny całego dnia pracy" Visible="false" /><br />
            Dzień (rrrr-mm-dd): <asp:TextBox ID="tbDzien" runat="server" />
            <span id="divGodzinaOd" runat="server">Od (gg:mm): <asp:TextBox ID="tbGodzinaOd" runat="server" /><button id="btnTimepickerButtonOd" runat="server" type="button">...</button></span>
            <span id="divGodzinaDo" runat="server">Do (gg:mm): <asp:TextBox ID="tbGodzinaDo" runat="server" /><button id="btnTimepickerButtonDo" runat="server" type="button">...</button></span>
            <asp:LinkButton ID="btnGodzinyDodaj" runat="server" Text="Dodaj" OnClick="btnGodzinyDodaj_Click" />
            <asp:LinkButton ID="btnGodzinyZapisz" runat="server" Text="Zapisz" OnClick="btnGodzinyZapisz_Click" />
            <asp:LinkButton ID="btnGodzinyAnuluj" runat="server" Text="Anuluj" OnClick="btnGodzinyAnuluj_Click" />
        </div>
    </form>
</body>
</html>
