<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.WnioskiOZZSUSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wniosek o zwolnienie ze świadczenia usług</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" Text="Wniosek o zwolnienie ze świadczenia usług" /><br />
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
            <asp:LinkButton ID="btnOdrzucAnuluj" runat="server" Text="Anuluj" OnClick="btnOdrzucAnuluj_Click" />
        </div>
        <div id="divOdrzucOpn" style="display: none">
            Powód odrzucenia: <asp:TextBox ID="tbPowodOdrzuceniaOpn" runat="server" />
            <asp:LinkButton ID="btnOdrzucOpnForm" runat="server" Text="Odrzuć wniosek" OnClick="btnOdrzucOpnForm_Click" />
            <asp:LinkButton ID="btnOdrzucOpnAnuluj" runat="server" Text="Anuluj" OnClick="btnOdrzucOpnAnuluj_Click" />
        </div>
        Nazwisko: <asp:Label ID="lblNazwisko" runat="server" /> Imię: <asp:Label ID="lblImie" runat="server" /><br />
        Status: <asp:Label ID="lblStatus" runat="server" /><br />
        Stanowisko: <asp:Label ID="lblStanowisko" runat="server" /> Jednostka: <asp:Label ID="lblJednostka" runat="server" /><br />
        <asp:CheckBox ID="cbGodzinowy" runat="server" Text="Godzinowy" Enabled="false" /><br />
        Od: <asp:TextBox ID="tbDataOd" runat="server" Enabled="false" />
        <div id="divGodzinaOd" runat="server">Od godziny: <asp:TextBox ID="tbGodzinaOd" runat="server" Enabled="false" /> <button id="btnTimepickerButtonOd" runat="server" type="button" style="display: none">...</button></div>
        <div id="divDataDo" runat="server">Do: <asp:TextBox ID="tbDataDo" runat="server" Enabled="false" /></div>
        <div id="divGodzinaDo" runat="server">Do godziny: <asp:TextBox ID="tbGodzinaDo" runat="server" Enabled="false" /> <button id="btnTimepickerButtonDo" runat="server" type="button" style="display: none">...</button></div>
    </form>
</body>
</html>
