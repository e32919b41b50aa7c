<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieZalaczniki" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Załączniki wniosku</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="btnDaneOgolne" runat="server" Text="Wniosek" OnClick="btnDaneOgolne_Click" />
        <asp:Button ID="btnPrawa" runat="server" Text="Prawa" OnClick="btnPrawa_Click" />
        <asp:Button ID="btnZalaczniki" runat="server" Text="Załączniki" OnClientClick="return false;" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <div id="divZalaczniki" runat="server">
            <asp:LinkButton ID="btnDodajZalacznik" runat="server" Text="Dodaj załącznik" OnClick="btnDodajZalacznik_Click" />
            <div id="divDodajZalacznik" runat="server" style="display: none">
                <asp:FileUpload ID="fuKlucz" runat="server" />
                <asp:LinkButton ID="btnDodajZalacznikOk" runat="server" Text="OK" OnClick="btnDodajZalacznikOk_Click" />
                <asp:LinkButton ID="btnDodajZalacznikAnuluj" runat="server" Text="Anuluj" OnClick="btnDodajZalacznikAnuluj_Click" />
            </div>
            <asp:GridView ID="gvAkZatrudnienieZalaczniki" runat="server" DataSourceID="sdsAkZatrudnienieZalaczniki" AutoGenerateColumns="false"
                DataKeyNames="ID_ZALACZNIKA,ZALACZNIK_NAZWA,USUN_ENABLED" OnRowDataBound="gvAkZatrudnienieZalaczniki_RowDataBound"
                OnRowCommand="gvAkZatrudnienieZalaczniki_RowCommand" EmptyDataText="Brak załączników">
                <Columns>
                    <asp:BoundField DataField="ZALACZNIK_NAZWA" HeaderText="Załącznik" />
                    <asp:BoundField DataField="DATA_DODANIA" HeaderText="Data dodania" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:ImageButton ID="ibPodgladZalacznik" runat="server" CommandName="PODGLAD" AlternateText="Podgląd" />
                            <asp:ImageButton ID="ibUsunZalacznik" runat="server" CommandName="USUN" AlternateText="Usuń" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="sdsAkZatrudnienieZalaczniki" runat="server" ProviderName="System.Data.SqlClient"
                SelectCommand="dbo.AK_ZATRUDNIENIE_ZALACZNIKI_LIST" SelectCommandType="StoredProcedure" OnSelected="sdsAkZatrudnienieZalaczniki_Selected">
                <SelectParameters>
                    <asp:Parameter Name="P_ID_WNIOSKU" DbType="Guid" />
                    <asp:Parameter Name="P_BEZ_ZALACZNIKA" DefaultValue="T" />
                </SelectParameters>
            </asp:SqlDataSource>
        </div>
    </form>
</body>
</html>
