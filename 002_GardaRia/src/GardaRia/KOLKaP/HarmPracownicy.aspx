<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.HarmPracownicy" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Harmonogram - pracownicy</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        Nazwisko: <asp:TextBox ID="tbNazwisko" runat="server" /> Imię: <asp:TextBox ID="tbImie" runat="server" />
        PESEL: <asp:TextBox ID="tbPesel" runat="server" /> Nr kartoteki: <asp:TextBox ID="tbNrKartoteki" runat="server" /><br />
        <asp:CheckBox ID="ceZObowiazujacaUmowaDla" runat="server" Text="Z obowiązującą umową" Checked="true" />
        <asp:Label ID="lblJednostka" runat="server" Text="Jednostka:" /> <asp:DropDownList ID="ddlJednostka" runat="server" /><br />
        <asp:CheckBox ID="ceZakonczone" runat="server" Text="Z zakończoną umową" />
        <asp:Label ID="lblJednostaZakonczone" runat="server" Text="Jednostka:" /> <asp:DropDownList ID="ddlJednostkaZakonczone" runat="server" /><br />
        <asp:CheckBox ID="ceBezUmowy" runat="server" Text="Bez umowy" />
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" Visible="false" OnClick="btnPowrot_Click" /><br />
        <asp:Label ID="lblPracownicy" runat="server" Visible="false" />
        <asp:DataGrid ID="dgPracownicy" runat="server" DataSource="<%# dvPracownicy %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="ID_PRACOWNIKA" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NR_KARTOTEKI" HeaderText="Nr kartoteki" SortExpression="NR_KARTOTEKI" />
                <asp:BoundColumn DataField="DATA_URODZENIA" HeaderText="Data urodzenia" SortExpression="DATA_URODZENIA" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundColumn DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
                <asp:BoundColumn DataField="STANOWISKO" HeaderText="Stanowisko" SortExpression="STANOWISKO" />
                <asp:BoundColumn DataField="DATA_OD" HeaderText="Umowa od" SortExpression="DATA_OD" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="DATA_DO" HeaderText="Umowa do" SortExpression="DATA_DO" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="PESEL" HeaderText="PESEL" SortExpression="PESEL" />
                <asp:BoundColumn DataField="RODZAJ_UMOWY" HeaderText="Rodzaj umowy" SortExpression="RODZAJ_UMOWY" />
                <asp:BoundColumn DataField="ETAT" HeaderText="Etat" SortExpression="ETAT" />
                <asp:BoundColumn DataField="EMAIL" HeaderText="E-mail" SortExpression="EMAIL" />
                <asp:BoundColumn DataField="NIP" HeaderText="NIP" SortExpression="NIP" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
