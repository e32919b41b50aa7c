<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.LdapPrzekierowania" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Przekierowania</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <div id="divAktywneUmowy" runat="server"></div>
        <asp:Label ID="lblPrzekierowania" runat="server" Visible="false" />
        <asp:DataGrid ID="dgPrzekierowania" runat="server" DataSource="<%# dvPrzekierowania %>" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundColumn DataField="ADRES" HeaderText="Adres" />
            </Columns>
        </asp:DataGrid>
        <asp:Label ID="lblPrzekierowanie" runat="server" Text="Przekierowania zapisane w programie" /><br />
        <asp:PlaceHolder ID="phPrzekierowania" runat="server">
            <asp:DataGrid ID="dgPrzekierowaniaKolKap" runat="server" DataSource="<%# dvPrzekierowaniaKolKap %>" AutoGenerateColumns="false">
                <Columns>
                    <asp:TemplateColumn HeaderText="Adres">
                        <ItemTemplate>
                            <asp:TextBox ID="tbAdresKolKap" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "PRZEKIEROWANIE_EMAIL") %>' />
                        </ItemTemplate>
                    </asp:TemplateColumn>
                    <asp:TemplateColumn HeaderText="Od">
                        <ItemTemplate>
                            <asp:TextBox ID="tbOdKolKap" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "DATA_OD", "{0:yyyy-MM-dd}") %>' />
                        </ItemTemplate>
                    </asp:TemplateColumn>
                    <asp:TemplateColumn HeaderText="Do">
                        <ItemTemplate>
                            <asp:TextBox ID="tbDoKolKap" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "DATA_DO", "{0:yyyy-MM-dd}") %>' />
                        </ItemTemplate>
                    </asp:TemplateColumn>
                    <asp:TemplateColumn HeaderText="Akcja po">
                        <ItemTemplate>
                            <asp:DropDownList ID="ddlAkcjaPoKolKap" runat="server" SelectedValue='<%# DataBinder.Eval(Container.DataItem, "BLOKADA") %>'>
                                <asp:ListItem Value="0" Text="(wybierz)" />
                                <asp:ListItem Value="1" Text="zablokuj konto" />
                                <asp:ListItem Value="2" Text="bez blokady" />
                            </asp:DropDownList>
                        </ItemTemplate>
                    </asp:TemplateColumn>
                </Columns>
            </asp:DataGrid>
            <asp:Button ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" /><br />
            <asp:Label ID="Label1" runat="server" Text="Nowe przekierowanie" /><br />
            Adres: <asp:TextBox ID="tbAdres" runat="server" />
            Od: <asp:TextBox ID="tbPrzekierowanieOd" runat="server" />
            Do: <asp:TextBox ID="tbPrzekierowanieDo" runat="server" AutoPostBack="true" OnTextChanged="tbPrzekierowanieDo_TextChanged" />
            Akcja po: <asp:DropDownList ID="ddlAkcjaPo" runat="server">
                <asp:ListItem Value="0" Text="(wybierz)" />
                <asp:ListItem Value="1" Text="zablokuj konto" />
                <asp:ListItem Value="2" Text="bez blokady" />
            </asp:DropDownList>
            <asp:Button ID="btnDodaj" runat="server" Text="Dodaj" OnClick="btnDodaj_Click" />
        </asp:PlaceHolder>
    </form>
</body>
</html>
