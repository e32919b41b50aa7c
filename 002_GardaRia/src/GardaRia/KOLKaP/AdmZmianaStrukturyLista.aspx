<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZmianaStrukturyLista" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Zmiana struktury</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Button ID="btnEdytuj" runat="server" Text="Edytuj" OnClick="btnEdytuj_Click" /><br />
        <asp:DataGrid ID="dgAkZmianaStruktury" runat="server" DataSource="<%# dvAkZmianaStruktury %>" AutoGenerateColumns="false" AllowSorting="true" AllowPaging="true"
            OnItemCommand="dgAkZmianaStruktury_ItemCommand" OnPageIndexChanged="dgAkZmianaStruktury_PageIndexChanged" OnSortCommand="dgAkZmianaStruktury_SortCommand"
            OnItemCreated="dgAkZmianaStruktury_ItemCreated" OnItemDataBound="dgAkZmianaStruktury_ItemDataBound">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="ID_WNIOSKU" HeaderText="Id" SortExpression="ID_WNIOSKU" />
                <asp:BoundColumn DataField="WYSYLAJACY" HeaderText="Wysyłający" SortExpression="WYSYLAJACY" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundColumn DataField="STANOWISKO" HeaderText="Stanowisko" SortExpression="STANOWISKO" />
                <asp:BoundColumn DataField="UMOWA" HeaderText="Umowa" SortExpression="UMOWA" />
                <asp:BoundColumn DataField="WYNAGRODZENIE" HeaderText="Wynagrodzenie" SortExpression="WYNAGRODZENIE" />
                <asp:BoundColumn DataField="DATA_WYSLANIA" HeaderText="Wysłany" SortExpression="DATA_WYSLANIA" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="OPINIA" HeaderText="Opinia" SortExpression="OPINIA" />
                <asp:BoundColumn DataField="DATA_OPINII" HeaderText="Zaopiniowany" SortExpression="DATA_OPINII" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="DATA_ODRZUCENIA_OPN" HeaderText="Odrzucony w opinii" SortExpression="DATA_ODRZUCENIA_OPN" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="OPINIUJACY" HeaderText="Opiniujący" SortExpression="OPINIUJACY" />
                <asp:BoundColumn DataField="DATA_OPINII_PZ" HeaderText="Opinia prezesa" SortExpression="DATA_OPINII_PZ" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="DATA_ODRZUCENIA_PZ" HeaderText="Odrzucony przez prezesa" SortExpression="DATA_ODRZUCENIA_PZ" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="OPINIUJACY_PZ" HeaderText="Prezes" SortExpression="OPINIUJACY_PZ" />
                <asp:BoundColumn DataField="AKCEPTACJA_OPINIA" HeaderText="Decyzja" SortExpression="AKCEPTACJA_OPINIA" />
                <asp:BoundColumn DataField="DATA_AKCEPTACJI" HeaderText="Zaakceptowany" SortExpression="DATA_AKCEPTACJI" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="DATA_ODRZUCENIA_AKC" HeaderText="Odrzucony" SortExpression="DATA_ODRZUCENIA_AKC" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="AKCEPTUJACY" HeaderText="Akceptujący" SortExpression="AKCEPTUJACY" />
                <asp:BoundColumn DataField="KZP" HeaderText="Opiniuję" SortExpression="KZP" />
                <asp:BoundColumn DataField="ZARZAD" HeaderText="Zarząd" SortExpression="ZARZAD" />
                <asp:BoundColumn DataField="PZ" HeaderText="Prezes" SortExpression="PZ" />
                <asp:BoundColumn DataField="OPINIA_PZ" HeaderText="Opinia prezesa" SortExpression="OPINIA_PZ" />
                <asp:BoundColumn DataField="ID_MPZ" HeaderText="Id jednostki" SortExpression="ID_MPZ" />
                <asp:BoundColumn DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
