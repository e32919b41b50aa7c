/*
 * Sets up one shared SQL connection, stored-procedure commands for employment, address, rights and
 * contract data, and a typed dataset.
 */
using GalleLio.KOLKaP.Kadry.Forms;
using System;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Summary description for AdmZatrudnienieSzczegoly.
    /// </summary>
    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
	{
		override protected void OnInit(EventArgs e)
		{
			// Runs before base.OnInit, so these commands exist when Init event handlers run.
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
        {
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdZatrudnienieBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdPracownicyAdresyBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdPracownicyAdresy = new System.Data.SqlClient.SqlCommand();
            this.cmdPracownicyBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdPrawaBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdPrawa = new System.Data.SqlClient.SqlCommand();
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty = new System.Data.SqlClient.SqlCommand();
            this.cmdAkCzasyUmow = new System.Data.SqlClient.SqlCommand();
            this.cmdAkOkresyUmow = new System.Data.SqlClient.SqlCommand();
            this.cmdDaneZgloszeniowe = new System.Data.SqlClient.SqlCommand();
            this.cmdKontrachenciDaneDodatkoweBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdAkZatrudnienieZleceniaBatch = new System.Data.SqlClient.SqlCommand();
            this.dsZatrudnienie = new DsZatrudnienie();
            this.cmdAkZatrudnienieStazBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdAkZatrudnienieAdresyBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdAkZatrudnienieAdresy = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=USER01;packet size=4096;user id=USER01;data source=dbserver.example;pers" +
    "ist security info=True;initial catalog=LanriZo_TEST;password=";
            // 
            // cmdZatrudnienieBatch
            // 
            this.cmdZatrudnienieBatch.CommandText = "dbo.[AK_ZATRUDNIENIE_BATCH]";
            this.cmdZatrudnienieBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdZatrudnienieBatch.Connection = this.conn;
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA_SKR", System.Data.SqlDbType.VarChar, 30));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA_PELNA_1", System.Data.SqlDbType.VarChar, 70));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA_PELNA_2", System.Data.SqlDbType.VarChar, 70));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NIP", System.Data.SqlDbType.VarChar, 13));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_REGON", System.Data.SqlDbType.VarChar, 9));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LOGIN", System.Data.SqlDbType.VarChar, 30));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_EMAIL", System.Data.SqlDbType.VarChar, 256));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ZATRUDNIENIA", System.Data.SqlDbType.DateTime, 8));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OKRESU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 12));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ADRESU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PLEC", System.Data.SqlDbType.Char, 1));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OBYWATELSTWO", System.Data.SqlDbType.VarChar, 30));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRAWA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OKRESU_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DOKUMENTU_VAT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_ZASWIADCZENIA_NIP", System.Data.SqlDbType.VarChar, 100));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ZASWIADCZENIA_NIP", System.Data.SqlDbType.DateTime, 8));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WYNAGRODZENIE", System.Data.SqlDbType.Money));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_URZEDU_SKARBOWEGO", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_ZASW_DZIAL_GOSP", System.Data.SqlDbType.VarChar, 100));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WYDAJACY_ZASW_DZIAL_GOSP", System.Data.SqlDbType.VarChar, 254));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPINIA", System.Data.SqlDbType.VarChar, 1000));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MIEJSCA_PRZECHOW", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ROZPOCZECIA_DZIALALNOSCI", System.Data.SqlDbType.DateTime, 8));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_PODPISANIA_UMOWA", System.Data.SqlDbType.DateTime, 8));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ETATU", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_ETATU"));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ROZWIAZANIA", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_ROZWIAZANIA"));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_RACHUNEK_BANKOWY", System.Data.SqlDbType.VarChar, 50));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DO_PZ_ZA", System.Data.SqlDbType.VarChar, 3));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ADRESACI_XML", System.Data.SqlDbType.Xml));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_UZASADNIENIE", System.Data.SqlDbType.NVarChar, -1));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KONTRAHENTA", System.Data.SqlDbType.VarChar, 12));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPINIA_ZA", System.Data.SqlDbType.NVarChar, -1));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SCHEMATU", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_SCHEMATU"));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ADRES_INNY", System.Data.SqlDbType.Char, 1, "ADRES_INNY"));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_TELEFON", System.Data.SqlDbType.Decimal, 9));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_TELEFON_MODEM", System.Data.SqlDbType.Decimal, 9));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KILOMETRY", System.Data.SqlDbType.Int));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ADRES_DO_DORECZEN_INNY", System.Data.SqlDbType.Char, 1, "ADRES_DO_DORECZEN_INNY"));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NIE_ZMIENIAJ_PRAW", System.Data.SqlDbType.Char, 1, "ADRES_DO_DORECZEN_INNY"));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OCENY_OD", System.Data.SqlDbType.DateTime, 8));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_POCHODNE_XML", System.Data.SqlDbType.Xml));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPINIA_AP", System.Data.SqlDbType.NVarChar, -1));
            this.cmdZatrudnienieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPINIA_PZ", System.Data.SqlDbType.NVarChar, -1));
            // 
            // cmdPracownicyAdresyBatch
            // 
            this.cmdPracownicyAdresyBatch.CommandText = "dbo.[PRACOWNICY_ADRESY_BATCH]";
            this.cmdPracownicyAdresyBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdPracownicyAdresyBatch.Connection = this.conn;
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ADRESU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_TYPU_ADRESU_PERSONEL", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KRAJ", System.Data.SqlDbType.VarChar, 50));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WOJEWODZTWO", System.Data.SqlDbType.VarChar, 50));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_POWIAT", System.Data.SqlDbType.VarChar, 50));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_GMINA", System.Data.SqlDbType.VarChar, 50));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ULICA", System.Data.SqlDbType.VarChar, 50));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_DOMU", System.Data.SqlDbType.VarChar, 10));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_LOKALU", System.Data.SqlDbType.VarChar, 10));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIEJSCOWOSC", System.Data.SqlDbType.VarChar, 50));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOD_POCZTOWY", System.Data.SqlDbType.VarChar, 20));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_POCZTA", System.Data.SqlDbType.VarChar, 50));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_SKRYTKA_POCZTOWA", System.Data.SqlDbType.VarChar, 50));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_TELEFONU", System.Data.SqlDbType.VarChar, 50));
            this.cmdPracownicyAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_FAKSU", System.Data.SqlDbType.VarChar, 50));
            // 
            // cmdPracownicyAdresy
            // 
            this.cmdPracownicyAdresy.CommandText = "dbo.[PRACOWNICY_ADRESY_LIST]";
            this.cmdPracownicyAdresy.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdPracownicyAdresy.Connection = this.conn;
            this.cmdPracownicyAdresy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdPracownicyAdresy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicyAdresy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_TYPU_ADRESU_PERSONEL", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicyAdresy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ADRESU", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdPracownicyBatch
            // 
            this.cmdPracownicyBatch.CommandText = "dbo.[PRACOWNICY_BATCH_SYNORIX]";
            this.cmdPracownicyBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdPracownicyBatch.Connection = this.conn;
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_KARTOTEKI", System.Data.SqlDbType.VarChar, 50));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PLEC", System.Data.SqlDbType.VarChar, 1));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE_2", System.Data.SqlDbType.VarChar, 20));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_URODZENIA", System.Data.SqlDbType.DateTime, 8));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE_OJCA", System.Data.SqlDbType.VarChar, 20));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE_MATKI", System.Data.SqlDbType.VarChar, 20));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO_ROD_MATKI", System.Data.SqlDbType.VarChar, 30));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_TYPU_DT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_URZEDU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NUMER_DT", System.Data.SqlDbType.VarChar, 15));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO_POP", System.Data.SqlDbType.VarChar, 30));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO_ROD", System.Data.SqlDbType.VarChar, 30));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANU_CYW", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WWW_LOGIN", System.Data.SqlDbType.VarChar, 30));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WWW_HASLO", System.Data.SqlDbType.VarChar, 30));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WWW_AKTYWNY", System.Data.SqlDbType.VarChar, 1));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OBYWATELSTWO", System.Data.SqlDbType.VarChar, 30));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ROZP_WSP", System.Data.SqlDbType.DateTime, 8));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_TYPU_IDENTYFIKATORA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KONTRAHENTA", System.Data.SqlDbType.VarChar, 100));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA_SKR", System.Data.SqlDbType.VarChar, 30));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA_PELNA_1", System.Data.SqlDbType.VarChar, 70));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NIP", System.Data.SqlDbType.VarChar, 13));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_REGON", System.Data.SqlDbType.VarChar, 9));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSPOLPRACOWNIK", System.Data.SqlDbType.VarChar, 1));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRACOWNIK", System.Data.SqlDbType.VarChar, 1));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_EMAIL", System.Data.SqlDbType.VarChar, 256));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIEJSCE_URODZENIA", System.Data.SqlDbType.VarChar, 40));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZGLOSZENIA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_HASLO_LDAP", System.Data.SqlDbType.VarChar, 100));
            // 
            // cmdPrawaBatch
            // 
            this.cmdPrawaBatch.CommandText = "dbo.[AK_PRAWA_APLIKACJI_BATCH]";
            this.cmdPrawaBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdPrawaBatch.Connection = this.conn;
            this.cmdPrawaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdPrawaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRAWA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPrawaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PROGRAMU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPrawaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DOSTEP", System.Data.SqlDbType.VarChar, 1));
            this.cmdPrawaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
            // 
            // cmdPrawa
            // 
            this.cmdPrawa.CommandText = "dbo.[AK_PRAWA_APLIKACJI_LIST]";
            this.cmdPrawa.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdPrawa.Connection = this.conn;
            this.cmdPrawa.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdPrawa.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRAWA", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdGrupyZaszeregowaniaStanowiskaKwoty
            // 
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.CommandText = "dbo.[GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY]";
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.Connection = this.conn;
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ZATRUDNIENIA", System.Data.SqlDbType.DateTime, 8));
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LICZBA_ZATRUDNONYCH", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Output, false, 6, 2, "", System.Data.DataRowVersion.Current, null));
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LICZBA_PRACOWNIKOW", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Output, false, 6, 2, "", System.Data.DataRowVersion.Current, null));
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ_OGRANICZENIA", System.Data.SqlDbType.UniqueIdentifier, 16, System.Data.ParameterDirection.Output, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            // 
            // cmdAkCzasyUmow
            // 
            this.cmdAkCzasyUmow.CommandText = "dbo.[AK_CZASY_UMOW_LIST]";
            this.cmdAkCzasyUmow.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkCzasyUmow.Connection = this.conn;
            this.cmdAkCzasyUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdAkCzasyUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdAkOkresyUmow
            // 
            this.cmdAkOkresyUmow.CommandText = "dbo.[AK_OKRESY_UMOW_LIST]";
            this.cmdAkOkresyUmow.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkOkresyUmow.Connection = this.conn;
            this.cmdAkOkresyUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdAkOkresyUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OKRESU_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkOkresyUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.Char, 1));
            // 
            // cmdDaneZgloszeniowe
            // 
            this.cmdDaneZgloszeniowe.CommandText = "dbo.[DANE_ZGLOSZENIOWE_ZUS_BATCH]";
            this.cmdDaneZgloszeniowe.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdDaneZgloszeniowe.Connection = this.conn;
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZGLOSZENIA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_NFZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZAWODU_ZUS", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KODU_UBEZP_PODST", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRAWA_RENTY_EMERYT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_NIEPELNOSPRAWNOSCI", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_TYPU_DT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_URZEDU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NUMER_DT", System.Data.SqlDbType.VarChar, 15));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO_POP", System.Data.SqlDbType.VarChar, 30));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO_ROD", System.Data.SqlDbType.VarChar, 30));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_EMERYTALNE", System.Data.SqlDbType.VarChar, 1));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_RENTOWE", System.Data.SqlDbType.VarChar, 1));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_CHOROBOWE", System.Data.SqlDbType.VarChar, 1));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WYPADKOWE", System.Data.SqlDbType.VarChar, 1));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_SPOL", System.Data.SqlDbType.DateTime, 8));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_EMERYTALNE", System.Data.SqlDbType.DateTime, 8));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_RENTOWE", System.Data.SqlDbType.DateTime, 8));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_CHOROBOWE", System.Data.SqlDbType.DateTime, 8));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ZDROWOTNE", System.Data.SqlDbType.DateTime, 8));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD_NSP", System.Data.SqlDbType.DateTime, 8));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO_NSP", System.Data.SqlDbType.DateTime, 8));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DECYZJI_RE", System.Data.SqlDbType.DateTime, 8));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD_RE", System.Data.SqlDbType.DateTime, 8));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO_RE", System.Data.SqlDbType.DateTime, 8));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NUMER_RE", System.Data.SqlDbType.VarChar, 100));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OBYWATELSTWO", System.Data.SqlDbType.VarChar, 30));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KARTA_STALEGO", System.Data.SqlDbType.VarChar, 1));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KARTA_CZASOWEGO", System.Data.SqlDbType.VarChar, 1));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_TYPU_IDENTYFIKATORA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_TYPU_IDENTYFIKATORA_US", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_IDENT_OSOBY_ZAGR", System.Data.SqlDbType.VarChar, 50));
            this.cmdDaneZgloszeniowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_RODZAJ_IDENT_OSOBY_ZAGR", System.Data.SqlDbType.VarChar, 255));
            // 
            // cmdKontrachenciDaneDodatkoweBatch
            // 
            this.cmdKontrachenciDaneDodatkoweBatch.CommandText = "dbo.[KONTRAHENCI_DANE_DODATKOWE_BATCH]";
            this.cmdKontrachenciDaneDodatkoweBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdKontrachenciDaneDodatkoweBatch.Connection = this.conn;
            this.cmdKontrachenciDaneDodatkoweBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdKontrachenciDaneDodatkoweBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DANYCH", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdKontrachenciDaneDodatkoweBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdKontrachenciDaneDodatkoweBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_ZASW_DZIAL_GOSP", System.Data.SqlDbType.VarChar, 100));
            this.cmdKontrachenciDaneDodatkoweBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WYDAJACY_ZASW_DZIAL_GOSP", System.Data.SqlDbType.VarChar, 254));
            this.cmdKontrachenciDaneDodatkoweBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DOKUMENTU_VAT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdKontrachenciDaneDodatkoweBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_ZASWIADCZENIA_NIP", System.Data.SqlDbType.VarChar, 100));
            this.cmdKontrachenciDaneDodatkoweBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ZASWIADCZENIA_NIP", System.Data.SqlDbType.DateTime, 8));
            this.cmdKontrachenciDaneDodatkoweBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
            this.cmdKontrachenciDaneDodatkoweBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ROZPOCZECIA_DZIALALNOSCI", System.Data.SqlDbType.DateTime, 8));
            // 
            // cmdAkZatrudnienieZleceniaBatch
            // 
            this.cmdAkZatrudnienieZleceniaBatch.CommandText = "dbo.[AK_ZATRUDNIENIE_ZLECENIA_BATCH]";
            this.cmdAkZatrudnienieZleceniaBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkZatrudnienieZleceniaBatch.Connection = this.conn;
            this.cmdAkZatrudnienieZleceniaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdAkZatrudnienieZleceniaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZatrudnienieZleceniaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZAKRES_PRAC", System.Data.SqlDbType.VarChar, -1));
            this.cmdAkZatrudnienieZleceniaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_INNE_POSTANOWIENIA", System.Data.SqlDbType.VarChar, 3000));
            this.cmdAkZatrudnienieZleceniaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.Char, 6));
            this.cmdAkZatrudnienieZleceniaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            this.cmdAkZatrudnienieZleceniaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));
            this.cmdAkZatrudnienieZleceniaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY_POPRZEDNIEJ", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZatrudnienieZleceniaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KWOTA_WYDRUK", System.Data.SqlDbType.NText));
            // 
            // dsZatrudnienie
            // 
            this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
            this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // cmdAkZatrudnienieStazBatch
            // 
            this.cmdAkZatrudnienieStazBatch.CommandText = "dbo.[AK_ZATRUDNIENIE_STAZ_BATCH]";
            this.cmdAkZatrudnienieStazBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkZatrudnienieStazBatch.Connection = this.conn;
            this.cmdAkZatrudnienieStazBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdAkZatrudnienieStazBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZatrudnienieStazBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.Char, 6));
            this.cmdAkZatrudnienieStazBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            this.cmdAkZatrudnienieStazBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));
            this.cmdAkZatrudnienieStazBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPIEKUNA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZatrudnienieStazBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_SKIEROWANIA", System.Data.SqlDbType.VarChar, 50));
            // 
            // cmdAkZatrudnienieAdresyBatch
            // 
            this.cmdAkZatrudnienieAdresyBatch.CommandText = "dbo.[AK_ZATRUDNIENIE_ADRESY_BATCH]";
            this.cmdAkZatrudnienieAdresyBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkZatrudnienieAdresyBatch.Connection = this.conn;
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ADRESU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_TYPU_ADRESU_PERSONEL", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KRAJ", System.Data.SqlDbType.VarChar, 50));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WOJEWODZTWO", System.Data.SqlDbType.VarChar, 50));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_POWIAT", System.Data.SqlDbType.VarChar, 50));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_GMINA", System.Data.SqlDbType.VarChar, 50));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ULICA", System.Data.SqlDbType.VarChar, 50));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_DOMU", System.Data.SqlDbType.VarChar, 10));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_LOKALU", System.Data.SqlDbType.VarChar, 10));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIEJSCOWOSC", System.Data.SqlDbType.VarChar, 50));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOD_POCZTOWY", System.Data.SqlDbType.VarChar, 20));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_POCZTA", System.Data.SqlDbType.VarChar, 50));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_SKRYTKA_POCZTOWA", System.Data.SqlDbType.VarChar, 50));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_TELEFONU", System.Data.SqlDbType.VarChar, 50));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_FAKSU", System.Data.SqlDbType.VarChar, 50));
            this.cmdAkZatrudnienieAdresyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdAkZatrudnienieAdresy
            // 
            this.cmdAkZatrudnienieAdresy.CommandText = "dbo.[AK_ZATRUDNIENIE_ADRESY_LIST]";
            this.cmdAkZatrudnienieAdresy.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkZatrudnienieAdresy.Connection = this.conn;
            this.cmdAkZatrudnienieAdresy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdAkZatrudnienieAdresy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();

        }
	}
}
