<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWspKaryNagrodySzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wniosek o nagrodę</title>
    <script type="text/javascript">
        function PokazOdrzuc() { document.getElementById('divOdrzuc').style.display = 'block'; }
    </script>
</head>
<body id="body" runat="server">
    <form id="Form1" runat="server">
        Wniosek o nagrodę<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:LinkButton ID="btnAkceptuj" runat="server" Text="Akceptuj" OnClick="btnAkceptuj_Click" />
        <a id="btnZarzOdrzucPopUp" runat="server" href="javascript:PokazOdrzuc();">Odrzuć</a>
        <asp:LinkButton ID="btnDrukuj" runat="server" Text="Drukuj" OnClick="btnDrukuj_Click" />
        <asp:LinkButton ID="btnWydrukowana" runat="server" Text="Wydrukowana" OnClick="btnWydrukowana_Click" />
        <asp:LinkButton ID="btnPodpisana" runat="server" Text="Podpisana" OnClick="btnPodpisana_Click" />
        <asp:LinkButton ID="btnAnulowana" runat="server" Text="Anulowana" OnClick="btnAnulowana_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <br />
        Pracownik: <asp:Label ID="lblPracownik" runat="server" />
        Status: <asp:Label ID="lblStatus" runat="server" /><br />
        Jednostka: <asp:TextBox ID="tbJednostka" runat="server" ReadOnly="true" />
        Stanowisko: <asp:TextBox ID="tbStanowisko" runat="server" ReadOnly="true" />
        Kwota: <asp:TextBox ID="tbKwota" runat="server" />
        <div id="divUzasadnienie" runat="server"><asp:Label ID="lblUzasadnienie" runat="server" Text="Uzasadnienie:" /> <asp:TextBox ID="tbUzasadnienie" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpinia" runat="server"><asp:Label ID="lblOpiniaZP" runat="server" Text="Opinia AP:" /> <asp:TextBox ID="tbOpiniaZP" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpiniaPZ" runat="server"><asp:Label ID="lblOpiniaPZ" runat="server" Text="Opinia PZ:" /> <asp:TextBox ID="tbOpiniaPZ" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpiniaZA" runat="server"><asp:Label ID="lblOpiniaZARZ" runat="server" Text="Opinia zarządu:" /> <asp:TextBox ID="tbOpiniaZARZ" runat="server" TextMode="MultiLine" /></div>
        <asp:Label ID="lblAdresaciPZ" runat="server" Text="Adresaci PZ:" />
        <asp:CheckBoxList ID="cblPZ" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cblPZ_SelectedIndexChanged" />
        <asp:Label ID="lblAdresaciZA" runat="server" Text="Adresaci zarządu:" />
        <asp:CheckBoxList ID="cblZarz" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cblZarz_SelectedIndexChanged" />
        <div id="divOdrzuc" style="display: none">
            Powód odrzucenia: <asp:TextBox ID="tbOpiniaOdrzuc" runat="server" TextMode="MultiLine" />
            <asp:Button ID="btnOpiniaOdrzucZapisz" runat="server" Text="Odrzuć" OnClick="btnOpiniaOdrzucZapisz_Click" />
            <asp:Button ID="btnOpiniaOdrzucAnuluj" runat="server" Text="Anuluj" OnClick="btnOpiniaOdrzucAnuluj_Click" />
        </div>
    </form>
</body>
</html>
