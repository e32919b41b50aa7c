<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.ZastepstwaLista" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Zastępstwa</title>
</head>
<body>
    <form id="form1" runat="server">
        Zastępstwa<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:LinkButton ID="btnDodaj" runat="server" Text="Dodaj zastępstwo" OnClick="btnDodaj_Click" />
        <div id="divLiczbaWierszy" runat="server" style="display: none">Liczba zastępstw<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvZstepstwa" runat="server" DataSourceID="sdsZastepstwa" AutoGenerateColumns="false" DataKeyNames="ID_ZASTEPSTWA"
            OnRowDataBound="gvZstepstwa_RowDataBound" EmptyDataText="Brak zastępstw">
            <Columns>
                <asp:BoundField DataField="PRACOWNIK_ZASTEPUJACY" HeaderText="Zastępujący" />
                <asp:BoundField DataField="DATA_OD" HeaderText="Od" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="DATA_DO" HeaderText="Do" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:TemplateField HeaderText="Aplikacje">
                    <ItemTemplate>
                        <asp:GridView ID="gvAplikacje" runat="server" AutoGenerateColumns="false" ShowHeader="false" OnRowDataBound="gvAplikacje_RowCreated">
                            <Columns>
                                <asp:BoundField DataField="NAZWA" />
                            </Columns>
                        </asp:GridView>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsZastepstwa" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.PRACOWNICY_ZASTEPSTWA_LIST"
            CancelSelectOnNullParameter="false" OnSelected="sdsZastepstwa_Selected">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:SessionParameter Name="P_ID_PRACOWNIKA" SessionField="ID_PRACOWNIKA" DbType="Guid" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
