<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.RozliczenieNadgodzinFiltry" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Rozliczenie nadgodzin</title>
</head>
<body>
    <form id="form1" runat="server">
        Rozliczenie nadgodzin<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        Rok: <asp:DropDownList ID="ddlRok" runat="server" />
        Miesiąc: <asp:DropDownList ID="ddlMiesiac" runat="server">
            <asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" /><asp:ListItem Value="5" /><asp:ListItem Value="6" />
            <asp:ListItem Value="7" /><asp:ListItem Value="8" /><asp:ListItem Value="9" /><asp:ListItem Value="10" /><asp:ListItem Value="11" /><asp:ListItem Value="12" />
        </asp:DropDownList><br />
        Pracownik: <asp:TextBox ID="tbPracownik" runat="server" ReadOnly="true" />
        <asp:Button ID="btnPracownikWybierz" runat="server" Text="Wybierz" OnClick="btnPracownikWybierz_Click" />
        <asp:Button ID="btnPracownikUsun" runat="server" Text="Usuń" OnClick="btnPracownikUsun_Click" /><br />
        <asp:LinkButton ID="btnWybierz" runat="server" Text="Drukuj" OnClick="btnWybierz_Click" />
        <asp:LinkButton ID="btnEksportExcel" runat="server" Text="Eksport do Excela" OnClick="btnEksportExcel_Click" /><br />
        Jednostki <asp:CheckBox ID="cbAktywne" runat="server" Text="Tylko aktywne" Checked="true" AutoPostBack="true" />
        <asp:LinkButton ID="btnMpzWszystkie" runat="server" Text="Zaznacz wszystkie" OnClick="btnMpzWszystkie_Click" />
        <asp:LinkButton ID="btnMpzOdwroc" runat="server" Text="Odwróć zaznaczenie" OnClick="btnMpzOdwroc_Click" />
        <asp:GridView ID="gvJednostki" runat="server" DataSourceID="sdsJednostki" AutoGenerateColumns="false" DataKeyNames="ID_MPZ">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:CheckBox ID="cbZaznacz" runat="server" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="NAZWA" HeaderText="Jednostka" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsJednostki" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.MPZ_LIST"
            CancelSelectOnNullParameter="false" OnSelected="sdsJednostki_Selected">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:Parameter Name="P_WSZYSTKIE" DefaultValue="0" DbType="Boolean" />
                <asp:ControlParameter Name="P_AKTYWNE" ControlID="__Page" PropertyName="AktywneJednostki" />
            </SelectParameters>
        </asp:SqlDataSource>
        Stanowiska <asp:CheckBox ID="cbStanowiskaAktywne" runat="server" Text="Tylko aktywne" Checked="true" AutoPostBack="true" />
        <asp:LinkButton ID="btnStanowiskaWszystkie" runat="server" Text="Zaznacz wszystkie" OnClick="btnStanowiskaWszystkie_Click" />
        <asp:LinkButton ID="btnStanowiskaOdwroc" runat="server" Text="Odwróć zaznaczenie" OnClick="btnStanowiskaOdwroc_Click" />
        <asp:GridView ID="gvStanowiska" runat="server" DataSourceID="sdsStanowiska" AutoGenerateColumns="false" DataKeyNames="ID_STANOWISKA">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:CheckBox ID="cbZaznacz" runat="server" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="NAZWA" HeaderText="Stanowisko" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsStanowiska" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.STANOWISKA_LIST"
            CancelSelectOnNullParameter="false" OnSelected="sdsStanowiska_Selected">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:ControlParameter Name="P_AKTYWNE" ControlID="__Page" PropertyName="AktywneStanowiska" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
