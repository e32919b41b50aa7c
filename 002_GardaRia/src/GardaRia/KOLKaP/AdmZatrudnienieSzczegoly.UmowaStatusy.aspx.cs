/*
 * Adapts the employment-contract detail page to the contract type of the row kept in
 * Session["ZATRUDNIENIE_ROW"], shows a warning for the chosen period, and records status changes
 * of the application. UstawPoZmianieUmowy reads the row's flag fields and switches labels, text
 * boxes and buttons between layouts, then refreshes the path stage held in
 * Session["ZATRUDNIENIE_ETAP"]. Ostrzezenie looks up a message for the period selected in
 * ddlOkresy. Podpisana, Anulowana and Wydrukowana each fill the shared cmdZatrudnienieBatch with
 * the application id, Session["ID_FIRMY"] and an operation name before running it. They report
 * failure through lblError and return false, and Podpisana first syncs login, e-mail and rights
 * with a remote employee web service.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GardaRia.KOLKaP.Class;
using System.Data.SqlClient;
using SYNORIX.Klient.WebService.ObiektyXml;

namespace GardaRia.KOLKaP
{
    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Chooses a layout from the "T" flags of the session row, and the branches are tested in
        /// order, so the first match wins. A row with FAKTURA "N" and PRACA "T" gets the employment
        /// layout even if ZLECENIE is also "T". A row with FAKTURA "T" and MENADZERSKA "N" passes
        /// the third test; it gets the internship layout when STAZ is "T" and the invoice layout
        /// otherwise. A row matching none of the first four tests, such as FAKTURA "N" with no
        /// other flag set, also ends in the invoice layout. Nothing happens when the session holds
        /// no row.
        /// </summary>
        private void UstawPoZmianieUmowy()
        {
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                Zatrudnienie.ZatrudnienieRow r = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                
                // A null FAKTURA skips every layout, and only the three edit buttons and the
                // rights check box are hidden further down.
                if (r.FAKTURA != null)
                {
                    // umowa o prace
                    if (r.FAKTURA != "T" && r.PRACA == "T")
                    {
                        // Setting the display style keeps the div in the rendered HTML but hides
                        // it in the browser, whereas Visible=false stops a control from being
                        // rendered at all; both panels are switched through their style in every
                        // branch.
                        divOcenaOd.Style["display"] = "none";
                        divNormaGodzin.Style["display"] = "none";
                        ddlNazwaDokOdprVat.Visible = false;
                        tbDataZaswiadczeniaNip.Visible = false;
                        tbDataRozpoczeciaDzialanosci.Visible = false;
                        lblDataRozpoczeciaDzialalnosci.Visible = false;
                        lblNazwaDokOdprVat.Visible = false;
                        lblDataZaswiadczeniaNip.Visible = false;

                        // In this layout the period drop-downs stay in use, and their labels stay
                        // visible with whatever text they already carry; only the zlecenie and
                        // internship branches rewrite that text as date captions.
                        ddlOkresy.Visible = true;
                        ddlOkresyUmow.Visible = true;
                        lblOkres.Visible = true;
                        lblOkresUmowy.Visible = true;

                        tbNazwaSkr.Visible = false;
                        lblNazwaSkr.Visible = false;
                        tbNazwaPelna1.Visible = false;
                        lblNazwaPelna1.Visible = false;
                        tbNazwaPelna2.Visible = false;
                        tbRegon.Visible = false;
                        lblRegon.Visible = false;

                        lblWynagrodzenie.Text = "Wynagrodzenie (brutto)";
                        lblAdres.Text = "Adres zamieszkania";
                        
                        lblZakresPrac.Visible = false;
                        tbZakresPrac.Visible = false;
                        lblKwotaWydruk.Visible = false;
                        tbKwotaWydruk.Visible = false;
                        lblInnePostanowienia.Visible = false;
                        tbInnePostanowienia.Visible = false;
                        lblInnePostanowieniaObowiazkowe.Visible = false;
                        tbInnePostanowieniaObowiazkowe.Visible = false;

                        // Here the start of work is entered through tbDataZatrudnienia; the from
                        // and to date boxes belong to the zlecenie and internship layouts.
                        tbDataOd.Visible = false;
                        tbDataDo.Visible = false;
                        
                        tbDataZatrudnienia.Visible = true;
                        lblDataZatrudnienia.Visible = true;
                        tbEtat.Visible = true;
                        lblEtat.Visible = true;

                        btnZakresPrac.Visible = false;
                        btnInnePostanowienia.Visible = false;
                        btnKwotaWydruk.Visible = false;
                        
                        lblOkresWypowiedzenia.Visible = false;
                        tbOkresWypowiedzenia.Visible = false;
                        btnOkresWypowiedzenia.Visible = false;

                        lblWynagrodzenie.Visible = true;
                        tbWynagrodzenie.Visible = true;

                        lblOpiekun.Visible = false;
                        tbOpiekun.Visible = false;
                        btnOpiekun.Visible = false;

                        tbNrSkierowania.Visible = false;
                        lblNrSkierowania.Visible = false;

                        UkryjOkresy();

                        // The box is cleared as well as hidden, so no earlier tick stays set while
                        // it cannot be seen. The same pair of lines closes the managerial,
                        // internship and invoice branches.
                        cbNieZmieniajPraw.Visible = false;
                        cbNieZmieniajPraw.Checked = false;
                    }
                    // zlecenie, dzielo
                    else if ((r.ZLECENIE == "T" || r.DZIELO == "T") && r.FAKTURA != "T")
                    {
                        // Zlecenie or dzielo, reached only when FAKTURA is not "T" and PRACA is
                        // not "T". The norm-hours panel is shown here and in no other branch of
                        // this method.
                        divOcenaOd.Style["display"] = "none";
                        divNormaGodzin.Style["display"] = "block";

                        ddlNazwaDokOdprVat.Visible = false;
                        tbDataZaswiadczeniaNip.Visible = false;
                        tbDataRozpoczeciaDzialanosci.Visible = false;
                        lblDataRozpoczeciaDzialalnosci.Visible = false;
                        lblNazwaDokOdprVat.Visible = false;
                        lblDataZaswiadczeniaNip.Visible = false;

                        // The drop-downs are hidden but their labels stay visible, because they
                        // are relabelled below to caption the tbDataOd and tbDataDo date boxes.
                        ddlOkresy.Visible = false;
                        ddlOkresyUmow.Visible = false;
                        lblOkres.Visible = true;
                        lblOkresUmowy.Visible = true;

                        tbNazwaSkr.Visible = false;
                        lblNazwaSkr.Visible = false;
                        tbNazwaPelna1.Visible = false;
                        lblNazwaPelna1.Visible = false;
                        tbNazwaPelna2.Visible = false;
                        tbRegon.Visible = false;
                        lblRegon.Visible = false;



                        // An hourly contract relabels the pay box as an hourly rate and hides the
                        // print-amount box, label and button. Any other value, null included,
                        // shows them with the gross pay label.
                        if (r.NA_GODZINE == "T")
                        {
                            lblWynagrodzenie.Text = "Stawka za godzinę (brutto)";
                            tbKwotaWydruk.Visible = false;
                            lblKwotaWydruk.Visible = false;
                            btnKwotaWydruk.Visible = false;
                        }
                        else
                        {
                            lblWynagrodzenie.Text = "Wynagrodzenie (brutto)";
                            tbKwotaWydruk.Visible = true;
                            lblKwotaWydruk.Visible = true;
                            btnKwotaWydruk.Visible = true;
                        }

                        lblAdres.Text = "Adres zamieszkania";

                        lblOkresUmowy.Text = "Data od (rrrr-mm-dd)";
                        lblOkres.Text = "Data do (rrrr-mm-dd)";

                        lblZakresPrac.Visible = true;
                        tbZakresPrac.Visible = true;
                        lblInnePostanowienia.Visible = true;
                        tbInnePostanowienia.Visible = true;
                        // tbInnePostanowienia is read-only in this layout. The internship branch
                        // sets ReadOnly back to false, and the other branches leave the flag as it
                        // was.
                        tbInnePostanowienia.ReadOnly = true;
                        lblInnePostanowieniaObowiazkowe.Visible = true;
                        tbInnePostanowieniaObowiazkowe.Visible = true;

                        tbDataOd.Visible = true;
                        tbDataDo.Visible = true;
                        
                        tbDataZatrudnienia.Visible = false;
                        lblDataZatrudnienia.Visible = false;
                        tbEtat.Visible = false;
                        lblEtat.Visible = false;
                        btnEtat.Visible = false;
                        
                        lblOkresWypowiedzenia.Visible = false;
                        tbOkresWypowiedzenia.Visible = false;
                        btnOkresWypowiedzenia.Visible = false;

                        lblWynagrodzenie.Visible = true;
                        tbWynagrodzenie.Visible = true;

                        lblOpiekun.Visible = false;
                        tbOpiekun.Visible = false;
                        btnOpiekun.Visible = false;

                        tbNrSkierowania.Visible = false;
                        lblNrSkierowania.Visible = false;

                        // This branch does not hide or clear cbNieZmieniajPraw itself, as the
                        // others do, and leaves the box to UstawCheckboxZmianyPrawa.
                        UstawCheckboxZmianyPrawa();
                    }
                    // faktura menadzerska
                    else if (r.FAKTURA == "T" && r.MENADZERSKA == "T" && r.MENADZERSKA_DZIALALNOSC != "T")
                    {
                        // Managerial invoice: FAKTURA and MENADZERSKA are both "T" and
                        // MENADZERSKA_DZIALALNOSC is anything but "T", null included. A managerial
                        // invoice whose MENADZERSKA_DZIALALNOSC is "T" goes on to the internship
                        // test and, failing that, to the invoice layout.
                        divOcenaOd.Style["display"] = "block";
                        divNormaGodzin.Style["display"] = "none";

                        ddlNazwaDokOdprVat.Visible = false;
                        tbDataZaswiadczeniaNip.Visible = false;
                        tbDataRozpoczeciaDzialanosci.Visible = false;
                        lblDataRozpoczeciaDzialalnosci.Visible = false;
                        lblNazwaDokOdprVat.Visible = false;
                        lblDataZaswiadczeniaNip.Visible = false;

                        ddlOkresy.Visible = true;
                        ddlOkresyUmow.Visible = true;
                        lblOkres.Visible = true;
                        lblOkresUmowy.Visible = true;

                        tbNazwaSkr.Visible = false;
                        lblNazwaSkr.Visible = false;
                        tbNazwaPelna1.Visible = false;
                        lblNazwaPelna1.Visible = false;
                        tbNazwaPelna2.Visible = false;
                        tbRegon.Visible = false;
                        lblRegon.Visible = false;

                        lblWynagrodzenie.Text = "Wynagrodzenie (brutto)";
                        lblAdres.Text = "Adres zamieszkania";

                        lblZakresPrac.Visible = false;
                        tbZakresPrac.Visible = false;
                        lblKwotaWydruk.Visible = false;
                        tbKwotaWydruk.Visible = false;
                        lblInnePostanowienia.Visible = false;
                        tbInnePostanowienia.Visible = false;
                        lblInnePostanowieniaObowiazkowe.Visible = false;
                        tbInnePostanowieniaObowiazkowe.Visible = false;

                        tbDataOd.Visible = false;
                        tbDataDo.Visible = false;
                        
                        tbDataZatrudnienia.Visible = true;
                        lblDataZatrudnienia.Visible = true;
                        tbEtat.Visible = false;
                        lblEtat.Visible = false;
                        btnEtat.Visible = false;

                        btnZakresPrac.Visible = false;
                        btnInnePostanowienia.Visible = false;
                        btnKwotaWydruk.Visible = false;
                        
                        // Only the managerial and plain invoice layouts show the notice-period
                        // label, box and button.
                        lblOkresWypowiedzenia.Visible = true;
                        tbOkresWypowiedzenia.Visible = true;
                        btnOkresWypowiedzenia.Visible = true;

                        lblWynagrodzenie.Visible = true;
                        tbWynagrodzenie.Visible = true;

                        lblOpiekun.Visible = false;
                        tbOpiekun.Visible = false;
                        btnOpiekun.Visible = false;

                        tbNrSkierowania.Visible = false;
                        lblNrSkierowania.Visible = false;

                        UkryjOkresy();

                        cbNieZmieniajPraw.Visible = false;
                        cbNieZmieniajPraw.Checked = false;
                    }
                    // staz absolwencki
                    else if(r.STAZ=="T")
                    {
                        // Internship, reached for STAZ "T" whenever none of the three earlier
                        // tests matched, whatever FAKTURA holds. The pay fields are hidden and the
                        // tbOpiekun and tbNrSkierowania groups are shown, which no other branch
                        // does.
                        divOcenaOd.Style["display"] = "none";
                        divNormaGodzin.Style["display"] = "none";

                        ddlNazwaDokOdprVat.Visible = false;
                        tbDataZaswiadczeniaNip.Visible = false;
                        tbDataRozpoczeciaDzialanosci.Visible = false;
                        lblDataRozpoczeciaDzialalnosci.Visible = false;
                        lblNazwaDokOdprVat.Visible = false;
                        lblDataZaswiadczeniaNip.Visible = false;

                        ddlOkresy.Visible = false;
                        ddlOkresyUmow.Visible = false;
                        lblOkres.Visible = true;
                        lblOkresUmowy.Visible = true;

                        tbNazwaSkr.Visible = false;
                        lblNazwaSkr.Visible = false;
                        tbNazwaPelna1.Visible = false;
                        lblNazwaPelna1.Visible = false;
                        tbNazwaPelna2.Visible = false;
                        tbRegon.Visible = false;
                        lblRegon.Visible = false;

                        lblAdres.Text = "Adres zamieszkania";

                        lblOkresUmowy.Text = "Data od (rrrr-mm-dd)";
                        lblOkres.Text = "Data do (rrrr-mm-dd)";

                        lblZakresPrac.Visible = false;
                        tbZakresPrac.Visible = false;
                        lblKwotaWydruk.Visible = false;
                        tbKwotaWydruk.Visible = false;
                        lblInnePostanowienia.Visible = false;
                        tbInnePostanowienia.Visible = false;
                        tbInnePostanowienia.ReadOnly = false;
                        lblInnePostanowieniaObowiazkowe.Visible = false;
                        tbInnePostanowieniaObowiazkowe.Visible = false;

                        tbDataOd.Visible = true;
                        tbDataDo.Visible = true;
                        
                        tbDataZatrudnienia.Visible = false;
                        lblDataZatrudnienia.Visible = false;
                        tbEtat.Visible = false;
                        lblEtat.Visible = false;
                        btnEtat.Visible = false;

                        btnZakresPrac.Visible = false;
                        btnInnePostanowienia.Visible = false;
                        btnKwotaWydruk.Visible = false;
                        
                        lblOkresWypowiedzenia.Visible = false;
                        tbOkresWypowiedzenia.Visible = false;
                        btnOkresWypowiedzenia.Visible = false;

                        lblWynagrodzenie.Visible = false;
                        tbWynagrodzenie.Visible = false;

                        lblOpiekun.Visible = true;
                        tbOpiekun.Visible = true;
                        btnOpiekun.Visible = true;

                        tbNrSkierowania.Visible = true;
                        lblNrSkierowania.Visible = true;

                        // Only this branch touches the lblUrzadSkarbowy, tbUrzadSkarbowy,
                        // btnUrzadSkarbowy, tbRachunek and lblRachunek controls; the other layouts
                        // leave them as they are.
                        lblUrzadSkarbowy.Visible = false;
                        tbUrzadSkarbowy.Visible = false;
                        btnUrzadSkarbowy.Visible = false;
                        tbRachunek.Visible = false;
                        lblRachunek.Visible = false;

                        cbNieZmieniajPraw.Visible = false;
                        cbNieZmieniajPraw.Checked = false;
                    }
                    // faktura
                    else
                    {
                        // Invoice layout: it shows the name, tbRegon and VAT document fields and
                        // relabels the pay box as a net amount and the address as the one printed
                        // on the invoice.
                        divOcenaOd.Style["display"] = "block";
                        divNormaGodzin.Style["display"] = "none";

                        ddlNazwaDokOdprVat.Visible = true;
                        tbDataZaswiadczeniaNip.Visible = true;
                        tbDataRozpoczeciaDzialanosci.Visible = true;
                        lblNazwaDokOdprVat.Visible = true;
                        lblDataZaswiadczeniaNip.Visible = true;

                        ddlOkresy.Visible = true;
                        ddlOkresyUmow.Visible = true;
                        // Here the drop-downs are shown while their labels are hidden, the reverse
                        // of the zlecenie and internship layouts.
                        lblOkres.Visible = false;
                        lblOkresUmowy.Visible = false;

                        tbNazwaSkr.Visible = true;
                        lblNazwaSkr.Visible = true;
                        tbNazwaPelna1.Visible = true;
                        lblNazwaPelna1.Visible = true;
                        tbNazwaPelna2.Visible = true;
                        tbRegon.Visible = true;
                        lblRegon.Visible = true;

                        lblWynagrodzenie.Text = "Kwota (netto)";
                        lblAdres.Text = "Adres drukowany na fakturze";

                        lblZakresPrac.Visible = false;
                        tbZakresPrac.Visible = false;
                        lblKwotaWydruk.Visible = false;
                        tbKwotaWydruk.Visible = false;
                        lblInnePostanowienia.Visible = false;
                        tbInnePostanowienia.Visible = false;
                        lblInnePostanowieniaObowiazkowe.Visible = false;
                        tbInnePostanowieniaObowiazkowe.Visible = false;

                        tbDataOd.Visible = false;
                        tbDataDo.Visible = false;
                        
                        tbDataZatrudnienia.Visible = true;
                        lblDataZatrudnienia.Visible = true;
                        tbEtat.Visible = false;
                        lblEtat.Visible = false;
                        btnEtat.Visible = false;
                        
                        btnZakresPrac.Visible = false;
                        btnInnePostanowienia.Visible = false;
                        btnKwotaWydruk.Visible = false;
                        
                        lblOkresWypowiedzenia.Visible = true;
                        tbOkresWypowiedzenia.Visible = true;
                        btnOkresWypowiedzenia.Visible = true;

                        UkryjOkresy();

                        lblWynagrodzenie.Visible = true;
                        tbWynagrodzenie.Visible = true;

                        lblOpiekun.Visible = false;
                        tbOpiekun.Visible = false;
                        btnOpiekun.Visible = false;

                        tbNrSkierowania.Visible = false;
                        lblNrSkierowania.Visible = false;

                        cbNieZmieniajPraw.Visible = false;
                        cbNieZmieniajPraw.Checked = false;
                    }
                }
                else
                {
                    // Without a FAKTURA value no layout is applied. Only these buttons and the
                    // check box are hidden, every other control keeps its state, and the box is
                    // not unchecked.
                    btnZakresPrac.Visible = false;
                    btnInnePostanowienia.Visible = false;
                    btnKwotaWydruk.Visible = false;

                    cbNieZmieniajPraw.Visible = false;
                }

                // A non-empty contract dictionary id rebuilds the path stage from that id, the KOD
                // of the stage already in session and the fixed code "WOZ".
                if (r.ID_UMOWY_SLOWNIK != Guid.Empty)
                {
                    Etap etap = (Etap)Session["ZATRUDNIENIE_ETAP"];
                    try
                    {
                        etap = new Etap(r.ID_UMOWY_SLOWNIK, etap.KOD, "WOZ");
                        if (r.ID_ETAPU == Guid.Empty)
                        {
                            // ID_ETAPU is filled only when it is empty, so a stage id already
                            // recorded on the row is kept even though the session stage is
                            // replaced.
                            r.ID_ETAPU = etap.ID_ETAPU_SLOWNIK;
                        }
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu etapu ścieżki: "+ex.Message);
                        // Returning here skips the session update below, so the previous stage
                        // object stays in Session["ZATRUDNIENIE_ETAP"].
                        return;
                    }
                    // Reached only after a successful rebuild, and the new stage replaces the
                    // session entry even when the row already had a stage id.
                    Session["ZATRUDNIENIE_ETAP"] = etap;
                }
            }
        }

        /// <summary>
        /// Shows a warning for the period picked in ddlOkresy, taken from a SortedList in
        /// Session["ZATRUDNIENIE_OKRESY_OSTRZEZENIA"] that is keyed by the drop-down value.
        /// </summary>
        private void Ostrzezenie()
        {
            // Cleared first, so a warning from an earlier request disappears whenever any
            // condition below fails.
            lblInfo.Text = "";
            if (Session["ZATRUDNIENIE_ROW"] != null && Session["ZATRUDNIENIE_AKCJA"] != null &&
                Session["ZATRUDNIENIE_AKCJA"].ToString() != "PRZEGLADAJ")
            {
                Zatrudnienie.ZatrudnienieRow row = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                // Every condition must hold: neither acceptance date is set (a value at or below
                // DateTime.MinValue counts as unset), BLOKADA is exactly "N", and PRACA is
                // anything but "N" (null passes). A non-empty period must also be selected and the
                // warning list must be present. Browse mode "PRZEGLADAJ" is already excluded by
                // the outer test.
                if (row.DATA_AKCEPTACJI <= DateTime.MinValue &&
                    row.DATA_AKCEPTACJI_OSTAT <= DateTime.MinValue &&
                    row.BLOKADA == "N" && 
                    row.PRACA != "N" &&
                    ddlOkresy.SelectedValue != null && ddlOkresy.SelectedValue != "" &&
                    Session["ZATRUDNIENIE_OKRESY_OSTRZEZENIA"] != null)
                {
                    SortedList lstOstrzeżenia = (SortedList)Session["ZATRUDNIENIE_OKRESY_OSTRZEZENIA"];
                    // The non-generic SortedList indexer returns null for a missing key, so a
                    // period without an entry leaves lblInfo empty. For example, with entries for
                    // keys "1" and "2", choosing "3" shows nothing.
                    if (lstOstrzeżenia[ddlOkresy.SelectedValue] != null)
                    {
                        lblInfo.Text = Wspolne.FormatJQueryKomunikat(lstOstrzeżenia[ddlOkresy.SelectedValue].ToString());
                    }
                }
            }
        }

        #region Actions

        /// <summary>
        /// Marks the application as signed. When option OBSLUGA_LDAP is "T" in any letter case, it
        /// first rebuilds, checks and pushes login and e-mail to the remote employee record. Then,
        /// if NIE_ZMIENIAJ_PRAW is exactly "N", it updates rights, and last it runs the batch
        /// command with operation PODPISANA. Each failing step writes lblError and returns false,
        /// and steps already completed are not reversed here.
        /// </summary>
        private bool Podpisana()
        {
            if (Session["ZATRUDNIENIE_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak wniosku.(Podpisana())");
                return false;
            }
            Zatrudnienie.ZatrudnienieRow r = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
            string sMessageP = "";
            string sOPCJA_LDP = "";
            // OdczytajOpcje reports success through its return value and fills the message and
            // option value by reference. A false result stops signing before any remote call is
            // made.
            if (!DataMod.Data.OdczytajOpcje("OBSLUGA_LDAP", ref sMessageP, ref sOPCJA_LDP))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru OBSLUGA_LDAP: " + sMessageP);
                return false;
            }
            if (sOPCJA_LDP.ToUpper() == "T")
            {
                try
                {
                    // The login is built from the trimmed first and last name together with the
                    // row's current LOGIN. The e-mail is the formatted login plus "@" and
                    // Session["DOMENA"]; a missing DOMENA entry throws inside this try and is
                    // reported as a formatting error.
                    tbLogin.Text = Wspolne.FormatujLogin(tbImie.Text.Trim(), tbNazwisko.Text.Trim(), r.LOGIN);
                    tbEmail.Text = Wspolne.FormatMailLogin(tbLogin.Text) + "@" + Session["DOMENA"].ToString();
                }
                catch (Exception e)
                {
                    lblError.Text = Wspolne.FormatJQueryError($"Błąd podczas formatowania loginu (Podpisana): {e}");
                    return false;
                }
                if (!SprawdzLoginEmail())
                {
                    return false;
                }
                // This test reads LOGIN and EMAIL from the session row, not from the text boxes
                // just filled. If either is null or empty, the remote update is skipped and
                // signing continues.
                if (r.LOGIN != null && r.LOGIN != "" && r.EMAIL != null && r.EMAIL != "")
                {
                    object pracownik = null;

                    // The remote employee is fetched by ID_KTH_ALT, and either a non-empty message
                    // or a null result stops signing.
                    pracownik=SYNORIXMetody.PracownikPobierzDoEdycji(r.ID_KTH_ALT.ToString(), ref sMessageP);
                    if (sMessageP != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania pracownika z synorix (Podpisana): " + sMessageP);
                        return false;
                    }
                    if (pracownik == null)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Nie pobrano pracownika z synorix (Podpisana)");
                        return false;
                    }

                    // Called while the remote object still carries its old login and e-mail, so
                    // DodajPracownikaDoLDAP receives both the row's values and the previous remote
                    // ones. The remote object is overwritten only after this call succeeds.
                    if (!DodajPracownikaDoLDAP(r.ID_KONTRAHENTA, r.LOGIN, r.EMAIL, r.IMIE, r.NAZWISKO, ((IPracownik)pracownik).Login, ((IPracownik)pracownik).Email, r.ID_KTH_ALT))
                    {
                        return false;
                    }
                    ((IPracownik)pracownik).Login = r.LOGIN;
                    ((IPracownik)pracownik).Email = r.EMAIL;

                    string wersjaSYNORIX = "";
                    if (!DataMod.Data.OdczytajOpcje("SYNORIX_WERSJA", ref sMessageP, ref wersjaSYNORIX))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu wersji SYNORIX: " + sMessageP);
                        return false;
                    }
                    // Option value "2" selects the v2 employee type and any other value selects
                    // the older one. The object fetched above must be of the type this option
                    // names, or the cast throws.
                    if (wersjaSYNORIX == "2")
                    {
                        pracownik = SYNORIXMetody.PracownikEdytuj((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)pracownik, (string)null, false, (string)null, ref sMessageP);
                    }
                    else
                    {
                        pracownik = SYNORIXMetody.PracownikEdytuj((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik)pracownik, (string)null, false, (string)null, ref sMessageP);
                    }
                    if (sMessageP != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas edycji pracownika w synorix (Podpisana): " + sMessageP);
                        return false;
                    }
                    if (pracownik == null)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas edycji pracownika w synorix (brak pracownika jako wynik) ");
                        return false;
                    }
                }
            }
            // Rights are updated only when NIE_ZMIENIAJ_PRAW is "N". Because && short-circuits, a
            // "T" or null value skips UpdatePrawaSYNORIX entirely.
            if (r.NIE_ZMIENIAJ_PRAW == "N" && !UpdatePrawaSYNORIX())
            {
                return false;
            }
            // The command is filled only after every earlier step has passed. LOGIN and EMAIL come
            // from the row, so they are sent even when the OBSLUGA_LDAP branch was skipped.
            cmdZatrudnienieBatch.Parameters["@P_ID_WNIOSKU"].Value = r.ID_WNIOSKU;
            // Unboxing requires Session["ID_FIRMY"] to hold a Guid; the same rule applies to the
            // two actions below.
            cmdZatrudnienieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            cmdZatrudnienieBatch.Parameters["@P_LOGIN"].Value = r.LOGIN;
            cmdZatrudnienieBatch.Parameters["@P_EMAIL"].Value = r.EMAIL;
            cmdZatrudnienieBatch.Parameters["@P_OPERACJA"].Value = "PODPISANA";

            if (!DataMod.Data.WykonajCommand(cmdZatrudnienieBatch, ref sMessageP))
            {
                lblError.Text = Wspolne.FormatJQueryError(sMessageP);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Marks the application as cancelled through the same batch command, with no remote step
        /// and no rights update.
        /// </summary>
        private bool Anulowana()
        {
            if (Session["ZATRUDNIENIE_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak wniosku.(Anulowana())");
                return false;
            }
            Zatrudnienie.ZatrudnienieRow r = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

            // Only the application id, the company id and the operation are set. @P_LOGIN and
            // @P_EMAIL keep whatever values the command object already carries.
            cmdZatrudnienieBatch.Parameters["@P_ID_WNIOSKU"].Value = r.ID_WNIOSKU;
            cmdZatrudnienieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            cmdZatrudnienieBatch.Parameters["@P_OPERACJA"].Value = "ANULOWANA";
            string sMessageP = "";
            if (!DataMod.Data.WykonajCommand(cmdZatrudnienieBatch, ref sMessageP))
            {
                lblError.Text = Wspolne.FormatJQueryError(sMessageP);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Marks the application as printed; it matches Anulowana except for the operation name
        /// WYDRUKOWANA and its error text.
        /// </summary>
        private bool Wydrukowana()
        {
            if (Session["ZATRUDNIENIE_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak wniosku.(Wydrukowana())");
                return false;
            }
            Zatrudnienie.ZatrudnienieRow r = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

            cmdZatrudnienieBatch.Parameters["@P_ID_WNIOSKU"].Value = r.ID_WNIOSKU;
            cmdZatrudnienieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            cmdZatrudnienieBatch.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";
            string sMessageP = "";
            // On a false result, the message WykonajCommand left in sMessageP becomes the error
            // shown to the user.
            if (!DataMod.Data.WykonajCommand(cmdZatrudnienieBatch, ref sMessageP))
            {
                lblError.Text = Wspolne.FormatJQueryError(sMessageP);
                return false;
            }

            return true;
        }

        #endregion
    }
}
