<%@ Page Title="Oświadczenia" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Oswiadczenia.aspx.cs" Inherits="ePaski.Oswiadczenia" %>
<asp:Content ID="Zakladki" ContentPlaceHolderID="cphZakladki" runat="server">
    <div><a href="Paski.aspx">Paski płacowe</a></div>
    <div id="divPityZakladka" runat="server"><a href="Pity.aspx">PIT</a></div>
    <div id="divDaneDoPitZakladka" runat="server"><a href="DaneDoPit.aspx">Dane do PIT</a></div>
    <div><b>Oświadczenia</b></div>
</asp:Content>
<asp:Content ID="Tresc" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Label ID="lblError" runat="server" EnableViewState="false" />
    <div>
        Status: <asp:DropDownList ID="ddlStatus" runat="server">
            <asp:ListItem Value="" Text="Wszystkie" />
            <asp:ListItem Value="NOWE" Text="Nowe" />
            <asp:ListItem Value="ZATW" Text="Zatwierdzone" />
        </asp:DropDownList>
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
    </div>
    <div>Oświadczenia<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
    <asp:GridView ID="gvLista" runat="server" DataSourceID="odsLista" AutoGenerateColumns="false" AllowSorting="true" AllowPaging="true"
        DataKeyNames="IdOswiadczenia,IdOswiadczeniaPracownika,NazwaOswiadczenia,DataAktywnosciOd,DataAktywnosciDo,Status,StatusNazwa,Edycja"
        OnDataBound="gvLista_DataBound" OnRowCommand="gvLista_RowCommand">
        <Columns>
            <asp:BoundField DataField="NazwaOswiadczenia" HeaderText="Oświadczenie" SortExpression="NazwaOswiadczenia" />
            <asp:BoundField DataField="StatusNazwa" HeaderText="Status" SortExpression="Status" />
            <asp:BoundField DataField="DataAktywnosciOd" HeaderText="Aktywne od" SortExpression="DataAktywnosciOd" DataFormatString="{0:yyyy-MM-dd}" />
            <asp:BoundField DataField="DataAktywnosciDo" HeaderText="Aktywne do" SortExpression="DataAktywnosciDo" DataFormatString="{0:yyyy-MM-dd}" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="btnOtworz" runat="server" Text="Otwórz" CommandName="OTWORZ" CommandArgument='<%# Container.DataItemIndex %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="odsLista" runat="server" TypeName="brineBex.OswiadczeniaPracownika" SelectMethod="PobierzWs"
        SortParameterName="sort" OnSelected="odsLista_Selected">
        <SelectParameters>
            <asp:SessionParameter Name="idFirmy" SessionField="ID_FIRMY" Type="String" />
            <asp:SessionParameter Name="idPracownika" SessionField="ID_PRACOWNIKA" Type="String" />
            <asp:ControlParameter Name="status" ControlID="ddlStatus" PropertyName="SelectedValue" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
