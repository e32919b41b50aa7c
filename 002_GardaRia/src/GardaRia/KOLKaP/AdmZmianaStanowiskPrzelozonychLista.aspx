<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZmianaStanowiskPrzelozonychLista" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Zmiana stanowisk przełożonych</title>
</head>
<body>
    <form id="form1" runat="server">
        Wnioski o zmianę stanowisk przełożonych<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Label ID="lblJednostka" runat="server" Text="Jednostka" /> <asp:DropDownList ID="ddlJednostka" runat="server" />
        Status <asp:DropDownList ID="ddlStatus" runat="server">
            <asp:ListItem Value="" Text="-Wszystkie-" />
            <asp:ListItem Value="WPR" Text="Wprowadzony" />
            <asp:ListItem Value="DO_KJ" Text="Do akceptacji kierownika jednostki" />
            <asp:ListItem Value="DO_PZ" Text="Do akceptacji prezesa" />
            <asp:ListItem Value="DO_ZA" Text="Do akceptacji zarządu" />
            <asp:ListItem Value="AKC_ZA" Text="Zaakceptowany" />
            <asp:ListItem Value="ANU" Text="Anulowany" />
        </asp:DropDownList>
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" /><br />
        <asp:Button ID="btnDodaj" runat="server" Text="Dodaj" OnClick="btnDodaj_Click" />
        <asp:Button ID="btnEdytuj" runat="server" Text="Edytuj" OnClick="btnEdytuj_Click" />
        <asp:Button ID="btnPrzegladaj" runat="server" Text="Przeglądaj" OnClick="btnPrzegladaj_Click" />
        <asp:Button ID="btnUsun" runat="server" Text="Usuń" OnClick="btnUsun_Click" />
        <div id="divLiczbaWierszy" runat="server" style="display: none">Liczba wniosków<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvZmianaStanowiskPrzelozonych" runat="server" DataSourceID="sdsZmianaStanowiskPrzelozonych" AutoGenerateColumns="false"
            DataKeyNames="ID_ZMIANY,ID_MPZ,JEDNOSTKA,STATUS,STATUS_NAZWA,PAK,KJ,PZ,ZARZAD,DO_PZ_ZA" OnRowDataBound="gvZmianaStanowiskPrzelozonych_RowDataBound"
            OnDataBound="gvZmianaStanowiskPrzelozonych_DataBound" OnSelectedIndexChanged="gvZmianaStanowiskPrzelozonych_SelectedIndexChanged" EmptyDataText="Brak wniosków">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Wybierz" />
                <asp:BoundField DataField="JEDNOSTKA" HeaderText="Jednostka" />
                <asp:BoundField DataField="STATUS_NAZWA" HeaderText="Status" />
                <asp:BoundField DataField="DATA_WPROWADZENIA" HeaderText="Wprowadzony" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField DataField="WPROWADZAJACY" HeaderText="Wprowadził" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsZmianaStanowiskPrzelozonych" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.AK_ZMIANA_STANOWISK_PRZELOZONYCH_LIST"
            CancelSelectOnNullParameter="false" OnSelected="sdsZmianaStanowiskPrzelozonych_Selected">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:ControlParameter Name="P_ID_MPZ" ControlID="ddlJednostka" PropertyName="SelectedValue" DbType="Guid" />
                <asp:ControlParameter Name="P_STATUS" ControlID="ddlStatus" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
