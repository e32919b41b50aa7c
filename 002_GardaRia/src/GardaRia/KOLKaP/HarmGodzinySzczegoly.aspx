<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.HarmGodzinySzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Godziny - szczegóły</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <div><asp:Label ID="lblPrzedzialy" runat="server" /></div>
        <div>
            Godziny: <asp:DropDownList ID="ddlGodziny" runat="server" Enabled="false" DataSource="<%# dsHarmonogram %>" DataMember="S_GODZIN_LIST"
                DataTextField="NAZWA" DataValueField="ID_GODZINY" />
        </div>
        <div>
            Od: <asp:DropDownList ID="ddlGodzinaOd" runat="server" Enabled="false" AutoPostBack="true" OnSelectedIndexChanged="ddlGodzina_SelectedIndexChanged">
                <asp:ListItem Value="00" Text="00" />
                <asp:ListItem Value="01" Text="01" />
                <asp:ListItem Value="02" Text="02" />
                <asp:ListItem Value="03" Text="03" />
                <asp:ListItem Value="04" Text="04" />
                <asp:ListItem Value="05" Text="05" />
                <asp:ListItem Value="06" Text="06" />
                <asp:ListItem Value="07" Text="07" />
                <asp:ListItem Value="08" Text="08" />
                <asp:ListItem Value="09" Text="09" />
                <asp:ListItem Value="10" Text="10" />
                <asp:ListItem Value="11" Text="11" />
                <asp:ListItem Value="12" Text="12" />
                <asp:ListItem Value="13" Text="13" />
                <asp:ListItem Value="14" Text="14" />
                <asp:ListItem Value="15" Text="15" />
                <asp:ListItem Value="16" Text="16" />
                <asp:ListItem Value="17" Text="17" />
                <asp:ListItem Value="18" Text="18" />
                <asp:ListItem Value="19" Text="19" />
                <asp:ListItem Value="20" Text="20" />
                <asp:ListItem Value="21" Text="21" />
                <asp:ListItem Value="22" Text="22" />
                <asp:ListItem Value="23" Text="23" />
            </asp:DropDownList>:<asp:DropDownList ID="ddlMinutyOd" runat="server" Enabled="false" />
            Do: <asp:DropDownList ID="ddlGodzinyDo" runat="server" Enabled="false" AutoPostBack="true" OnSelectedIndexChanged="ddlGodzina_SelectedIndexChanged">
                <asp:ListItem Value="00" Text="00" />
                <asp:ListItem Value="01" Text="01" />
                <asp:ListItem Value="02" Text="02" />
                <asp:ListItem Value="03" Text="03" />
                <asp:ListItem Value="04" Text="04" />
                <asp:ListItem Value="05" Text="05" />
                <asp:ListItem Value="06" Text="06" />
                <asp:ListItem Value="07" Text="07" />
                <asp:ListItem Value="08" Text="08" />
                <asp:ListItem Value="09" Text="09" />
                <asp:ListItem Value="10" Text="10" />
                <asp:ListItem Value="11" Text="11" />
                <asp:ListItem Value="12" Text="12" />
                <asp:ListItem Value="13" Text="13" />
                <asp:ListItem Value="14" Text="14" />
                <asp:ListItem Value="15" Text="15" />
                <asp:ListItem Value="16" Text="16" />
                <asp:ListItem Value="17" Text="17" />
                <asp:ListItem Value="18" Text="18" />
                <asp:ListItem Value="19" Text="19" />
                <asp:ListItem Value="20" Text="20" />
                <asp:ListItem Value="21" Text="21" />
                <asp:ListItem Value="22" Text="22" />
                <asp:ListItem Value="23" Text="23" />
            </asp:DropDownList>:<asp:DropDownList ID="ddlMinutyDo" runat="server" Enabled="false" />
        </div>
        <div>
            <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
            <asp:Button ID="btnZapisz" runat="server" Text="Zapisz" Visible="false" OnClick="btnZapisz_Click" />
            <asp:Button ID="btnDodaj" runat="server" Text="Dodaj" Visible="false" OnClick="btnDodaj_Click" />
            <asp:Button ID="btnUsun" runat="server" Text="Usuń" Visible="false" OnClick="btnUsun_Click" />
            <asp:Button ID="btnDodajPomimo" runat="server" Text="Dodaj pomimo" Visible="false" OnClick="btnDodajPomimo_Click" />
            <asp:Button ID="btnZapiszPomimo" runat="server" Text="Zapisz pomimo" Visible="false" OnClick="btnZapiszPomimo_Click" />
        </div>
        <asp:Label ID="lblWynik" runat="server" />
    </form>
</body>
</html>
