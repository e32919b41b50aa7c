<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.UzytkownicyZastepowani" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>GardaRia - logowanie w zastępstwie</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>Użytkownik: <asp:Label ID="lbUzytkownik" runat="server" /></p>
        <p>Aplikacja:
            <asp:DropDownList ID="ddlAplikacja" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAplikacja_SelectedIndexChanged">
                <asp:ListItem Value="00000000-0000-0000-0000-000000000000" Text="Portal kadrowy" />
                <asp:ListItem Value="105CD9E0-CDFF-4EAF-BA3C-5EE091945FB1" Text="Samoobsługa pracownika" />
            </asp:DropDownList>
        </p>
        <asp:Label ID="lblLiczbaWierszy" runat="server" />
        <asp:GridView ID="gvZstepstwa" runat="server" AutoGenerateColumns="false" DataKeyNames="WWW_LOGIN" OnRowCommand="gvZstepstwa_RowCommand">
            <Columns>
                <asp:BoundField DataField="WWW_LOGIN" HeaderText="Login" />
                <asp:BoundField DataField="IMIE" HeaderText="Imię" />
                <asp:BoundField DataField="NAZWISKO" HeaderText="Nazwisko" />
                <asp:TemplateField>
                    <ItemTemplate><asp:Button ID="btnWybierz" runat="server" CommandName="Wybierz" Text="Wybierz" /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:Button ID="Button1" runat="server" Text="Powrót" OnClick="Button1_Click" />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
    </form>
</body>
</html>
