<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.GrupyMailoweUzytkownika" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Grupy mailowe użytkownika</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" Text="Grupy\listy mailowe pracownika" /><br />
        Pracownik: <asp:Label ID="lblPracownik" runat="server" /><br />
        Jednostka: <asp:Label ID="lblJednostka" runat="server" /><br />
        Stanowisko: <asp:Label ID="lblStanowisko" runat="server" /><br />
        Login: <asp:Label ID="lblLogin" runat="server" /><br />
        <asp:LinkButton ID="btnDodaj" runat="server" Text="Dodaj" OnClick="btnDodaj_Click" />
        <asp:LinkButton ID="btnUsun" runat="server" Text="Usuń" OnClick="btnUsun_Click" />
        <asp:LinkButton ID="btnPrzepisz" runat="server" Text="Przepisz od pracownika" OnClick="btnPrzepisz_Click" />
        <asp:LinkButton ID="btnDrukuj" runat="server" Text="Drukuj" OnClick="btnDrukuj_Click" />
        <asp:LinkButton ID="btnExportExcel" runat="server" Text="Eksport do Excela" OnClick="btnExportExcel_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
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
