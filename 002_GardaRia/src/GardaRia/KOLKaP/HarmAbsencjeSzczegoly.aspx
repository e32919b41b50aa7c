<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.HarmAbsencjeSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Absencje - szczegóły</title>
    <script type="text/javascript">
        function PokazUkryjZwolnienie() {
            var d = document.getElementById('divZwolnienie');
            d.style.display = (d.style.display == 'none') ? '' : 'none';
            return false;
        }
    </script>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <div><asp:Label ID="lblPrzedzialy" runat="server" /></div>
        <div>
            Absencja: <asp:DropDownList ID="ddlAbsencje" runat="server" Enabled="false" AutoPostBack="true" DataSource="<%# dsHarmonogram %>" DataMember="S_ABSENCJI_LIST"
                DataTextField="KOD_NAZWA" DataValueField="ID_ABSENCJI" OnSelectedIndexChanged="ddlAbsencje_SelectedIndexChanged" />
            <asp:DropDownList ID="ddlSwiadczeniaPrzerwy" runat="server" Visible="false" />
            <asp:Button ID="btnZwolnienie" runat="server" Text="Zwolnienie" Visible="false" />
        </div>
        <div id="divZwolnienie" style="display: none">
            Seria: <asp:TextBox ID="tbSeria" runat="server" MaxLength="3" /> Numer: <asp:TextBox ID="tbNumer" runat="server" MaxLength="20" /><br />
            PESEL: <asp:TextBox ID="tbPesel" runat="server" ReadOnly="true" /> Imię: <asp:TextBox ID="tbImie" runat="server" ReadOnly="true" />
            Nazwisko: <asp:TextBox ID="tbNazwisko" runat="server" ReadOnly="true" /> Data urodzenia: <asp:TextBox ID="tbDataUrodzenia" runat="server" ReadOnly="true" /><br />
            Ubezpieczony w: <asp:DropDownList ID="ddlZwlUbezpieczony" runat="server">
                <asp:ListItem Value="" Text="" />
                <asp:ListItem Value="1" Text="ZUS" />
                <asp:ListItem Value="2" Text="KRUS" />
            </asp:DropDownList>
            Inny numer: <asp:DropDownList ID="ddlZwlInnyNumer" runat="server">
                <asp:ListItem Value="" Text="" />
                <asp:ListItem Value="N" Text="NIP" />
                <asp:ListItem Value="P" Text="Paszport" />
            </asp:DropDownList>
            <asp:TextBox ID="tbNip" runat="server" MaxLength="35" /><br />
            Niezdolność od: <asp:TextBox ID="tbNiezdolnoscOd" runat="server" /> do: <asp:TextBox ID="tbNiezdolnoscDo" runat="server" />
            dni: <asp:TextBox ID="tbNiezdolnosc" runat="server" /> w szpitalu: <asp:TextBox ID="tbPobytWSzpitalu" runat="server" /><br />
            Wskazania lekarskie: <asp:DropDownList ID="ddlZwlWskazaniaLekarskie" runat="server">
                <asp:ListItem Value="" Text="" />
                <asp:ListItem Value="1" Text="1 - chory powinien leżeć" />
                <asp:ListItem Value="2" Text="2 - chory może chodzić" />
            </asp:DropDownList>
            <asp:TextBox ID="tbWskazania2" runat="server" MaxLength="1" /><asp:TextBox ID="tbWskazania3" runat="server" MaxLength="1" />
            <asp:TextBox ID="tbWskazania4" runat="server" MaxLength="1" /><asp:TextBox ID="tbWskazania5" runat="server" MaxLength="1" />
            Numer statystyczny choroby: <asp:TextBox ID="tbNumerStatystycznyChoroby" runat="server" MaxLength="3" /><br />
            Kod pokrewieństwa: <asp:DropDownList ID="ddlZwlKodPokrewienstwa" runat="server">
                <asp:ListItem Value="" Text="" />
                <asp:ListItem Value="1" Text="1 - dziecko" />
                <asp:ListItem Value="2" Text="2 - małżonek, rodzice" />
                <asp:ListItem Value="3" Text="3 - inna osoba" />
            </asp:DropDownList>
            Data urodzenia osoby pod opieką: <asp:TextBox ID="tbDataUrodzeniOsobyPodOpieka" runat="server" /><br />
            Lekarz: <asp:TextBox ID="tbImieLek" runat="server" MaxLength="20" /> <asp:TextBox ID="tbNazwiskoLek" runat="server" MaxLength="30" />
            Identyfikator: <asp:TextBox ID="tbIdentyfikatorLek" runat="server" MaxLength="10" /> NIP ZOZ: <asp:TextBox ID="tbNipZOZ" runat="server" MaxLength="13" /><br />
            Data wystawienia: <asp:TextBox ID="tbDataWystawienia" runat="server" />
            <asp:Button ID="btnUkryjZwolnienie" runat="server" Text="Ukryj" />
        </div>
        <div>
            <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
            <asp:Button ID="btnZapisz" runat="server" Text="Zapisz" Visible="false" OnClick="btnZapisz_Click" />
            <asp:Button ID="btnDodaj" runat="server" Text="Dodaj" Visible="false" OnClick="btnDodaj_Click" />
            <asp:Button ID="btnUsun" runat="server" Text="Usuń" Visible="false" OnClick="btnUsun_Click" />
            <asp:Button ID="btnDodajPomimo" runat="server" Text="Dodaj pomimo" Visible="false" OnClick="btnDodajPomimo_Click" />
            <asp:Button ID="btnZapiszPomimo" runat="server" Text="Zapisz pomimo" Visible="false" OnClick="btnZapiszPomimo_Click" />
        </div>
        <asp:Label ID="lblWynik" runat="server" />
    </form>
</body>
</html>
