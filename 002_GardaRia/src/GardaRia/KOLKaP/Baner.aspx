<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.Baner" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>GardaRia</title>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%">
            <tr>
                <td>Firma: <asp:Label ID="lbFirma" runat="server" /></td>
                <td>Serwer: <asp:Label ID="lblSerwer" runat="server" /></td>
                <td>Użytkownik: <asp:Label ID="lbUzytkownik" runat="server" /></td>
                <td>Wersja: <asp:Label ID="lblWersja" runat="server" Text="1.0.0" /></td>
                <td>
                    <a href="default2.aspx?Operation=WyborFirmy" target="_top">Wybór firmy</a>
                    <asp:HyperLink ID="hlUstawienia" runat="server" NavigateUrl="default2.aspx?Operation=Ustawienia" Target="KOLKaP" Text="Ustawienia" />
                    <a href="default2.aspx?Operation=Logout" target="_top">Wyloguj</a>
                </td>
            </tr>
        </table>
        <div id="divWymaganaAktualizacja" runat="server"><asp:Label ID="lblWersjaWymagana" runat="server" /></div>
        <div id="divWebserviceWymagany" runat="server"><asp:Label ID="lblWebserviceWymagany" runat="server" Text="Brak adresu usługi ZENDERIO (ZENDERIO_URL) w konfiguracji." /></div>
    </form>
</body>
</html>
