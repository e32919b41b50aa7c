<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.SpecyfikacjeSkladnikiSzczegoly" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Składnik specyfikacji</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
</head>
<body>
    <form id="frmKOLKaPSpecyfikacjeSzczegoly" runat="server">
        <asp:Label ID="lbTitle" runat="server" Text="Składnik specyfikacji" /><br />
        <asp:TextBox ID="tbIdSpecyfikacji" runat="server" style="display: none" />
        Składnik: <asp:DropDownList ID="ddlSkladnik" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSkladnik_SelectedIndexChanged"
            DataSource="<%# dsSpecyfikacje.S_SKLADNIKOW_FAKTURY_LIST.DefaultView %>" DataTextField="NAZWA" DataValueField="ID_SKLADNIKA" /><br />
        Kwota: <asp:TextBox ID="tbKwota" runat="server" /><br />
        Opis: <asp:TextBox ID="tbOpis" runat="server" /><br />
        <asp:CheckBox ID="cbKosztyDodatkowe" runat="server" Text="Koszty dodatkowe" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:LinkButton ID="lbPowrot" runat="server" Text="Powrót" OnClick="lbPowrot_Click" />
        <asp:HyperLink ID="hlPowrot" runat="server" NavigateUrl="SpecyfikacjeSkladniki.aspx" Text="Powrót do składników" />
    </form>
</body>
</html>
