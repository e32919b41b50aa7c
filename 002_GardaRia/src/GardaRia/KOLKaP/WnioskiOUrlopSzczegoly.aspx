<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.WnioskiOUrlopSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wniosek o urlop</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblNaglowek" runat="server" Text="Wniosek o urlop" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:LinkButton ID="btnDoOpinii" runat="server" Text="Wyślij do opinii" OnClick="btnDoOpinii_Click" />
        <asp:LinkButton ID="btnDoAkceptacji" runat="server" Text="Wyślij do akceptacji" OnClick="btnDoAkceptacji_Click" />
        <button id="btnOdrzucOpn" runat="server" type="button" onclick="document.getElementById('divOdrzucOpn').style.display='block';">Odrzuć</button>
        <asp:LinkButton ID="btnZatwierdz" runat="server" Text="Zatwierdź" OnClick="btnZatwierdz_Click" />
        <button id="btnOdrzuc" runat="server" type="button" onclick="document.getElementById('divOdrzuc').style.display='block';">Odrzuć</button>
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <div id="divOdrzuc" style="display: none">
            Powód odrzucenia: <asp:TextBox ID="tbPowodOdrzucenia" runat="server" />
            <asp:LinkButton ID="btnOdrzucForm" runat="server" Text="Odrzuć wniosek" OnClick="btnOdrzucForm_Click" />
        </div>
        <div id="divOdrzucOpn" style="display: none">
            Powód odrzucenia: <asp:TextBox ID="tbPowodOdrzuceniaOpn" runat="server" />
            <asp:LinkButton ID="btnOdrzucOpnForm" runat="server" Text="Odrzuć wniosek" OnClick="btnOdrzucOpnForm_Click" />
        </div>
        Nazwisko: <asp:Label ID="lblNazwisko" runat="server" /> Imię: <asp:Label ID="lblImie" runat="server" /><br />
        Status: <asp:Label ID="lblStatus" runat="server" /><br />
        Stanowisko: <asp:Label ID="lblStanowisko" runat="server" /> Jednostka: <asp:Label ID="lblJednostka" runat="server" /><br />
        Rodzaj urlopu: <asp:DropDownList ID="ddlAbsencja" runat="server" Enabled="false" />
        <asp:Label ID="lblUrlopOkolicznosciowy" runat="server" /><br />
        <asp:CheckBox ID="cbGodzinowy" runat="server" Text="Godzinowy" Enabled="false" /><br />
        Od: <asp:TextBox ID="tbDataOd" runat="server" Enabled="false" /> Od godziny: <asp:TextBox ID="tbGodzinaOd" runat="server" Enabled="false" /><br />
        Do: <asp:TextBox ID="tbDataDo" runat="server" Enabled="false" /> Do godziny: <asp:TextBox ID="tbGodzinaDo" runat="server" Enabled="false" /><br />
        Uzasadnienie: <asp:TextBox ID="tbUzasadnienie" runat="server" TextMode="MultiLine" Enabled="false" />
    </form>
</body>
</html>
