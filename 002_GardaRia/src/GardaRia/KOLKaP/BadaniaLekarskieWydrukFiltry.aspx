<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.BadaniaLekarskieWydrukFiltry" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Badania lekarskie</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" Text="Wydruk badań lekarskich" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        Ważność badań od: <asp:TextBox ID="tbDataOd" runat="server" /> do: <asp:TextBox ID="tbDataDo" runat="server" /><br />
        <asp:CheckBox ID="cbPracownicyZBardziejAktualnymiDanymi" runat="server" Text="Pomiń pracowników z bardziej aktualnymi danymi" /><br />
        <asp:CheckBox ID="cbPracowniyZAltualnaUmowa" runat="server" Text="Tylko pracownicy z aktualną umową" /><br />
        <asp:CheckBox ID="cbOsobyBezWprowadzonychDanych" runat="server" Text="Osoby bez wprowadzonych badań" /><br />
        Sortowanie: <asp:DropDownList ID="ddSortowanie1" runat="server" DataSource="<%# dvSortowanie %>" DataTextField="NAZWA" DataValueField="WARTOSC" />
        <asp:DropDownList ID="ddSortowanie2" runat="server" DataSource="<%# dvSortowanie %>" DataTextField="NAZWA" DataValueField="WARTOSC" /><br />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:LinkButton ID="btnWybierz" runat="server" Text="Drukuj" OnClick="btnWybierz_Click" /><br />
        <asp:Label ID="lblSUmow" runat="server" Text="Rodzaje umów" />
        <asp:LinkButton ID="btnRodzajeWszystkie" runat="server" Text="Zaznacz wszystkie" OnClick="btnRodzajeWszystkie_Click" />
        <asp:LinkButton ID="bntRodzajeOdwroc" runat="server" Text="Odwróć zaznaczenie" OnClick="bntRodzajeOdwroc_Click" />
        <asp:DataGrid ID="dgSUmow" runat="server" DataSource="<%# dvSUmow %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:TemplateColumn>
                    <ItemTemplate>
                        <asp:CheckBox ID="cbWybrana" runat="server" Checked='<%# DataBinder.Eval(Container.DataItem, "SELECTED_BOOL") is bool && (bool)DataBinder.Eval(Container.DataItem, "SELECTED_BOOL") %>' />
                    </ItemTemplate>
                </asp:TemplateColumn>
                <asp:BoundColumn DataField="ID_UMOWY" HeaderText="Id" />
                <asp:BoundColumn DataField="KOD" HeaderText="Kod" SortExpression="KOD" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Rodzaj umowy" SortExpression="NAZWA" />
                <asp:BoundColumn DataField="PRACA" HeaderText="Praca" SortExpression="PRACA" />
                <asp:BoundColumn DataField="SELECTED" HeaderText="Domyślna" SortExpression="SELECTED" />
            </Columns>
        </asp:DataGrid>
        <asp:Label ID="lblJednostki" runat="server" Text="Jednostki" />
        <asp:CheckBox ID="ceAktywne" runat="server" Text="Tylko aktywne" Checked="true" AutoPostBack="true" OnCheckedChanged="ceAktywne_CheckedChanged" />
        <asp:LinkButton ID="btnMpzWszystkie" runat="server" Text="Zaznacz wszystkie" OnClick="btnMpzWszystkie_Click" />
        <asp:LinkButton ID="btnMpzOdwroc" runat="server" Text="Odwróć zaznaczenie" OnClick="btnMpzOdwroc_Click" />
        <asp:DataGrid ID="dgJednostki" runat="server" DataSource="<%# dvMPZ %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:TemplateColumn>
                    <ItemTemplate>
                        <asp:CheckBox ID="cbWybrana" runat="server" />
                    </ItemTemplate>
                </asp:TemplateColumn>
                <asp:BoundColumn DataField="ID_MPZ" HeaderText="Id" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Jednostka" SortExpression="NAZWA" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
