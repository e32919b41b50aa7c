<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.Pusta" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>GardaRia</title>
</head>
<body>
    <form id="Form1" runat="server">
    </form>
</body>
</html>
