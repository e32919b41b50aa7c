<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.NadgodzinyDoOdbioru" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Nadgodziny do odbioru</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" Text="Nadgodziny do odbioru" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        Nazwisko: <asp:TextBox ID="tbNazwisko" runat="server" /> Imię: <asp:TextBox ID="tbImie" runat="server" />
        PESEL: <asp:TextBox ID="tbPesel" runat="server" /> Nr kartoteki: <asp:TextBox ID="tbNrKartoteki" runat="server" />
        Jednostka: <asp:DropDownList ID="ddlJednostka" runat="server" />
        Od: <asp:TextBox ID="tbDataOd" runat="server" /> Do: <asp:TextBox ID="tbDataDo" runat="server" />
        <asp:CheckBox ID="cbSumarycznie" runat="server" Text="Sumarycznie" />
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:LinkButton ID="btnWybierz" runat="server" Text="Wybierz" OnClick="btnWybierz_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <div id="divLiczbaWierszy" runat="server" style="display: none">Liczba wierszy<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowPaging="true"
            DataKeyNames="ID_GODZINY,DATA_OD,MINUTY,ODBIOR_CALY_DZIEN" OnRowCommand="gvListy_RowCommand" EmptyDataText="Brak nadgodzin do odbioru">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:CheckBox ID="cbWybierz" runat="server" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="NAZWISKO" HeaderText="Nazwisko" />
                <asp:BoundField DataField="IMIE" HeaderText="Imię" />
                <asp:BoundField DataField="JEDNOSTKA" HeaderText="Jednostka" />
                <asp:BoundField DataField="DATA_OD" HeaderText="Dzień" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="MINUTY_STR" HeaderText="Do odbioru" />
                <asp:BoundField DataField="ODBIOR_CALY_DZIEN" HeaderText="Cały dzień" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.NADGODZINY_DO_ODBIORU_LIST"
            CancelSelectOnNullParameter="false" OnSelected="sdsListy_Selected" OnSelecting="sdsListy_Selecting">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:SessionParameter Name="P_ID_PRACOWNIKA" SessionField="ID_PRACOWNIKA" DbType="Guid" />
                <asp:ControlParameter Name="P_NAZWISKO" ControlID="tbNazwisko" />
                <asp:ControlParameter Name="P_IMIE" ControlID="tbImie" />
                <asp:ControlParameter Name="P_PESEL" ControlID="tbPesel" />
                <asp:ControlParameter Name="P_NR_KARTOTEKI" ControlID="tbNrKartoteki" />
                <asp:ControlParameter Name="P_ID_MPZ" ControlID="ddlJednostka" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="P_DATA_OD" ControlID="tbDataOd" />
                <asp:ControlParameter Name="P_DATA_DO" ControlID="tbDataDo" />
                <asp:Parameter Name="P_SUMARYCZNIE" />
                <asp:Parameter Name="P_WLASNE_NIE_ZEROWE" />
                <asp:Parameter Name="P_NADGODZINY_ODEJMIJ_XML" />
                <asp:Parameter Name="P_GODZINY_USUNIETE_XML" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
