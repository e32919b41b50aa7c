<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="ePaski.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ePaski - logowanie</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            Login: <asp:TextBox ID="tbLogin" runat="server" /><br />
            Hasło: <asp:TextBox ID="tbPasswd" runat="server" TextMode="Password" /><br />
            <asp:ImageButton ID="btnLogin" runat="server" AlternateText="Zaloguj" OnClick="btnLogin_Click" /><br />
            <asp:LinkButton ID="lbZapomnialesHaslo" runat="server" Text="Zapomniałeś hasła?" OnClick="lbZapomnialesHaslo_Click" />
            <a id="zasadyBezpieczenstwaLinkid" runat="server" href="https://www.zmiana-hasla.example" target="_blank">Zasady bezpieczeństwa</a>
        </div>
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
    </form>
</body>
</html>
