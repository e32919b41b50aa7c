<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.KartyEwidencjiObecnosciKartaWydruk" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Karta ewidencji obecności</title>
    <script type="text/javascript">
        function Pokaz(id, widoczny) { var e = document.getElementById(id); if (e) e.style.display = widoczny ? 'block' : 'none'; }
    </script>
</head>
<body>
    <form id="Form2" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <div>
            <asp:LinkButton ID="btnZamknij" runat="server" Text="Zamknij kartę" OnClick="btnZamknij_Click" />
            <asp:LinkButton ID="btnZatwierdz" runat="server" Text="Zatwierdź kartę" OnClick="btnZatwierdz_Click" />
            <button id="btnZatwierdzPomimo" runat="server" type="button" onclick="Pokaz('divPowod', true);">Zatwierdź pomimo</button>
        </div>
        <div id="divPowod" style="display: none">
            Powód zatwierdzenia: <asp:TextBox ID="tbPowod" runat="server" TextMode="MultiLine" />
            <asp:LinkButton ID="btnFormZatwierdz" runat="server" Text="Zatwierdź" OnClick="btnFormZatwierdz_Click" />
            <asp:LinkButton ID="btnFormAnuluj" runat="server" Text="Anuluj" OnClick="btnFormAnuluj_Click" />
        </div>
        <div id="divDv" runat="server"><dx:ASPxDocumentViewer ID="dv" runat="server" /></div>
        <div id="divPdfHandler" runat="server"><iframe id="ifEmbeddedPdfHandler" runat="server"></iframe></div>
    </form>
</body>
</html>
