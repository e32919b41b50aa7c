<%@ Page Title="Dane do PIT" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="DaneDoPit.aspx.cs" Inherits="ePaski.DaneDoPit" %>
<asp:Content ID="Zakladki" ContentPlaceHolderID="cphZakladki" runat="server">
    <div><a href="Paski.aspx">Paski płacowe</a></div>
    <div id="divPityZakladka" runat="server"><a href="Pity.aspx">PIT</a></div>
    <div><b>Dane do PIT</b></div>
    <div><a href="Oswiadczenia.aspx">Oświadczenia</a></div>
</asp:Content>
<asp:Content ID="Tresc" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Label ID="lblError" runat="server" EnableViewState="false" />
    <table>
        <tr><td>Imię</td><td><asp:Label ID="lblImie" runat="server" /></td></tr>
        <tr><td>Nazwisko</td><td><asp:Label ID="lblNazwisko" runat="server" /></td></tr>
        <tr><td>Data urodzenia</td><td><asp:Label ID="lblDataUrodzenia" runat="server" /></td></tr>
        <tr><td>Rodzaj identyfikatora podatkowego</td><td><asp:Label ID="lblRodzajIdentyfikatoraPodatkowego" runat="server" /></td></tr>
        <tr><td>Identyfikator podatkowy</td><td><asp:Label ID="lblIdentyfikatorPodatkowy" runat="server" /></td></tr>
        <tr><td>Urząd skarbowy</td><td><asp:Label ID="lblUrzadSkarbowy" runat="server" /></td></tr>
        <tr><td>Kraj</td><td><asp:Label ID="lblKraj" runat="server" /></td></tr>
        <tr><td>Województwo</td><td><asp:Label ID="lblWojewodztwo" runat="server" /></td></tr>
        <tr><td>Powiat</td><td><asp:Label ID="lblPowiat" runat="server" /></td></tr>
        <tr><td>Gmina</td><td><asp:Label ID="lblGmina" runat="server" /></td></tr>
        <tr><td>Ulica</td><td><asp:Label ID="lblUlica" runat="server" /></td></tr>
        <tr><td>Nr domu</td><td><asp:Label ID="lblNrDomu" runat="server" /></td></tr>
        <tr><td>Nr lokalu</td><td><asp:Label ID="lblNrLokalu" runat="server" /></td></tr>
        <tr><td>Miejscowość</td><td><asp:Label ID="lblMiejscowosc" runat="server" /></td></tr>
        <tr><td>Kod pocztowy</td><td><asp:Label ID="lblKodPocztowy" runat="server" /></td></tr>
    </table>
    <asp:Label ID="lblKontakt" runat="server" Text="W razie niezgodności prosimy o kontakt z działem kadr." />
</asp:Content>
