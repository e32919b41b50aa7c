<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieStanowiska" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Wybór stanowiska</title>
    <script type="text/javascript">
        // the tree the page's BudujDrzewo draws: each item a list entry under its parent, a link when it may be chosen
        var rootCell;
        function Initialise() { rootCell = document.getElementById("drzewo"); }
        function CreateTreeItem(parent, img, imgOpen, text, href, target, hasChildren) {
            var li = document.createElement("li"), ul = document.createElement("ul");
            var el = document.createElement(href ? "a" : "span");
            if (href) { el.href = href; el.target = target || "_self"; }
            el.appendChild(document.createTextNode(text));
            li.appendChild(el); li.appendChild(ul);
            (parent.tagName == "UL" ? parent : parent.lastChild).appendChild(li);
            return li;
        }
    </script>
</head>
<body onload="if (window.BudujDrzewo) BudujDrzewo();">
    <form id="Form1" runat="server">
        Wybór stanowiska<br />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <ul id="drzewo"></ul>
    </form>
</body>
</html>
