<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.ListyPlacLista" %>
<%@ Import Namespace="System.Data" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Listy płac</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        Listy płac<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        Numer listy: <asp:TextBox ID="tbNumerListy" runat="server" />
        <asp:Label ID="lblRodzajMiesiaca" runat="server" Text="Miesiąc:" />
        <asp:DropDownList ID="ddlRodzajMiesiaca" runat="server">
            <asp:ListItem Value="K" Text="kosztów" />
            <asp:ListItem Value="Z" Text="ZUS" />
            <asp:ListItem Value="P" Text="podatku" />
        </asp:DropDownList>
        <asp:Label ID="lblRok" runat="server" Text="Rok:" /> <asp:TextBox ID="tbRok" runat="server" />
        <asp:Label ID="lblMiesiac" runat="server" Text="Miesiąc:" />
        <asp:DropDownList ID="ddlMiesiac" runat="server">
            <asp:ListItem Value="1" Text="styczeń" /><asp:ListItem Value="2" Text="luty" /><asp:ListItem Value="3" Text="marzec" />
            <asp:ListItem Value="4" Text="kwiecień" /><asp:ListItem Value="5" Text="maj" /><asp:ListItem Value="6" Text="czerwiec" />
            <asp:ListItem Value="7" Text="lipiec" /><asp:ListItem Value="8" Text="sierpień" /><asp:ListItem Value="9" Text="wrzesień" />
            <asp:ListItem Value="10" Text="październik" /><asp:ListItem Value="11" Text="listopad" /><asp:ListItem Value="12" Text="grudzień" />
        </asp:DropDownList>
        <asp:Label ID="lblJednostka" runat="server" Text="Jednostka:" /> <asp:DropDownList ID="ddlJednostka" runat="server" />
        Status: <asp:DropDownList ID="ddlStatus" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStatus_SelectedIndexChanged">
            <asp:ListItem Value="ALL" Text="- wszystkie -" />
            <asp:ListItem Value="DO_POD" Text="Do podpisu" />
            <asp:ListItem Value="POD" Text="Podpisane" />
        </asp:DropDownList>
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:Button ID="btnPodpisz" runat="server" Text="Podpisz" Enabled="false" OnClick="btnPodpisz_Click" />
        <div id="divPobierzKlucz" runat="server" style="display: none">
            Plik z kluczem (xml): <asp:FileUpload ID="fuKlucz" runat="server" />
            <div id="divHaslo" runat="server">Hasło: <asp:TextBox ID="tbHaslo" runat="server" TextMode="Password" /></div>
            <asp:Button ID="btnPodpiszOk" runat="server" Text="Podpisz listy" OnClick="btnPodpiszOk_Click" />
            <asp:Button ID="btnPodpiszAnuluj" runat="server" Text="Anuluj" OnClick="btnPodpiszAnuluj_Click" />
        </div>
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        <div id="divLiczbaWierszy" runat="server" style="display: none">Liczba list<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:Button ID="btnZaznaczWszystko" runat="server" Text="Zaznacz wszystko" Visible="false" OnClick="btnZaznaczWszystko_Click" />
        <asp:Button ID="btnOdwrocZaznaczenie" runat="server" Text="Odwróć zaznaczenie" Visible="false" OnClick="btnOdwrocZaznaczenie_Click" />
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" DataKeyNames="ID_LISTY,STATUS"
            OnRowDataBound="gvListy_RowDataBound" EmptyDataText="Brak list płac">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:CheckBox ID="cbZaznacz" runat="server" Enabled='<%# ZaznaczEnabled((DataRowView)Container.DataItem) %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="btnPodglad" runat="server" Text="Podgląd" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="NUMER" HeaderText="Numer" />
                <asp:BoundField DataField="ROK" HeaderText="Rok" />
                <asp:BoundField DataField="MIESIAC" HeaderText="Miesiąc" />
                <asp:BoundField DataField="LICZBA_PASKOW" HeaderText="Paski" />
                <asp:BoundField DataField="STATUS_NAZWA" HeaderText="Status" />
                <asp:BoundField DataField="PODPISUJACY" HeaderText="Podpisał" />
                <asp:BoundField DataField="DATA_PODPISU" HeaderText="Data podpisu" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.LISTY_PLAC_LIST"
            CancelSelectOnNullParameter="false" OnSelected="sdsListy_Selected">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:ControlParameter Name="P_NUMER" ControlID="tbNumerListy" />
                <asp:ControlParameter Name="P_RODZAJ_MIESIACA" ControlID="ddlRodzajMiesiaca" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="P_ROK" ControlID="tbRok" />
                <asp:ControlParameter Name="P_MIESIAC" ControlID="ddlMiesiac" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="P_ID_MPZ" ControlID="ddlJednostka" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="P_STATUS" ControlID="ddlStatus" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
