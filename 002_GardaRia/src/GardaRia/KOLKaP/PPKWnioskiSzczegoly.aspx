<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.PPKWnioskiSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Deklaracja PPK</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:LinkButton ID="btnDodaj" runat="server" Text="Dodaj" Visible="false" OnClick="btnDodaj_Click" />
        <asp:LinkButton ID="btnWydruk" runat="server" Text="Drukuj" Visible="false" OnClick="btnWydruk_Click" /><br />
        Pracownik: <asp:Label ID="lblPracownik" runat="server" /><br />
        Jednostka: <asp:Label ID="lblJednostka" runat="server" /><br />
        Stanowisko: <asp:Label ID="lblStanowisko" runat="server" /><br />
        Status: <asp:Label ID="lblStatus" runat="server" /><br />
        Deklaracja: <asp:DropDownList ID="ddlDeklaracje" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDeklaracje_SelectedIndexChanged" /><br />
        <div id="divProcent" runat="server">Procent składki: <asp:TextBox ID="tbProcent" runat="server" /></div>
        <div id="divProcentObowiazkowyInfo" runat="server">Składka podstawowa pracownika może być obniżona (od 0,5%) przy niskim wynagrodzeniu.</div>
        <div id="divProcentDobrowolnyInfo" runat="server">Składka dodatkowa pracownika wynosi od 0 do 2%.</div>
        <div id="divNazwaInstytucji" runat="server">Nazwa instytucji poprzedniego PPK: <asp:TextBox ID="tbNazwaInstytucji" runat="server" /></div>
        <div id="divNazwaInstytucjiInfo" runat="server">Podaj instytucję finansową, z której środki mają być przeniesione.</div>
        <div id="divRezygnacjaInfo" runat="server">Deklarację rezygnacji należy wydrukować, podpisać i złożyć w kadrach.</div>
        <div id="divZmianaDanychKontaktuElektornicznego" runat="server">
            E-mail: <asp:TextBox ID="tbEmail" runat="server" /> Telefon: <asp:TextBox ID="tbNrTel" runat="server" />
        </div>
    </form>
</body>
</html>
