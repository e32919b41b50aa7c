/*
 * Moves one employment request record between the ASP.NET session key "ZATRUDNIENIE_ROW", the
 * page's form controls and ViewState, and streams PDF printouts built from that record.
 * PrzepiszZSesji fills the controls and keeps hidden IDs in ViewState, then fills the address and
 * the assessment start date. ZapiszDoSesji reads them back into the row taken from the session, or
 * into a new row when the session holds none. The two click handlers share one path: read two
 * options, serialize a parameter object to XML, ask a web service for a base64 PDF, then send it
 * as a download. UsunZnaczniki separately fills placeholder symbols in template sections from one
 * data row.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data;


using GardaRia.DataMod;
using GalleLio.KOLKaP.Slowniki.Forms;
using GardaRia.KOLKaP.Class;

using GardaRia.ObslugaLDAP;
using System.DirectoryServices;

using ZatrudnienieRow = GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow;

namespace GardaRia.KOLKaP
{
    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {
        #region "Control - Events"

        //wydruk zlecenie start
        private void Lb_ClickZlecenie(object sender, EventArgs e)
        {
            // The whole print is skipped without any message when the ZENDERIO_URL app setting is
            // absent; only its presence is checked here, the value is not read in this method.
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
            {
                // The printout is built from the session row, so an expired or never-filled
                // session stops here with a message instead of a null cast at the later line.
                if (Session["ZATRUDNIENIE_ROW"] == null)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Brak danych wniosku podczas inicjacji wydruku.");
                    return;
                }
                string message = "";
                string Wartosc = "";
                bool bUpo = false;

                // OdczytajOpcje reports failure by returning false and puts its reason in message;
                // the handler then shows that reason and prints nothing.
                if (Data.OdczytajOpcje("ZLECENIA_REJESTR_GODZIN", ref message, ref Wartosc) == false)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas parametru ZLECENIA_REJESTR_GODZIN: " + message);
                    return;
                }

                // Only the exact text "T" turns the flag on; "t", "T " or null all give false.
                bUpo = (Wartosc != null && Wartosc.ToString() == "T" ? true : false);
                string Wartosc2 = "";
                bool bMinWynInfo = false;
                if (Data.OdczytajOpcje("ZLECENIA_MIN_WYN_INFO", ref message, ref Wartosc2) == false)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odczytu parametru ZLECENIA_MIN_WYN_INFO: " + message);
                    return;
                }
                bMinWynInfo = (Wartosc2 != null && Wartosc2.ToString() == "T" ? true : false);

                // The row is cast here only after the session check above, and every parameter
                // below comes from it.
                ZatrudnienieRow zrow = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                string strXml;
                try
                {
                    // This variant asks for the contract itself: no invoice, no payment date, no
                    // hours register, the request ID passed, and the contract marked as printed.
                    brineBex.UmowaZlecenieParametry parametry = new brineBex.UmowaZlecenieParametry();
                    parametry.IdUmowy = zrow.ID_UMOWY;
                    parametry.IdRachunku = null;
                    parametry.DataWyplaty = null;
                    parametry.Umowa = true;
                    parametry.Rachunek = false;
                    parametry.RejestrGodzin = false;
                    parametry.PotwierdzenieRealizacjiWynagrodzeniePlatne = bUpo;
                    parametry.MinWynInfo = bMinWynInfo;
                    parametry.IdWniosku = zrow.ID_WNIOSKU;
                    parametry.OznaczJakoWydrukowana = true;
                    parametry.OznaczRachunekJakoWydrukowany = false;

                    // Any failure while building or serializing the parameters is shown to the
                    // user and ends the handler before the service is called.
                    strXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.UmowaZlecenieParametry), parametry);
                }
                catch (Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                    return;
                }

                string strZaswPDFBase64;
                try
                {
                    // The service returns the PDF as a base64 string; a thrown error is shown as a
                    // message rather than propagated.
                    strZaswPDFBase64 = brineBex.Pobierz.PobierzPdfWs(strXml, "UmowaZleceniePdf", "www");
                }
                catch (Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                    return;
                }

                // The download name is "Umowa_" plus surname and first name, so the browser saves
                // it as Umowa_<NAZWISKO>_<IMIE>.pdf.
                string strFileNamePdf = "Umowa_" + zrow.NAZWISKO + "_" + zrow.IMIE;
                // A null or blank reply produces no download and no error message; the page simply
                // posts back unchanged.
                if (strZaswPDFBase64 != null && strZaswPDFBase64.Trim() != "")
                {
                    try
                    {
                        // Invalid base64 throws FormatException here, before any header is
                        // touched, and lands in the catch below.
                        byte[] dataPDF = System.Convert.FromBase64String(strZaswPDFBase64);
                        // Clearing content and headers removes the page markup already buffered so
                        // only the PDF bytes reach the browser.
                        Response.ClearContent();
                        Response.ClearHeaders();
                        Response.AppendHeader("Content-Disposition", "attachment;filename=" + strFileNamePdf + ".pdf");
                        Response.AppendHeader("Content-Length", dataPDF.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(dataPDF);
                        // Response.End ends the request, so on success the page is not rendered
                        // after the file is sent.
                        Response.End();
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                        return;
                    }
                }
            }
        }

        //wydruk start
        private void Lb_ClickRejestrGodzin(object sender, EventArgs e)
        {
            // Same flow as the contract printout; only the parameter flags and the file name
            // prefix differ.
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
            {
                if (Session["ZATRUDNIENIE_ROW"] == null)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Brak danych wniosku podczas inicjacji wydruku.");
                    return;
                }
                string message = "";
                string Wartosc = "";
                bool bUpo = false;

                // Both options are read even for the hours register, and either read failure
                // aborts the print.
                if (Data.OdczytajOpcje("ZLECENIA_REJESTR_GODZIN", ref message, ref Wartosc) == false)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas parametru ZLECENIA_REJESTR_GODZIN: " + message);
                    return;
                }

                bUpo = (Wartosc != null && Wartosc.ToString() == "T" ? true : false);
                string Wartosc2 = "";
                bool bMinWynInfo = false;
                if (Data.OdczytajOpcje("ZLECENIA_MIN_WYN_INFO", ref message, ref Wartosc2) == false)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odczytu parametru ZLECENIA_MIN_WYN_INFO: " + message);
                    return;
                }
                bMinWynInfo = (Wartosc2 != null && Wartosc2.ToString() == "T" ? true : false);

                ZatrudnienieRow zrow = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                string strXml;
                try
                {
                    brineBex.UmowaZlecenieParametry parametry = new brineBex.UmowaZlecenieParametry();
                    parametry.IdUmowy = zrow.ID_UMOWY;
                    parametry.IdRachunku = null;
                    parametry.DataWyplaty = null;
                    // Asks only for the hours register: the contract flag is off, no request ID is
                    // passed and nothing is marked as printed.
                    parametry.Umowa = false;
                    parametry.Rachunek = false;
                    parametry.RejestrGodzin = true;
                    parametry.PotwierdzenieRealizacjiWynagrodzeniePlatne = bUpo;
                    parametry.MinWynInfo = bMinWynInfo;
                    parametry.IdWniosku = null;
                    parametry.OznaczJakoWydrukowana = false;
                    parametry.OznaczRachunekJakoWydrukowany = false;

                    strXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.UmowaZlecenieParametry), parametry);
                }
                catch (Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                    return;
                }

                string strZaswPDFBase64;
                try
                {
                    // The same service document name is used as for the contract; the flags in the
                    // XML select what is rendered.
                    strZaswPDFBase64 = brineBex.Pobierz.PobierzPdfWs(strXml, "UmowaZleceniePdf", "www");
                }
                catch (Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                    return;
                }

                // The download is named RejestrGodzin_<NAZWISKO>_<IMIE>.pdf.
                string strFileNamePdf = "RejestrGodzin_" + zrow.NAZWISKO + "_" + zrow.IMIE;
                if (strZaswPDFBase64 != null && strZaswPDFBase64.Trim() != "")
                {
                    try
                    {
                        byte[] dataPDF = System.Convert.FromBase64String(strZaswPDFBase64);
                        Response.ClearContent();
                        Response.ClearHeaders();
                        Response.AppendHeader("Content-Disposition", "attachment;filename=" + strFileNamePdf + ".pdf");
                        Response.AppendHeader("Content-Length", dataPDF.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(dataPDF);
                        Response.End();
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                        return;
                    }
                }
            }
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// Replaces each configured SYMBOL in the TRESC text of every template section with the
        /// value of the column named in POLE, taken from the first row of the chosen data table.
        /// The table is RAP_DOKUMENT_UMOWA when idUmowy is not Guid.Empty, otherwise
        /// RAP_DOKMENT_WWW. That table must hold at least one row, since Rows[0] is read whenever a
        /// configured column exists. Config rows whose POLE is not a column of the table are
        /// skipped and their symbols stay in the text.
        /// </summary>
        static public void UsunZnaczniki(ref DsWzoryDokumentow dsWzoryDokumentow, Guid idUmowy)
        {
            DataTable datatable;

            datatable = dsWzoryDokumentow.RAP_DOKMENT_WWW;

            if (idUmowy != Guid.Empty)
            {
                datatable = dsWzoryDokumentow.RAP_DOKUMENT_UMOWA;
            }

            // Sections are visited by index and each config row's symbol is replaced in order, so
            // a substituted value that itself contains a later symbol would also be replaced.
            for (int nCountSekcja = 0; nCountSekcja < dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Count; nCountSekcja++)
            {
                foreach (DataRow row in dsWzoryDokumentow.S_WZOROW_DOKUMENTOW_KONFIG_LIST.Rows)
                {
                    if (datatable.Columns[row["POLE"].ToString()] != null)
                    {
                        // Date columns are written as yyyy-MM-dd, dropping the time part.
                        if (datatable.Columns[row["POLE"].ToString()].DataType.ToString() == "System.DateTime")
                        {
                            string value = string.Format("{0:yyyy-MM-dd}", datatable.Rows[0][row["POLE"].ToString()]);
                            dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[nCountSekcja]["TRESC"] = dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[nCountSekcja]["TRESC"].ToString().Replace(row["SYMBOL"].ToString(), value);
                        }
                        else if (datatable.Columns[row["POLE"].ToString()].DataType == typeof(decimal))
                        {
                            // Decimals get exactly two decimal places, e.g. 1234.5 becomes
                            // "1234.50"; the decimal separator follows the current culture because
                            // string.Format is given none.
                            string value = string.Format("{0:0.00}", datatable.Rows[0][row["POLE"].ToString()]); 
                            dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[nCountSekcja]["TRESC"] = dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[nCountSekcja]["TRESC"].ToString().Replace(row["SYMBOL"].ToString(), value);
                        }
                        else
                        {
                            // Any other column type is inserted through ToString(), so a DBNull
                            // value becomes an empty string.
                            dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[nCountSekcja]["TRESC"] = dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[nCountSekcja]["TRESC"].ToString().Replace(row["SYMBOL"].ToString(), datatable.Rows[0][row["POLE"].ToString()].ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the year and month shown as the assessment start, trying DATA_OCENY_OD, then
        /// DATA_ZATRUDNIENIA, then DATA_OD, and using the current date when all three are
        /// DateTime.MinValue, which marks an empty date throughout this page. For example, with no
        /// assessment date and an employment date in March, the year box gets that year and the
        /// month list gets "3".
        /// </summary>
        private void UstawDateOdOceny()
        {
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                ZatrudnienieRow zrow = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                if (zrow.DATA_OCENY_OD > DateTime.MinValue)
                {
                    tbOcenaRokOd.Text = zrow.DATA_OCENY_OD.Year.ToString();
                    // The month is set as a number without a leading zero, so the month list must
                    // use values "1" to "12" to match.
                    ddlOcenaMiesiacOd.SelectedValue = zrow.DATA_OCENY_OD.Month.ToString();
                }
                else if (zrow.DATA_ZATRUDNIENIA > DateTime.MinValue)
                {
                    tbOcenaRokOd.Text = zrow.DATA_ZATRUDNIENIA.Year.ToString();
                    ddlOcenaMiesiacOd.SelectedValue = zrow.DATA_ZATRUDNIENIA.Month.ToString();
                }
                else if (zrow.DATA_OD > DateTime.MinValue)
                {
                    tbOcenaRokOd.Text = zrow.DATA_OD.Year.ToString();
                    ddlOcenaMiesiacOd.SelectedValue = zrow.DATA_OD.Month.ToString();
                }
                else
                {
                    tbOcenaRokOd.Text = DateTime.Now.Year.ToString();
                    ddlOcenaMiesiacOd.SelectedValue = DateTime.Now.Month.ToString();
                }
            }
            // These two lines run even without a session row; the fields are editable only while
            // the checkbox is both checked and enabled, so cbOcenaOd must already hold its final
            // state.
            tbOcenaRokOd.Enabled = cbOcenaOd.Checked && cbOcenaOd.Enabled;
            ddlOcenaMiesiacOd.Enabled = cbOcenaOd.Checked && cbOcenaOd.Enabled;
        }

        /// <summary>
        /// Copies the session row into the form. Textboxes receive the visible names, while the
        /// matching IDs (company, unit, position, contract, request, tax office, storage place,
        /// rights) go to ViewState so ZapiszDoSesji can restore them on postback.
        /// DateTime.MinValue, Decimal.MinValue and Int32.MinValue in the row mean "no value" and
        /// leave the matching textbox untouched.
        /// </summary>
        private void PrzepiszZSesji()
        {
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                ZatrudnienieRow zrow = new ZatrudnienieRow();
                zrow = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                // ID_UMOWY is kept as its string form; ZapiszDoSesji parses it back with new Guid.
                ViewState["ID_UMOWY"] = zrow.ID_UMOWY.ToString();

                if (zrow.DATA_ZATRUDNIENIA != DateTime.MinValue)
                {
                    tbDataZatrudnienia.Text = zrow.DATA_ZATRUDNIENIA.ToString("yyyy-MM-dd");
                }
                tbEmail.Text = zrow.EMAIL;
                if (zrow.FAKTURA != null)
                {
                    ViewState["FAKTURA"] = zrow.FAKTURA;
                }
                ViewState["ID_FIRMY"] = zrow.ID_FIRMY;
                ViewState["ID_MPZ"] = zrow.ID_MPZ;
                ViewState["ID_STANOWISKA"] = zrow.ID_STANOWISKA;
                ViewState["ID_UMOWY_SLOWNIK"] = zrow.ID_UMOWY_SLOWNIK;
                ViewState["ID_WNIOSKU"] = zrow.ID_WNIOSKU;
                tbImie.Text = zrow.IMIE;
                tbLogin.Text = zrow.LOGIN;
                // Unlike the dropdowns below, this one is assigned without a DdlZawieraWartosc
                // check.
                ddlOkresy.SelectedValue = zrow.ID_OKRESU.ToString();
                tbNazwaPelna1.Text = zrow.NAZWA_PELNA_1;
                tbNazwaPelna2.Text = zrow.NAZWA_PELNA_2;
                tbNazwaSkr.Text = zrow.NAZWA_SKR;
                tbUmowa.Text = zrow.NAZWA_UMOWY;
                tbNazwisko.Text = zrow.NAZWISKO;
                tbNip.Text = zrow.NIP;
                tbPesel.Text = zrow.PESEL;
                tbRegon.Text = zrow.REGON;
                tbStanowisko.Text = zrow.NAZWA_STANOWISKA;
                tbJednoskta.Text = zrow.NAZWA_MPZ;
                ViewState["ID_MPZ"] = zrow.ID_MPZ;

                // DdlZawieraWartosc guards each assignment so a stored value missing from the list
                // leaves the current selection as it is.
                if (Data.DdlZawieraWartosc(ddlPlec, zrow.PLEC))
                {
                    ddlPlec.SelectedValue = zrow.PLEC;
                }
                if (Data.DdlZawieraWartosc(ddlObywatelstwo, zrow.OBYWATELSTWO))
                {
                    ddlObywatelstwo.SelectedValue = zrow.OBYWATELSTWO;
                }
                ViewState["ID_PRAWA"] = zrow.ID_PRAWA;
                if (Data.DdlZawieraWartosc(ddlOkresyUmow, zrow.ID_OKRESU_UMOWY))
                {
                    // The contract period is applied before UkryjOkresy is called, so that call
                    // sees the value just taken from the row.
                    ddlOkresyUmow.SelectedValue = zrow.ID_OKRESU_UMOWY.ToString(); ;
                }
                UkryjOkresy();

                if (Data.DdlZawieraWartosc(ddlNazwaDokOdprVat, zrow.ID_DOKUMENTU_VAT))
                {
                    ddlNazwaDokOdprVat.SelectedValue = zrow.ID_DOKUMENTU_VAT.ToString();
                }

                if (zrow.DATA_ZASWIADCZENIA_NIP != DateTime.MinValue)
                {
                    tbDataZaswiadczeniaNip.Text = zrow.DATA_ZASWIADCZENIA_NIP.ToString("yyyy-MM-dd");
                }
                // The amount is shown with two decimals, e.g. 2500 becomes "2500.00".
                if (zrow.WYNAGRODZENIE != Decimal.MinValue)
                {
                    tbWynagrodzenie.Text = zrow.WYNAGRODZENIE.ToString("0.00");
                }
                ViewState["ID_URZEDU_SKARBOWEGO"] = zrow.ID_URZEDU_SKARBOWEGO;
                tbUrzadSkarbowy.Text = zrow.NAZWA_URZEDU_SKARBOWEGO;
                tbOpinia.Text = zrow.OPINIA;
                tbOpiniaPZ.Text = zrow.OPINIA_PZ;
                tbOpiniaAP.Text = zrow.OPINIA_AP;

                ViewState["ID_MIEJSCA_PRZECHOW"] = zrow.ID_MIEJSCA_PRZECHOW;
                tbMiejscePrzechow.Text = zrow.NAZWA_MIEJSCA_PRZECHOW;
                tbZakresPrac.Text = zrow.ZAKRES_PRAC;
                tbInnePostanowienia.Text = zrow.INNE_POSTANOWIENIA;
                tbInnePostanowieniaObowiazkowe.Text = zrow.INNE_POSTANOWIENIA_OBOWIAZKOWE;
                tbKwotaWydruk.Text = zrow.KWOTA_WYDRUK;

                if (zrow.DATA_OD != DateTime.MinValue)
                {
                    tbDataOd.Text = zrow.DATA_OD.ToString("yyyy-MM-dd");
                }

                if (zrow.DATA_DO != DateTime.MinValue)
                {
                    tbDataDo.Text = zrow.DATA_DO.ToString("yyyy-MM-dd");
                }

                if (zrow.DATA_ROZPOCZECIA_DZIALALNOSCI != DateTime.MinValue)
                {
                    tbDataRozpoczeciaDzialanosci.Text = zrow.DATA_ROZPOCZECIA_DZIALALNOSCI.ToString("yyyy-MM-dd");
                }

                if (zrow.DATA_PODPISANIA_UMOWA != DateTime.MinValue)
                {
                    tbDataPodpisania.Text = zrow.DATA_PODPISANIA_UMOWA.ToString("yyyy-MM-dd");
                }

                PRACA.Value = zrow.PRACA;
                tbEtat.Text = zrow.NAZWA_ETATU;
                tbOkresWypowiedzenia.Text = zrow.NAZWA_ROZWIAZANIA;
                tbRachunek.Text = zrow.RACHUNEK_BANKOWY;
                tbUzasadnienie.Text = zrow.UZASADNIENIE;
                tbOpiniaZA.Text = zrow.OPINIA_ZA;

                // The temporary password field is filled only when the row carries one; otherwise
                // the textbox keeps whatever it had.
                if(zrow.HASLO_LDAP != null)
                {
                    tbTymczasoweHaslo.Text = zrow.HASLO_LDAP.ToString();
                }

                tbOpiekun.Text = zrow.OPIEKUN;
                tbNrSkierowania.Text = zrow.NR_SKIEROWANIA;

                // "T" is the stored true value for these flags; any other text unchecks the box.
                cbAdresInny.Checked = zrow.ADRES_INNY == "T";
                if (zrow.ADRES_INNY == "T")
                {
                    // The alternative address block is switched to its visible CSS class only for
                    // "T"; for other values the class is not reset here.
                    divAdres2.Attributes["Class"] = "divAdres2Widoczny";
                }

                cbAdresDoDoreczenInny.Checked = zrow.ADRES_DO_DORECZEN_INNY == "T";
                if (zrow.ADRES_DO_DORECZEN_INNY == "T")
                {
                    divAdresDoDoreczen.Attributes["Class"] = "divAdres2Widoczny";
                }

                if (zrow.TELEFON != Decimal.MinValue)
                {
                    tbLimitTelefonNew.Text = zrow.TELEFON.ToString("0.00");
                }
                if (zrow.TELEFON_MODEM != Decimal.MinValue)
                {
                    tbLimitTelefonModemNew.Text = zrow.TELEFON_MODEM.ToString("0.00");
                }
                if (zrow.KILOMETRY != Int32.MinValue)
                {
                    tbLimitKilometrowNew.Text = zrow.KILOMETRY.ToString();
                }

                cbNieZmieniajPraw.Checked = zrow.NIE_ZMIENIAJ_PRAW == "T";
                // The checkbox is set before UstawDateOdOceny runs at the end, because that method
                // enables the year and month fields from its state.
                cbOcenaOd.Checked = zrow.DATA_OCENY_OD_CHECKED;

                lblStatus.Text = zrow.STATUS;
                
            }
            // The address and the assessment date are filled even when there is no session row, so
            // these calls must cope with that case on their own.
            PrzepiszAdresZSesji();
            UstawDateOdOceny();
        }

        /// <summary>
        /// Reads the form back into the row from the session, or into a new row when the session
        /// has none. Every date textbox follows one rule: empty text stores DateTime.MinValue,
        /// valid text is parsed with the current culture, and unparseable text leaves the row
        /// unchanged while the textbox is reset to the last stored value (or cleared if none).
        /// Numeric boxes are parsed the same way but a bad value is silently ignored and the text
        /// is left as typed. The chosen addressees of both checkbox lists are saved to the session,
        /// and the address is written last.
        /// </summary>
        private void ZapiszDoSesji()
        {
            ZatrudnienieRow zrow = new ZatrudnienieRow();

            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                zrow = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
            }

            if (tbDataZatrudnienia.Text != "")
            {
                try
                {
                    // An unparseable date throws here and is handled in the catch, so the row
                    // keeps its previous date.
                    zrow.DATA_ZATRUDNIENIA = Convert.ToDateTime(tbDataZatrudnienia.Text);
                }
                catch
                {
                    if (zrow.DATA_ZATRUDNIENIA == DateTime.MinValue)
                    {
                        tbDataZatrudnienia.Text = "";
                    }
                    else
                    {
                        // The textbox is rewritten from the row so the page shows the value still
                        // in effect instead of the rejected text.
                        tbDataZatrudnienia.Text = zrow.DATA_ZATRUDNIENIA.ToString("yyyy-MM-dd");
                    }
                }
            }
            else
            {
                zrow.DATA_ZATRUDNIENIA = DateTime.MinValue;
            }

            zrow.EMAIL = tbEmail.Text;
            if (ViewState["FAKTURA"] != null)
            {
                zrow.FAKTURA = ViewState["FAKTURA"].ToString();
            }
            // ID_FIRMY and, below, ID_WNIOSKU are read without a null check, so ViewState must
            // already hold them, as PrzepiszZSesji sets; otherwise this line throws.
            zrow.ID_FIRMY = new Guid(ViewState["ID_FIRMY"].ToString());
            if (ViewState["ID_MPZ"] != null)
            {
                zrow.ID_MPZ = new Guid(ViewState["ID_MPZ"].ToString());
            }
            // The empty-Guid text stores Guid.Empty, a blank selection keeps the previous period,
            // and any other value is parsed as a Guid.
            if (ddlOkresy.SelectedValue == Guid.Empty.ToString())
            {
                zrow.ID_OKRESU = Guid.Empty;
            }else if(ddlOkresy.SelectedValue != "")
            {
                zrow.ID_OKRESU = new Guid(ddlOkresy.SelectedValue);
            }
            
            if (ViewState["ID_STANOWISKA"] != null)
            {
                zrow.ID_STANOWISKA = new Guid(ViewState["ID_STANOWISKA"].ToString());
            }
            if (ViewState["ID_UMOWY"] != null)
            {
                zrow.ID_UMOWY = new Guid(ViewState["ID_UMOWY"].ToString());
            }
            if (ViewState["ID_UMOWY_SLOWNIK"] != null)
            {
                zrow.ID_UMOWY_SLOWNIK = new Guid(ViewState["ID_UMOWY_SLOWNIK"].ToString());
            }
            zrow.ID_WNIOSKU = new Guid(ViewState["ID_WNIOSKU"].ToString());
            zrow.IMIE = tbImie.Text;
            zrow.LOGIN = tbLogin.Text;
            if (ddlOkresy.SelectedItem != null)
            {
                zrow.NAZWA_OKRESU = ddlOkresy.SelectedItem.Text;
            }
            zrow.NAZWA_PELNA_1 = tbNazwaPelna1.Text;
            zrow.NAZWA_PELNA_2 = tbNazwaPelna2.Text;
            zrow.NAZWA_SKR = tbNazwaSkr.Text;
            zrow.NAZWA_UMOWY = tbUmowa.Text;
            zrow.NAZWISKO = tbNazwisko.Text;
            zrow.NIP = tbNip.Text;
            zrow.PESEL = tbPesel.Text;
            zrow.REGON = tbRegon.Text;
            zrow.NAZWA_STANOWISKA = tbStanowisko.Text;
            zrow.PLEC = ddlPlec.SelectedValue;
            zrow.OBYWATELSTWO = ddlObywatelstwo.SelectedValue;
            if (Session["OBYWATELSTWA"] != null)
            {
                // Looks up the citizenship type by name with a DataTable filter; single quotes are
                // doubled so a name such as O'Neil becomes 'O''Neil' inside the expression. Only
                // the first match is used, and with no match the previous type stays.
                DataRow[] dr = ((DataTable)Session["OBYWATELSTWA"]).Select("NAZWA = '" + (zrow.OBYWATELSTWO ?? "").Replace("'", "''") + "'");
                if (dr.Length > 0)
                {
                    zrow.TYP_OBYWATELSTWA = dr[0]["TYP"].ToString();
                }
            }

            // A blank or empty-Guid selection leaves the previous contract period in the row
            // instead of clearing it.
            if (ddlOkresyUmow.SelectedValue != Guid.Empty.ToString() && ddlOkresyUmow.SelectedValue!="")
            {
                zrow.ID_OKRESU_UMOWY = new Guid(ddlOkresyUmow.SelectedValue);
            }

            // A blank selection keeps the previous VAT document ID; any other value must be a
            // valid Guid or this line throws.
            if (ddlNazwaDokOdprVat.SelectedValue != "")
            {
                zrow.ID_DOKUMENTU_VAT = new Guid(ddlNazwaDokOdprVat.SelectedValue);
            }

            if (tbDataZaswiadczeniaNip.Text != "")
            {
                try
                {
                    zrow.DATA_ZASWIADCZENIA_NIP = Convert.ToDateTime(tbDataZaswiadczeniaNip.Text); 
                }
                catch
                {
                    if (zrow.DATA_ZASWIADCZENIA_NIP == DateTime.MinValue)
                    {
                        tbDataZaswiadczeniaNip.Text = "";
                    }
                    else
                    {
                        tbDataZaswiadczeniaNip.Text = zrow.DATA_ZASWIADCZENIA_NIP.ToString("yyyy-MM-dd");
                    }
                }
            }
            else
            {
                zrow.DATA_ZASWIADCZENIA_NIP = DateTime.MinValue;
            }
            if (tbWynagrodzenie.Text != "")
            {
                try
                {
                    // A bad amount is swallowed, so the row keeps its earlier value while the
                    // textbox still shows the rejected text.
                    zrow.WYNAGRODZENIE = Convert.ToDecimal(tbWynagrodzenie.Text);
                }
                catch { }
            }
            else
            {
                zrow.WYNAGRODZENIE = Decimal.MinValue;
            }
            if (ViewState["ID_URZEDU_SKARBOWEGO"] != null)
            {
                zrow.ID_URZEDU_SKARBOWEGO = new Guid(ViewState["ID_URZEDU_SKARBOWEGO"].ToString());
            }
            zrow.NAZWA_URZEDU_SKARBOWEGO = tbUrzadSkarbowy.Text;
            zrow.OPINIA = tbOpinia.Text;
            zrow.OPINIA_PZ = tbOpiniaPZ.Text;
            zrow.OPINIA_AP = tbOpiniaAP.Text;

            // The unit name comes from the textbox, while its ID is the one kept in ViewState.
            zrow.NAZWA_MPZ = tbJednoskta.Text;
            if (ViewState["ID_MIEJSCA_PRZECHOW"] != null)
            {
                zrow.ID_MIEJSCA_PRZECHOW = new Guid(ViewState["ID_MIEJSCA_PRZECHOW"].ToString());
            }
            zrow.NAZWA_MIEJSCA_PRZECHOW = tbMiejscePrzechow.Text;
            zrow.ZAKRES_PRAC = tbZakresPrac.Text;
            zrow.INNE_POSTANOWIENIA = tbInnePostanowienia.Text;
            zrow.INNE_POSTANOWIENIA_OBOWIAZKOWE = tbInnePostanowieniaObowiazkowe.Text;
            zrow.KWOTA_WYDRUK = tbKwotaWydruk.Text;

            if (tbDataOd.Text != "")
            {
                try
                {
                    zrow.DATA_OD = Convert.ToDateTime(tbDataOd.Text);
                }
                catch
                {
                    if (zrow.DATA_OD == DateTime.MinValue)
                    {
                        tbDataOd.Text = "";
                    }
                    else
                    {
                        tbDataOd.Text = zrow.DATA_OD.ToString("yyyy-MM-dd");
                    }
                }
            }
            else
            {
                zrow.DATA_OD = DateTime.MinValue;
            }

            if (tbDataDo.Text != "")
            {
                try
                {
                    zrow.DATA_DO = Convert.ToDateTime(tbDataDo.Text);
                }
                catch
                {
                    if (zrow.DATA_DO == DateTime.MinValue)
                    {
                        tbDataDo.Text = "";
                    }
                    else
                    {
                        tbDataDo.Text = zrow.DATA_DO.ToString("yyyy-MM-dd");
                    }
                }
            }
            else
            {
                zrow.DATA_DO = DateTime.MinValue;
            }

            if (tbDataRozpoczeciaDzialanosci.Text != "")
            {
                try
                {
                    zrow.DATA_ROZPOCZECIA_DZIALALNOSCI = Convert.ToDateTime(tbDataRozpoczeciaDzialanosci.Text);
                }
                catch
                {
                    if (zrow.DATA_ROZPOCZECIA_DZIALALNOSCI == DateTime.MinValue)
                    {
                        tbDataRozpoczeciaDzialanosci.Text = "";
                    }
                    else
                    {
                        tbDataRozpoczeciaDzialanosci.Text = zrow.DATA_ROZPOCZECIA_DZIALALNOSCI.ToString("yyyy-MM-dd");
                    }
                }
            }
            else
            {
                zrow.DATA_ROZPOCZECIA_DZIALALNOSCI = DateTime.MinValue;
            }

            if (tbDataPodpisania.Text != "")
            {
                try
                {
                    zrow.DATA_PODPISANIA_UMOWA = Convert.ToDateTime(tbDataPodpisania.Text);
                }
                catch
                {
                    if (zrow.DATA_PODPISANIA_UMOWA == DateTime.MinValue)
                    {
                        tbDataPodpisania.Text = "";
                    }
                    else
                    {
                        tbDataPodpisania.Text = zrow.DATA_PODPISANIA_UMOWA.ToString("yyyy-MM-dd");
                    }
                }
            }
            else
            {
                zrow.DATA_PODPISANIA_UMOWA = DateTime.MinValue;
            }

            zrow.NAZWA_ROZWIAZANIA = tbOkresWypowiedzenia.Text;
            zrow.RACHUNEK_BANKOWY = tbRachunek.Text;
            zrow.UZASADNIENIE = tbUzasadnienie.Text;
            zrow.OPINIA_ZA = tbOpiniaZA.Text;
            zrow.OPIEKUN = tbOpiekun.Text;
            zrow.NR_SKIEROWANIA = tbNrSkierowania.Text;

            // Checkbox states are stored as "T" or "N", the same codes PrzepiszZSesji compares
            // against.
            if (cbAdresInny.Checked)
            {
                zrow.ADRES_INNY = "T";
            }
            else
            {
                zrow.ADRES_INNY = "N";
            }
            if (cbAdresDoDoreczenInny.Checked)
            {
                zrow.ADRES_DO_DORECZEN_INNY = "T";
            }
            else
            {
                zrow.ADRES_DO_DORECZEN_INNY = "N";
            }

            if (tbLimitKilometrowNew.Text != "")
            {
                try
                {
                    // A non-numeric or out-of-range kilometre limit is ignored and the previous
                    // value stays; blank text stores Int32.MinValue as "no limit entered".
                    zrow.KILOMETRY = Convert.ToInt32(tbLimitKilometrowNew.Text);
                }catch{}
            }else{
                zrow.KILOMETRY = Int32.MinValue;
            }

            if (tbLimitTelefonModemNew.Text != "")
            {
                try
                {
                    zrow.TELEFON_MODEM = Convert.ToDecimal(tbLimitTelefonModemNew.Text);
                }
                catch { }
            }
            else
            {
                zrow.TELEFON_MODEM = Decimal.MinValue;
            }

            if (tbLimitTelefonNew.Text != "")
            {
                try
                {
                    zrow.TELEFON = Convert.ToDecimal(tbLimitTelefonNew.Text);
                }
                catch { }
            }
            else
            {
                zrow.TELEFON = Decimal.MinValue;
            }

            if (cbNieZmieniajPraw.Checked)
            {
                zrow.NIE_ZMIENIAJ_PRAW = "T";
            }else{
                zrow.NIE_ZMIENIAJ_PRAW = "N";
            }
            if (cbOcenaOd.Checked)
            {
                zrow.DATA_OCENY_OD_CHECKED = true;
                try
                {
                    // The assessment start is always the first day of the chosen month, e.g. year
                    // 2020 and month "7" give 1 July 2020. A bad year leaves the previous date.
                    zrow.DATA_OCENY_OD = new DateTime(Convert.ToInt32(tbOcenaRokOd.Text), Convert.ToInt32(ddlOcenaMiesiacOd.SelectedValue), 1);
                }
                catch
                { }
            }
            else
            {
                // Unchecking only clears the flag; DATA_OCENY_OD keeps its last value.
                zrow.DATA_OCENY_OD_CHECKED = false;
            }

            // Collects the values of all checked addressee items; when the list is missing or
            // empty an empty ArrayList is still stored, so the session key always exists after
            // this call.
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            if (cblZarz != null && cblZarz.Items != null && cblZarz.Items.Count > 0)
            {
                for (Int32 i = 0; i < cblZarz.Items.Count; i++)
                {
                    if (cblZarz.Items[i].Selected == true)
                    {
                        al.Add(cblZarz.Items[i].Value);
                    }
                }
            }
            Session["ZATRUDNIENIE_ADRESACI_ZA"] = al;

            System.Collections.ArrayList al2 = new System.Collections.ArrayList();
            if (cblPZ != null && cblPZ.Items != null && cblPZ.Items.Count > 0)
            {
                for (Int32 i = 0; i < cblPZ.Items.Count; i++)
                {
                    if (cblPZ.Items[i].Selected == true)
                    {
                        al2.Add(cblPZ.Items[i].Value);
                    }
                }
            }
            Session["ZATRUDNIENIE_ADRESACI_PZ"] = al2;
            
            // The address is written after the main fields, as the last step of saving.
            ZapiszAdresDoSesji();
        }
        #endregion
    }
}
