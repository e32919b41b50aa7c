<%@ Page Title="Paski płacowe" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="WebForm1.aspx.cs" Inherits="ePaski.WebForm1" %>
<asp:Content ID="Zakladki" ContentPlaceHolderID="cphZakladki" runat="server">
    <div><b>Paski płacowe</b></div>
    <div id="divPityZakladka" runat="server"><a href="Pity.aspx">PIT</a></div>
    <div id="divDaneDoPitZakladka" runat="server"><a href="DaneDoPit.aspx">Dane do PIT</a></div>
    <div><a href="Oswiadczenia.aspx">Oświadczenia</a></div>
</asp:Content>
<asp:Content ID="Tresc" ContentPlaceHolderID="MainContent" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Label ID="lblError" runat="server" EnableViewState="false" />
    <div>
        Od: <asp:DropDownList ID="ddlMiesiacOd" runat="server" /> <asp:DropDownList ID="ddlRokOd" runat="server" />
        Do: <asp:DropDownList ID="ddlMiesiacDo" runat="server" /> <asp:DropDownList ID="ddlRokDo" runat="server" />
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
    </div>
    <div>Paski płacowe<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
    <asp:GridView ID="gvPaski" runat="server" DataSourceID="odsPaski" AutoGenerateColumns="false" AllowSorting="true"
        DataKeyNames="IdDokumentu,IdPracownika,Rok,Miesiac,Email"
        OnRowDataBound="gvPaski_RowDataBound" OnDataBound="gvPaski_DataBound" OnRowCommand="gvPaski_RowCommand">
        <Columns>
            <asp:BoundField DataField="Rok" HeaderText="Rok" SortExpression="Rok" />
            <asp:BoundField DataField="Miesiac" HeaderText="Miesiąc" SortExpression="Miesiac" />
            <asp:BoundField DataField="NumerListy" HeaderText="Numer listy" SortExpression="NumerListy" />
            <asp:BoundField DataField="Jednostka" HeaderText="Jednostka" SortExpression="Jednostka" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button ID="btnWyslij" runat="server" Text="Pobierz" CommandName="WYSLIJ" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="odsPaski" runat="server" TypeName="brineBex.Paski" SelectMethod="PobierzWs"
        SortParameterName="sort" OnSelected="odsPaski_Selected">
        <SelectParameters>
            <asp:SessionParameter Name="idPracownika" SessionField="ID_PRACOWNIKA" Type="String" />
            <asp:ControlParameter Name="rokOd" ControlID="ddlRokOd" PropertyName="SelectedValue" Type="String" />
            <asp:ControlParameter Name="miesiacOd" ControlID="ddlMiesiacOd" PropertyName="SelectedValue" Type="String" />
            <asp:ControlParameter Name="rokDo" ControlID="ddlRokDo" PropertyName="SelectedValue" Type="String" />
            <asp:ControlParameter Name="miesiacDo" ControlID="ddlMiesiacDo" PropertyName="SelectedValue" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
</asp:Content>
