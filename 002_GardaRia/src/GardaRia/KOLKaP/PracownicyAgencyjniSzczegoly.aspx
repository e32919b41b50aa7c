<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.PracownicyAgencyjniSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Pracownik agencyjny</title>
</head>
<body>
    <form id="form1" runat="server">
        Pracownik agencyjny<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <table>
            <tr><td>Nazwisko:</td><td><asp:TextBox ID="tbNazwisko" runat="server" MaxLength="100" /></td></tr>
            <tr><td>Imię:</td><td><asp:TextBox ID="tbImie" runat="server" MaxLength="100" /></td></tr>
            <tr><td>Dokument:</td><td><asp:DropDownList ID="ddlTypIdentyfikatora" runat="server" /></td></tr>
            <tr><td>Nr dokumentu:</td><td><asp:TextBox ID="tbNrDokTozsamosci" runat="server" MaxLength="30" /></td></tr>
            <tr><td>Login:</td><td><asp:TextBox ID="tbLogin" runat="server" MaxLength="256" /></td></tr>
            <tr><td>E-mail:</td><td><asp:TextBox ID="tbEmail" runat="server" MaxLength="256" /></td></tr>
            <tr><td>Agencja:</td><td><asp:DropDownList ID="ddlAgencja" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAgencja_SelectedIndexChanged" /></td></tr>
            <tr><td>NIP agencji:</td><td><asp:Label ID="lblNipAgencji" runat="server" /></td></tr>
            <tr><td>Schemat uprawnień:</td><td><asp:DropDownList ID="ddlSchemat" runat="server" /></td></tr>
            <tr><td>Aktywny:</td><td><asp:CheckBox ID="cbAktywny" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
    </form>
</body>
</html>
