<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.WnioskiOPraceZdalnaSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wniosek o pracę zdalną</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" Text="Wniosek o pracę zdalną" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:LinkButton ID="btnDoOpinii" runat="server" Text="Wyślij do akceptacji" OnClick="btnDoOpinii_Click" />
        <asp:LinkButton ID="btnZatwierdz" runat="server" Text="Zatwierdź" OnClick="btnZatwierdz_Click" />
        <button id="btnOdrzuc" runat="server" type="button" onclick="document.getElementById('divOdrzuc').style.display='block';">Odrzuć</button>
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <div id="divOdrzuc" style="display: none">
            Powód odrzucenia: <asp:DropDownList ID="ddlPowodOdrzucenia" runat="server" />
            <asp:LinkButton ID="btnOdrzucForm" runat="server" Text="Odrzuć wniosek" OnClick="btnOdrzucForm_Click" />
            <asp:LinkButton ID="btnOdrzucAnuluj" runat="server" Text="Anuluj" OnClick="btnOdrzucAnuluj_Click" />
        </div>
        Nazwisko: <asp:Label ID="lblNazwisko" runat="server" /> Imię: <asp:Label ID="lblImie" runat="server" /><br />
        Status: <asp:Label ID="lblStatus" runat="server" /><br />
        Stanowisko: <asp:Label ID="lblStanowisko" runat="server" /> Jednostka: <asp:Label ID="lblJednostka" runat="server" /><br />
        Rodzaj wniosku: <asp:DropDownList ID="ddlRodzajWniosku" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRodzajWniosku_SelectedIndexChanged" /><br />
        <div id="divDniWTygodniuMiesiacu" runat="server"><asp:Label ID="lblLiczbaDni" runat="server" Text="Liczba dni" /> <asp:TextBox ID="tbLiczbaDni" runat="server" /></div>
        <div id="dniGrupa" runat="server">Dni (rrrr-mm-dd, po przecinku): <asp:TextBox ID="tbDni" runat="server" TextMode="MultiLine" /></div>
        <div id="divOkres" runat="server">Od: <asp:TextBox ID="tbDataOd" runat="server" />
            <span id="divDataDo" runat="server">Do: <asp:TextBox ID="tbDataDo" runat="server" /></span></div>
        <asp:CheckBox ID="cbAdresZamieszkania" runat="server" Text="Adres zgodny z adresem zamieszkania" Checked="true" AutoPostBack="true" OnCheckedChanged="cbAdresZamieszkania_CheckedChanged" /><br />
        Adres wykonywania pracy: <asp:TextBox ID="tbAdres" runat="server" TextMode="MultiLine" /><br />
        <div id="divRodzajeUprawnienGrupa" runat="server">
            Osoba uprawniona:
            <asp:RadioButton ID="rbUprawnionaNie" runat="server" GroupName="Uprawniona" Text="Nie" AutoPostBack="true" OnCheckedChanged="rbUprawniona_CheckedChanged" />
            <asp:RadioButton ID="rbUprawniona" runat="server" GroupName="Uprawniona" Text="Tak" AutoPostBack="true" OnCheckedChanged="rbUprawniona_CheckedChanged" />
            <div id="divRodzajeUprawnien" runat="server"><asp:DropDownList ID="ddlRodzajeUprawnien" runat="server" /></div>
        </div>
        Zgłoszenie do IT:
        <asp:RadioButton ID="rbZgloszenieITNie" runat="server" GroupName="ZgloszenieIT" Text="Nie" AutoPostBack="true" OnCheckedChanged="rbZgloszenieIT_CheckedChanged" />
        <asp:RadioButton ID="rbZgloszenieIT" runat="server" GroupName="ZgloszenieIT" Text="Tak" AutoPostBack="true" OnCheckedChanged="rbZgloszenieIT_CheckedChanged" />
        <div id="divRodzajeZgloszenIT" runat="server"><asp:DropDownList ID="ddlRodzajeZgloszenIT" runat="server" /></div>
        Oświadczam, że zapoznałem się z:<br />
        <div id="divOswiadczenieRyzyko" runat="server"></div>
        <asp:CheckBox ID="cbOswiadczenie1" runat="server" Text="1." />
        <asp:CheckBox ID="cbOswiadczenie2" runat="server" Text="2. Zasadami bezpieczeństwa i higieny pracy zdalnej" />
        <asp:CheckBox ID="cbOswiadczenie3" runat="server" Text="3. Zasadami ochrony danych przy pracy zdalnej" />
    </form>
</body>
</html>
