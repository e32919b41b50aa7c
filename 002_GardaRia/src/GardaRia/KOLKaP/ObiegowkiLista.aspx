<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.ObiegowkiLista" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Obiegówki</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
    <script type="text/javascript">
        function PokazRaport() { document.getElementById('divRaport').style.display = 'block'; }
        function UkryjRaport() { document.getElementById('divRaport').style.display = 'none'; }
    </script>
</head>
<body id="body" runat="server">
    <form id="form1" runat="server">
        Obiegówki<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblNazwisko" runat="server" Text="Nazwisko:" /> <asp:TextBox ID="tbNazwisko" runat="server" />
        <asp:Label ID="lblImie" runat="server" Text="Imię:" /> <asp:TextBox ID="tbImie" runat="server" />
        Jednostka: <asp:DropDownList ID="ddlJednostka" runat="server" />
        Data rozwiązania od: <asp:TextBox ID="tbDataOd" runat="server" /> do: <asp:TextBox ID="tbDataDo" runat="server" />
        Status: <asp:DropDownList ID="ddlStatus" runat="server">
            <asp:ListItem Value="" Text="- wszystkie -" />
            <asp:ListItem Value="NZAT" Text="Niezatwierdzone" Selected="True" />
            <asp:ListItem Value="ZAT" Text="Zatwierdzone" />
        </asp:DropDownList>
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <a id="btnRaport" runat="server" visible="false" href="javascript:PokazRaport();">Raport obiegówek niezatwierdzonych</a>
        <div id="divLiczbaWierszy" runat="server" style="display: none">Liczba obiegówek<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowPaging="true"
            DataKeyNames="ID_OBIEGOWKI,STATUS,IMIE,NAZWISKO,JEDNOSTKA,STANOWISKO,ID_KTH_ALT,DATA_ROZWIAZANIA,SPECYFIKACJA_EMAIL" OnRowCommand="gvListy_RowCommand" EmptyDataText="Brak obiegówek">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lbOtworzGrid" runat="server" Text="Otwórz" CommandName="OTWORZ" CommandArgument='<%# Container.DataItemIndex %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="NAZWISKO" HeaderText="Nazwisko" />
                <asp:BoundField DataField="IMIE" HeaderText="Imię" />
                <asp:BoundField DataField="JEDNOSTKA" HeaderText="Jednostka" />
                <asp:BoundField DataField="STANOWISKO" HeaderText="Stanowisko" />
                <asp:BoundField DataField="DATA_ROZWIAZANIA" HeaderText="Data rozwiązania" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="SEKCJE_ZATWIERDZONE" HeaderText="Zatwierdzone sekcje" />
                <asp:BoundField DataField="STATUS_NAZWA" HeaderText="Status" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.OBIEGOWKI_LIST"
            CancelSelectOnNullParameter="false" OnSelected="sdsListy_Selected">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:ControlParameter Name="P_NAZWISKO" ControlID="tbNazwisko" />
                <asp:ControlParameter Name="P_IMIE" ControlID="tbImie" />
                <asp:ControlParameter Name="P_ID_MPZ" ControlID="ddlJednostka" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="P_DATA_OD" ControlID="tbDataOd" />
                <asp:ControlParameter Name="P_DATA_DO" ControlID="tbDataDo" />
                <asp:ControlParameter Name="P_STATUS" ControlID="ddlStatus" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:SqlDataSource>
        <div id="divRaport" style="display: none">
            Raport obiegówek niezatwierdzonych<br />
            Jednostka: <asp:DropDownList ID="ddlJednostkiRaport" runat="server" /><br />
            Data rozwiązania od: <asp:TextBox ID="tbDataOdRaport" runat="server" /> do: <asp:TextBox ID="tbDataDoRaport" runat="server" /><br />
            <asp:CheckBox ID="cbPrzeterminowane" runat="server" Text="Tylko przeterminowane" /><br />
            <asp:LinkButton ID="btnRaportWybierz" runat="server" Text="Pokaż raport" OnClick="btnRaportWybierz_Click" />
            <a href="javascript:UkryjRaport();">Anuluj</a>
        </div>
    </form>
</body>
</html>
