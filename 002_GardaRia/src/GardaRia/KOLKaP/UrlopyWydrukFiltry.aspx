<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.UrlopyWydrukFiltry" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Urlopy - wydruk</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" Text="Wydruk wykorzystania urlopów" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        Rok: <asp:TextBox ID="tbRok" runat="server" /><br />
        <asp:Label ID="lblKoluny" runat="server" Text="Kolumny:" />
        <asp:CheckBox ID="ceBiezacy" runat="server" Text="Bieżący" Checked="true" />
        <asp:CheckBox ID="ceZalegly" runat="server" Text="Zaległy" Checked="true" />
        <asp:CheckBox ID="ceWykorzystany" runat="server" Text="Wykorzystany" Checked="true" />
        <asp:CheckBox ID="ceEkwiwalent" runat="server" Text="Ekwiwalent" />
        <asp:CheckBox ID="cePozostaly" runat="server" Text="Pozostały" Checked="true" />
        <asp:CheckBox ID="ceZdrowotny" runat="server" Text="Zdrowotny" />
        <asp:CheckBox ID="ceOpiekaNadDzieckiem" runat="server" Text="Opieka nad dzieckiem" />
        <asp:CheckBox ID="ceWyswietlGodziny" runat="server" Text="Wyświetl godziny" />
        <asp:CheckBox ID="ceAktualniPracownicy" runat="server" Text="Tylko pracownicy z aktualną umową" Checked="true" /><br />
        <asp:LinkButton ID="btnWybierz" runat="server" Text="Drukuj" OnClick="btnWybierz_Click" />
        <asp:LinkButton ID="btnPobierzXlsx" runat="server" Text="Pobierz XLSX" OnClick="btnPobierzXlsx_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        Rodzaje umów
        <asp:DataGrid ID="dgSUmow" runat="server" DataSource="<%# dvSUmow %>" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateColumn>
                    <ItemTemplate>
                        <asp:CheckBox ID="cbWybrana" runat="server" Checked='<%# DataBinder.Eval(Container.DataItem, "SELECTED_BOOL") is bool && (bool)DataBinder.Eval(Container.DataItem, "SELECTED_BOOL") %>' />
                    </ItemTemplate>
                </asp:TemplateColumn>
                <asp:BoundColumn DataField="ID_UMOWY" HeaderText="Id" />
                <asp:BoundColumn DataField="KOD" HeaderText="Kod" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Rodzaj umowy" />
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
