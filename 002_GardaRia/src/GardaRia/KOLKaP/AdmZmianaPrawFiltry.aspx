<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZmianaPrawFiltry" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Zmiana praw</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Image ID="imgPNG" runat="server" Visible="false" />
        <asp:Label ID="lblOpis" runat="server" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        Nazwisko <asp:TextBox ID="tbNazwisko" runat="server" />
        Imię <asp:TextBox ID="tbImie" runat="server" />
        <asp:CheckBox ID="cbAktualneUmowy" runat="server" Text="Aktualne umowy" Checked="true" />
        <asp:Label ID="lblJednostka" runat="server" Text="Jednostka" /> <asp:DropDownList ID="ddlJednostka" runat="server" />
        Status <asp:DropDownList ID="ddlStatus" runat="server" />
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" /><br />
        <iframe id="Panel" runat="server" name="Panel" style="width: 100%; height: 600px"></iframe>
    </form>
</body>
</html>
