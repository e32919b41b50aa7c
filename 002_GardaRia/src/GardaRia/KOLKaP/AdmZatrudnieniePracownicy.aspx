<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnieniePracownicy" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Pracownicy w SYNORIX</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblInfo" runat="server" EnableViewState="false" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:DataGrid ID="dg" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="IuPracownika" HeaderText="Id" />
                <asp:BoundColumn DataField="Nazwisko" HeaderText="Nazwisko" />
                <asp:BoundColumn DataField="Imie" HeaderText="Imię" />
                <asp:BoundColumn DataField="Pesel" HeaderText="PESEL" />
                <asp:BoundColumn DataField="Nip" HeaderText="NIP" />
                <asp:BoundColumn DataField="Login" HeaderText="Login" />
                <asp:BoundColumn DataField="Email" HeaderText="E-mail" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
