<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.WnioskiORekrutacje" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wnioski o rekrutację</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body id="body" runat="server">
    <form id="form1" runat="server">
        <asp:Label ID="lblNaglowek" runat="server" Text="Wnioski o rekrutację" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        Jednostka: <asp:DropDownList ID="ddlJednostka" runat="server" />
        <asp:Label ID="Label3" runat="server" Text="Stanowisko:" /> <asp:TextBox ID="tbStanowisko" runat="server" />
        Status: <asp:DropDownList ID="ddlStatus" runat="server" />
        Od: <asp:TextBox ID="tbDataOd" runat="server" /> Do: <asp:TextBox ID="tbDataDo" runat="server" />
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:LinkButton ID="btnDodaj" runat="server" Text="Dodaj wniosek" OnClick="btnDodaj_Click" />
        <div id="divLiczbaWierszy" runat="server" style="display: none">Liczba wniosków<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowPaging="true" OnRowCommand="gvListy_RowCommand" EmptyDataText="Brak wniosków"
            DataKeyNames="ID_WNIOSKU,ID_MPZ,JEDNOSTKA,ID_STANOWISKA,STANOWISKO,ID_PRZYCZYNY,PRZYCZYNA,LICZBA_WAKATOW,ID_PRACOWNIKA_WAKAT,PRACOWNIK_WAKAT,WYNAGRODZENIE_OD,WYNAGRODZENIE_DO,DATA_ZATRUDNIENIA,ID_RODZAJU_REKRUTACJI,RODZAJ_REKRUTACJI,UZASADNIENIE_REKRUTACJI,STATUS,STATUS_NAZWA,UZASADNIENIE,OPINIA_AP,OPINIA_PZ,OPINIA_ZA,ID_ETAPU,PAK,KJ,AP,PZ,ZA,HR,DATA_WYPELNIENIA,DATA_AKCEPTACJI_KJ,DATA_AKCEPTACJI_AP,DATA_AKCEPTACJI_PZ,DATA_AKCEPTACJI_ZA,DO_PZ_ZA">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lbOtworzGrid" runat="server" Text="Otwórz" CommandName="OTWORZ" CommandArgument='<%# Container.DataItemIndex %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="JEDNOSTKA" HeaderText="Jednostka" />
                <asp:BoundField DataField="STANOWISKO" HeaderText="Stanowisko" />
                <asp:BoundField DataField="LICZBA_WAKATOW" HeaderText="Wakaty" />
                <asp:BoundField DataField="PRZYCZYNA" HeaderText="Przyczyna" />
                <asp:BoundField DataField="DATA_ZATRUDNIENIA" HeaderText="Data zatrudnienia" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="STATUS_NAZWA" HeaderText="Status" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.WNIOSKI_O_REKRUTACJE_LIST"
            CancelSelectOnNullParameter="false" OnSelected="sdsListy_Selected">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:ControlParameter Name="P_ID_MPZ" ControlID="ddlJednostka" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="P_STANOWISKO" ControlID="tbStanowisko" />
                <asp:ControlParameter Name="P_STATUS" ControlID="ddlStatus" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="P_DATA_OD" ControlID="tbDataOd" />
                <asp:ControlParameter Name="P_DATA_DO" ControlID="tbDataDo" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
