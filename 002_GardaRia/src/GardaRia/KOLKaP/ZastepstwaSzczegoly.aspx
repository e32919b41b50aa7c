<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.ZastepstwaSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Zastępstwo</title>
</head>
<body>
    <form id="form1" runat="server">
        Zastępstwo<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        Od (rrrr-mm-dd): <asp:TextBox ID="tbDataOd" runat="server" /> Do: <asp:TextBox ID="tbDataDo" runat="server" /><br />
        Zastępujący: <asp:LinkButton ID="btnPracownicy" runat="server" Text="Wybierz pracowników" OnClick="btnPracownicy_Click" /><br />
        <asp:ListBox ID="lbPracownicy" runat="server" /><br />
        Aplikacje:
        <asp:LinkButton ID="btnAplikacjeWszystkie" runat="server" Text="Zaznacz wszystkie" OnClick="btnAplikacjeWszystkie_Click" />
        <asp:LinkButton ID="btnAplikacjeOdwroc" runat="server" Text="Odwróć zaznaczenie" OnClick="btnAplikacjeOdwroc_Click" />
        <asp:GridView ID="gvAplikacje" runat="server" AutoGenerateColumns="false" DataKeyNames="ID_APLIKACJI">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:CheckBox ID="cbWybrana" runat="server" Checked='<%# DataBinder.Eval(Container.DataItem, "WYBRANA") is bool && (bool)DataBinder.Eval(Container.DataItem, "WYBRANA") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="NAZWA" HeaderText="Aplikacja" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
