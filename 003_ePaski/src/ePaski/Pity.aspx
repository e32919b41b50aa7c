<%@ Page Title="PIT" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Pity.aspx.cs" Inherits="ePaski.Pity" %>
<asp:Content ID="Zakladki" ContentPlaceHolderID="cphZakladki" runat="server">
    <div><a href="Paski.aspx">Paski płacowe</a></div>
    <div><b>PIT</b></div>
    <div id="divDaneDoPitZakladka" runat="server"><a href="DaneDoPit.aspx">Dane do PIT</a></div>
    <div><a href="Oswiadczenia.aspx">Oświadczenia</a></div>
</asp:Content>
<asp:Content ID="Tresc" ContentPlaceHolderID="MainContent" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <script type="text/javascript">
        function OtworzOkienkoPotwierdzenia(idDeklaracji) {
            document.getElementById('<%= tbIdForm.ClientID %>').value = idDeklaracji;
            document.getElementById('divPotwierdzenie').style.display = 'block';
        }
    </script>
    <asp:Label ID="lblError" runat="server" EnableViewState="false" />
    <div>
        Rok: <asp:DropDownList ID="ddlRokOd" runat="server" />
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
    </div>
    <div>Deklaracje PIT<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
    <asp:GridView ID="gvPity" runat="server" DataSourceID="odsPity" AutoGenerateColumns="false" AllowSorting="true"
        DataKeyNames="IdDeklaracji,IdPracownika,Wersja,Rok"
        OnRowDataBound="gvPity_RowDataBound" OnDataBound="gvPity_DataBound" OnRowCommand="gvPity_RowCommand">
        <Columns>
            <asp:BoundField DataField="NazwaSlownik" HeaderText="Deklaracja" SortExpression="NazwaSlownik" />
            <asp:BoundField DataField="Rok" HeaderText="Rok" SortExpression="Rok" />
            <asp:BoundField DataField="Wersja" HeaderText="Wersja" SortExpression="Wersja" />
            <asp:BoundField DataField="Korekta" HeaderText="Korekta" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button ID="btnWyslij" runat="server" Text="Pobierz" CommandName="WYSLIJ" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="DataPobrania" HeaderText="Data pobrania" />
            <asp:BoundField DataField="DataPotwierdzeniaPobrania" HeaderText="Data potwierdzenia" />
            <asp:BoundField DataField="PotwierdzajacyPobranie" HeaderText="Potwierdzający" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button ID="btnPotwierdz" runat="server" Text="Potwierdź odbiór" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="odsPity" runat="server" TypeName="brineBex.Pity" SelectMethod="PobierzWs"
        SortParameterName="sort" OnSelected="odsPity_Selected">
        <SelectParameters>
            <asp:ControlParameter Name="rok" ControlID="ddlRokOd" PropertyName="SelectedValue" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <div id="divPotwierdzenie" style="display:none">
        <asp:Label ID="lblKomunikat" runat="server" Text="Potwierdzam odbiór deklaracji PIT-11." />
        <asp:TextBox ID="tbIdForm" runat="server" style="display:none" />
        <asp:LinkButton ID="btnOkForm" runat="server" Text="OK" OnClick="btnOkForm_Click" />
        <asp:LinkButton ID="btnAnulujForm" runat="server" Text="Anuluj" OnClick="btnAnulujForm_Click" />
    </div>
</asp:Content>
