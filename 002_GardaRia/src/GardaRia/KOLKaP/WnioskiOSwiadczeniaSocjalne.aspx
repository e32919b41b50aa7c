<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.WnioskiOSwiadczeniaSocjalne" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wnioski o świadczenia socjalne</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body id="body" runat="server">
    <script type="text/javascript">
        function OtworzOkienkoSwiadczenie() {
            document.getElementById('divSwiadczenieForm').style.display = 'block';
            document.getElementById('tbIdForm').value = document.getElementById('ddlSwiadczenieForm').value;
        }
    </script>
    <form id="form1" runat="server">
        <asp:Label ID="lblNaglowek" runat="server" Text="Wnioski o świadczenia socjalne" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        Od: <asp:TextBox ID="tbDataOd" runat="server" /> Do: <asp:TextBox ID="tbDataDo" runat="server" />
        Status: <asp:DropDownList ID="ddlStatus" runat="server">
            <asp:ListItem Value="0" Text="- wszystkie -" />
            <asp:ListItem Value="NRO" Text="Do wypełnienia" />
            <asp:ListItem Value="ZATW" Text="Zatwierdzony" />
            <asp:ListItem Value="ANUL" Text="Anulowany" />
        </asp:DropDownList>
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <a id="btnDodaj" runat="server" href="#">Dodaj wniosek</a>
        <div id="divLiczbaWierszy" runat="server" style="display: none">Liczba wniosków<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <div id="divSwiadczenieForm" style="display: none">
            Świadczenie: <asp:DropDownList ID="ddlSwiadczenieForm" runat="server" onchange="document.getElementById('tbIdForm').value = this.value;" />
            <asp:TextBox ID="tbIdForm" runat="server" style="display: none" />
            <asp:LinkButton ID="btnSwiadczenieFormDodaj" runat="server" Text="Dodaj" OnClick="btnSwiadczenieFormDodaj_Click" />
            <asp:LinkButton ID="btnSwiadczenieFormAnuluj" runat="server" Text="Anuluj" OnClick="btnSwiadczenieFormAnuluj_Click" />
        </div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowPaging="true"
            DataKeyNames="ID_OSWIADCZENIA,ID_OSWIADCZENIA_PRACOWNIKA,ID_PRACOWNIKA,NAZWA_OSWIADCZENIA,STATUS,STATUS_NAZWA,EDYCJA,ZAPIS,ANULOWANIE,WYDRUK" OnRowCommand="gvListy_RowCommand" EmptyDataText="Brak wniosków">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lbOtworzGrid" runat="server" Text="Otwórz" CommandName="OTWORZ" CommandArgument='<%# Container.DataItemIndex %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="NAZWA_OSWIADCZENIA" HeaderText="Świadczenie" />
                <asp:BoundField DataField="DATA_AKTYWNOSCI_OD" HeaderText="Od" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField DataField="STATUS_NAZWA" HeaderText="Status" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.OSWIADCZENIA_PRACOWNICY_LIST"
            CancelSelectOnNullParameter="false" OnSelected="sdsListy_Selected" OnSelecting="sdsListy_Selecting">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:Parameter Name="P_ID_PRACOWNIKA" DbType="Guid" />
                <asp:Parameter Name="P_RODZAJ" DefaultValue="S" />
                <asp:ControlParameter Name="P_STATUS" ControlID="ddlStatus" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="P_DATA_OD" ControlID="tbDataOd" />
                <asp:ControlParameter Name="P_DATA_DO" ControlID="tbDataDo" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
