/*
 * Saves an employment application held in session state, and checks the entered phone,
 * phone-plus-modem and kilometre limits against the ranges stored for the chosen position.
 * ZapiszAdresPracownikaPrawa drives the save. It opens one connection and transaction, points each
 * batch command at them, then calls the employee, address, rights, order and staż writers in turn,
 * and commits only if every one returns true. ZapiszPracownika copies the session row
 * ZATRUDNIENIE_ROW into cmdZatrudnienieBatch, turns "not set" sentinels into database nulls, and
 * adds recipient and derived-pay XML. Handled failures go to lblError, or to the caller's error
 * string for the limit check, and the method returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GalleLio.KOLKaP.Kadry;
using GalleLio.KOLKaP.Kadry.Forms;
using GardaRia.KOLKaP.Class;
using DevExpress.Utils;
using System.Data.SqlTypes;

namespace GardaRia.KOLKaP
{
    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {
        #region Funkcje pomocnicze
      
        /// <summary>
        /// Sprawdza czy podane w polach wartości limitów mieszczą się w widełkach określonych dla stanowiska limitów
        /// </summary>
        /// <returns></returns>
        private bool LimityWidelki(ref bool telefonMiesciSie, ref bool telefonModemMiesciSie, ref bool kilometryMiesciSie, ref string err)
        {
            // The ranges come from the STANOWISKA_LIMITY_LIST procedure, run on the page-level
            // conn connection and keyed only by the position id of the application in session.
            SqlCommand cmdWidelki = new SqlCommand();
            cmdWidelki.CommandText = "dbo.[STANOWISKA_LIMITY_LIST]";
            cmdWidelki.CommandType = CommandType.StoredProcedure;
            cmdWidelki.Connection = conn;
            cmdWidelki.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
            cmdWidelki.Parameters.Add(new SqlParameter("@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier, 16));
            string strError;
            // The position id is read from the session row, and an empty Guid is sent as a
            // database null.
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                KOLKaP.Class.Zatrudnienie.ZatrudnienieRow zatrudnienieRow = new KOLKaP.Class.Zatrudnienie.ZatrudnienieRow();
                zatrudnienieRow = (KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                if (zatrudnienieRow.ID_STANOWISKA != Guid.Empty) { cmdWidelki.Parameters["@P_ID_STANOWISKA"].Value = zatrudnienieRow.ID_STANOWISKA; }
                else { cmdWidelki.Parameters["@P_ID_STANOWISKA"].Value = DBNull.Value; }
            }
            System.Data.DataTable dtWidelki = new DataTable();
            strError = "";
            // GetTable fills dtWidelki and reports trouble through strError. A failed lookup
            // appends that text to err and returns false, which means the check could not run, not
            // that a limit is out of range.
            if (!DataMod.Data.GetTable(cmdWidelki, dtWidelki, ref strError))
            {
                err += strError;
                return false;
            }
            // Only the first returned row is used. With no rows, every flag stays as the caller
            // set it and the method returns true. Each of the six bounds is checked only when its
            // column is not null, so a missing MIN or MAX leaves that side open.
            if (dtWidelki.Rows.Count > 0)
            {
                //Telefon
                if (dtWidelki.Rows[0]["TELEFON_MIN"] != DBNull.Value)
                {
                    try
                    {
                        // The bound is round-tripped through its string form. The field text is
                        // parsed with Convert.ToDecimal, which follows the current thread culture,
                        // so the field must use that culture's decimal separator.
                        decimal widelkaTelefonMin = Convert.ToDecimal(dtWidelki.Rows[0]["TELEFON_MIN"].ToString());
                        // "&nbsp;" is treated like an empty box, so a field showing only that
                        // entity is skipped rather than parsed.
                        if (tbLimitTelefonNew.Text != "" && tbLimitTelefonNew.Text != "&nbsp;") { if ((Convert.ToDecimal(tbLimitTelefonNew.Text) < widelkaTelefonMin)) { telefonMiesciSie = false; } }
                    }
                    catch (Exception ex)
                    {
                        // Any parse failure, such as letters in the field, lands here.
                        // ex.ToString() puts the full exception with its stack trace into err, and
                        // the method stops without checking the remaining limits.
                        err += "Błąd podczas sprawdzania wartości minimalnej limitów (telefon: " + ex.ToString();
                        return false;
                    }
                }
                if (dtWidelki.Rows[0]["TELEFON_MAX"] != DBNull.Value)
                {
                    try
                    {
                        decimal widelkaTelefonMax = Convert.ToDecimal(dtWidelki.Rows[0]["TELEFON_MAX"].ToString());
                        if (tbLimitTelefonNew.Text != "" && tbLimitTelefonNew.Text != "&nbsp;") { if ((Convert.ToDecimal(tbLimitTelefonNew.Text) > widelkaTelefonMax)) { telefonMiesciSie = false; } }
                    }
                    catch (Exception ex)
                    {
                        err += "Błąd podczas sprawdzania wartości maksymalnej limitów (telefon): " + ex.ToString();
                        return false;
                    }
                }
                //Telefon + modem
                if (dtWidelki.Rows[0]["TELEFON_MODEM_MIN"] != DBNull.Value)
                {
                    try
                    {
                        // Same pattern for the phone-plus-modem field, whose result goes to
                        // telefonModemMiesciSie.
                        decimal widelkaTelefonMin = Convert.ToDecimal(dtWidelki.Rows[0]["TELEFON_MODEM_MIN"].ToString());
                        if (tbLimitTelefonModemNew.Text != "" && tbLimitTelefonModemNew.Text != "&nbsp;") { if ((Convert.ToDecimal(tbLimitTelefonModemNew.Text) < widelkaTelefonMin)) { telefonModemMiesciSie = false; } }
                    }
                    catch (Exception ex)
                    {
                        err += "Błąd podczas sprawdzania wartości minimalnej limitów (telefon + modem): " + ex.ToString();
                        return false;
                    }
                }
                if (dtWidelki.Rows[0]["TELEFON_MODEM_MAX"] != DBNull.Value)
                {
                    try
                    {
                        decimal widelkaTelefonMax = Convert.ToDecimal(dtWidelki.Rows[0]["TELEFON_MODEM_MAX"].ToString());
                        if (tbLimitTelefonModemNew.Text != "" && tbLimitTelefonModemNew.Text != "&nbsp;") { if ((Convert.ToDecimal(tbLimitTelefonModemNew.Text) > widelkaTelefonMax)) { telefonModemMiesciSie = false; } }
                    }
                    catch (Exception ex)
                    {
                        err += "Błąd podczas sprawdzania wartości maksymalnej limitów (telefon + modem): " + ex.ToString();
                        return false;
                    }
                }
                //Kilometry
                if (dtWidelki.Rows[0]["KILOMETRY_MIN"] != DBNull.Value)
                {
                    try
                    {
                        decimal widelkaTelefonMin = Convert.ToDecimal(dtWidelki.Rows[0]["KILOMETRY_MIN"].ToString());
                        // The kilometre field is parsed with Convert.ToInt32, so a fractional
                        // entry such as "12.5" throws and ends in the catch below rather than
                        // being compared. A valid integer is then compared against the decimal
                        // bound.
                        if (tbLimitKilometrowNew.Text != "" && tbLimitKilometrowNew.Text != "&nbsp;") { if ((Convert.ToInt32(tbLimitKilometrowNew.Text) < widelkaTelefonMin)) { kilometryMiesciSie = false; } }
                    }
                    catch (Exception ex)
                    {
                        err += "Błąd podczas sprawdzania wartości minimalnej limitów (kilometry): " + ex.ToString();
                        return false;
                    }
                }
                if (dtWidelki.Rows[0]["KILOMETRY_MAX"] != DBNull.Value)
                {
                    try
                    {
                        decimal widelkaTelefonMax = Convert.ToDecimal(dtWidelki.Rows[0]["KILOMETRY_MAX"].ToString());
                        if (tbLimitKilometrowNew.Text != "" && tbLimitKilometrowNew.Text != "&nbsp;") { if ((Convert.ToInt32(tbLimitKilometrowNew.Text) > widelkaTelefonMax)) { kilometryMiesciSie = false; } }
                    }
                    catch (Exception ex)
                    {
                        err += "Błąd podczas sprawdzania wartości maksymalnej limitów (kilometry): " + ex.ToString();
                        return false;
                    }
                }
            }
            // Reaching here means every available bound was checked, and the three ref flags carry
            // the outcome.
            return true;
        }
            
        /// <summary>
        /// Saves the whole application in one SQL transaction, on a fresh connection built from the
        /// session's CONNECTION_STRING. Each writer runs on a batch command that the lines just
        /// before it bind to Conn and Transakcja, so that binding must stay ahead of its call. The
        /// first writer returning false rolls back everything written so far, so a failed address
        /// or staż save also undoes the employee row.
        /// </summary>
        private bool ZapiszAdresPracownikaPrawa()
        {
            SqlConnection Conn = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            SqlTransaction Transakcja = null;
            
            // Opening the connection and starting the transaction sit outside the try, so a
            // failure here throws out of the method instead of being shown in lblError.
            Conn.Open();
            Transakcja = Conn.BeginTransaction();
            
            try
            {
                cmdZatrudnienieBatch.Connection = Conn;
                cmdZatrudnienieBatch.Transaction = Transakcja;
                if (!ZapiszPracownika())
                {
                    Transakcja.Rollback();
                    Conn.Close();
                    return false;
                }

                // The address command joins the same transaction, so it runs after the employee
                // write and is undone together with it.
                cmdAkZatrudnienieAdresyBatch.Connection = Conn;
                cmdAkZatrudnienieAdresyBatch.Transaction = Transakcja;
                if (!ZapiszAdres())
                {
                    Transakcja.Rollback();
                    Conn.Close();
                    return false;
                }
                // ZapiszPrawa receives the connection and transaction as arguments instead of
                // through a prepared command. A false result rolls back the employee and address
                // writes.
                if (!ZapiszPrawa(Conn, Transakcja))
                {
                    Transakcja.Rollback();
                    Conn.Close();
                    return false;
                }
                cmdAkZatrudnienieZleceniaBatch.Connection = Conn;
                cmdAkZatrudnienieZleceniaBatch.Transaction = Transakcja;
                if (!ZapiszZlecenie())
                {
                    Transakcja.Rollback();
                    Conn.Close();
                    return false;
                }
                cmdAkZatrudnienieStazBatch.Connection = Conn;
                cmdAkZatrudnienieStazBatch.Transaction = Transakcja;
                if (!ZapiszStaz())
                {
                    Transakcja.Rollback();
                    Conn.Close();
                    return false;
                }
                // Commit happens only after all five writers have succeeded.
                Transakcja.Commit();
                Conn.Close();
            }
            catch (System.Exception ex)
            {
                // An exception from any writer is shown with its message only, and the transaction
                // is rolled back before returning false.
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas zapisywania: " + ex.Message);
                Transakcja.Rollback();
                Conn.Close();
                return false;
            }
            // After a first successful insert the action becomes EDYTUJ. The next save then maps
            // to UPDATE in ZapiszPracownika instead of inserting the same application again.
            if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "DODAJ") { Session["ZATRUDNIENIE_AKCJA"] = "EDYTUJ"; }
            return true;
        }

        /// <summary>
        /// Zapisuje zatrudnienie do bazy
        /// </summary>
        /// <returns></returns>
        private bool ZapiszPracownika() 
        {
            // Both the action and the row must be in session. If either is missing, the method
            // shows "Brak parametru AKCJA" and returns false without touching the database. The
            // stage object is required as well, because the recipient check below reads it.
            if (Session["ZATRUDNIENIE_AKCJA"] != null && Session["ZATRUDNIENIE_ROW"] != null)
            {
                // Only values already stored in the session row are written. The page controls
                // read in this method are cbOcenaOd, cblPZ and cblZarz.
                KOLKaP.Class.Zatrudnienie.ZatrudnienieRow zatrudnienieRow = (KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                if (Session["ZATRUDNIENIE_ETAP"] == null)
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Brak informacji o etapie ścieżki");
                    return false;
                }
                KOLKaP.Class.Etap etap = (KOLKaP.Class.Etap)Session["ZATRUDNIENIE_ETAP"];
                // The session action picks the batch operation: DODAJ gives INSERT, EDYTUJ gives
                // UPDATE and USUN gives DELETE. PRZEGLADAJ returns true without writing, so the
                // caller carries on to the address and later writers.
                if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "DODAJ")
                {
                    cmdZatrudnienieBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
                }
                else if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "EDYTUJ")
                {
                    cmdZatrudnienieBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
                }
                else if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "USUN")
                {
                    cmdZatrudnienieBatch.Parameters["@P_OPERACJA"].Value = "DELETE";
                }
                else if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "PRZEGLADAJ")
                {
                    return true;
                }

                try
                {
                    // Text fields like these are passed without a null test. Only the fields below
                    // that have an explicit check are turned into database nulls.
                    cmdZatrudnienieBatch.Parameters["@P_ID_WNIOSKU"].Value = zatrudnienieRow.ID_WNIOSKU;
                    cmdZatrudnienieBatch.Parameters["@P_NAZWA_SKR"].Value = zatrudnienieRow.NAZWA_SKR;
                    cmdZatrudnienieBatch.Parameters["@P_NAZWA_PELNA_1"].Value = zatrudnienieRow.NAZWA_PELNA_1;
                    cmdZatrudnienieBatch.Parameters["@P_NAZWA_PELNA_2"].Value = zatrudnienieRow.NAZWA_PELNA_2;
                    cmdZatrudnienieBatch.Parameters["@P_IMIE"].Value = zatrudnienieRow.IMIE;
                    cmdZatrudnienieBatch.Parameters["@P_NAZWISKO"].Value = zatrudnienieRow.NAZWISKO;
                    cmdZatrudnienieBatch.Parameters["@P_NIP"].Value = zatrudnienieRow.NIP;
                    cmdZatrudnienieBatch.Parameters["@P_REGON"].Value = zatrudnienieRow.REGON;
                    cmdZatrudnienieBatch.Parameters["@P_PESEL"].Value = zatrudnienieRow.PESEL;
                    cmdZatrudnienieBatch.Parameters["@P_LOGIN"].Value = zatrudnienieRow.LOGIN;
                    cmdZatrudnienieBatch.Parameters["@P_EMAIL"].Value = zatrudnienieRow.EMAIL;

                    // Unset values are marked with sentinels and sent as database nulls:
                    // Guid.Empty for ids, DateTime.MinValue for dates, Decimal.MinValue for
                    // amounts and Int32.MinValue for kilometres. Example: a WYNAGRODZENIE of
                    // Decimal.MinValue becomes DBNull, while 0 is sent as 0.
                    if (zatrudnienieRow.DATA_ZATRUDNIENIA > DateTime.MinValue) { cmdZatrudnienieBatch.Parameters["@P_DATA_ZATRUDNIENIA"].Value = zatrudnienieRow.DATA_ZATRUDNIENIA; }
                    else { cmdZatrudnienieBatch.Parameters["@P_DATA_ZATRUDNIENIA"].Value = DBNull.Value; }
                    if (zatrudnienieRow.ID_OKRESU != Guid.Empty) { cmdZatrudnienieBatch.Parameters["@P_ID_OKRESU"].Value = zatrudnienieRow.ID_OKRESU; }
                    else { cmdZatrudnienieBatch.Parameters["@P_ID_OKRESU"].Value = DBNull.Value; }
                    if (zatrudnienieRow.ID_STANOWISKA != Guid.Empty) { cmdZatrudnienieBatch.Parameters["@P_ID_STANOWISKA"].Value = zatrudnienieRow.ID_STANOWISKA; }
                    else { cmdZatrudnienieBatch.Parameters["@P_ID_STANOWISKA"].Value = DBNull.Value; }

                    if (zatrudnienieRow.ID_FIRMY != Guid.Empty) { cmdZatrudnienieBatch.Parameters["@P_ID_FIRMY"].Value = zatrudnienieRow.ID_FIRMY; }
                    else { cmdZatrudnienieBatch.Parameters["@P_ID_FIRMY"].Value = DBNull.Value; }
                    if (zatrudnienieRow.ID_MPZ != Guid.Empty) { cmdZatrudnienieBatch.Parameters["@P_ID_MPZ"].Value = zatrudnienieRow.ID_MPZ; }
                    else { cmdZatrudnienieBatch.Parameters["@P_ID_MPZ"].Value = DBNull.Value; }
                    if (zatrudnienieRow.ID_UMOWY_SLOWNIK != Guid.Empty) { cmdZatrudnienieBatch.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = zatrudnienieRow.ID_UMOWY_SLOWNIK; }
                    else { cmdZatrudnienieBatch.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = DBNull.Value; }
                    // PLEC is nulled when it is null or empty. OBYWATELSTWO below is nulled only
                    // when null, so an empty citizenship string is sent as an empty string.
                    if (zatrudnienieRow.PLEC != null && zatrudnienieRow.PLEC != "") { cmdZatrudnienieBatch.Parameters["@P_PLEC"].Value = zatrudnienieRow.PLEC; }
                    else { cmdZatrudnienieBatch.Parameters["@P_PLEC"].Value = DBNull.Value; }
                    if (zatrudnienieRow.OBYWATELSTWO != null) { cmdZatrudnienieBatch.Parameters["@P_OBYWATELSTWO"].Value = zatrudnienieRow.OBYWATELSTWO; }
                    else { cmdZatrudnienieBatch.Parameters["@P_OBYWATELSTWO"].Value = DBNull.Value; }
                    if (zatrudnienieRow.ID_PRAWA != Guid.Empty) { cmdZatrudnienieBatch.Parameters["@P_ID_PRAWA"].Value = zatrudnienieRow.ID_PRAWA; }
                    else { cmdZatrudnienieBatch.Parameters["@P_ID_PRAWA"].Value = DBNull.Value; }
                    if (zatrudnienieRow.ID_OKRESU_UMOWY != Guid.Empty) { cmdZatrudnienieBatch.Parameters["@P_ID_OKRESU_UMOWY"].Value = zatrudnienieRow.ID_OKRESU_UMOWY; }
                    else { cmdZatrudnienieBatch.Parameters["@P_ID_OKRESU_UMOWY"].Value = DBNull.Value; }
                    if (zatrudnienieRow.ID_DOKUMENTU_VAT != Guid.Empty) { cmdZatrudnienieBatch.Parameters["@P_ID_DOKUMENTU_VAT"].Value = zatrudnienieRow.ID_DOKUMENTU_VAT; }
                    else { cmdZatrudnienieBatch.Parameters["@P_ID_DOKUMENTU_VAT"].Value = DBNull.Value; }
                    cmdZatrudnienieBatch.Parameters["@P_NR_ZASWIADCZENIA_NIP"].Value = zatrudnienieRow.NR_ZASWIADCZENIA_NIP;
                    if (zatrudnienieRow.DATA_ZASWIADCZENIA_NIP > DateTime.MinValue) { cmdZatrudnienieBatch.Parameters["@P_DATA_ZASWIADCZENIA_NIP"].Value = zatrudnienieRow.DATA_ZASWIADCZENIA_NIP; }
                    else { cmdZatrudnienieBatch.Parameters["@P_DATA_ZASWIADCZENIA_NIP"].Value = DBNull.Value; }
                    if (zatrudnienieRow.WYNAGRODZENIE > Decimal.MinValue) { cmdZatrudnienieBatch.Parameters["@P_WYNAGRODZENIE"].Value = zatrudnienieRow.WYNAGRODZENIE; }
                    else { cmdZatrudnienieBatch.Parameters["@P_WYNAGRODZENIE"].Value = DBNull.Value; }
                    if (zatrudnienieRow.ID_URZEDU_SKARBOWEGO != Guid.Empty) { cmdZatrudnienieBatch.Parameters["@P_ID_URZEDU_SKARBOWEGO"].Value = zatrudnienieRow.ID_URZEDU_SKARBOWEGO; }
                    else { cmdZatrudnienieBatch.Parameters["@P_ID_URZEDU_SKARBOWEGO"].Value = DBNull.Value; }
                    cmdZatrudnienieBatch.Parameters["@P_NR_ZASW_DZIAL_GOSP"].Value = zatrudnienieRow.NR_ZASW_DZIAL_GOSP;
                    cmdZatrudnienieBatch.Parameters["@P_WYDAJACY_ZASW_DZIAL_GOSP"].Value = zatrudnienieRow.WYDAJACY_ZASW_DZIAL_GOSP;
                    if (zatrudnienieRow.ID_MIEJSCA_PRZECHOW != Guid.Empty) { cmdZatrudnienieBatch.Parameters["@P_ID_MIEJSCA_PRZECHOW"].Value = zatrudnienieRow.ID_MIEJSCA_PRZECHOW; }
                    else { cmdZatrudnienieBatch.Parameters["@P_ID_MIEJSCA_PRZECHOW"].Value = DBNull.Value; }
                    if (zatrudnienieRow.ID_KTH_ALT != Guid.Empty) { cmdZatrudnienieBatch.Parameters["@P_ID_KTH_ALT"].Value = zatrudnienieRow.ID_KTH_ALT; }
                    else { cmdZatrudnienieBatch.Parameters["@P_ID_KTH_ALT"].Value = DBNull.Value; }
                    if (zatrudnienieRow.ID_PRACOWNIKA != Guid.Empty) { cmdZatrudnienieBatch.Parameters["@P_ID_PRACOWNIKA"].Value = zatrudnienieRow.ID_PRACOWNIKA; }
                    else { cmdZatrudnienieBatch.Parameters["@P_ID_PRACOWNIKA"].Value = DBNull.Value; }

                    if (zatrudnienieRow.DATA_ROZPOCZECIA_DZIALALNOSCI > DateTime.MinValue) { cmdZatrudnienieBatch.Parameters["@P_DATA_ROZPOCZECIA_DZIALALNOSCI"].Value = zatrudnienieRow.DATA_ROZPOCZECIA_DZIALALNOSCI; }
                    else { cmdZatrudnienieBatch.Parameters["@P_DATA_ROZPOCZECIA_DZIALALNOSCI"].Value = DBNull.Value; }
                    if (zatrudnienieRow.DATA_PODPISANIA_UMOWA > DateTime.MinValue) { cmdZatrudnienieBatch.Parameters["@P_DATA_PODPISANIA_UMOWA"].Value = zatrudnienieRow.DATA_PODPISANIA_UMOWA; }
                    else { cmdZatrudnienieBatch.Parameters["@P_DATA_PODPISANIA_UMOWA"].Value = DBNull.Value; }
                    if (zatrudnienieRow.ID_ETATU != Guid.Empty) { cmdZatrudnienieBatch.Parameters["@P_ID_ETATU"].Value = zatrudnienieRow.ID_ETATU; }
                    else { cmdZatrudnienieBatch.Parameters["@P_ID_ETATU"].Value = DBNull.Value; }
                    if (zatrudnienieRow.ID_ROZWIAZANIA != Guid.Empty) { cmdZatrudnienieBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = zatrudnienieRow.ID_ROZWIAZANIA; }
                    else { cmdZatrudnienieBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = DBNull.Value; }
                    cmdZatrudnienieBatch.Parameters["@P_RACHUNEK_BANKOWY"].Value = zatrudnienieRow.RACHUNEK_BANKOWY;
                    cmdZatrudnienieBatch.Parameters["@P_UZASADNIENIE"].Value = zatrudnienieRow.UZASADNIENIE;
                    // ID_KONTRAHENTA is a string. Whitespace-only text becomes a database null;
                    // otherwise the untrimmed text is sent.
                    if (zatrudnienieRow.ID_KONTRAHENTA != null && zatrudnienieRow.ID_KONTRAHENTA.Trim() != "") { cmdZatrudnienieBatch.Parameters["@P_ID_KONTRAHENTA"].Value = zatrudnienieRow.ID_KONTRAHENTA; }
                    else { cmdZatrudnienieBatch.Parameters["@P_ID_KONTRAHENTA"].Value = DBNull.Value; }

                    cmdZatrudnienieBatch.Parameters["@P_OPINIA_ZA"].Value = zatrudnienieRow.OPINIA_ZA;
                    cmdZatrudnienieBatch.Parameters["@P_OPINIA"].Value = zatrudnienieRow.OPINIA;
                    if (zatrudnienieRow.ID_SCHEMATU != Guid.Empty) { cmdZatrudnienieBatch.Parameters["@P_ID_SCHEMATU"].Value = zatrudnienieRow.ID_SCHEMATU; }
                    else { cmdZatrudnienieBatch.Parameters["@P_ID_SCHEMATU"].Value = DBNull.Value; }
                    cmdZatrudnienieBatch.Parameters["@P_ADRES_INNY"].Value = zatrudnienieRow.ADRES_INNY;
                    cmdZatrudnienieBatch.Parameters["@P_ADRES_DO_DORECZEN_INNY"].Value = zatrudnienieRow.ADRES_DO_DORECZEN_INNY;

                    if (zatrudnienieRow.KILOMETRY > Int32.MinValue) { cmdZatrudnienieBatch.Parameters["@P_KILOMETRY"].Value = zatrudnienieRow.KILOMETRY; }
                    else { cmdZatrudnienieBatch.Parameters["@P_KILOMETRY"].Value = DBNull.Value; }
                    if (zatrudnienieRow.TELEFON_MODEM > Decimal.MinValue) { cmdZatrudnienieBatch.Parameters["@P_TELEFON_MODEM"].Value = zatrudnienieRow.TELEFON_MODEM; }
                    else { cmdZatrudnienieBatch.Parameters["@P_TELEFON_MODEM"].Value = DBNull.Value; }
                    if (zatrudnienieRow.TELEFON > Decimal.MinValue) { cmdZatrudnienieBatch.Parameters["@P_TELEFON"].Value = zatrudnienieRow.TELEFON; }
                    else { cmdZatrudnienieBatch.Parameters["@P_TELEFON"].Value = DBNull.Value; }

                    cmdZatrudnienieBatch.Parameters["@P_NIE_ZMIENIAJ_PRAW"].Value = zatrudnienieRow.NIE_ZMIENIAJ_PRAW;

                    // The assessment start date is sent only when three things hold: FAKTURA is
                    // "T", cbOcenaOd is ticked, and a real date is set. Otherwise null is sent,
                    // even if a date is stored in the row.
                    if (zatrudnienieRow.FAKTURA == "T" && cbOcenaOd.Checked && zatrudnienieRow.DATA_OCENY_OD > DateTime.MinValue) { cmdZatrudnienieBatch.Parameters["@P_DATA_OCENY_OD"].Value = zatrudnienieRow.DATA_OCENY_OD; }
                    else { cmdZatrudnienieBatch.Parameters["@P_DATA_OCENY_OD"].Value = DBNull.Value; }

                    // CzyMailePzZa fills the two flags through ref, telling whether the PZ and ZA
                    // recipient lists apply for this stage and row.
                    bool pzWybrane = false;
                    bool zaWybrane = false;
                    CzyMailePzZa(etap, zatrudnienieRow, ref pzWybrane, ref zaWybrane);
                    // && binds tighter than ||. Recipients are therefore built when PZ applies and
                    // something in cblPZ is ticked, or when ZA applies and something in cblZarz is
                    // ticked.
                    if (pzWybrane && cblPZ != null && cblPZ.SelectedItem != null || zaWybrane && cblZarz != null && cblZarz.SelectedItem != null)
                    {
                        String doPZZA = "", xmlAdresaci = "";
                        // The recipients pass through a DataSet named DS holding one table,
                        // ADRESACI, so GetXml yields nested XML. There is one ADRESACI element per
                        // ticked person, each with ID_UZYTKOWNIKA and EMAIL children, all inside a
                        // DS root.
                        System.Data.DataTable AdresaciDataTable = new System.Data.DataTable("ADRESACI");
                        System.Data.DataSet AdresaciDataSet = new System.Data.DataSet("DS");
                        System.Data.DataColumn ID_UZYTKOWNIKA = new System.Data.DataColumn("ID_UZYTKOWNIKA", typeof(Guid));
                        System.Data.DataColumn EMAIL = new System.Data.DataColumn("EMAIL");
                        AdresaciDataTable.Columns.AddRange(new System.Data.DataColumn[] { ID_UZYTKOWNIKA, EMAIL });
                        AdresaciDataSet.Tables.Add(AdresaciDataTable);
                        // When PZ applies and any PZ item is ticked, PZ wins and the ZA selection
                        // is ignored.
                        if (pzWybrane && cblPZ.SelectedItem != null)
                        {
                            doPZZA = "PZ";
                            for (int i = 0; i < cblPZ.Items.Count; i++)
                            {
                                // Items with an empty value are skipped. A value that is not a
                                // Guid makes new Guid throw, and the catch below turns that into a
                                // parameter-assignment error.
                                if (cblPZ.Items[i].Selected && cblPZ.Items[i].Value != null && cblPZ.Items[i].Value != "")
                                {
                                    DataRow drNew = AdresaciDataTable.NewRow();
                                    drNew["ID_UZYTKOWNIKA"] = new Guid(cblPZ.Items[i].Value);
                                    // The item text wraps the e-mail in small tags. Stripping the
                                    // tags and trimming leaves only the address text for the EMAIL
                                    // column.
                                    drNew["EMAIL"] = cblPZ.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                                    AdresaciDataTable.Rows.Add(drNew);
                                }
                            }
                        }
                        else if (cblZarz.SelectedItem != null)
                        {
                            doPZZA = "ZA";
                            for (int i = 0; i < cblZarz.Items.Count; i++)
                            {
                                if (cblZarz.Items[i].Selected && cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "")
                                {
                                    DataRow drNew = AdresaciDataTable.NewRow();
                                    drNew["ID_UZYTKOWNIKA"] = new Guid(cblZarz.Items[i].Value);
                                    drNew["EMAIL"] = cblZarz.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                                    AdresaciDataTable.Rows.Add(drNew);
                                }
                            }
                        }
                        xmlAdresaci = AdresaciDataSet.GetXml();
                        // The PZ or ZA marker tells the procedure which list the recipients came
                        // from. Without one, the save stops with an error before the command runs.
                        if (doPZZA != "") { cmdZatrudnienieBatch.Parameters["@P_DO_PZ_ZA"].Value = doPZZA; }
                        else
                        {
                            lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Nie zidentyfikowano adresata (PZ/ZA).");
                            return false;
                        }
                        // A DataSet with no rows serialises as "<DS />". That result, like an
                        // empty string, is sent as null instead of as an empty recipient list.
                        if (xmlAdresaci != "" && xmlAdresaci != "<DS />") { cmdZatrudnienieBatch.Parameters["@P_ADRESACI_XML"].Value = xmlAdresaci; }
                        else { cmdZatrudnienieBatch.Parameters["@P_ADRESACI_XML"].Value = DBNull.Value; }
                    }
                    else { cmdZatrudnienieBatch.Parameters["@P_ADRESACI_XML"].Value = DBNull.Value; }
                    //Pochodne
                    cmdZatrudnienieBatch.Parameters["@P_POCHODNE_XML"].Value = System.DBNull.Value;
                    if (Session["AK_ZATRUDNIENIE_POCHODNE"] != null)
                    {
                        // Builds a Pochodne root with one Pochodna element per row of the session
                        // table. Each element carries the derived item id, the application id, the
                        // dictionary id and the value, with AppendLine adding line breaks between
                        // elements.
                        System.Text.StringBuilder xmlBuilder = new System.Text.StringBuilder("<Pochodne>");
                        foreach (DsZatrudnienie.AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow poch in (DsZatrudnienie.AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable)Session["AK_ZATRUDNIENIE_POCHODNE"])
                        {
                            xmlBuilder.AppendLine("<Pochodna>");
                            xmlBuilder.AppendLine("<ID_POCHODNEJ>" + poch.ID_POCHODNEJ.ToString() + "</ID_POCHODNEJ>");
                            xmlBuilder.AppendLine("<ID_WNIOSKU>" + poch.ID_WNIOSKU.ToString() + "</ID_WNIOSKU>");
                            xmlBuilder.AppendLine("<ID_POCHODNEJ_SLOWNIK>" + poch.ID_POCHODNEJ_SLOWNIK.ToString() + "</ID_POCHODNEJ_SLOWNIK>");
                            // The value is formatted by ToString in the current culture, and any
                            // comma is swapped for a dot. Under a comma-decimal culture, 12,50
                            // therefore goes into the XML as 12.50.
                            xmlBuilder.AppendLine("<WARTOSC>" + poch.WARTOSC.ToString().Replace(",", ".") + "</WARTOSC>");
                            xmlBuilder.AppendLine("</Pochodna>");
                        }
                        xmlBuilder.AppendLine("</Pochodne>");
                        cmdZatrudnienieBatch.Parameters["@P_POCHODNE_XML"].Value = xmlBuilder.ToString();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while filling parameters, such as a bad Guid or a failed session
                    // cast, stops before execution and shows only the exception message.
                    lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + ex.Message);
                    return false;
                }
                string strError = "";
                // The command runs on whatever connection and transaction the caller bound to it.
                // In ZapiszAdresPracownikaPrawa that is the shared transaction, so a later failing
                // step still undoes this write.
                if (!DataMod.Data.WykonajCommand(cmdZatrudnienieBatch, ref strError))
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError(strError);
                    return false;
                }
                return true;
            }
            else
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Brak parametru AKCJA ");
                return false;
            }
        }

        #endregion
    }
}
