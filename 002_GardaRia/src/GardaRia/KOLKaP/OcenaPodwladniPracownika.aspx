<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.OcenaPodwladniPracownika" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Podwładni</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <asp:Label ID="lblNazwisko" runat="server" Text="Nazwisko:" /> <asp:TextBox ID="tbNazwisko" runat="server" />
        <asp:Label ID="lblImie" runat="server" Text="Imię:" /> <asp:TextBox ID="tbImie" runat="server" />
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <div id="divLiczbaWierszy" runat="server" style="display: none">Liczba podwładnych<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowPaging="true"
            DataKeyNames="ID_PRACOWNIKA,ID_KTH_ALT,NAZWISKO,IMIE,JEDNOSTKA,STANOWISKO,ID_KONTRAHENTA,WWW_LOGIN,EMAIL"
            OnRowCommand="gvListy_RowCommand" EmptyDataText="Brak podwładnych">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lbWybierzGrid" runat="server" Text="Wybierz" CommandName="OTWORZ" CommandArgument='<%# Container.DataItemIndex %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="NAZWISKO" HeaderText="Nazwisko" />
                <asp:BoundField DataField="IMIE" HeaderText="Imię" />
                <asp:BoundField DataField="JEDNOSTKA" HeaderText="Jednostka" />
                <asp:BoundField DataField="STANOWISKO" HeaderText="Stanowisko" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.OCENA_PODWLADNI_PRACOWNIKA_LIST"
            CancelSelectOnNullParameter="false" OnSelecting="sdsListy_Selecting" OnSelected="sdsListy_Selected">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:SessionParameter Name="P_ID_PRACOWNIKA" SessionField="ID_PRACOWNIKA" DbType="Guid" />
                <asp:ControlParameter Name="P_NAZWISKO" ControlID="tbNazwisko" />
                <asp:ControlParameter Name="P_IMIE" ControlID="tbImie" />
                <asp:Parameter Name="P_ID_APLIKACJI" />
                <asp:Parameter Name="P_UWZGLEDNIAJ_INDYWIDUALNYCH_OCENIAJACYCH" />
                <asp:Parameter Name="P_UMOWY_O_PRACE" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
