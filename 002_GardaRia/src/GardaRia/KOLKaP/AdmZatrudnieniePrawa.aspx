<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnieniePrawa" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Prawa pracownika</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Button ID="btnPowrot" runat="server" Text="Wniosek" OnClick="btnPowrot_Click" />
        <asp:Button ID="Button1" runat="server" Text="Prawa" OnClientClick="return false;" />
        <asp:Button ID="btnZalaczniki" runat="server" Text="Załączniki" OnClick="btnZalaczniki_Click" />
        <asp:Button ID="btnZatwierdz" runat="server" Text="Zatwierdź" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Label ID="Label2" runat="server" Text="Schemat uprawnień" />
        <asp:DropDownList ID="ddlSchematyUprawnien" runat="server" DataSource="<%# dsZatrudnienie %>" DataMember="STANOWISKA_SCHEMATY_UPRAWNIEN_LIST"
            DataTextField="NAZWA" DataValueField="ID_SCHEMATU" onchange="if (window.PokazOpisSchematu) PokazOpisSchematu();" />
        <span id="lblSchematOpis"></span><br />
        Aplikacje
        <asp:DataGrid ID="dgAplikacje" runat="server" DataSource="<%# dsZatrudnienie %>" DataMember="AK_ZATRUDNIENIE_APLIKACJE_LIST" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundColumn DataField="ID_APLIKACJI" HeaderText="Id" />
                <asp:TemplateColumn HeaderText="Prawo">
                    <ItemTemplate>
                        <asp:CheckBox ID="cbPrawo" runat="server" Checked='<%# Convert.ToBoolean(DataBinder.Eval(Container.DataItem, "PRAWO_NOWE")) %>' OnCheckedChanged="cb_CheckedChanged" />
                    </ItemTemplate>
                </asp:TemplateColumn>
                <asp:BoundColumn DataField="NAZWA" HeaderText="Aplikacja" />
            </Columns>
        </asp:DataGrid>
        <asp:Label ID="Label1" runat="server" Text="Jednostki" />
        <asp:DataGrid ID="dgJednostki" runat="server" DataSource="<%# dsZatrudnienie %>" DataMember="AK_ZATRUDNIENIE_MPZ_LIST" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundColumn DataField="ID_MPZ" HeaderText="Id" />
                <asp:TemplateColumn HeaderText="Prawo">
                    <ItemTemplate>
                        <asp:CheckBox ID="cbPrawo" runat="server" Checked='<%# Convert.ToBoolean(DataBinder.Eval(Container.DataItem, "PRAWO_NOWE")) %>'
                            Enabled='<%# Convert.ToBoolean(DataBinder.Eval(Container.DataItem, "PRAWO_NOWE_ENABLED")) %>' />
                    </ItemTemplate>
                </asp:TemplateColumn>
                <asp:BoundColumn DataField="KOD_UZYJ" HeaderText="Kod" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Jednostka" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
