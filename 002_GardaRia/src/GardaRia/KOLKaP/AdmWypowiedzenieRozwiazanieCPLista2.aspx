<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="AdmUtilFiltry_old.master" Inherits="GardaRia.KOLKaP.AdmWypowiedzenieRozwiazanieCPLista2" %>
<asp:Content ID="cNaglowek" ContentPlaceHolderID="cphNaglowek" runat="server">
    Zakończenie umowy cywilnoprawnej
    <asp:LinkButton ID="btnDodaj" runat="server" Text="Dodaj" OnClick="btnDodaj_Click" />
    <asp:LinkButton ID="btnEdytuj" runat="server" Text="Edytuj" OnClick="btnEdytuj_Click" />
    <asp:LinkButton ID="btnUsun" runat="server" Text="Usuń" OnClick="btnUsuń_Click" />
</asp:Content>
<asp:Content ID="cPodstrona" ContentPlaceHolderID="cphPodstrona" runat="server">
    <asp:Label ID="lblError" runat="server" EnableViewState="false" />
    <asp:GridView ID="gvRozwiazania" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
        DataKeyNames="AK,AUTOODPOWIEDZ,AUTOODPOWIEDZ_DATA,BLOKADA_APLIKACJI_DATA,BLOKADA_EMAIL_ADRES,BLOKADA_EMAIL_DATA,BLOKADA_EMAIL_RODZAJ,DATA_AKCEPTACJI_KJ,DATA_AKCEPTACJI_PRW,DATA_AKCEPTACJI_ZA,DATA_ALERTU_O_OBIEGOWCE,DATA_ANULOWANIA,DATA_DO,DATA_GENEROWANIA_OBIEGOWKI,DATA_OD,DATA_ODRZUCENIA_ZA,DATA_PODPISANIA,DATA_REALIZACJI,DATA_ROZWIAZANIA,DATA_WPROWADZENIA,DATA_WYDRUKOWANIA,DATA_WYDRUKOWANIA_OBIEGOWKI,DATA_WYPELNIENIA,DATA_ZATWIERDZENIA_OBIEGOWKI,DATA_ZLOZENIA_WYPOWIEDZENIA,DO_OPINII_ZARZ_PO_KJ,ID_KTH_ALT,ID_MPZ,ID_PRACOWNIKA,ID_ROZWIAZANIA,ID_SPOSOBU_ROZWIAZANIA,ID_UMOWY,IMIE,JEDNOSTKA,KJ,KOD_ROZWIAZANIA,NAZWA_SKR,NAZWISKO,NIP,NR_KARTOTEKI,NUMER,OPINIA_PRW,OPINIA_ZA,PAK,PESEL,PRW,PRZEKIEROWANIE_EMAIL_DATA_DO,SPOSOB_ROZWIAZANIA,STANOWISKO,STATUS,TYP_UMOWY,UZASADNIENIE,ZARZ"
        OnPageIndexChanging="gvRozwiazania_PageIndexChanging" OnSelectedIndexChanged="gvRozwiazania_SelectedIndexChanged" OnSorting="gvRozwiazania_Sorting">
        <Columns>
            <asp:BoundField DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
            <asp:BoundField DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
            <asp:BoundField DataField="TYP_UMOWY" HeaderText="Umowa" SortExpression="TYP_UMOWY" />
            <asp:BoundField DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
            <asp:BoundField DataField="SPOSOB_ROZWIAZANIA" HeaderText="Sposób" SortExpression="SPOSOB_ROZWIAZANIA" />
            <asp:BoundField DataField="DATA_ROZWIAZANIA" HeaderText="Data rozwiązania" SortExpression="DATA_ROZWIAZANIA" DataFormatString="{0:yyyy-MM-dd}" />
            <asp:BoundField DataField="STATUS" HeaderText="Status" SortExpression="STATUS" />
        </Columns>
    </asp:GridView>
</asp:Content>
