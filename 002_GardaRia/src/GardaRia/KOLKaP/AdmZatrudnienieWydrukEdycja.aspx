<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieWydrukEdycja" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Warunki umowy</title>
    <style type="text/css">.ukryta { display: none; }</style>
    <script type="text/javascript">
        function Pokaz(id, widoczny) { var e = document.getElementById(id); if (e) e.style.display = widoczny ? 'block' : 'none'; }
        function ItemSelMenu(nazwa) { var e = document.getElementById(nazwa); if (e) Pokaz(nazwa, e.style.display == 'none'); }
    </script>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:LinkButton ID="btnGeneruj" runat="server" Text="Generuj" Enabled="false" OnClick="btnGeneruj_Click" />
        <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" Enabled="false" OnClick="btnZapisz_Click" />
        <asp:LinkButton ID="btnPodglad" runat="server" Text="Drukuj" />
        <div id="menukonsulting" style="display: none">
            <a href="javascript:window.open('AdmZatrudnienieUmowaCPPodglad2.aspx',null,'toolbar=1,scrollbars=1,location=0,statusbar=1,menubar=1,resizable=1,width=800,height=600,left=0,top=0');void(0);">Podgląd</a><br />
            <a href="javascript:window.open('AdmZatrudnienieUmowaCPWydruk2.aspx',null,'toolbar=1,scrollbars=1,location=0,statusbar=1,menubar=1,resizable=1,width=800,height=600,left=0,top=0');void(0);">Umowę</a>
        </div>
        <br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:DataGrid ID="dgSekcje" runat="server" AutoGenerateColumns="false" OnItemDataBound="dgSekcje_ItemDataBound">
            <Columns>
                <asp:BoundColumn DataField="ID_SEKCJI" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="EDYCJA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Sekcja" />
                <asp:TemplateColumn HeaderText="Treść">
                    <ItemTemplate>
                        <asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" Columns="80" Text='<%# DataBinder.Eval(Container, "DataItem.TRESC") %>' ReadOnly='<%# (bool)DataBinder.Eval(Container, "DataItem.READONLY") %>' />
                    </ItemTemplate>
                </asp:TemplateColumn>
            </Columns>
        </asp:DataGrid>
        <asp:LinkButton ID="btnPowrot2" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
    </form>
</body>
</html>
