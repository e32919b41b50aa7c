<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieMiasta" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Wybór miejscowości</title>
</head>
<body>
    <form id="Form1" runat="server">
        Wybór miejscowości<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        Kod <asp:TextBox ID="tbKod" runat="server" />
        Miejscowość <asp:TextBox ID="tbMiejscowosc" runat="server" />
        Ulica <asp:TextBox ID="tbUlica" runat="server" />
        Gmina <asp:TextBox ID="tbGmina" runat="server" />
        Powiat <asp:TextBox ID="tbPowiat" runat="server" />
        Województwo <asp:TextBox ID="tbWojewodztwo" runat="server" />
        <asp:Button ID="btnOdswiez" runat="server" Text="Szukaj" OnClick="btnOdswiez_Click" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:DataGrid ID="dgMiasta" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="IuGminy" HeaderText="Id gminy" />
                <asp:BoundColumn DataField="IuPowiatu" HeaderText="Id powiatu" />
                <asp:BoundColumn DataField="IuPoczty" HeaderText="Id poczty" />
                <asp:BoundColumn DataField="IuWojewodztwa" HeaderText="Id województwa" />
                <asp:BoundColumn DataField="IuMiasta" HeaderText="Id miejscowości" />
                <asp:BoundColumn DataField="KodPocztowy" HeaderText="Kod" />
                <asp:BoundColumn DataField="NazwaMiasta" HeaderText="Miejscowość" />
                <asp:BoundColumn DataField="NazwaWojewodztwa" HeaderText="Województwo" />
                <asp:BoundColumn DataField="NazwaPowiatu" HeaderText="Powiat" />
                <asp:BoundColumn DataField="NazwaGminy" HeaderText="Gmina" />
                <asp:BoundColumn DataField="NazwaPoczty" HeaderText="Poczta" />
            </Columns>
        </asp:DataGrid>
        <asp:DataGrid ID="dgMiastaUlice" runat="server" AutoGenerateColumns="false" OnItemCommand="dgMiastaUlice_ItemCommand">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="IuGminy" HeaderText="Id gminy" />
                <asp:BoundColumn DataField="IuPowiatu" HeaderText="Id powiatu" />
                <asp:BoundColumn DataField="IuPoczty" HeaderText="Id poczty" />
                <asp:BoundColumn DataField="IuWojewodztwa" HeaderText="Id województwa" />
                <asp:BoundColumn DataField="IuMiasta" HeaderText="Id miejscowości" />
                <asp:BoundColumn DataField="IuUlicy" HeaderText="Id ulicy" />
                <asp:BoundColumn DataField="NazwaUlicy" HeaderText="Ulica" />
                <asp:TemplateColumn HeaderText="Kod" />
                <asp:TemplateColumn HeaderText="Miejscowość" />
                <asp:TemplateColumn HeaderText="Województwo" />
                <asp:TemplateColumn HeaderText="Powiat" />
                <asp:TemplateColumn HeaderText="Gmina" />
                <asp:TemplateColumn HeaderText="Poczta" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
