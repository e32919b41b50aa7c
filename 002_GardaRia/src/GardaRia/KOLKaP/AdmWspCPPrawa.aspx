<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWspCPPrawa" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Prawa współpracownika</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="Button1" runat="server" Text="Dane ogólne" OnClick="btnPowrot_Click" />
        <asp:Button ID="btnZatwierdz" runat="server" Text="Prawa" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <div id="textAreaPopUp" runat="server"></div>
        Schemat uprawnień: <asp:DropDownList ID="ddlSchematyUprawnien" runat="server" DataSource="<%# dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.DefaultView %>" DataTextField="NAZWA" DataValueField="ID_SCHEMATU" /><br />
        <asp:Label ID="Label2" runat="server" Text="Aplikacje:" />
        <asp:DataGrid ID="dgAplikacje" runat="server" AutoGenerateColumns="false" DataSource="<%# dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.DefaultView %>" OnItemDataBound="dgAplikacje_ItemDataBound">
            <Columns>
                <asp:BoundColumn DataField="ID_APLIKACJI" Visible="false" />
                <asp:TemplateColumn HeaderText="Nowe"><ItemTemplate> <asp:CheckBox ID="cePrawoAplikacja" runat="server" Checked='<%# Eval("PRAWO_NOWE") is bool && (bool)Eval("PRAWO_NOWE") %>' /></ItemTemplate></asp:TemplateColumn>
                <asp:TemplateColumn HeaderText="Stare"><ItemTemplate> <asp:CheckBox ID="cePrawoAplikacjaStare" runat="server" Enabled="false" Checked='<%# Eval("PRAWO_STARE") is bool && (bool)Eval("PRAWO_STARE") %>' /></ItemTemplate></asp:TemplateColumn>
                <asp:BoundColumn DataField="NAZWA" HeaderText="Aplikacja" />
            </Columns>
        </asp:DataGrid>
        <asp:Label ID="Label1" runat="server" Text="Jednostki:" />
        <asp:DataGrid ID="dgJednostki" runat="server" AutoGenerateColumns="false" DataSource="<%# dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.DefaultView %>">
            <Columns>
                <asp:BoundColumn DataField="ID_MPZ" Visible="false" />
                <asp:TemplateColumn HeaderText="Nowe"><ItemTemplate> <asp:CheckBox ID="cbPrawoJednostka" runat="server" AutoPostBack="true" OnCheckedChanged="cb_CheckedChanged" Checked='<%# Eval("PRAWO_NOWE") is bool && (bool)Eval("PRAWO_NOWE") %>' Enabled='<%# !(Eval("PRAWO_NOWE_ENABLED") is bool) || (bool)Eval("PRAWO_NOWE_ENABLED") %>' /></ItemTemplate></asp:TemplateColumn>
                <asp:TemplateColumn HeaderText="Stare"><ItemTemplate> <asp:CheckBox ID="cbPrawoJednostkaStare" runat="server" Enabled="false" Checked='<%# Eval("PRAWO_STARE") is bool && (bool)Eval("PRAWO_STARE") %>' /></ItemTemplate></asp:TemplateColumn>
                <asp:BoundColumn DataField="KOD_UZYJ" HeaderText="Kod" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Jednostka" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
