<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.PdfViewer" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Karta ewidencji obecności</title>
    <script type="text/javascript">
        function Pokaz(id, widoczny) { var e = document.getElementById(id); if (e) e.style.display = widoczny ? 'block' : 'none'; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <div>
            <asp:LinkButton ID="btnPoprzedni" runat="server" Text="&lt; Poprzedni" OnClick="btnPoprzedni_Click" />
            <asp:TextBox ID="tbRok" runat="server" Width="50" /> <asp:TextBox ID="tbMiesiac" runat="server" Width="30" />
            <asp:LinkButton ID="btnNastepny" runat="server" Text="Następny &gt;" OnClick="btnNastepny_Click" />
            <asp:LinkButton ID="btnZamknij" runat="server" Text="Zamknij kartę" OnClick="btnZamknij_Click" />
            <asp:LinkButton ID="btnZatwierdz" runat="server" Text="Zatwierdź kartę" OnClick="btnZatwierdz_Click" />
            <button id="btnZatwierdzPomimo" runat="server" type="button" onclick="Pokaz('divPowod', true);">Zatwierdź pomimo</button>
        </div>
        <div id="divPowod" style="display: none">
            Powód zatwierdzenia: <asp:TextBox ID="tbPowod" runat="server" TextMode="MultiLine" />
            <asp:LinkButton ID="btnFormZatwierdz" runat="server" Text="Zatwierdź" OnClick="btnFormZatwierdz_Click" />
            <asp:LinkButton ID="btnFormAnuluj" runat="server" Text="Anuluj" OnClick="btnFormAnuluj_Click" />
        </div>
        <iframe id="ifPdf" src="<%= HttpUtility.HtmlAttributeEncode(Request["file"]) %>" style="width: 100%; height: 800px"></iframe>
    </form>
</body>
</html>
