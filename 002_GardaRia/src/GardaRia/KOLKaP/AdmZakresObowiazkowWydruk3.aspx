<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZakresObowiazkowWydruk3" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Zakres obowiązków</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Literal ID="literal" runat="server" />
    </form>
</body>
</html>
