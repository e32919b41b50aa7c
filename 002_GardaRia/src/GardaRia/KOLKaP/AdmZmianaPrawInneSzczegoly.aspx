<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZmianaPrawInneSzczegoly" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Wniosek o zmianę praw (inne)</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" Text="Wniosek o zmianę praw osoby spoza firmy" /><br />
        Nazwisko <asp:TextBox ID="tbONazwisko" runat="server" /> Imię <asp:TextBox ID="tbOImie" runat="server" />
        Status <asp:DropDownList ID="ddlOStatus" runat="server" /> <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        Status: <asp:Label ID="lblStatus" runat="server" /><br />
        Firma <asp:TextBox ID="tbFirma" runat="server" Enabled="false" /><br />
        Imię <asp:TextBox ID="tbImie" runat="server" Enabled="false" /> Nazwisko <asp:TextBox ID="tbNazwisko" runat="server" Enabled="false" /><br />
        Data zmiany <asp:TextBox ID="tbDataZmiany" runat="server" /><br />
        Schemat uprawnień <asp:DropDownList ID="ddlSchematUprawnien" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSchematUprawnien_SelectedIndexChanged" /> <span id="lblSchematOpis"></span><br />
        <asp:DataGrid ID="dgAplikacje" runat="server" DataSource="<%# dvAplikacje %>" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateColumn HeaderText="Obecne">
                    <ItemTemplate>
                        <asp:CheckBox ID="cbPrawoStare" runat="server" Enabled="false" Checked='<%# DataBinder.Eval(Container.DataItem, "PRAWO_STARE") %>' />
                    </ItemTemplate>
                </asp:TemplateColumn>
                <asp:TemplateColumn HeaderText="Nowe">
                    <ItemTemplate>
                        <asp:CheckBox ID="cbPrawoNowe" runat="server" Checked='<%# DataBinder.Eval(Container.DataItem, "PRAWO_NOWE") %>' />
                    </ItemTemplate>
                </asp:TemplateColumn>
                <asp:BoundColumn DataField="ID_APLIKACJI" HeaderText="Id" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Aplikacja" />
            </Columns>
        </asp:DataGrid>
        <asp:Label ID="lblJednostki" runat="server" Text="Jednostki" /><br />
        <asp:DataGrid ID="dgJednostki" runat="server" DataSource="<%# dvJednostki %>" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateColumn HeaderText="Obecne">
                    <ItemTemplate>
                        <asp:CheckBox ID="cbPrawoStare" runat="server" Enabled="false" Checked='<%# DataBinder.Eval(Container.DataItem, "PRAWO_STARE") %>' />
                    </ItemTemplate>
                </asp:TemplateColumn>
                <asp:TemplateColumn HeaderText="Nowe">
                    <ItemTemplate>
                        <asp:CheckBox ID="cbPrawoNowe" runat="server" Checked='<%# DataBinder.Eval(Container.DataItem, "PRAWO_NOWE") %>' />
                    </ItemTemplate>
                </asp:TemplateColumn>
                <asp:BoundColumn DataField="ID_MPZ" HeaderText="Id" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Jednostka" />
                <asp:BoundColumn DataField="KOD_UZYJ" HeaderText="Kod" />
            </Columns>
        </asp:DataGrid>
        <asp:Label ID="Label1" runat="server" /><br />
        <asp:Button ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:Button ID="btnAkceptujZP" runat="server" Text="Zaakceptuj" OnClick="btnAkceptujZP_Click" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
    </form>
</body>
</html>
