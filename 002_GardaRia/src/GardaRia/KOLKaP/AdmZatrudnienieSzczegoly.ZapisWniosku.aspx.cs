/*
 * Saves parts of an employment application held in session state to the database, and copies the
 * same application onto a SYNORIX employee object. Each save method reads the action in
 * Session["ZATRUDNIENIE_AKCJA"] (DODAJ, EDYTUJ, USUN or PRZEGLADAJ) and the data stored in
 * session. It maps the action to an INSERT or UPDATE operation parameter, fills the remaining
 * parameters and runs the command through DataMod.Data.WykonajCommand. The save methods report a
 * failure by writing a formatted message to lblError and returning false, so a caller can stop the
 * sequence at the first failing step. ZapiszPrawa builds its own commands on a connection and
 * transaction passed in by the caller. PrzepiszDoPracownika writes nothing to the database: it
 * resolves each chosen address through a SYNORIX city and post-office lookup and fills a Pracownik
 * with addresses and personal data.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using System.Resources;
using System.Collections;
using DevExpress.Web;
using DevExpress.Web.Data;
using GardaRia.KOLKaP.Class;
using Xml = SYNORIX.Klient.WebService.ObiektyXml;

namespace GardaRia.KOLKaP
{
    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {
        // Zapis do bazy danych informacji o zleceniu
        private bool ZapiszZlecenie()
        {
            // Both the action and the application row must be in session. If either is missing,
            // the method fails with a message instead of saving, so an expired or unfilled session
            // stops the save sequence.
            if (Session["ZATRUDNIENIE_AKCJA"] != null && Session["ZATRUDNIENIE_ROW"] != null)
            {
                // The session entry must hold a Zatrudnienie.ZatrudnienieRow. Any other object
                // makes this explicit cast throw InvalidCastException.
                Zatrudnienie.ZatrudnienieRow row = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                // A record is written only when ZLECENIE or DZIELO equals "T" and the action is
                // not USUN. For example, ZLECENIE "N", DZIELO "T" and action EDYTUJ run an UPDATE.
                // For any other combination nothing is sent, and the method still returns true at
                // the end, so the caller moves on.
                if ((row.ZLECENIE == "T" || row.DZIELO == "T") && (Session["ZATRUDNIENIE_AKCJA"].ToString() != "USUN"))
                {
                    // Ustawiamy operację
                    if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "DODAJ")
                    {
                        // DODAJ is sent to the procedure as INSERT.
                        cmdAkZatrudnienieZleceniaBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
                    }
                    else if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "EDYTUJ")
                    {
                        // EDYTUJ is sent to the procedure as UPDATE.
                        cmdAkZatrudnienieZleceniaBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
                    }
                    else if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "USUN")
                    {
                        cmdAkZatrudnienieZleceniaBatch.Parameters["@P_OPERACJA"].Value = "DELETE";
                    }
                    else if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "PRZEGLADAJ")
                    {
                        // PRZEGLADAJ is view-only, so the method reports success without executing
                        // anything.
                        return true;
                    }

                    // Dodajemy parametry
                    try
                    {
                        // Parameter values are set inside the try, so an exception from reading a
                        // row property or from a parameter name lookup becomes an error message
                        // instead of escaping the page.
                        cmdAkZatrudnienieZleceniaBatch.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;
                        cmdAkZatrudnienieZleceniaBatch.Parameters["@P_ZAKRES_PRAC"].Value = row.ZAKRES_PRAC;
                        cmdAkZatrudnienieZleceniaBatch.Parameters["@P_INNE_POSTANOWIENIA"].Value = row.INNE_POSTANOWIENIA;
                        cmdAkZatrudnienieZleceniaBatch.Parameters["@P_KWOTA_WYDRUK"].Value = row.KWOTA_WYDRUK;
                        // DateTime.MinValue stands for "no date" in the row and is sent to the
                        // procedure as SQL NULL. Any other value is passed through unchanged.
                        if (row.DATA_OD != DateTime.MinValue)
                        {
                            cmdAkZatrudnienieZleceniaBatch.Parameters["@P_DATA_OD"].Value = row.DATA_OD;
                        }
                        else
                        {
                            cmdAkZatrudnienieZleceniaBatch.Parameters["@P_DATA_OD"].Value = DBNull.Value;
                        }
                        // The end date follows the same rule: an unset DATA_DO, stored as
                        // DateTime.MinValue, goes to the procedure as NULL.
                        if (row.DATA_DO != DateTime.MinValue)
                        {
                            cmdAkZatrudnienieZleceniaBatch.Parameters["@P_DATA_DO"].Value = row.DATA_DO;
                        }
                        else
                        {
                            cmdAkZatrudnienieZleceniaBatch.Parameters["@P_DATA_DO"].Value = DBNull.Value;
                        }
                        // Guid.Empty means that no previous agreement id is set, so the procedure
                        // receives NULL in its place.
                        if (row.ID_UMOWY_POPRZEDNIEJ != Guid.Empty)
                        {
                            cmdAkZatrudnienieZleceniaBatch.Parameters["@P_ID_UMOWY_POPRZEDNIEJ"].Value = row.ID_UMOWY_POPRZEDNIEJ;
                        }
                        else
                        {
                            cmdAkZatrudnienieZleceniaBatch.Parameters["@P_ID_UMOWY_POPRZEDNIEJ"].Value = DBNull.Value;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message names the procedure, so the user can tell which save step
                        // failed.
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów(AK_ZATRUDNIENIE_ZLECENIA)): " + ex.Message);
                        return false;
                    }

                    // Wykonujemy polecenie
                    string err = "";
                    // WykonajCommand returns false on failure and puts its message into err, which
                    // is then shown with the procedure name.
                    if (!DataMod.Data.WykonajCommand(cmdAkZatrudnienieZleceniaBatch, ref err))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wykonywania procedury(AK_ZATRUDNIENIE_ZLECENIA_B): " + err);
                        return false;
                    }
                }
                // This is reached after a successful execution and also when the application type
                // needs no record, so the caller treats both cases as success.
                return true;
            }
            else
            {
                // This branch is reached when the action or the row is missing from session.
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru AKCJA (AK_ZATRUDNIENIE_ZLECENIA)");
                return false;
            }
        }

        // Zapis do bazy danych informacji o stażu
        private bool ZapiszStaz()
        {
            if (Session["ZATRUDNIENIE_AKCJA"] != null && Session["ZATRUDNIENIE_ROW"] != null)
            {
                Zatrudnienie.ZatrudnienieRow row = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                // The traineeship record is written only when STAZ equals "T" and the action is
                // not USUN. Otherwise the method returns true without touching the database.
                if (row.STAZ == "T" && (Session["ZATRUDNIENIE_AKCJA"].ToString() != "USUN"))
                {
                    // Ustawiamy operację
                    if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "DODAJ")
                    {
                        // DODAJ becomes INSERT, as in ZapiszZlecenie.
                        cmdAkZatrudnienieStazBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
                    }
                    else if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "EDYTUJ")
                    {
                        cmdAkZatrudnienieStazBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
                    }
                    else if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "USUN")
                    {
                        cmdAkZatrudnienieStazBatch.Parameters["@P_OPERACJA"].Value = "DELETE";
                    }
                    else if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "PRZEGLADAJ")
                    {
                        // Viewing makes no change and counts as success.
                        return true;
                    }

                    // Dodajemy parametry
                    try
                    {
                        // Any exception while reading the row or looking up a parameter is caught
                        // below and reported as an error message.
                        cmdAkZatrudnienieStazBatch.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;
                        cmdAkZatrudnienieStazBatch.Parameters["@P_NR_SKIEROWANIA"].Value = row.NR_SKIEROWANIA;
                        // An unset start date (DateTime.MinValue) is sent as NULL.
                        if (row.DATA_OD != DateTime.MinValue)
                        {
                            cmdAkZatrudnienieStazBatch.Parameters["@P_DATA_OD"].Value = row.DATA_OD;
                        }
                        else
                        {
                            cmdAkZatrudnienieStazBatch.Parameters["@P_DATA_OD"].Value = DBNull.Value;
                        }
                        // An unset end date (DateTime.MinValue) is sent as NULL in the same way.
                        if (row.DATA_DO != DateTime.MinValue)
                        {
                            cmdAkZatrudnienieStazBatch.Parameters["@P_DATA_DO"].Value = row.DATA_DO;
                        }
                        else
                        {
                            cmdAkZatrudnienieStazBatch.Parameters["@P_DATA_DO"].Value = DBNull.Value;
                        }
                        // A supervisor id of Guid.Empty means that none was chosen, and the
                        // procedure receives NULL.
                        if (row.ID_OPIEKUNA != Guid.Empty)
                        {
                            cmdAkZatrudnienieStazBatch.Parameters["@P_ID_OPIEKUNA"].Value = row.ID_OPIEKUNA;
                        }
                        else
                        {
                            cmdAkZatrudnienieStazBatch.Parameters["@P_ID_OPIEKUNA"].Value = DBNull.Value;
                        }
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów(AK_ZATRUDNIENIE_STAZ)): " + ex.Message);
                        return false;
                    }

                    // Wykonujemy polecenie
                    string err = "";
                    // On failure, err holds the message from WykonajCommand, and the method stops
                    // with false.
                    if (!DataMod.Data.WykonajCommand(cmdAkZatrudnienieStazBatch, ref err))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wykonywania procedury(AK_ZATRUDNIENIE_STAZ_B): " + err);
                        return false;
                    }
                }
                // Success covers both a completed save and an application that is not marked STAZ.
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru AKCJA (AK_ZATRUDNIENIE_STAZ)");
                return false;
            }
        }

        // Zapis do bazy danych informacji o adresach
        private bool ZapiszAdres()
        {
            // Addresses are not gated on any application flag: whenever the address table is in
            // session, every row in it is sent.
            if (Session["ZATRUDNIENIE_AKCJA"] != null && Session["ZATRUDNIENIE_ADRESY_ROW"] != null)
            {
                // Przypisujemy parametry obiektu
                Zatrudnienie.Adresy table = (Zatrudnienie.Adresy)Session["ZATRUDNIENIE_ADRESY_ROW"];

                // Ustawiamy operację
                if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "DODAJ")
                {
                    // The same operation value applies to every address row in the loop below.
                    cmdAkZatrudnienieAdresyBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
                }
                else if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "EDYTUJ")
                {
                    cmdAkZatrudnienieAdresyBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
                }
                else if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "USUN" || Session["ZATRUDNIENIE_AKCJA"].ToString() == "PRZEGLADAJ")
                {
                    return true;
                }

                // The loop makes one procedure call per address row and reuses the same command,
                // overwriting every parameter on each pass. An empty table makes no call and
                // returns true. If row k fails, rows 0 to k-1 have already been executed when
                // false is returned.
                for (int i = 0; i < table.Count; i++)
                {
                    Zatrudnienie.AdresyRow adres = table[i];

                    // Dodajemy parametry
                    try
                    {
                        // Text fields are passed exactly as they are stored in the address row.
                        cmdAkZatrudnienieAdresyBatch.Parameters["@P_KRAJ"].Value = adres.KRAJ;
                        cmdAkZatrudnienieAdresyBatch.Parameters["@P_WOJEWODZTWO"].Value = adres.WOJEWODZTWO;
                        cmdAkZatrudnienieAdresyBatch.Parameters["@P_POWIAT"].Value = adres.POWIAT;
                        cmdAkZatrudnienieAdresyBatch.Parameters["@P_GMINA"].Value = adres.GMINA;
                        cmdAkZatrudnienieAdresyBatch.Parameters["@P_ULICA"].Value = adres.ULICA;
                        cmdAkZatrudnienieAdresyBatch.Parameters["@P_NR_DOMU"].Value = adres.NR_DOMU;
                        cmdAkZatrudnienieAdresyBatch.Parameters["@P_NR_LOKALU"].Value = adres.NR_LOKALU;
                        cmdAkZatrudnienieAdresyBatch.Parameters["@P_MIEJSCOWOSC"].Value = adres.MIEJSCOWOSC;
                        cmdAkZatrudnienieAdresyBatch.Parameters["@P_KOD_POCZTOWY"].Value = adres.KOD_POCZTOWY;
                        cmdAkZatrudnienieAdresyBatch.Parameters["@P_POCZTA"].Value = adres.POCZTA;
                        cmdAkZatrudnienieAdresyBatch.Parameters["@P_SKRYTKA_POCZTOWA"].Value = adres.SKRYTKA_POCZTOWA;
                        cmdAkZatrudnienieAdresyBatch.Parameters["@P_NR_TELEFONU"].Value = adres.NR_TELEFONU;
                        cmdAkZatrudnienieAdresyBatch.Parameters["@P_NR_FAKSU"].Value = adres.NR_FAKSU;
                        // The application id is taken from each address row, not from the
                        // application row, and Guid.Empty is sent as NULL.
                        if (adres.ID_WNIOSKU != Guid.Empty)
                        {
                            cmdAkZatrudnienieAdresyBatch.Parameters["@P_ID_WNIOSKU"].Value = adres.ID_WNIOSKU;
                        }
                        else
                        {
                            cmdAkZatrudnienieAdresyBatch.Parameters["@P_ID_WNIOSKU"].Value = DBNull.Value;
                        }
                        // An address without an id (Guid.Empty) is sent with a NULL ID_ADRESU.
                        if (adres.ID_ADRESU != Guid.Empty)
                        {
                            cmdAkZatrudnienieAdresyBatch.Parameters["@P_ID_ADRESU"].Value = adres.ID_ADRESU;
                        }
                        else
                        {
                            cmdAkZatrudnienieAdresyBatch.Parameters["@P_ID_ADRESU"].Value = DBNull.Value;
                        }
                        // The personnel address type follows the same rule: Guid.Empty becomes
                        // NULL.
                        if (adres.ID_TYPU_ADRESU_PERSONEL != Guid.Empty)
                        {
                            cmdAkZatrudnienieAdresyBatch.Parameters["@P_ID_TYPU_ADRESU_PERSONEL"].Value = adres.ID_TYPU_ADRESU_PERSONEL;
                        }
                        else
                        {
                            cmdAkZatrudnienieAdresyBatch.Parameters["@P_ID_TYPU_ADRESU_PERSONEL"].Value = DBNull.Value;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure to assign parameters for one row aborts the loop, so the
                        // remaining rows are not sent.
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów do cmdAkZatrudnienieAdresyBatch: " + ex.Message);
                        return false;
                    }

                    // Wykonujemy polecenie
                    string err = "";
                    if (!DataMod.Data.WykonajCommand(cmdAkZatrudnienieAdresyBatch, ref err))
                    {
                        // Unlike the other save methods, the database message is shown without a
                        // prefix naming the procedure.
                        lblError.Text = Wspolne.FormatJQueryError(err);
                        return false;
                    }
                }
                // All rows were executed without error.
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru AKCJA ");
                return false;
            }
        }

        // Zapisanie praw
        private bool ZapiszPrawa(SqlConnection tconn, SqlTransaction transakcja)
        {
            // Without an action, the method cannot tell whether rights should be saved, so it
            // fails.
            if (Session["ZATRUDNIENIE_AKCJA"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru AKCJA podczas zapisu praw");
                return false;
            }
            else
            {
                // Deleting or viewing an application never writes rights and counts as success.
                if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "USUN" || Session["ZATRUDNIENIE_AKCJA"].ToString() == "PRZEGLADAJ")
                {
                    return true;
                }
                else
                {
                    // The application row supplies the application id and the target ids for both
                    // rights procedures, so it is required before either one runs.
                    if (Session["ZATRUDNIENIE_ROW"] == null)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Brak parametru ZATRUDNIENIE_ROW podczas zapisu praw");
                        return false;
                    }
                    // This row is the same session object that ZapiszZlecenie and ZapiszStaz read.
                    Zatrudnienie.ZatrudnienieRow zatrRow = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                    // Zapis do bazy danych zmian w stanowisku aplikacji
                    if (Session["ZATRUDNIENIE_APLIKACJE_PRAWA"] != null)
                    {
                        // Building the XML, assigning parameters and executing are all inside the
                        // try, so any exception becomes a false result with a message.
                        try
                        {
                            // Stworzenie polecenia do zapisu zmian w prawach aplikacji w bazie danych
                            SqlCommand cmd = new SqlCommand();
                            // This command is created here rather than prepared in advance. It is
                            // bound to the caller's connection and transaction, so the write
                            // belongs to that transaction, and committing or rolling back is left
                            // to the caller.
                            cmd.CommandText = "dbo.AK_ZATRUDNIENIE_APLIKACJE_BATCH";
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.Add("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier);
                            // The list of applications is sent as one XML string in a Text
                            // parameter instead of one call per application.
                            cmd.Parameters.Add("@P_APLIKACJE_XML", SqlDbType.Text);
                            cmd.Parameters.Add("@P_ID_STANOWISKA_APLIKACJI", SqlDbType.UniqueIdentifier);
                            cmd.Connection = tconn;
                            cmd.Transaction = transakcja;

                            // Przygotowanie tabeli z zmienionymi prawami
                            ArrayList table = (ArrayList)Session["ZATRUDNIENIE_APLIKACJE_PRAWA"];
                            // The dataset name "DS", the table name "APLIKACJE" and the column
                            // "ID_APLIKACJI" become the element names in GetXml. A result looks
                            // like <DS><APLIKACJE><ID_APLIKACJI>…</ID_APLIKACJI></APLIKACJE></DS>,
                            // so renaming any of them changes what the procedure receives.
                            DataSet ds = new DataSet("DS");
                            DataTable aplikacje = new DataTable("APLIKACJE");
                            aplikacje.Columns.Add("ID_APLIKACJI", typeof(Guid));
                            ds.Tables.Add(aplikacje);

                            // Only rows with PRAWO_NOWE set go into the XML. For example, a list
                            // of 5 rows with 2 marked new produces 2 APLIKACJE elements. If none
                            // are marked new, the XML holds no APLIKACJE elements, and the
                            // procedure is still called.
                            for (int i = 0; i < table.Count; i++)
                            {
                                // The session list must hold ZmianaPraw.AplikacjePrawaRow objects.
                                // Any other item makes the cast throw, and the catch below turns
                                // that into an error message.
                                ZmianaPraw.AplikacjePrawaRow row = (ZmianaPraw.AplikacjePrawaRow)table[i];
                                // Dodajemy nowe prawa do aplikacji tzn. te, które będą nam potrzebne na nowym stanowisku
                                if (row.PRAWO_NOWE)
                                {
                                    DataRow dr = aplikacje.NewRow();
                                    dr["ID_APLIKACJI"] = row.ID_APLIKACJI;
                                    aplikacje.Rows.Add(dr);
                                }
                            }

                            // Oznaczenia naniesione do stanowiska aplikacji
                            cmd.Parameters["@P_ID_WNIOSKU"].Value = zatrRow.ID_WNIOSKU;
                            // The application-side target id comes from the application row, not
                            // from the list.
                            cmd.Parameters["@P_ID_STANOWISKA_APLIKACJI"].Value = zatrRow.ID_STANOWISKA_APLIKACJI;
                            cmd.Parameters["@P_APLIKACJE_XML"].Value = ds.GetXml();

                            // Wykonujemy polecenie w bazie
                            string err = "";
                            // The return value is ignored here: success is judged by err staying
                            // an empty string.
                            DataMod.Data.WykonajCommand(cmd, ref err);
                            if (err != "")
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw do aplikacji do bazy: " + err);
                                return false;
                            }
                        }
                        catch (Exception ex)
                        {
                            // This also covers cast failures and XML building, not just database
                            // errors.
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw do aplikacji: " + ex.Message);
                            return false;
                        }
                    }

                    // Zapis do bazy danych zmian w jednostkach  (MPZ)
                    if (Session["ZATRUDNIENIE_MPZ_PRAWA"] != null)
                    {
                        // The unit rights follow the same pattern as the application rights, with
                        // their own procedure and XML parameter.
                        try
                        {
                            // Stworzenie polecenia do zapisu zmian w prawach jednostek w bazie danych
                            SqlCommand cmd = new SqlCommand();
                            // This command also runs on the caller's connection and transaction,
                            // after the application-rights command when both lists exist.
                            cmd.CommandText = "dbo.AK_ZATRUDNIENIE_MPZ_BATCH";
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.Add("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier);
                            cmd.Parameters.Add("@P_MPZ_XML", SqlDbType.Text);
                            cmd.Parameters.Add("@P_ID_MPZ_PRAW", SqlDbType.UniqueIdentifier);
                            cmd.Connection = tconn;
                            cmd.Transaction = transakcja;

                            // Przygotowanie tabeli z zmienionymi jednostkami
                            ArrayList table = (ArrayList)Session["ZATRUDNIENIE_MPZ_PRAWA"];
                            // The GetXml output here has the form
                            // <DS><MPZ><ID_MPZ>…</ID_MPZ><KOD_MPZ>…</KOD_MPZ></MPZ></DS>, so the
                            // names used here must match what the procedure reads.
                            DataSet ds = new DataSet("DS");
                            DataTable jednostki = new DataTable("MPZ");
                            jednostki.Columns.Add("ID_MPZ", typeof(Guid));
                            jednostki.Columns.Add("KOD_MPZ", typeof(string));
                            ds.Tables.Add(jednostki);

                            // Only units marked PRAWO_NOWE are sent, each with both its id and its
                            // code.
                            for (int i = 0; i < table.Count; i++)
                            {
                                // The session list must hold ZmianaPraw.JednostkiPrawaRow objects.
                                // A different type throws and is reported by the catch below.
                                ZmianaPraw.JednostkiPrawaRow row = (ZmianaPraw.JednostkiPrawaRow)table[i];
                                // Dodajemy nowe prawa do jednostki tzn. te, które będą nam potrzebne na nowym stanowisku
                                if (row.PRAWO_NOWE)
                                {
                                    DataRow dr = jednostki.NewRow();
                                    dr["ID_MPZ"] = row.ID_MPZ;
                                    dr["KOD_MPZ"] = row.KOD_MPZ;
                                    jednostki.Rows.Add(dr);
                                }
                            }

                            // Oznaczenia naniesione do prawa jednostki (z MPZ)
                            cmd.Parameters["@P_ID_WNIOSKU"].Value = zatrRow.ID_WNIOSKU;
                            cmd.Parameters["@P_MPZ_XML"].Value = ds.GetXml();
                            // The unit-rights target id comes from the application row.
                            cmd.Parameters["@P_ID_MPZ_PRAW"].Value = zatrRow.ID_MPZ_PRAW;

                            // Wykonujemy polecenie w bazie
                            string err = "";
                            // As above, failure is detected by a non-empty err, not by the return
                            // value.
                            DataMod.Data.WykonajCommand(cmd, ref err);
                            if (err != "")
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw do jednostek do bazy: " + err);
                                return false;
                            }
                        }
                        catch (Exception ex)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw do jednostek: " + ex.Message);
                            return false;
                        }
                    }
                    // A missing list is skipped, not treated as an error, so this is reached when
                    // neither, one or both lists were saved.
                    return true;
                }
            }
        }

        // Przepisywanie do obiektu pracownika z SYNORIX na podstawie wniosku i adresów
        private bool PrzepiszDoPracownika(ref Xml.Prac.Pracownik prac, ref string err)
        {
            // Pobieramy ID firmy
            string synorix_id_firmy = "";
            // If the SYNORIX_ID_FIRMY option cannot be read, err keeps the message from
            // OdczytajOpcje, and the caller must show it. lblError is not set here.
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref synorix_id_firmy))
            {
                return false;
            }

            // Przepisujemy dane na podstawie wniosku
            Zatrudnienie.ZatrudnienieRow zatrRow = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

            // Przepisujemy adres
            Zatrudnienie.Adresy zatrTable = (Zatrudnienie.Adresy)Session["ZATRUDNIENIE_ADRESY_ROW"];
            // Each address row is tested against the application's flags, and only the matching
            // ones are copied. Both ZATRUDNIENIE_ROW and ZATRUDNIENIE_ADRESY_ROW must already be
            // in session, because this method reads them without a null check.
            for (int i = 0; i < zatrTable.Count; i++)
            {
                // Przepisujemy adresy
                Xml.Adresy.Adres adres = new Xml.Adresy.Adres();
                Zatrudnienie.AdresyRow adreS = zatrTable[i];
                // && binds tighter than ||, which gives three cases. First, FAKTURA "T" with
                // MENADZERSKA not "T", or MENADZERSKA_DZIALALNOSC "T", selects the
                // AdresDrukowanyNaFakturzeGuid row. Second, FAKTURA "N" with
                // MENADZERSKA_DZIALALNOSC "N", or MENADZERSKA "T", selects the
                // AdresZamieszkaniaGuid row. Third, ADRES_INNY "T" also selects the
                // AdresZamieszkaniaGuid row. For example, FAKTURA "T", MENADZERSKA "N",
                // MENADZERSKA_DZIALALNOSC "N" and ADRES_INNY "N" keep only the first kind of row.
                if (((zatrRow.FAKTURA == "T" && zatrRow.MENADZERSKA != "T") || zatrRow.MENADZERSKA_DZIALALNOSC == "T") && adreS.ID_TYPU_ADRESU_PERSONEL == Zatrudnienie.Adresy.AdresDrukowanyNaFakturzeGuid
                    || ((zatrRow.FAKTURA == "N" && zatrRow.MENADZERSKA_DZIALALNOSC == "N" || zatrRow.MENADZERSKA == "T") && adreS.ID_TYPU_ADRESU_PERSONEL == Zatrudnienie.Adresy.AdresZamieszkaniaGuid)
                    || (zatrRow.ADRES_INNY == "T" && adreS.ID_TYPU_ADRESU_PERSONEL == Zatrudnienie.Adresy.AdresZamieszkaniaGuid))
                {
                    // Identyfikacja adresu
                    Xml.MiastaWyszukaj.Miasta miasta = null;
                    // The lookup uses the postcode, town and WOJEWODZTWO of the address. On
                    // failure, err gets a prefix, and an empty or blank message is replaced with
                    // fixed text so the user still sees a reason.
                    if (!SYNORIXMetody.WyszukajMiastaPoczty(adreS.KOD_POCZTOWY, adreS.MIEJSCOWOSC, adreS.WOJEWODZTWO, ref miasta, ref err))
                    {
                        err = "Błąd podczas identyfikacji adresu: " + (string.IsNullOrWhiteSpace(err) ? "Brak komunikatu błedu" : err);
                        return false;
                    }
                    // An address that cannot be matched to any town stops the whole mapping with
                    // false.
                    if (miasta == null || miasta.Count == 0)
                    {
                        err = "Nie znaleziono miejscowości w SYNORIX";
                        return false;
                    }
                    else if (miasta.Count > 1)
                    {
                        // Jeżeli mamy do czynienia z wieloma adresami miast z tą samą nazwą, oczyszczamy adresy
                        Xml.MiastaWyszukaj.Miasta miasts = new Xml.MiastaWyszukaj.Miasta();
                        // Several matches are first narrowed to entries whose NazwaMiasta equals
                        // MIEJSCOWOSC, ignoring case and surrounding spaces. For example, 3
                        // results with 2 exact names leave 2 candidates.
                        for (int j = 0; j < miasta.Count; j++)
                        {
                            if (miasta[j].NazwaMiasta.ToUpper().Trim() == adreS.MIEJSCOWOSC.ToUpper().Trim())
                            {
                                miasts.Add(miasta[j]);
                            }
                        }
                        // If no name matches exactly, all the original results stay as candidates,
                        // so the next step always has at least one entry.
                        if (miasts.Count == 0)
                        {
                            miasts = miasta;
                        }

                        // Exactly one candidate left settles the choice.
                        if (miasts.Count == 1)
                        {
                            // Jeżeli po oczyszczeniu się udało, to używamy tych miast
                            miasta = miasts;
                        }
                        else
                        {
                            // Jeżeli po oczyszczeniu nie udało się to należy porównać do pocztę, jak się da to porównać, jak nie, to bierzemy pierwszą
                            bool miasto_znalezione = false;
                            // When the choice is still ambiguous, the first candidate whose
                            // NazwaPoczty equals POCZTA (ignoring case and spaces) wins. If none
                            // match, the first candidate is used, so miasta ends up with exactly
                            // one entry either way.
                            for (int m = 0; m < miasts.Count; m++)
                            {
                                if (miasts[m].NazwaPoczty.ToUpper().Trim() == adreS.POCZTA.ToUpper().Trim())
                                {
                                    miasta = new Xml.MiastaWyszukaj.Miasta();
                                    miasta.Add(miasts[m]);
                                    miasto_znalezione = true;
                                    break;
                                }
                            }
                            if (!miasto_znalezione)
                            {
                                miasta = new Xml.MiastaWyszukaj.Miasta();
                                miasta.Add(miasts[0]);
                            }
                        }
                    }

                    // All SYNORIX ids below come from miasta[0], which is now the single chosen
                    // entry, or the only result when the lookup returned one. The address keeps
                    // the application's ID_ADRESU as its id.
                    adres.IuAdresu = adreS.ID_ADRESU.ToString();
                    adres.Gmina.IuGminy = miasta[0].IuGminy;
                    adres.Miasto.IuMiasta = miasta[0].IuMiasta;
                    // The names on the address come from the application row, not from the address
                    // row.
                    adres.NazwaPelna = zatrRow.NAZWA_PELNA_1;
                    adres.NazwaPelna2 = zatrRow.NAZWA_PELNA_2;
                    adres.NazwaSkrocona = zatrRow.NAZWA_SKR;
                    adres.NrDomu = adreS.NR_DOMU;
                    adres.NrLokalu = adreS.NR_LOKALU;
                    adres.Poczta.IuPoczty = miasta[0].IuPoczty;
                    adres.Powiat.IuPowiatu = miasta[0].IuPowiatu;
                    // The SYNORIX address type is taken from ID_TYPU_ADRESU, a different field
                    // from the ID_TYPU_ADRESU_PERSONEL used to select the row.
                    adres.TypAdresu.IuTypuAdresu = adreS.ID_TYPU_ADRESU;
                    adres.Ulica = adreS.ULICA;
                    adres.Wojewodztwo.IuWojewodztwa = miasta[0].IuWojewodztwa;
                    // The address is added before the extra residence address below, so that later
                    // search can find it as well.
                    prac.Adresy.Add(adres);

                    // Przy fakturze (bez umowy menedżerskiej i innego adresu) dodajemy również adres zamieszkania
                    if (zatrRow.FAKTURA == "T" && zatrRow.MENADZERSKA == "N" && zatrRow.ADRES_INNY == "N")
                    {
                        Xml.Adresy.Adres adres2 = new Xml.Adresy.Adres();
                        // A fresh id is used unless an address of the same type already exists on
                        // the employee.
                        adres2.IuAdresu = Guid.NewGuid().ToString();
                        adres2.Gmina.IuGminy = miasta[0].IuGminy;
                        // The extra address uses the same town, post office and district ids as
                        // the address it is copied from.
                        adres2.Miasto.IuMiasta = miasta[0].IuMiasta;
                        adres2.NazwaPelna = zatrRow.NAZWA_PELNA_1;
                        adres2.NazwaPelna2 = zatrRow.NAZWA_PELNA_2;
                        adres2.NazwaSkrocona = zatrRow.NAZWA_SKR;
                        adres2.NrDomu = adreS.NR_DOMU;
                        adres2.NrLokalu = adreS.NR_LOKALU;
                        adres2.Poczta.IuPoczty = miasta[0].IuPoczty;
                        adres2.Powiat.IuPowiatu = miasta[0].IuPowiatu;
                        // The type is the fixed AdresZamieszkaniaTypSYNORIXGuid, converted to a
                        // string so it can be compared with the existing types below.
                        adres2.TypAdresu.IuTypuAdresu = Zatrudnienie.Adresy.AdresZamieszkaniaTypSYNORIXGuid.ToString();
                        adres2.Ulica = adreS.ULICA;
                        adres2.Wojewodztwo.IuWojewodztwa = miasta[0].IuWojewodztwa;

                        // Szukamy adresu tego samego typu, przejmujemy jego ID i usuwamy go
                        for (int j = 0; j < prac.Adresy.Count; j++)
                        {
                            // Type ids are compared as strings, ignoring case. The first address
                            // of the same type hands over its id and is removed, so at most one
                            // address is replaced. For example, an existing residence address with
                            // id X is replaced by adres2, which then carries id X.
                            if (prac.Adresy[j].TypAdresu.IuTypuAdresu.ToUpper() == adres2.TypAdresu.IuTypuAdresu.ToUpper())
                            {
                                // Dostosowanie ID adresu
                                adres2.IuAdresu = prac.Adresy[j].IuAdresu;
                                prac.Adresy.RemoveAt(j);
                                break;
                            }
                        }

                        // The extra address always goes to the end of the list.
                        prac.Adresy.Add(adres2);
                    }
                }
            }
            
            // Przepisujemy pracownika
            prac.Firma.IuFirmy = synorix_id_firmy;
            // The personal fields below are copied straight from the application row.
            prac.Imie = zatrRow.IMIE;
            // A new employee id is generated on every call, so calling the method twice gives two
            // different ids.
            prac.IuPracownika = Guid.NewGuid().ToString();

            // Jeżeli parametr OBSLUGA_LDAP nie ma wartości T, ustawiamy e-mail i login
            string wartoscOboguga_LDAP = "";
            // Unlike the first option read, a failure here also writes the message to lblError
            // before returning false.
            if (!DataMod.Data.OdczytajOpcje("OBSLUGA_LDAP", ref err, ref wartoscOboguga_LDAP))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru OBSLUGA_LDAP: " + err);
                return false;
            }
            // The comparison ignores case, so "t" also counts as T. Email and login are copied for
            // any other value, including an empty one.
            if (wartoscOboguga_LDAP.ToUpper() != "T")
            {
                prac.Email = zatrRow.EMAIL;
                prac.Login = zatrRow.LOGIN;
            }
            prac.NazwaPelna = zatrRow.NAZWA_PELNA_1;
            prac.NazwaPelna2 = zatrRow.NAZWA_PELNA_2;
            prac.Nazwisko = zatrRow.NAZWISKO;
            prac.Nip = zatrRow.NIP;
            prac.Pesel = zatrRow.PESEL;
            prac.Regon = zatrRow.REGON;

            // The birth date is derived from the PESEL through Wspolne.DataUrodzeniaZPesel.
            DateTime? dataPESEL = (DateTime?)Wspolne.DataUrodzeniaZPesel(zatrRow.PESEL);

            // DataUrodz is set only when a date could be derived, formatted as "yyyy.MM.dd".
            // Otherwise it keeps its previous value.
            if (Wspolne.DataUrodzeniaZPesel(zatrRow.PESEL) != null)
                prac.DataUrodz = dataPESEL.Value.ToString("yyyy.MM.dd");

            // The employee is always marked active.
            prac.CzyAktywny = "T";
            // Success means that prac is filled. Nothing has been saved at this point.
            return true;
        }
    }
}
