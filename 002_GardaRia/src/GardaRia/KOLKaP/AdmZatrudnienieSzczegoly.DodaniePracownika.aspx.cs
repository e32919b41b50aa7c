/*
 * Registers the employee described by the session's employment row with the SYNORIX employee
 * service, then writes that employee to the local database. DodajPracownikaDoSYNORIX drives the
 * flow. It reads the row from Session["ZATRUDNIENIE_ROW"] and asks the service for matching
 * people. It then edits, re-adds or creates one there and hands the resulting object to
 * DodajPracownikaDoBazy, which runs up to five commands on one shared connection inside one
 * transaction. WarunkiZatrudnienia (salary range and headcount limit) and UpdatePrawaSYNORIX
 * (rights kept in session) are separate steps and call none of the others. Failures come back as a
 * false return, with the text put in lblError.Text or in the err argument.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP
{
    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Writes the employee to the local database. The commands are cmdPracownicyBatch,
        /// cmdDaneZgloszeniowe, cmdAkZatrudnienieAdresyBatch, cmdKontrachenciDaneDodatkoweBatch
        /// and, for a new employee only, cmdZatrudnienieBatch, all in one transaction. A non-empty
        /// zatRow.ID_PRACOWNIKA selects the update path; an empty one inserts under a freshly made
        /// id. prac must implement IPracownik and carry IuPracownika as GUID text, because it is
        /// parsed with new Guid; other text throws inside the try and the transaction is rolled
        /// back. Returns false with the message in err.
        /// </summary>
        private bool DodajPracownikaDoBazy(object prac, ref string err)
        {
            bool result = true;

            // Kept only on the insert path; the update path replaces it with zatRow.ID_PRACOWNIKA
            // below.
            Guid idPracownika = Guid.NewGuid();

            // Stays null until BeginTransaction runs.
            System.Data.SqlClient.SqlTransaction trans = null;

            // The row must already be in session; a missing entry makes the first access to zatRow
            // throw before the try.
            GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow zatRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

            try
            {
                // Every command is pointed at this one opened connection, because a SqlTransaction
                // can only be used by commands on the connection that began it.
                cmdPracownicyBatch.Connection.Open();
                cmdAkZatrudnienieAdresyBatch.Connection = cmdPracownicyBatch.Connection;
                cmdZatrudnienieBatch.Connection = cmdPracownicyBatch.Connection;
                cmdDaneZgloszeniowe.Connection = cmdPracownicyBatch.Connection;
                cmdKontrachenciDaneDodatkoweBatch.Connection = cmdPracownicyBatch.Connection;
                // Each command must get the transaction before it executes; ADO.NET refuses to run
                // a command on a connection with a pending local transaction when its Transaction
                // property is unset.
                trans = cmdPracownicyBatch.Connection.BeginTransaction();
                cmdPracownicyBatch.Transaction = trans;
                cmdAkZatrudnienieAdresyBatch.Transaction = trans;
                cmdZatrudnienieBatch.Transaction = trans;
                cmdDaneZgloszeniowe.Transaction = trans;
                cmdKontrachenciDaneDodatkoweBatch.Transaction = trans;

                //w przypadku podania ID_PRACOWNIKA modyfikuj, w przeciwnym wypadku dodaj
                if (zatRow.ID_PRACOWNIKA != Guid.Empty)
                {
                    idPracownika = zatRow.ID_PRACOWNIKA;
                    // The same Guid.Empty test picks the operation code for the registration-data
                    // and extra-data commands further down, so the three stay in step.
                    cmdPracownicyBatch.Parameters["@P_OPERACJA"].Value = "UPDWWW";
                }
                else
                {
                    cmdPracownicyBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
                }

                cmdPracownicyBatch.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
                // The service's IuPracownika becomes ID_KTH_ALT here and is sent again to the
                // address and extra-data commands, so those rows share the same key.
                cmdPracownicyBatch.Parameters["@P_ID_KTH_ALT"].Value = new Guid(((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).IuPracownika);
                cmdPracownicyBatch.Parameters["@P_ID_FIRMY"].Value = zatRow.ID_FIRMY;
                cmdPracownicyBatch.Parameters["@P_PLEC"].Value = zatRow.PLEC;
                cmdPracownicyBatch.Parameters["@P_WWW_LOGIN"].Value = ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).Login;
                cmdPracownicyBatch.Parameters["@P_WWW_AKTYWNY"].Value = "T";
                cmdPracownicyBatch.Parameters["@P_OBYWATELSTWO"].Value = zatRow.OBYWATELSTWO;
                // DateTime.MinValue serves as the "no date" value and is sent as a database null;
                // the same rule is used for the two NIP and activity dates below.
                if (zatRow.DATA_ZATRUDNIENIA > DateTime.MinValue)
                {
                    cmdPracownicyBatch.Parameters["@P_DATA_ROZP_WSP"].Value = zatRow.DATA_ZATRUDNIENIA;
                }
                else
                {
                    cmdPracownicyBatch.Parameters["@P_DATA_ROZP_WSP"].Value = System.DBNull.Value;
                }
                cmdPracownicyBatch.Parameters["@P_ID_KONTRAHENTA"].Value = ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).IdKontrahenta;
                cmdPracownicyBatch.Parameters["@P_NAZWA_SKR"].Value = ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).NazwaSkrocona;
                cmdPracownicyBatch.Parameters["@P_NAZWA_PELNA_1"].Value = ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).NazwaPelna;
                cmdPracownicyBatch.Parameters["@P_IMIE"].Value = ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).Imie;
                cmdPracownicyBatch.Parameters["@P_NAZWISKO"].Value = ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).Nazwisko;
                cmdPracownicyBatch.Parameters["@P_NIP"].Value = ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).Nip;
                cmdPracownicyBatch.Parameters["@P_REGON"].Value = ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).Regon;
                cmdPracownicyBatch.Parameters["@P_PESEL"].Value = ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).Pesel;
                // Uses the same rule as typPrac in DodajPracownikaDoSYNORIX, so the two must be
                // changed together. FAKTURA "T" with MENADZERSKA "N" makes a contractor (WSP).
                // MENADZERSKA_DZIALALNOSC "T" makes a contractor whatever the other two flags
                // hold.
                if ((zatRow.FAKTURA == "T" && zatRow.MENADZERSKA != "T") || (zatRow.MENADZERSKA_DZIALALNOSC == "T"))
                {
                    cmdPracownicyBatch.Parameters["@P_WSPOLPRACOWNIK"].Value = "T";
                    cmdPracownicyBatch.Parameters["@P_PRACOWNIK"].Value = "N";
                }
                else
                {
                    cmdPracownicyBatch.Parameters["@P_WSPOLPRACOWNIK"].Value = "N";
                    cmdPracownicyBatch.Parameters["@P_PRACOWNIK"].Value = "T";
                }
                cmdPracownicyBatch.Parameters["@P_EMAIL"].Value = ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).Email;
                // A new registration id is made on every call, for updates too, and is passed to
                // both cmdPracownicyBatch and cmdDaneZgloszeniowe so the two writes refer to the
                // same registration.
                Guid idZgloszenia = Guid.NewGuid();
                cmdPracownicyBatch.Parameters["@P_ID_ZGLOSZENIA"].Value = idZgloszenia;

                // Runs first. All later commands share the transaction, so a failure in any of
                // them also undoes this write.
                cmdPracownicyBatch.ExecuteNonQuery();

                // A new employee gets "UPDATE" here rather than "INSERT", and an existing one gets
                // "UPDWWW".
                if (zatRow.ID_PRACOWNIKA != Guid.Empty)
                {
                    cmdDaneZgloszeniowe.Parameters["@P_OPERACJA"].Value = "UPDWWW";
                }
                else
                {
                    cmdDaneZgloszeniowe.Parameters["@P_OPERACJA"].Value = "UPDATE";
                }

                cmdDaneZgloszeniowe.Parameters["@P_ID_ZGLOSZENIA"].Value = idZgloszenia;
                cmdDaneZgloszeniowe.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
                // The same fixed identifier-type id is sent for both identifier-type parameters.
                cmdDaneZgloszeniowe.Parameters["@P_ID_TYPU_IDENTYFIKATORA"].Value = new Guid("3ABEB2D5-23F0-45B8-A9C1-8DF98FAFB5F5");
                cmdDaneZgloszeniowe.Parameters["@P_ID_TYPU_IDENTYFIKATORA_US"].Value = new Guid("3ABEB2D5-23F0-45B8-A9C1-8DF98FAFB5F5");
                cmdDaneZgloszeniowe.Parameters["@P_OBYWATELSTWO"].Value = zatRow.OBYWATELSTWO;
                // An unset tax office (Guid.Empty) is sent as a database null.
                if (zatRow.ID_URZEDU_SKARBOWEGO != Guid.Empty)
                {
                    cmdDaneZgloszeniowe.Parameters["@P_ID_URZEDU"].Value = zatRow.ID_URZEDU_SKARBOWEGO;
                }
                else
                {
                    cmdDaneZgloszeniowe.Parameters["@P_ID_URZEDU"].Value = System.DBNull.Value;
                }

                cmdDaneZgloszeniowe.ExecuteNonQuery();

                // Holds the existing employee id on the update path as well, not only a new one.
                Session["ZATRUDNIENIE_ID_NOWEGO_PRACOWNIKA"] = idPracownika;

                // Runs with "UPD_WN" on both paths, keyed by the request id and the service id.
                cmdAkZatrudnienieAdresyBatch.Parameters["@P_OPERACJA"].Value = "UPD_WN";
                cmdAkZatrudnienieAdresyBatch.Parameters["@P_ID_WNIOSKU"].Value = zatRow.ID_WNIOSKU;
                cmdAkZatrudnienieAdresyBatch.Parameters["@P_ID_KTH_ALT"].Value = new Guid(((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).IuPracownika);

                cmdAkZatrudnienieAdresyBatch.ExecuteNonQuery();

                if (zatRow.ID_PRACOWNIKA != Guid.Empty)
                {
                    cmdKontrachenciDaneDodatkoweBatch.Parameters["@P_OPERACJA"].Value = "UPDWWW";
                }
                else
                {
                    cmdKontrachenciDaneDodatkoweBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
                }

                // A fresh ID_DANYCH is generated on every call, including the "UPDWWW" path.
                cmdKontrachenciDaneDodatkoweBatch.Parameters["@P_ID_DANYCH"].Value = Guid.NewGuid();
                cmdKontrachenciDaneDodatkoweBatch.Parameters["@P_ID_KTH_ALT"].Value = new Guid(((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).IuPracownika);
                // These two values are always sent as database nulls.
                cmdKontrachenciDaneDodatkoweBatch.Parameters["@P_NR_ZASW_DZIAL_GOSP"].Value = System.DBNull.Value;
                cmdKontrachenciDaneDodatkoweBatch.Parameters["@P_WYDAJACY_ZASW_DZIAL_GOSP"].Value = System.DBNull.Value;
                if (zatRow.ID_DOKUMENTU_VAT != Guid.Empty)
                {
                    cmdKontrachenciDaneDodatkoweBatch.Parameters["@P_ID_DOKUMENTU_VAT"].Value = zatRow.ID_DOKUMENTU_VAT;
                }
                else
                {
                    cmdKontrachenciDaneDodatkoweBatch.Parameters["@P_ID_DOKUMENTU_VAT"].Value = System.DBNull.Value;
                }
                cmdKontrachenciDaneDodatkoweBatch.Parameters["@P_NR_ZASWIADCZENIA_NIP"].Value = zatRow.NR_ZASWIADCZENIA_NIP;
                if (zatRow.DATA_ZASWIADCZENIA_NIP > DateTime.MinValue)
                {
                    cmdKontrachenciDaneDodatkoweBatch.Parameters["@P_DATA_ZASWIADCZENIA_NIP"].Value = zatRow.DATA_ZASWIADCZENIA_NIP;
                }
                else
                {
                    cmdKontrachenciDaneDodatkoweBatch.Parameters["@P_DATA_ZASWIADCZENIA_NIP"].Value = System.DBNull.Value;
                }
                if (zatRow.DATA_ROZPOCZECIA_DZIALALNOSCI > DateTime.MinValue)
                {
                    cmdKontrachenciDaneDodatkoweBatch.Parameters["@P_DATA_ROZPOCZECIA_DZIALALNOSCI"].Value = zatRow.DATA_ROZPOCZECIA_DZIALALNOSCI;
                }
                else
                {
                    cmdKontrachenciDaneDodatkoweBatch.Parameters["@P_DATA_ROZPOCZECIA_DZIALALNOSCI"].Value = System.DBNull.Value;
                }

                cmdKontrachenciDaneDodatkoweBatch.ExecuteNonQuery();

                // Only a newly inserted employee is linked to the request.
                if (zatRow.ID_PRACOWNIKA == Guid.Empty)
                {
                    cmdZatrudnienieBatch.Parameters["@P_ID_WNIOSKU"].Value = zatRow.ID_WNIOSKU;
                    cmdZatrudnienieBatch.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
                    // The firm comes from Session["ID_FIRMY"], not from zatRow.ID_FIRMY used for
                    // the employee record. A missing session value throws on the cast and rolls
                    // everything back.
                    cmdZatrudnienieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    cmdZatrudnienieBatch.Parameters["@P_OPERACJA"].Value = "DODANO_PRAC";

                    cmdZatrudnienieBatch.ExecuteNonQuery();
                }

                // Only reached when every command above succeeded.
                trans.Commit();
            }
            catch (Exception e)
            {
                // Only the exception's Message is kept, prefixed with a fixed text; the rest of
                // the exception is dropped.
                err = "Błąd podczas dodawania pracownika: " + e.Message;
                // Undoes every command already executed in this call.
                trans.Rollback();
                cmdPracownicyBatch.Connection.Close();
                result = false;
            }
            finally
            {
                // Closes the connection after a commit. After the catch the connection is already
                // closed, so this is skipped.
                if (cmdPracownicyBatch.Connection.State != System.Data.ConnectionState.Closed)
                {
                    cmdPracownicyBatch.Connection.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Checks the requested salary against the pay-grade range and the position's headcount
        /// limit. The return value only says whether the checks could run. The verdicts come back
        /// through the two ref flags, which this method only ever sets to false, so the caller has
        /// to pass them in as true. On a query or conversion failure it sets lblError.Text and
        /// returns false; a flag may already have been cleared by then.
        /// </summary>
        private bool WarunkiZatrudnienia(ref bool miesciSie, ref bool niePrzekraczLiczby)
        {
            GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow zatRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

            // Each unset id (Guid.Empty) is sent as a database null, the same as the contract-type
            // and cost-centre filters below.
            if (zatRow.ID_STANOWISKA != Guid.Empty)
            {
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_STANOWISKA"].Value = zatRow.ID_STANOWISKA;
            }
            else
            {
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_STANOWISKA"].Value = DBNull.Value;
            }

            if (zatRow.ID_UMOWY_SLOWNIK != Guid.Empty)
            {
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = zatRow.ID_UMOWY_SLOWNIK;
            }
            else
            {
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = DBNull.Value;
            }

            // When ZLECENIE is "T" and DATA_OD is set, DATA_OD is used. Otherwise
            // DATA_ZATRUDNIENIA is used, and when neither date is set the value is null.
            if ((zatRow.ZLECENIE == "T") && (zatRow.DATA_OD != DateTime.MinValue))
            {
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_DATA_ZATRUDNIENIA"].Value = zatRow.DATA_OD;
            }
            else if (zatRow.DATA_ZATRUDNIENIA != DateTime.MinValue)
            {
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_DATA_ZATRUDNIENIA"].Value = zatRow.DATA_ZATRUDNIENIA;
            }
            else
            {
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_DATA_ZATRUDNIENIA"].Value = DBNull.Value;
            }

            if (zatRow.ID_MPZ != Guid.Empty)
            {
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_MPZ"].Value = zatRow.ID_MPZ;
            }
            else
            {
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
            }

            string err = "";
            // The job fraction scales both salary bounds and the headcount. A stored ULAMEK_ETAT
            // of 0 is read as a full 1.
            decimal ulamek = 1;

            if (zatRow.ULAMEK_ETAT != 0)
            {
                ulamek = zatRow.ULAMEK_ETAT;
            }

            // Fills the dataset table. The counts read further down are taken from this command's
            // parameter collection after this call has executed it.
            if (!GardaRia.DataMod.Data.GetTable(cmdGrupyZaszeregowaniaStanowiskaKwoty, dsZatrudnienie.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY, ref err))
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(err);
                return false;
            }

            // With no rows the salary range is not checked and miesciSie is left as passed in.
            if (dsZatrudnienie.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows.Count > 0)
            {
                // Only the first row is used, and a null bound is skipped.
                if (dsZatrudnienie.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows[0]["KWOTA_MIN"] != System.DBNull.Value)
                {
                    try
                    {
                        decimal kMin = Convert.ToDecimal(dsZatrudnienie.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows[0]["KWOTA_MIN"].ToString());

                        // Example: KWOTA_MIN 4000 and ulamek 0.5 give a floor of 2000, so a salary
                        // of 1800 clears miesciSie.
                        if (zatRow.WYNAGRODZENIE < (kMin * ulamek))
                        {
                            miesciSie = false;
                        }
                    }
                    catch (Exception eo1)
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości minimalnej: " + eo1.ToString());
                        return false;
                    }
                }

                if (dsZatrudnienie.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows[0]["KWOTA_MAX"] != System.DBNull.Value)
                {
                    try
                    {
                        decimal kMax = Convert.ToDecimal(dsZatrudnienie.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows[0]["KWOTA_MAX"].ToString());

                        // Example: KWOTA_MAX 6000 and ulamek 0.5 give a ceiling of 3000, so a
                        // salary of 3200 clears miesciSie.
                        if (zatRow.WYNAGRODZENIE > (kMax * ulamek))
                        {
                            miesciSie = false;
                        }
                    }
                    catch (Exception eo2)
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości maksymalnej: " + eo2.ToString());
                        return false;
                    }
                }
            }

            // A null limit means the headcount is not checked.
            if (cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_LICZBA_PRACOWNIKOW"].Value != DBNull.Value)
            {
                try
                {
                    decimal liczbaPrac = Convert.ToDecimal(cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_LICZBA_PRACOWNIKOW"].Value.ToString());

                    // A null count of employed staff is treated as 0.
                    decimal liczbaZat = 0;

                    if (cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_LICZBA_ZATRUDNONYCH"].Value != DBNull.Value)
                    {
                        try
                        {
                            liczbaZat = Convert.ToDecimal(cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_LICZBA_ZATRUDNONYCH"].Value.ToString());
                        }
                        catch (Exception eo3)
                        {
                            lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania liczby zatrudnionych: " + eo3.ToString());
                            return false;
                        }
                    }

                    // Example: a limit of 10 with 9.5 employed. Adding 1 gives 10.5 > 10 and
                    // clears niePrzekraczLiczby, while adding 0.5 gives 10, which passes.
                    if ((liczbaZat + ulamek) > liczbaPrac)
                    {
                        niePrzekraczLiczby = false;
                    }
                }
                catch (Exception eo4)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania liczby pracowników: " + eo4.ToString());
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sends the rights object kept in Session["ZATRUDNIENIE_PRAWA_APLIKACJI"] to the service
        /// through PracownikEdytujPrawa. With nothing stored it does nothing and returns true; on
        /// failure it sets lblError.Text and returns false. For a newly added employee,
        /// DodajPracownikaDoSYNORIX writes the new IuPracownika into this object, so this call
        /// gives the intended result only after that method.
        /// </summary>
        private bool UpdatePrawaSYNORIX()
        {
            if (Session["ZATRUDNIENIE_PRAWA_APLIKACJI"] != null)
            {
                SYNORIX.Klient.WebService.ObiektyXml.Prac.PrawaPracownika prawa = (SYNORIX.Klient.WebService.ObiektyXml.Prac.PrawaPracownika)Session["ZATRUDNIENIE_PRAWA_APLIKACJI"];

                string err = "";

                if (!GardaRia.KOLKaP.Class.SYNORIXMetody.PracownikEdytujPrawa(prawa, ref err))
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas update'u praw: " + err);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Makes sure the service holds the employee from the session row, then saves them locally
        /// through DodajPracownikaDoBazy. Candidates from PracownikSprawdzPrzedDodaniem are matched
        /// on zatRow.ID_KTH_ALT. A match is edited, or added again when its CzyFilia is "T". When
        /// candidates exist but none matches, the list goes to Session["ZATRUDNIENIE_PRACOWNICY"],
        /// przekieruj is set and false is returned with no message. With no candidates and
        /// znajdzPraca true, a new employee is created. All service calls come before the local
        /// transaction, so a database rollback does not reverse them.
        /// </summary>
        private bool DodajPracownikaDoSYNORIX(ref bool przekieruj)
        {
            GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow zatRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

            try
            {
                #region Dodanie pracownika do SYNORIX
                string err = "";
                string versionSynorix = "";
                // The value "2" selects the Prac_v2 types below; any other value, including an
                // empty one, selects the Prac types.
                if (!GardaRia.DataMod.Data.OdczytajOpcje("SYNORIX_WERSJA", ref err, ref versionSynorix))
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu wersji SYNORIX: " + err);
                    return false;
                }

                object prac = null;
                if (versionSynorix == "2")
                    prac = new SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik();
                else
                    prac = new SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik();

                // Overwritten by PracownikSprawdzPrzedDodaniem through its ref argument.
                bool znajdzPraca = true;

                object odnPrac = null;
                string typPrac = "";
                string obywatelstwo = "";

                // All spaces are removed before the value is sent to the service.
                obywatelstwo = zatRow.TYP_OBYWATELSTWA.Replace(" ", "");

                if (((zatRow.FAKTURA == "T") && (zatRow.MENADZERSKA != "T")) ||
                    (zatRow.MENADZERSKA_DZIALALNOSC == "T"))
                {
                    typPrac = "WSP";
                }
                else
                {
                    typPrac = "PRAC";
                }

                // A non-empty err means failure whatever the returned list holds.
                odnPrac = GardaRia.KOLKaP.Class.SYNORIXMetody.PracownikSprawdzPrzedDodaniem(typPrac, obywatelstwo, zatRow.PESEL, zatRow.NIP, zatRow.LOGIN, zatRow.EMAIL, ref znajdzPraca, ref err);

                if (err != "")
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(err);
                    return false;
                }

                try
                {
                    // A null or empty list falls through to the znajdzPraca branch instead.
                    if ((odnPrac != null) && (((SYNORIX.Klient.WebService.ObiektyXml.IPracownicy)odnPrac).Count > 0))
                    {
                        bool znaleziono = false;

                        // The loop does not stop at a match, so if several candidates carry the
                        // same id the last one wins. An IuPracownika that is not GUID text throws
                        // and is reported by the catch below.
                        for (int i = 0; i < ((SYNORIX.Klient.WebService.ObiektyXml.IPracownicy)odnPrac).Count; i++)
                        {
                            // The list's type decides which concrete collection the item is read
                            // from; it is the same for every pass.
                            if (odnPrac is SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)
                            {
                                if (zatRow.ID_KTH_ALT == new Guid(((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)odnPrac)[i].IuPracownika))
                                {
                                    prac = ((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)odnPrac)[i];
                                    znaleziono = true;
                                }

                            }
                            else
                            {
                                if (zatRow.ID_KTH_ALT == new Guid(((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)odnPrac)[i].IuPracownika))
                                {
                                    prac = ((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)odnPrac)[i];
                                    znaleziono = true;
                                }
                            }
                        }

                        if (!znaleziono)
                        {
                            Session["ZATRUDNIENIE_PRACOWNICY"] = odnPrac;
                            przekieruj = true;
                            return false;
                        }

                        // Taken before PrzepiszDoPracownikaBezId runs, so it is the login the
                        // service had for the match.
                        zatRow.STARY_LOGIN = ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).Login;

                        // A local of the exact concrete type is needed because a C# ref argument
                        // must match the parameter type. The possibly replaced object is copied
                        // back into prac afterwards.
                        if (versionSynorix == "2")
                        {                           
                            SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik pr2 = (SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)prac;
                            if (!PrzepiszDoPracownikaBezId(ref pr2, ref err))
                            {
                                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(err);
                                return false;
                            }
                            prac = pr2;
                        }
                        else
                        {
                            SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik pr = (SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik)prac;
                            if (!PrzepiszDoPracownikaBezId(ref pr, ref err))
                            {
                                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(err);
                                return false;
                            }
                           prac = pr;
                        }
                        

                        // Set from the matched record here. The CzyFilia branch overwrites it
                        // after the add, and the edit branch keeps this value.
                        zatRow.ID_KONTRAHENTA = ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).IdKontrahenta;

                        // A match whose CzyFilia is "T" is added through PracownikDodaj rather
                        // than edited.
                        if (((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).CzyFilia == "T")
                        {
                            if (prac is SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)
                            {
                                prac = GardaRia.KOLKaP.Class.SYNORIXMetody.PracownikDodaj((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)prac, typPrac, obywatelstwo, ref err);
                            }
                            else
                            {
                                prac = GardaRia.KOLKaP.Class.SYNORIXMetody.PracownikDodaj((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik)prac, typPrac, obywatelstwo, ref err);
                            }

                            // err is checked before the null result; either one stops the flow.
                            if (err != "")
                            {
                                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(err);
                                return false;
                            }

                            if (prac == null)
                            {
                                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas dodawania pracownika do synorix (brak pracownika jako wynik) ");
                                return false;
                            }

                            // Attachments are only sent for a Prac_v2 result that has a non-empty
                            // IuHistorii.
                            if (prac is SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik && !String.IsNullOrEmpty(((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)prac).IuHistorii))
                            {
                                if (!DodajZalacznikiDoSynorix(((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)prac).IuHistorii))
                                    return false;
                            }
                            zatRow.ID_KONTRAHENTA = ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).IdKontrahenta;
                        }
                        else
                        {
                            if (prac is SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)
                            {
                                // Edits the matched employee in the service; err and a null result
                                // are checked below, as in the add path.
                                prac = GardaRia.KOLKaP.Class.SYNORIXMetody.PracownikEdytuj((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)prac, typPrac, true, obywatelstwo, ref err);
                            }
                            else
                            {
                                prac = GardaRia.KOLKaP.Class.SYNORIXMetody.PracownikEdytuj((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik)prac, typPrac, true, obywatelstwo, ref err);
                            }

                            if (err != "")
                            {
                                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas edycji pracownika w synorix: " + err);
                                return false;
                            }

                            if (prac == null)
                            {
                                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas edycji pracownika w synorix (brak pracownika jako wynik) ");
                                return false;
                            }

                            if (prac is SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik && !String.IsNullOrEmpty(((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)prac).IuHistorii))
                            {
                                if (!DodajZalacznikiDoSynorix(((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)prac).IuHistorii))
                                    return false;
                            }
                        }
                    }
                    else if (znajdzPraca)
                    {
                        // Reached when no candidate came back and the check set znajdzPraca. The
                        // fresh object is filled through PrzepiszDoPracownika, the variant without
                        // BezId, and then created with PracownikDodaj.
                        if (versionSynorix == "2")
                        {
                            SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik pr2 = (SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)prac;
                            if (!PrzepiszDoPracownika(ref pr2, ref err))
                            {
                                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(err);
                                return false;
                            }
                            prac = pr2;
                        }
                        else
                        {
                            SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik pr = (SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik)prac;
                            if (!PrzepiszDoPracownika(ref pr, ref err))
                            {
                                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(err);
                                return false;
                            }
                            prac = pr;
                        }                        

                        // The type chosen from versionSynorix decides which PracownikDodaj
                        // overload is called.
                        if (versionSynorix == "2")
                        {
                            prac = GardaRia.KOLKaP.Class.SYNORIXMetody.PracownikDodaj((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)prac, typPrac, obywatelstwo, ref err);
                        }
                        else
                        {
                            prac = GardaRia.KOLKaP.Class.SYNORIXMetody.PracownikDodaj((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik)prac, typPrac, obywatelstwo, ref err);
                        }                        

                        if (err != "")
                        {
                            lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(err);
                            return false;
                        }

                        if (prac == null)
                        {
                            lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas dodawnia pracownika do synorix (brak pracownika jako wynik) ");
                            return false;
                        }

                        if (prac is SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik && !String.IsNullOrEmpty(((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)prac).IuHistorii))
                        {
                           if (!DodajZalacznikiDoSynorix(((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)prac).IuHistorii))
                                return false;
                        }

                        // The contractor id returned by the service is kept on the session row.
                        zatRow.ID_KONTRAHENTA = ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).IdKontrahenta;
                        // Rights are reloaded and then pointed at the new registry id, so that a
                        // later UpdatePrawaSYNORIX edits the rights of this employee.
                        OdswiezPrawa();
                        if (Session["ZATRUDNIENIE_PRAWA_APLIKACJI"] != null)
                        {
                            ((SYNORIX.Klient.WebService.ObiektyXml.Prac.PrawaPracownika)Session["ZATRUDNIENIE_PRAWA_APLIKACJI"]).IuPracownika = ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).IuPracownika;
                        }
                    }
                }
                catch (Exception m1)
                {
                    // Also catches a failed GUID parse during matching, with the full exception
                    // text in the message.
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas dodawania pracownika " + m1);
                    return false;
                }
                #endregion
                if (prac == null)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak pracownika przed dodaniem do bazy");
                    return false;
                }

                // When no candidate came back and znajdzPraca was false, no service call ran and
                // prac is still the freshly created object. The comparison here is with the empty
                // string only, and DodajPracownikaDoBazy still parses the value as a GUID.
                if (((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)prac).IuPracownika == string.Empty)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak IuPracownika przy dodawaniu do bazy");
                    return false;
                }

                // The local write comes last. If it fails, the service changes made above stay in
                // place.
                if (!DodajPracownikaDoBazy(prac, ref err))
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(err);
                    return false;
                }
                return true;
            }
            catch (Exception eo)
            {
                // Covers the option read and anything else thrown outside the inner try.
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas dodawania pracownika: " + eo);
                return false;
            }
        }
    }
}
