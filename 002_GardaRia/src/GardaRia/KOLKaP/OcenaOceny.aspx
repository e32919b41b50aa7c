<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.OcenaOceny" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Oceny pracowników</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="Label1" runat="server" Text="Od roku:" /> <asp:DropDownList ID="ddlRokOd" runat="server" />
        <asp:Label ID="Label2" runat="server" Text="miesiąca:" />
        <asp:DropDownList ID="ddlMiesiacOd" runat="server">
            <asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" /><asp:ListItem Value="5" /><asp:ListItem Value="6" />
            <asp:ListItem Value="7" /><asp:ListItem Value="8" /><asp:ListItem Value="9" /><asp:ListItem Value="10" /><asp:ListItem Value="11" /><asp:ListItem Value="12" />
        </asp:DropDownList>
        <asp:Label ID="Label3" runat="server" Text="Do roku:" /> <asp:DropDownList ID="ddlRokDo" runat="server" />
        <asp:Label ID="Label4" runat="server" Text="miesiąca:" />
        <asp:DropDownList ID="ddlMiesiacDo" runat="server">
            <asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" /><asp:ListItem Value="5" /><asp:ListItem Value="6" />
            <asp:ListItem Value="7" /><asp:ListItem Value="8" /><asp:ListItem Value="9" /><asp:ListItem Value="10" /><asp:ListItem Value="11" /><asp:ListItem Value="12" />
        </asp:DropDownList>
        <asp:Label ID="Label5" runat="server" Text="Status:" />
        <asp:DropDownList ID="ddlStatus" runat="server">
            <asp:ListItem Value="" Text="- wszystkie -" />
            <asp:ListItem Value="NRO" Text="Nierozpoczęta" />
            <asp:ListItem Value="SAM" Text="Samoocena" />
            <asp:ListItem Value="OCN" Text="W ocenie" />
            <asp:ListItem Value="ZAK" Text="Zakończona" />
            <asp:ListItem Value="NPO" Text="Nie podlega ocenie" />
            <asp:ListItem Value="ANU" Text="Anulowana" />
        </asp:DropDownList>
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" /><br />
        <asp:Label ID="lblNazwisko" runat="server" Text="Nazwisko:" /> <asp:TextBox ID="tbNazwisko" runat="server" />
        <asp:Label ID="lblImie" runat="server" Text="Imię:" /> <asp:TextBox ID="tbImie" runat="server" />
        <asp:Label ID="Label7" runat="server" Text="Jednostka:" /> <asp:DropDownList ID="ddlJednostka" runat="server" />
        <asp:Label ID="Label6" runat="server" Text="Oceny podwładnego:" /> <asp:TextBox ID="tbOcenyPodwladnego" runat="server" />
        <asp:LinkButton ID="btnPodwladnyWybierz" runat="server" Text="Wybierz" OnClick="btnPodwladnyWybierz_Click" />
        <asp:LinkButton ID="btnPodwladnyWyczysc" runat="server" Text="Wyczyść" OnClick="btnPodwladnyWyczysc_Click" />
        <div id="divLiczbaWierszy" runat="server" style="display: none">Liczba ocen<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowPaging="true"
            DataKeyNames="ID_OCENY,ID_PRACOWNIKA,OKRES,STATUS,STATUS_NAZWA,IMIE,NAZWISKO,JEDNOSTKA,STANOWISKO,NAZWA_ARKUSZA,ID_ARKUSZA,PRAWO_OCENY,PRAWO_SAMOOCENY,WLASNA,ROK,MIESIAC,MNOZNIK_OCENY,ID_STANOWISKA,EPSILON,OCENA,OCENA_NIEPOMNIEJSZONA,SAMOOCENA,SAMOOCENA_NIEPOMNIEJSZONA,ID_MPZ"
            OnRowCommand="gvListy_RowCommand" OnRowDataBound="gvListy_RowDataBound" EmptyDataText="Brak ocen">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lbOtworzGrid" runat="server" Text="Otwórz" CommandName="OTWORZ" CommandArgument='<%# Container.DataItemIndex %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="OKRES" HeaderText="Okres" />
                <asp:BoundField DataField="NAZWISKO" HeaderText="Nazwisko" />
                <asp:BoundField DataField="IMIE" HeaderText="Imię" />
                <asp:BoundField DataField="OCENA" HeaderText="Ocena" />
                <asp:BoundField DataField="OCENA_NIEPOMNIEJSZONA" HeaderText="Ocena niepomniejszona" />
                <asp:BoundField DataField="SAMOOCENA" HeaderText="Samoocena" />
                <asp:BoundField DataField="JEDNOSTKA" HeaderText="Jednostka" />
                <asp:BoundField DataField="STANOWISKO" HeaderText="Stanowisko" />
                <asp:BoundField DataField="STATUS_NAZWA" HeaderText="Status" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.OCENA_OCENY_LIST"
            CancelSelectOnNullParameter="false" OnSelected="sdsListy_Selected">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:ControlParameter Name="P_ROK_OD" ControlID="ddlRokOd" PropertyName="SelectedValue" DbType="Int32" />
                <asp:ControlParameter Name="P_MIESIAC_OD" ControlID="ddlMiesiacOd" PropertyName="SelectedValue" DbType="Int32" />
                <asp:ControlParameter Name="P_ROK_DO" ControlID="ddlRokDo" PropertyName="SelectedValue" DbType="Int32" />
                <asp:ControlParameter Name="P_MIESIAC_DO" ControlID="ddlMiesiacDo" PropertyName="SelectedValue" DbType="Int32" />
                <asp:ControlParameter Name="P_STATUS" ControlID="ddlStatus" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="P_NAZWISKO" ControlID="tbNazwisko" />
                <asp:ControlParameter Name="P_IMIE" ControlID="tbImie" />
                <asp:ControlParameter Name="P_ID_MPZ" ControlID="ddlJednostka" PropertyName="SelectedValue" />
                <asp:SessionParameter Name="P_ID_PRZELOZONEGO" SessionField="OCENA_PRZELOZONY_ID_PRACOWNIKA" DbType="Guid" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
