<%@ Page Title="Oświadczenie" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Oswiadczenie.aspx.cs" Inherits="ePaski.Oswiadczenie" %>
<asp:Content ID="Tresc" ContentPlaceHolderID="MainContent" runat="server">
    <script type="text/javascript">
        function showDialog() {
            document.getElementById('divOsoba').style.display = 'block';
        }
    </script>
    <asp:Label ID="lblError" runat="server" EnableViewState="false" />
    <div>
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <h3><asp:Label ID="spanWniosekTitle" runat="server" /></h3>
    </div>
    <asp:PlaceHolder ID="phOswiadczenie" runat="server" />
    <asp:LinkButton ID="btnZapisz" runat="server" Text="Zatwierdź" OnClick="btnZapisz_Click" />
    <div id="divOsoba" style="display:none">
        Osoba: <asp:TextBox ID="tbOsoba" runat="server" />
        <asp:LinkButton ID="btnOsobaZapisz" runat="server" Text="Zapisz" OnClick="btnOsobaZapisz_Click" />
        <asp:LinkButton ID="btnOsobaAnuluj" runat="server" Text="Anuluj" />
    </div>
</asp:Content>
