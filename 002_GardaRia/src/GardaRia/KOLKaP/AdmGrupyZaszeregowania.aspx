<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmGrupyZaszeregowania" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Grupy zaszeregowania</title>
    <style type="text/css">.ukryta { display: none; }</style>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:DataGrid ID="dgGrupy" runat="server" DataSource="<%# dvGrupy %>" AutoGenerateColumns="false" AllowSorting="true"
            AlternatingItemStyle-BackColor="WhiteSmoke" ItemStyle-BackColor="Gainsboro">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="ID_GRUPY_ZASZEREGOWANIA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Nazwa" SortExpression="NAZWA" />
                <asp:BoundColumn DataField="KOD" HeaderText="Kod" SortExpression="KOD" />
                <asp:BoundColumn DataField="KWOTA_MIN" HeaderText="Kwota od" SortExpression="KWOTA_MIN" DataFormatString="{0:N2}" />
                <asp:BoundColumn DataField="KWOTA_MAX" HeaderText="Kwota do" SortExpression="KWOTA_MAX" DataFormatString="{0:N2}" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
