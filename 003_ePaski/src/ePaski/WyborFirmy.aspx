<%@ Page Title="Wybór firmy" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="WyborFirmy.aspx.cs" Inherits="ePaski.WyborFirmy" %>
<asp:Content ID="Tresc" ContentPlaceHolderID="MainContent" runat="server">
    <div>
        Firma: <asp:DropDownList ID="ddlFirma" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFirma_SelectedIndexChanged" />
        <asp:ImageButton ID="btnDalej" runat="server" AlternateText="Dalej" Enabled="false" OnClick="btnDalej_Click" />
    </div>
    <asp:Label ID="lblError" runat="server" EnableViewState="false" />
</asp:Content>
