<%@ Page Title="Zmiana hasła" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="ZmianaHaslaZENDERIO.aspx.cs" Inherits="ePaski.WebForm2" %>
<asp:Content ID="Tresc" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Label ID="lblError" runat="server" EnableViewState="false" />
    <table>
        <tr><td><asp:Label ID="lblLogin" runat="server" Text="Login" /></td><td><asp:TextBox ID="tbLogin" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lblHaslo" runat="server" Text="Stare hasło" /></td><td><asp:TextBox ID="tbHaslo" runat="server" TextMode="Password" /></td></tr>
        <tr><td><asp:Label ID="lblNoweHaslo" runat="server" Text="Nowe hasło" /></td><td><asp:TextBox ID="tbNoweHaslo" runat="server" TextMode="Password" /></td></tr>
        <tr><td><asp:Label ID="lblPowtorzHaslo" runat="server" Text="Powtórz hasło" /></td><td><asp:TextBox ID="tbPowtorzHaslo" runat="server" TextMode="Password" /></td></tr>
    </table>
    <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
    <asp:LinkButton ID="btnZmienHaslo" runat="server" Text="Zmień hasło" OnClick="btnZmienHaslo_Click" />
    <div><asp:Label ID="lblInfo" runat="server" /></div>
    <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
</asp:Content>
