<%@ Control Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWspFiltry1" %>
<asp:ContentPlaceHolder ID="cphHead" runat="server" />
<form id="form1" runat="server">
    <div id="divNaglowek" runat="server"><asp:ContentPlaceHolder ID="cphNaglowek" runat="server" /><asp:Label ID="lblOpis" runat="server" /></div>
    <asp:Label ID="lblError" runat="server" EnableViewState="false" />
    Nazwisko: <asp:TextBox ID="tbNazwisko" runat="server" />
    Imię: <asp:TextBox ID="tbImie" runat="server" />
    PESEL: <asp:TextBox ID="tbPesel" runat="server" />
    <asp:Label ID="lblDataOd" runat="server" Text="Data od:" /> <asp:TextBox ID="tbDataOd" runat="server" />
    <asp:Label ID="lblDataDo" runat="server" Text="Data do:" /> <asp:TextBox ID="tbDataDo" runat="server" />
    <asp:CheckBox ID="cbAktualneUmowy" runat="server" Text="Aktualne umowy" Checked="true" />
    <asp:Label ID="lblJednostka" runat="server" Text="Jednostka:" /> <asp:DropDownList ID="ddlJednostka" runat="server" />
    Status: <asp:DropDownList ID="ddlStatus" runat="server" />
    <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" />
    <asp:ContentPlaceHolder ID="cphPodstrona" runat="server" />
</form>
