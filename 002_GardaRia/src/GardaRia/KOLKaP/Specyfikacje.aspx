<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.SpecyfikacjeStrona" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Specyfikacje</title>
</head>
<body>
    <form id="frmKOLKaPSpecyfikacje" runat="server">
        Specyfikacje<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        MPZ: <asp:DropDownList ID="ddlMpz" runat="server" DataTextField="NAZWA" DataValueField="ID_MPZ" />
        Rok: <asp:TextBox ID="tbRok" runat="server" Columns="4" />
        Miesiąc: <asp:DropDownList ID="ddlMiesiac" runat="server">
            <asp:ListItem Value="" Text="- wszystkie -" />
            <asp:ListItem Value="1" Text="styczeń" /><asp:ListItem Value="2" Text="luty" /><asp:ListItem Value="3" Text="marzec" />
            <asp:ListItem Value="4" Text="kwiecień" /><asp:ListItem Value="5" Text="maj" /><asp:ListItem Value="6" Text="czerwiec" />
            <asp:ListItem Value="7" Text="lipiec" /><asp:ListItem Value="8" Text="sierpień" /><asp:ListItem Value="9" Text="wrzesień" />
            <asp:ListItem Value="10" Text="październik" /><asp:ListItem Value="11" Text="listopad" /><asp:ListItem Value="12" Text="grudzień" />
        </asp:DropDownList>
        Etap: <asp:DropDownList ID="ddlEtap" runat="server">
            <asp:ListItem Value="" Text="- wszystkie -" />
            <asp:ListItem Value="WPROWADZONA" Text="Wprowadzone" />
            <asp:ListItem Value="ZAMKNIETA" Text="Wysłane do akceptacji" />
            <asp:ListItem Value="ZAAKCEPTOWANA" Text="Zaakceptowane" />
            <asp:ListItem Value="ZATWIERDZONA" Text="Zatwierdzone" />
        </asp:DropDownList><br />
        Nazwisko: <asp:TextBox ID="tbNazwisko" runat="server" />
        Imię: <asp:TextBox ID="tbImie" runat="server" />
        <asp:CheckBox ID="cbPokazKwoty" runat="server" Text="Pokaż kwoty" Checked="true" />
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:Button ID="btnDodaj" runat="server" Text="Dodaj" OnClick="btnDodaj_Click" /><br />
        <asp:GridView ID="gvSpecyfikacje" runat="server" AutoGenerateColumns="false" EmptyDataText="Brak specyfikacji"
            OnRowCommand="gvSpecyfikacje_RowCommand" OnRowDataBound="gvSpecyfikacje_RowDataBound">
            <Columns>
                <asp:BoundField DataField="NUMER" HeaderText="Numer" />
                <asp:BoundField DataField="PRACOWNIK" HeaderText="Pracownik" />
                <asp:BoundField DataField="NAZWA_MPZ" HeaderText="MPZ" />
                <asp:BoundField DataField="NAZWA_OKRESU" HeaderText="Okres" />
                <asp:BoundField DataField="ETAP" HeaderText="Etap" />
                <asp:BoundField DataField="KWOTA_NETTO" HeaderText="Netto" DataFormatString="{0:0.00}" />
                <asp:BoundField DataField="KWOTA_BRUTTO" HeaderText="Brutto" DataFormatString="{0:0.00}" />
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lbEdytuj" runat="server" Text="Edytuj" CommandName="EDYTUJ" CommandArgument='<%# Eval("ID_SPECYFIKACJI") %>' />
                        <asp:LinkButton ID="lbUsun" runat="server" Text="Usuń" CommandName="USUN" CommandArgument='<%# Eval("ID_SPECYFIKACJI") %>' />
                        <asp:LinkButton ID="lbKorekta" runat="server" Text="Korekta" CommandName="KOREKTA" CommandArgument='<%# Eval("ID_SPECYFIKACJI") %>' />
                        <asp:LinkButton ID="lbWydruk" runat="server" Text="Wydruk" CommandName="WYDRUK" CommandArgument='<%# Eval("ID_SPECYFIKACJI") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
