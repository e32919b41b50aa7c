<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieFiltry" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Wnioski - filtry</title>
</head>
<body>
    <form id="Form1" runat="server">
        <div id="divNaglowek" runat="server"></div>
        <asp:Label ID="lblOpis" runat="server" Text="Filtry" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Label ID="lblNazwisko" runat="server" Text="Nazwisko" /> <asp:TextBox ID="tbNazwisko" runat="server" />
        <asp:Label ID="lblImie" runat="server" Text="Imię" /> <asp:TextBox ID="tbImie" runat="server" />
        Jednostka <asp:DropDownList ID="ddlJednostka" runat="server" />
        Od <asp:TextBox ID="tbDataOd" runat="server" />
        Do <asp:TextBox ID="tbDataDo" runat="server" />
        Status <asp:DropDownList ID="ddlStatus" runat="server" />
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" /><br />
        <iframe id="Panel" runat="server" name="Panel" width="100%" height="600"></iframe>
    </form>
</body>
</html>
