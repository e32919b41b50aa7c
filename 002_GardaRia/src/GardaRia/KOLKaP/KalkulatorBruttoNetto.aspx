<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.KalkulatorBruttoNetto" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Kalkulator brutto-netto</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" Text="Kalkulator brutto-netto" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        Data wypłaty: <asp:TextBox ID="tbData" runat="server" AutoPostBack="true" OnTextChanged="tbData_TextChanged" /><br />
        Kwota: <asp:TextBox ID="tbKwota" runat="server" />
        <asp:DropDownList ID="ddlBruttoNetto" runat="server">
            <asp:ListItem Value="BRUTTO" Text="brutto" />
            <asp:ListItem Value="NETTO" Text="netto" />
        </asp:DropDownList><br />
        <asp:CheckBox ID="ceKwotaWolna" runat="server" Text="Kwota zmniejszająca podatek" Checked="true" /><br />
        <asp:CheckBox ID="ceKosztyUzyskaniaPrzychodu" runat="server" Text="Koszty uzyskania przychodu" AutoPostBack="true" OnCheckedChanged="ceKosztyUzyskaniaPrzychodu_CheckedChanged" />
        <asp:DropDownList ID="ddlKosztyUzuskaniaPrzychodu" runat="server" /><br />
        <asp:CheckBox ID="ceUlgaKlasySredniej" runat="server" Text="Ulga dla klasy średniej" /><br />
        <asp:CheckBox ID="ceRozporzadzeniePolskiLad" runat="server" Text="Rozporządzenie (zaliczka nie wyższa niż według zasad z 2021 r.)" /><br />
        <asp:Label ID="lblUbezpieczeniaObowiazkowe" runat="server" Text="Ubezpieczenia:" />
        <asp:CheckBox ID="ceEmerytalne" runat="server" Text="emerytalne" Checked="true" />
        <asp:CheckBox ID="ceRentowe" runat="server" Text="rentowe" Checked="true" />
        <asp:CheckBox ID="ceWypadkowe" runat="server" Text="wypadkowe" Checked="true" />
        <asp:CheckBox ID="ceChorobowe" runat="server" Text="chorobowe" Checked="true" />
        <asp:CheckBox ID="ceZdrowotneOdl" runat="server" Text="zdrowotne" Checked="true" />
        <asp:CheckBox ID="ceOgrZdr" runat="server" Text="zdrowotne ograniczone do wysokości podatku" /><br />
        <asp:Label ID="lblSkladki" runat="server" Text="Składki:" />
        <asp:CheckBox ID="ceFP" runat="server" Text="FP" Checked="true" />
        <asp:CheckBox ID="ceFGSP" runat="server" Text="FGŚP" Checked="true" /><br />
        <asp:Label ID="Label1" runat="server" Text="PPK pracodawca (%): obowiązkowa" /> <asp:TextBox ID="tbPPKPracodawcaObowiazkowa" runat="server" />
        dobrowolna <asp:TextBox ID="tbPPKPracodawcaDobrowolna" runat="server" /><br />
        <asp:Label ID="Label2" runat="server" Text="PPK pracownik (%): obowiązkowa" /> <asp:TextBox ID="tbPPKPracownikObowiazkowa" runat="server" />
        dobrowolna <asp:TextBox ID="tbPPKPracownikDobrowolna" runat="server" /><br />
        Próg podatkowy: <asp:DropDownList ID="ddlProgiPodatkowe" runat="server" />
        <asp:CheckBox ID="ceProcentPodatku" runat="server" Text="Własny procent podatku" AutoPostBack="true" OnCheckedChanged="ceProcentPodatku_CheckedChanged" />
        <asp:TextBox ID="tbProcentPodatku" runat="server" /><br />
        <asp:LinkButton ID="btnPrzelicz" runat="server" Text="Przelicz" OnClick="btnPrzelicz_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <asp:Label ID="lblWynik" runat="server" Text="Wynik:" />
        <asp:DataGrid ID="dgWynik" runat="server" DataSource="<%# dvKalkulator %>" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundColumn DataField="NAZWA" HeaderText="Pozycja" />
                <asp:BoundColumn DataField="WARTOSC" HeaderText="Kwota" DataFormatString="{0:N2}" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
