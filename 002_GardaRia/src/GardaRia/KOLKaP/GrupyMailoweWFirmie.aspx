<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.GrupyMailoweWFirmie" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Grupy i listy mailowe w firmie</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" Text="Grupy i listy mailowe w firmie" /><br />
        <asp:Button ID="btnWybierz" runat="server" Text="Wybierz" OnClick="btnWybierz_Click" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Label ID="lblGrupyListyMailowe" runat="server" />
        <asp:DataGrid ID="dgGrupyMailowe" runat="server" DataSource="<%# dvGrupyMailowe %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:TemplateColumn>
                    <ItemTemplate>
                        <asp:CheckBox ID="cbWybrana" runat="server" Checked='<%# DataBinder.Eval(Container.DataItem, "WYBRANA") is bool && (bool)DataBinder.Eval(Container.DataItem, "WYBRANA") %>' />
                    </ItemTemplate>
                </asp:TemplateColumn>
                <asp:BoundColumn DataField="NAZWA" HeaderText="Opis" SortExpression="NAZWA" />
                <asp:TemplateColumn HeaderText="Grupa" SortExpression="GRUPA">
                    <ItemTemplate>
                        <asp:CheckBox ID="cbGrupa" runat="server" Enabled="false" Checked='<%# DataBinder.Eval(Container.DataItem, "GRUPA_BOOL") is bool && (bool)DataBinder.Eval(Container.DataItem, "GRUPA_BOOL") %>' />
                    </ItemTemplate>
                </asp:TemplateColumn>
                <asp:BoundColumn DataField="EMAIL" HeaderText="Identyfikator" SortExpression="EMAIL" />
                <asp:BoundColumn DataField="GRUPA" HeaderText="Grupa (T) / lista (N)" SortExpression="GRUPA" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
