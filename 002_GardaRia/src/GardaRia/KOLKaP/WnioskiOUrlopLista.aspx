<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.WnioskiOUrlopLista" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wnioski o urlop</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body id="body" runat="server">
    <form id="form1" runat="server">
        <asp:Label ID="lblNaglowek" runat="server" Text="Wnioski o urlop" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        <asp:Label ID="lblNazwisko" runat="server" Text="Nazwisko:" /> <asp:TextBox ID="tbNazwisko" runat="server" />
        <asp:Label ID="lblImie" runat="server" Text="Imię:" /> <asp:TextBox ID="tbImie" runat="server" />
        Jednostka: <asp:DropDownList ID="ddlJednostka" runat="server" />
        Od: <asp:TextBox ID="tbDataOd" runat="server" /> Do: <asp:TextBox ID="tbDataDo" runat="server" />
        Status: <asp:DropDownList ID="ddlStatus" runat="server">
            <asp:ListItem Value="0" Text="- wszystkie -" />
            <asp:ListItem Value="WPR" Text="Wprowadzanie" />
            <asp:ListItem Value="DO_OPN" Text="Do opinii" />
            <asp:ListItem Value="DO_AKC" Text="Do akceptacji" />
            <asp:ListItem Value="ZAT" Text="Zatwierdzony" />
            <asp:ListItem Value="ODR" Text="Odrzucony" />
        </asp:DropDownList>
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:LinkButton ID="btnDodaj" runat="server" Text="Dodaj wniosek" OnClick="btnDodaj_Click" />
        <div id="divLiczbaWierszy" runat="server" style="display: none">Liczba wniosków<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowPaging="true"
            DataKeyNames="ID_WNIOSKU,ID_PRACOWNIKA,ID_UMOWY,ID_ABSENCJI_SLOWNIK,ID_URLOPU_OKOLICZNOSCIOWEGO,STATUS,IMIE,NAZWISKO,JEDNOSTKA,STANOWISKO,GODZINOWY,DATA_OD,DATA_DO,ABSENCJA,STATUS_NAZWA,PRAWO_AKCEPTACJI,PRAWO_OPINIOWANIA,WYJSCIA_PRYWATNE,URLOP_OKOLICZNOSCIOWY_RODZAJ,UZASADNIENIE"
            OnRowCommand="gvListy_RowCommand" EmptyDataText="Brak wniosków">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lbOtworzGrid" runat="server" Text="Otwórz" CommandName="OTWORZ" CommandArgument='<%# Container.DataItemIndex %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="NAZWISKO" HeaderText="Nazwisko" />
                <asp:BoundField DataField="IMIE" HeaderText="Imię" />
                <asp:BoundField DataField="JEDNOSTKA" HeaderText="Jednostka" />
                <asp:BoundField DataField="ABSENCJA" HeaderText="Rodzaj urlopu" />
                <asp:BoundField DataField="DATA_OD" HeaderText="Od" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField DataField="DATA_DO" HeaderText="Do" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField DataField="STATUS_NAZWA" HeaderText="Status" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.WNIOSKI_O_URLOP_LIST"
            CancelSelectOnNullParameter="false" OnSelected="sdsListy_Selected">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:SessionParameter Name="P_ID_PRACOWNIKA" SessionField="ID_PRACOWNIKA" DbType="Guid" />
                <asp:ControlParameter Name="P_NAZWISKO" ControlID="tbNazwisko" />
                <asp:ControlParameter Name="P_IMIE" ControlID="tbImie" />
                <asp:ControlParameter Name="P_ID_MPZ" ControlID="ddlJednostka" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="P_DATA_OD" ControlID="tbDataOd" />
                <asp:ControlParameter Name="P_DATA_DO" ControlID="tbDataDo" />
                <asp:ControlParameter Name="P_STATUS" ControlID="ddlStatus" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
