<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.PPKWnioski" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Deklaracje PPK</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body onload="if (window.WydrukRezygnacji) WydrukRezygnacji();">
    <form id="form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        <asp:Label ID="lblNazwisko" runat="server" Text="Nazwisko:" /> <asp:TextBox ID="tbNazwisko" runat="server" />
        <asp:Label ID="lblImie" runat="server" Text="Imię:" /> <asp:TextBox ID="tbImie" runat="server" />
        Jednostka: <asp:DropDownList ID="ddlJednostka" runat="server" />
        Od: <asp:TextBox ID="tbDataOd" runat="server" /> Do: <asp:TextBox ID="tbDataDo" runat="server" />
        Status: <asp:DropDownList ID="ddlStatus" runat="server">
            <asp:ListItem Value="" Text="- wszystkie -" />
            <asp:ListItem Value="WPR" Text="Wprowadzona" />
            <asp:ListItem Value="WYD" Text="Wydrukowana" />
            <asp:ListItem Value="ZAT" Text="Przyjęta" />
        </asp:DropDownList>
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:LinkButton ID="btnDodaj" runat="server" Text="Dodaj deklarację" OnClick="btnDodaj_Click" />
        <div id="divLiczbaWierszy" runat="server" style="display: none">Liczba deklaracji<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowPaging="true"
            DataKeyNames="ID_WNIOSKU,STATUS,PRACOWNIK,JEDNOSTKA,STANOWISKO,STATUS_NAZWA,ID_DEKLARACJI_SLOWNIK,PROCENT_SKLADKI,NAZWA_INSTYTUCJI_POPRZEDNIEGO_PPK,KOD_DEKLARACJI,ID_PRACOWNIKA,DATA_UTWORZENIA,EMAIL,TEL"
            OnRowCommand="gvListy_RowCommand" EmptyDataText="Brak deklaracji">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lbOtworzGrid" runat="server" Text="Otwórz" CommandName="OTWORZ" CommandArgument='<%# Container.DataItemIndex %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="PRACOWNIK" HeaderText="Pracownik" />
                <asp:BoundField DataField="JEDNOSTKA" HeaderText="Jednostka" />
                <asp:BoundField DataField="NAZWA_DEKLARACJI" HeaderText="Deklaracja" />
                <asp:BoundField DataField="DATA_UTWORZENIA" HeaderText="Data" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="STATUS_NAZWA" HeaderText="Status" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.PPK_WNIOSKI_LIST"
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
        <iframe id="Panel" runat="server" src="PPKWnioskiWydrukPdf.aspx" style="display: none"></iframe>
    </form>
</body>
</html>
