<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.PracownicyAgencyjniLista" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Pracownicy agencyjni</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        Pracownicy agencyjni<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblNazwisko" runat="server" Text="Nazwisko:" /> <asp:TextBox ID="tbNazwisko" runat="server" />
        <asp:Label ID="lblImie" runat="server" Text="Imię:" /> <asp:TextBox ID="tbImie" runat="server" />
        <asp:Label ID="Label6" runat="server" Text="Nr dokumentu tożsamości:" /> <asp:TextBox ID="tbNrDokTozsamosci" runat="server" />
        <asp:CheckBox ID="cbTylkoDodaniPrzezUzytkownika" runat="server" Text="Tylko dodani przeze mnie" />
        <asp:CheckBox ID="cbAktywni" runat="server" Text="Tylko aktywni" Checked="true" />
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:LinkButton ID="btnDodaj" runat="server" Text="Dodaj pracownika agencyjnego" OnClick="btnDodaj_Click" Visible="false" />
        <div id="divLiczbaWierszy" runat="server" style="display: none">Liczba pracowników <asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" EnableViewState="false" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            DataKeyNames="ID_KTH_ALT,ID_PRACOWNIKA,ID_KONTRAHENTA,NAZWISKO,IMIE,ID_TYPU_IDENTYFIKATORA,NR_DOK_TOZSAMOSCI,LOGIN,EMAIL,NAZWA_AGENCJI,NIP_AGENCJI,ID_SCHEMATU,SCHEMAT_UPRAWNIEN,ID_AGENCJI,AKTYWNY"
            OnRowCommand="gvListy_RowCommand" OnRowDataBound="gvListy_RowDataBound" EmptyDataText="Brak pracowników agencyjnych">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lbOtworzGrid" runat="server" Text="Edytuj" CommandName="OTWORZ" CommandArgument='<%# Container.DataItemIndex %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lbPodgladGrid" runat="server" Text="Podgląd" CommandName="PRZEGLADAJ" CommandArgument='<%# Container.DataItemIndex %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundField DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundField DataField="TYP_IDENTYFIKATORA" HeaderText="Dokument" />
                <asp:BoundField DataField="NR_DOK_TOZSAMOSCI" HeaderText="Nr dokumentu" />
                <asp:BoundField DataField="LOGIN" HeaderText="Login" SortExpression="LOGIN" />
                <asp:BoundField DataField="EMAIL" HeaderText="E-mail" />
                <asp:BoundField DataField="NAZWA_AGENCJI" HeaderText="Agencja" SortExpression="NAZWA_AGENCJI" />
                <asp:BoundField DataField="NIP_AGENCJI" HeaderText="NIP agencji" />
                <asp:BoundField DataField="SCHEMAT_UPRAWNIEN" HeaderText="Schemat uprawnień" />
                <asp:BoundField DataField="AKTYWNY" HeaderText="Aktywny" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.PRACOWNICY_AGENCYJNI_LIST"
            CancelSelectOnNullParameter="false" OnSelecting="sdsListy_Selecting" OnSelected="sdsListy_Selected">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:ControlParameter Name="P_NAZWISKO" ControlID="tbNazwisko" />
                <asp:ControlParameter Name="P_IMIE" ControlID="tbImie" />
                <asp:ControlParameter Name="P_NR_DOK_TOZSAMOSCI" ControlID="tbNrDokTozsamosci" />
                <asp:Parameter Name="P_ID_UTWORZYL" DbType="Guid" />
                <asp:Parameter Name="P_AKTYWNY" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
