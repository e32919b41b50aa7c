<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZmianaStanowiskPrzelozonychSzczegoly" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Wniosek o zmianę stanowisk przełożonych</title>
    <script type="text/javascript">
        function Pola(id) { return document.getElementById(id).getElementsByTagName('input'); }
        function ZaznaczWszystkie(id) { var p = Pola(id); for (var i = 0; i < p.length; i++) if (p[i].type == 'checkbox') p[i].checked = true; }
        function OdwrocZaznaczenie(id) { var p = Pola(id); for (var i = 0; i < p.length; i++) if (p[i].type == 'checkbox') p[i].checked = !p[i].checked; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        Wniosek o zmianę stanowisk przełożonych<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" /><br />
        Jednostka: <asp:Label ID="lblJednostka" runat="server" /><br />
        Status: <asp:Label ID="lblStatus" runat="server" /><br />
        <asp:Button ID="btnDodajStanowisko" runat="server" Text="Dodaj stanowisko" OnClick="btnDodajStanowisko_Click" />
        <asp:GridView ID="gvZmianaStanowiskPrzelozonychStanowiska" runat="server" AutoGenerateColumns="false" DataKeyNames="ID_STANOWISKA"
            OnRowDataBound="gvZmianaStanowiskPrzelozonychStanowiska_RowDataBound">
            <Columns>
                <asp:BoundField DataField="KOD_STANOWISKA" HeaderText="Kod" />
                <asp:BoundField DataField="NAZWA_STANOWISKA" HeaderText="Stanowisko" />
                <asp:TemplateField HeaderText="Aplikacje obecnie">
                    <ItemTemplate>
                        <asp:GridView ID="gvAplikacjeOld" runat="server" AutoGenerateColumns="false" ShowHeader="false">
                            <Columns>
                                <asp:TemplateField>
                                    <ItemTemplate><asp:CheckBox ID="cbWybrana" runat="server" Enabled="false" Checked='<%# Eval("WYBRANA") %>' /></ItemTemplate>
                                </asp:TemplateField>
                                <asp:BoundField DataField="NAZWA" />
                            </Columns>
                        </asp:GridView>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Aplikacje po zmianie">
                    <ItemTemplate>
                        <input id="btnZaznaczWszystkie" runat="server" type="button" value="Zaznacz wszystkie" />
                        <input id="btnOdwrocZaznaczenie" runat="server" type="button" value="Odwróć zaznaczenie" />
                        <asp:GridView ID="gvAplikacje" runat="server" AutoGenerateColumns="false" ShowHeader="false">
                            <Columns>
                                <asp:TemplateField>
                                    <ItemTemplate><asp:CheckBox ID="cbWybrana" runat="server" Checked='<%# Eval("WYBRANA") %>' /></ItemTemplate>
                                </asp:TemplateField>
                                <asp:BoundField DataField="NAZWA" />
                            </Columns>
                        </asp:GridView>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:Label ID="lblAdresaciPZ" runat="server" Text="Do przedstawiciela zarządu:" />
        <asp:CheckBoxList ID="cblPZ" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cblPZ_SelectedIndexChanged" />
        <asp:Label ID="lblAdresaciZA" runat="server" Text="Do zarządu:" />
        <asp:CheckBoxList ID="cblZarz" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cblZarz_SelectedIndexChanged" /><br />
        <asp:Button ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:Button ID="btnDoAkceptacjiKJ" runat="server" Text="Do akceptacji KJ" OnClick="btnDoAkceptacjiKJ_Click" />
        <asp:Button ID="btnDoAkceptacjiPZZA" runat="server" Text="Do akceptacji PZ / zarządu" OnClick="btnDoAkceptacjiPZZA_Click" />
        <asp:Button ID="btnDoAkceptacjiZA" runat="server" Text="Do akceptacji zarządu" OnClick="btnDoAkceptacjiZA_Click" />
        <asp:Button ID="btnAkceptujZA" runat="server" Text="Zaakceptuj" OnClick="btnAkceptujZA_Click" />
        <asp:Button ID="btnAnulowana" runat="server" Text="Anuluj" OnClick="btnAnulowana_Click" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
    </form>
</body>
</html>
