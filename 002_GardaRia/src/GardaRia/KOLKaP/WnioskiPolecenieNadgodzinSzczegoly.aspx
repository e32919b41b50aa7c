<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.WnioskiPolecenieNadgodzinSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Polecenie pracy w nadgodzinach</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        Polecenie pracy w nadgodzinach<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblNadgodzinySobota" runat="server" EnableViewState="false" />
        <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:LinkButton ID="btnDoAkceptacji" runat="server" Text="Wyślij do akceptacji" OnClick="btnDoAkceptacji_Click" />
        <asp:LinkButton ID="btnZatwierdz" runat="server" Text="Zatwierdź" OnClick="btnZatwierdz_Click" />
        <button id="btnOdrzuc" runat="server" type="button" onclick="document.getElementById('divOdrzuc').style.display='block';">Odrzuć</button>
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <div id="divOdrzuc" style="display: none">
            Powód odrzucenia: <asp:TextBox ID="tbPowodOdrzucenia" runat="server" TextMode="MultiLine" />
            <asp:LinkButton ID="btnOdrzucForm" runat="server" Text="Odrzuć polecenie" OnClick="btnOdrzucForm_Click" />
            <asp:LinkButton ID="btnOdrzucAnuluj" runat="server" Text="Anuluj" OnClick="btnOdrzucAnuluj_Click" />
        </div>
        Nazwisko: <asp:Label ID="lblNazwisko" runat="server" /> Imię: <asp:Label ID="lblImie" runat="server" /><br />
        Status: <asp:Label ID="lblStatus" runat="server" /><br />
        Stanowisko: <asp:Label ID="lblStanowisko" runat="server" /> Jednostka: <asp:Label ID="lblJednostka" runat="server" /><br />
        <asp:LinkButton ID="btnDodaj" runat="server" Text="Dodaj godziny" OnClick="btnDodaj_Click" />
        <div id="divGodzinySzczegly" runat="server" visible="false">
            Rodzaj: <asp:DropDownList ID="ddlRodzaj" runat="server" />
            Dzień (rrrr-mm-dd): <asp:TextBox ID="tbDzien" runat="server" />
            Od (gg:mm): <asp:TextBox ID="tbGodzinaOd" runat="server" />
            Do (gg:mm): <asp:TextBox ID="tbGodzinaDo" runat="server" /><br />
            Przyczyna powstania nadgodzin: <asp:TextBox ID="tbUzasadnienie" runat="server" TextMode="MultiLine" />
            <asp:LinkButton ID="btnGodzinyDodaj" runat="server" Text="Dodaj" OnClick="btnGodzinyDodaj_Click" />
            <asp:LinkButton ID="btnGodzinyZapisz" runat="server" Text="Zapisz" OnClick="btnGodzinyZapisz_Click" />
            <asp:LinkButton ID="btnGodzinyAnuluj" runat="server" Text="Anuluj" OnClick="btnGodzinyAnuluj_Click" />
        </div>
        <asp:GridView ID="gvGodziny" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyNames="ID_GODZINY,RODZAJ,UZASADNIENIE,DATA_OD,DATA_DO"
            OnRowCommand="gvGodziny_RowCommand" OnRowDataBound="gvGodziny_RowDataBound" OnSorting="gvGodziny_Sorting" EmptyDataText="Brak godzin">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lbEdytujGrid" runat="server" Text="Edytuj" CommandName="EDYTUJ" CommandArgument='<%# Container.DataItemIndex %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lbUsunGrid" runat="server" Text="Usuń" CommandName="USUN" CommandArgument='<%# Container.DataItemIndex %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="DATA_OD" HeaderText="Od" SortExpression="DATA_OD" />
                <asp:BoundField DataField="DATA_DO" HeaderText="Do" SortExpression="DATA_DO" />
                <asp:BoundField DataField="RODZAJ_NAZWA" HeaderText="Rodzaj" SortExpression="RODZAJ_NAZWA" />
                <asp:BoundField DataField="MINUTY_STR" HeaderText="Godziny" />
                <asp:BoundField DataField="UZASADNIENIE" HeaderText="Przyczyna" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
