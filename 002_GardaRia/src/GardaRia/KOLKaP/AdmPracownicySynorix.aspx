<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmPracownicySynorix" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Pracownicy SYNORIX</title>
    <style type="text/css">.ukryta { display: none; }</style>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" Text="Wyszukiwanie osób w SYNORIX" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        Nazwisko <asp:TextBox ID="tbNazwisko" runat="server" />
        Imię <asp:TextBox ID="tbImie" runat="server" />
        PESEL <asp:TextBox ID="tbPesel" runat="server" />
        NIP <asp:TextBox ID="tbNip" runat="server" />
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" Visible="false" /><br />
        <asp:Label ID="lblPracownicy" runat="server" Text="Osoby" /><br />
        <asp:DataGrid ID="dgPracownicy" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundColumn DataField="IuPracownika" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:ButtonColumn CommandName="WYBIERZ" Text="Wybierz" />
                <asp:BoundColumn DataField="Nazwisko" HeaderText="Nazwisko" />
                <asp:BoundColumn DataField="Imie" HeaderText="Imię" />
                <asp:BoundColumn DataField="NazwaSkrocona" HeaderText="Nazwa skrócona" />
                <asp:BoundColumn DataField="NazwaPelna" HeaderText="Nazwa pełna" />
                <asp:BoundColumn DataField="Pesel" HeaderText="PESEL" />
                <asp:BoundColumn DataField="Nip" HeaderText="NIP" />
                <asp:BoundColumn DataField="IdKontrahenta" HeaderText="Kontrahent" />
                <asp:BoundColumn DataField="DataUrodz" HeaderText="Data urodzenia" />
                <asp:BoundColumn DataField="Email" HeaderText="E-mail" />
                <asp:BoundColumn DataField="CzyAktywny" HeaderText="Aktywny" />
                <asp:BoundColumn DataField="Login" HeaderText="Login" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
