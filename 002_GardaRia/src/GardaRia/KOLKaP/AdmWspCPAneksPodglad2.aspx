<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWspCPAneksPodglad2" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Podgląd aneksu</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Literal ID="literal" runat="server" />
    </form>
</body>
</html>
