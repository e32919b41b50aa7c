<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWspCPAneksEdycja" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Warunki aneksu</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:LinkButton ID="btnGeneruj" runat="server" Text="Generuj" OnClick="btnGeneruj_Click" />
        <asp:LinkButton ID="btnPodglad" runat="server" Text="Podgląd" OnClick="btnPodglad_Click" />
        <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:DataGrid ID="dgSekcje" runat="server" AutoGenerateColumns="false" OnItemCreated="dgSekcje_ItemCreated" OnItemDataBound="dgSekcje_ItemDataBound">
            <Columns>
                <asp:BoundColumn DataField="ID_SEKCJI" Visible="false" />
                <asp:BoundColumn DataField="EDYCJA" Visible="false" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Sekcja" />
                <asp:TemplateColumn HeaderText="Treść">
                    <ItemTemplate>
                        <asp:TextBox ID="tbTresc" runat="server" TextMode="MultiLine" Columns="90" Text='<%# Eval("TRESC") %>' />
                    </ItemTemplate>
                </asp:TemplateColumn>
            </Columns>
        </asp:DataGrid>
        <asp:LinkButton ID="btnPowrot2" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
    </form>
</body>
</html>
