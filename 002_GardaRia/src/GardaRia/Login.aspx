<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Import Namespace="GardaRia.DataMod" %>
<script runat="server">
    // Logowanie: UserDB.UserAuthenticate sprawdza login i hasło sposobem z AUTORYZACJA
    // i zakłada bilet formularzy; dalej wybór firmy.
    protected void btnZaloguj_Click(object sender, EventArgs e)
    {
        string err = "";
        if (UserDB.UserAuthenticate(tbLogin.Text.Trim(), tbHaslo.Text, true, ref err, false))
            Response.Redirect("KOLKaP/WyborFirmy.aspx", true);
        else
            lblError.Text = err;
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>GardaRia - logowanie</title>
</head>
<body>
    <form id="frmLogin" runat="server">
        <div>
            Login: <asp:TextBox ID="tbLogin" runat="server" /><br />
            Hasło: <asp:TextBox ID="tbHaslo" runat="server" TextMode="Password" /><br />
            <asp:Button ID="btnZaloguj" runat="server" Text="Zaloguj" OnClick="btnZaloguj_Click" />
        </div>
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
    </form>
</body>
</html>
