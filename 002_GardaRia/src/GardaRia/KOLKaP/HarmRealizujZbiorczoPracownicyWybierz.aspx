<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.HarmRealizujZbiorczoPracownicyWybierz" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wybór pracowników</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" Text="Wybór pracowników" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        Nazwisko: <asp:TextBox ID="tbNazwisko" runat="server" /> Imię: <asp:TextBox ID="tbImie" runat="server" />
        <asp:Label ID="lblJednostka" runat="server" Text="Jednostka:" /> <asp:DropDownList ID="ddlJednostka" runat="server" />
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" /><br />
        <asp:Button ID="btnWybierz" runat="server" Text="Dalej" OnClick="btnWybierz_Click" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <asp:Label ID="lblPracownicy" runat="server" />
        <asp:DataGrid ID="dgPracownicy" runat="server" AutoGenerateColumns="false" DataKeyField="ID_PRACOWNIKA">
            <Columns>
                <asp:TemplateColumn>
                    <ItemTemplate><asp:CheckBox ID="cbWybrany" runat="server" /></ItemTemplate>
                </asp:TemplateColumn>
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" />
                <asp:BoundColumn DataField="NR_KARTOTEKI" HeaderText="Nr kartoteki" />
                <asp:BoundColumn DataField="JEDNOSTKA" HeaderText="Jednostka" />
                <asp:BoundColumn DataField="STANOWISKO" HeaderText="Stanowisko" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
