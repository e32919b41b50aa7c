/*
 * Moves the address data for an employment application between the page's text boxes and an Adresy
 * collection kept in session under "ZATRUDNIENIE_ADRESY_ROW", and validates the form before
 * saving. ZapiszAdresZTabeliDoSesji seeds that session collection from the dataset table
 * PRACOWNICY_ADRESY_LIST. PrzepiszAdresZSesji fills the controls from it, and ZapiszAdresDoSesji
 * writes the controls back into it. PoprawneDane checks the fields and the session state and
 * gathers every problem into one message. Each method reads the employment row from session
 * "ZATRUDNIENIE_ROW". That row's FAKTURA, MENADZERSKA and MENADZERSKA_DZIALALNOSC flags decide
 * whether the main block of address fields belongs to the invoice-printed address or the residence
 * address, and the same rule is repeated in all three places so they address one row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web;
using System.Data.SqlClient;
using GalleLio.KOLKaP.Kadry.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.Data.Filtering;

namespace GardaRia.KOLKaP
{
    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {
        #region Metody pomocnicze
        /// <summary>
        /// Copies the three address blocks from the form into the session collection. It needs
        /// "ZATRUDNIENIE_ROW" to be in session, because the row is used without a null check. If no
        /// collection is stored yet, it starts from an empty Adresy. Any address row that is about
        /// to be written but does not exist yet is created with a new ID_ADRESU, the matching type
        /// GUID and the row's ID_WNIOSKU before its fields are set.
        /// </summary>
        private void ZapiszAdresDoSesji()
        {
            GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow pracownikRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
            GardaRia.KOLKaP.Class.Zatrudnienie.Adresy adresyRow = new GardaRia.KOLKaP.Class.Zatrudnienie.Adresy();
            if (Session["ZATRUDNIENIE_ADRESY_ROW"] != null)
            {
                adresyRow = (GardaRia.KOLKaP.Class.Zatrudnienie.Adresy)Session["ZATRUDNIENIE_ADRESY_ROW"];
            }

            var adres = default(GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow);
            // The ToUpper calls below run only when all three flags are non-null. If any flag is
            // null, the main fields go to the residence address.
            if (pracownikRow.FAKTURA != null && pracownikRow.MENADZERSKA != null && pracownikRow.MENADZERSKA_DZIALALNOSC != null)
            {
                // Because && binds tighter than ||, this reads as (FAKTURA is T and MENADZERSKA is
                // not T) or MENADZERSKA_DZIALALNOSC is T, ignoring case. For example, FAKTURA "t",
                // MENADZERSKA "N" and MENADZERSKA_DZIALALNOSC "N" choose the invoice address.
                // FAKTURA "N" with MENADZERSKA_DZIALALNOSC "T" also chooses it.
                if ((pracownikRow.FAKTURA.ToUpper() == "T") && (pracownikRow.MENADZERSKA.ToUpper() != "T") || pracownikRow.MENADZERSKA_DZIALALNOSC.ToUpper() == "T")
                {
                    // Adds an invoice-type row when the collection lacks one, so that the
                    // assignment below has a row to fill.
                    if (adresyRow.AdresDrukowanyNaFakturze == null)
                    {
                        var tmpAdres = new GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow();
                        tmpAdres.ID_ADRESU = Guid.NewGuid();
                        tmpAdres.ID_TYPU_ADRESU_PERSONEL = GardaRia.KOLKaP.Class.Zatrudnienie.Adresy.AdresDrukowanyNaFakturzeGuid;
                        tmpAdres.ID_WNIOSKU = pracownikRow.ID_WNIOSKU;
                        adresyRow.Add(tmpAdres);
                    }

                    adres = adresyRow.AdresDrukowanyNaFakturze;
                }
                else
                {
                    // Same creation step for the residence address, used when the flags select it.
                    if (adresyRow.AdresZamieszkania == null)
                    {
                        var tmpAdres = new GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow();
                        tmpAdres.ID_ADRESU = Guid.NewGuid();
                        tmpAdres.ID_TYPU_ADRESU_PERSONEL = GardaRia.KOLKaP.Class.Zatrudnienie.Adresy.AdresZamieszkaniaGuid;
                        tmpAdres.ID_WNIOSKU = pracownikRow.ID_WNIOSKU;
                        adresyRow.Add(tmpAdres);
                    }

                    adres = adresyRow.AdresZamieszkania;
                }
            }
            else
            {
                // Null-flag case: the residence row is created if missing, exactly as in the else
                // branch above.
                if (adresyRow.AdresZamieszkania == null)
                {
                    var tmpAdres = new GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow();
                    tmpAdres.ID_ADRESU = Guid.NewGuid();
                    tmpAdres.ID_TYPU_ADRESU_PERSONEL = GardaRia.KOLKaP.Class.Zatrudnienie.Adresy.AdresZamieszkaniaGuid;
                    tmpAdres.ID_WNIOSKU = pracownikRow.ID_WNIOSKU;
                    adresyRow.Add(tmpAdres);
                }

                adres = adresyRow.AdresZamieszkania;
            }

            // "<BRAK>" in the municipality box is stored as an empty string instead of being saved
            // literally.
            if (tbGmina.Text != "<BRAK>")
            {
                adres.GMINA = tbGmina.Text;
            }
            else
            {
                adres.GMINA = "";
            }

            // The remaining fields are copied as typed, with no trimming or format checks. Those
            // checks are left to PoprawneDane and SprawdzAdresy.
            adres.KOD_POCZTOWY = tbKodPocztowy.Text;
            adres.KRAJ = tbKraj.Text;
            adres.MIEJSCOWOSC = tbMiejscowosc.Text;
            adres.NR_DOMU = tbNrDomu.Text;
            adres.NR_FAKSU = tbFax.Text;
            adres.NR_LOKALU = tbNrLokalu.Text;
            adres.NR_TELEFONU = tbTelefon.Text;
            adres.POCZTA = tbPoczta.Text;
            adres.POWIAT = tbPowiat.Text;
            adres.SKRYTKA_POCZTOWA = tbSkrytkaPocztowa.Text;
            adres.ULICA = tbUlica.Text;
            adres.WOJEWODZTWO = tbWojewodztwo.Text;

            // With cbAdresInny checked, the residence address takes the second field set (suffix
            // 2). When the flags already sent the main block to the residence row, both blocks
            // write the same row, and these later values replace the ones set above.
            if (cbAdresInny.Checked)
            {
                GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow adres1 = default(GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow);
                if (adresyRow.AdresZamieszkania == null)
                {
                    var tmpAdres = new GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow();
                    tmpAdres.ID_ADRESU = Guid.NewGuid();
                    tmpAdres.ID_TYPU_ADRESU_PERSONEL = GardaRia.KOLKaP.Class.Zatrudnienie.Adresy.AdresZamieszkaniaGuid;
                    tmpAdres.ID_WNIOSKU = pracownikRow.ID_WNIOSKU;
                    adresyRow.Add(tmpAdres);
                }

                adres1 = adresyRow.AdresZamieszkania;

                // Same "<BRAK>" to empty-string rule, applied to the second municipality box.
                if (tbGmina2.Text != "<BRAK>")
                {
                    adres1.GMINA = tbGmina2.Text;
                }
                else
                {
                    adres1.GMINA = "";
                }

                adres1.KOD_POCZTOWY = tbKodPocztowy2.Text;
                adres1.KRAJ = tbKraj2.Text;
                adres1.MIEJSCOWOSC = tbMiejscowosc2.Text;
                adres1.NR_DOMU = tbNrDomu2.Text;
                adres1.NR_FAKSU = tbFax2.Text;
                adres1.NR_LOKALU = tbNrLokalu2.Text;
                adres1.NR_TELEFONU = tbTelefon2.Text;
                adres1.POCZTA = tbPoczta2.Text;
                adres1.POWIAT = tbPowiat2.Text;
                adres1.SKRYTKA_POCZTOWA = tbSkrytkaPocztowa2.Text;
                adres1.ULICA = tbUlica2.Text;
                adres1.WOJEWODZTWO = tbWojewodztwo2.Text;
            }
            else if (cbAdresInny.Visible)
            {
                // Checkbox visible but unchecked: the residence row gets a copy of the main
                // fields. When the checkbox is hidden, neither branch runs and the residence row
                // keeps whatever it held.
                GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow adres1 = default(GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow);
                if (adresyRow.AdresZamieszkania == null)
                {
                    var tmpAdres = new GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow();
                    tmpAdres.ID_ADRESU = Guid.NewGuid();
                    tmpAdres.ID_TYPU_ADRESU_PERSONEL = GardaRia.KOLKaP.Class.Zatrudnienie.Adresy.AdresZamieszkaniaGuid;
                    tmpAdres.ID_WNIOSKU = pracownikRow.ID_WNIOSKU;
                    adresyRow.Add(tmpAdres);
                }

                adres1 = adresyRow.AdresZamieszkania;

                // The copy reads the main block's controls, including its "<BRAK>" handling, so
                // the residence row mirrors the primary address.
                if (tbGmina.Text != "<BRAK>")
                {
                    adres1.GMINA = tbGmina.Text;
                }
                else
                {
                    adres1.GMINA = "";
                }

                adres1.KOD_POCZTOWY = tbKodPocztowy.Text;
                adres1.KRAJ = tbKraj.Text;
                adres1.MIEJSCOWOSC = tbMiejscowosc.Text;
                adres1.NR_DOMU = tbNrDomu.Text;
                adres1.NR_FAKSU = tbFax.Text;
                adres1.NR_LOKALU = tbNrLokalu.Text;
                adres1.NR_TELEFONU = tbTelefon.Text;
                adres1.POCZTA = tbPoczta.Text;
                adres1.POWIAT = tbPowiat.Text;
                adres1.SKRYTKA_POCZTOWA = tbSkrytkaPocztowa.Text;
                adres1.ULICA = tbUlica.Text;
                adres1.WOJEWODZTWO = tbWojewodztwo.Text;
            }

            // The delivery address follows the same pattern. It takes the DoDoreczen field set
            // when its checkbox is checked, a copy of the main fields when the checkbox is visible
            // but unchecked, and nothing when the checkbox is hidden.
            if (cbAdresDoDoreczenInny.Checked)
            {
                // The row is created under AdresDoDoreczenGuid if missing, so the delivery address
                // gets its own ID_ADRESU, distinct from the residence and invoice rows.
                GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow adres1 = default(GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow);
                if (adresyRow.AdresDoDoreczen == null)
                {
                    var tmpAdres = new GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow();
                    tmpAdres.ID_ADRESU = Guid.NewGuid();
                    tmpAdres.ID_TYPU_ADRESU_PERSONEL = GardaRia.KOLKaP.Class.Zatrudnienie.Adresy.AdresDoDoreczenGuid;
                    tmpAdres.ID_WNIOSKU = pracownikRow.ID_WNIOSKU;
                    adresyRow.Add(tmpAdres);
                }

                adres1 = adresyRow.AdresDoDoreczen;

                if (tbGminaDoDoreczen.Text != "<BRAK>")
                {
                    adres1.GMINA = tbGminaDoDoreczen.Text;
                }
                else
                {
                    adres1.GMINA = "";
                }

                adres1.KOD_POCZTOWY = tbKodPocztowyDoDoreczen.Text;
                adres1.KRAJ = tbKrajDoDoreczen.Text;
                adres1.MIEJSCOWOSC = tbMiejscowoscDoDoreczen.Text;
                adres1.NR_DOMU = tbNrDomuDoDoreczen.Text;
                adres1.NR_FAKSU = tbFaxDoDoreczen.Text;
                adres1.NR_LOKALU = tbNrLokaluDoDoreczen.Text;
                adres1.NR_TELEFONU = tbTelefonDoDoreczen.Text;
                adres1.POCZTA = tbPocztaDoDoreczen.Text;
                adres1.POWIAT = tbPowiatDoDoreczen.Text;
                adres1.SKRYTKA_POCZTOWA = tbSkrytkaPocztowaDoDoreczen.Text;
                adres1.ULICA = tbUlicaDoDoreczen.Text;
                adres1.WOJEWODZTWO = tbWojewodztwoDoDoreczen.Text;
            }
            else if (cbAdresDoDoreczenInny.Visible)
            {
                // Visible but unchecked: the delivery row becomes a copy of the main block, just
                // as the residence row does above.
                GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow adres1 = default(GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow);
                if (adresyRow.AdresDoDoreczen == null)
                {
                    var tmpAdres = new GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow();
                    tmpAdres.ID_ADRESU = Guid.NewGuid();
                    tmpAdres.ID_TYPU_ADRESU_PERSONEL = GardaRia.KOLKaP.Class.Zatrudnienie.Adresy.AdresDoDoreczenGuid;
                    tmpAdres.ID_WNIOSKU = pracownikRow.ID_WNIOSKU;
                    adresyRow.Add(tmpAdres);
                }

                adres1 = adresyRow.AdresDoDoreczen;

                if (tbGmina.Text != "<BRAK>")
                {
                    adres1.GMINA = tbGmina.Text;
                }
                else
                {
                    adres1.GMINA = "";
                }

                adres1.KOD_POCZTOWY = tbKodPocztowy.Text;
                adres1.KRAJ = tbKraj.Text;
                adres1.MIEJSCOWOSC = tbMiejscowosc.Text;
                adres1.NR_DOMU = tbNrDomu.Text;
                adres1.NR_FAKSU = tbFax.Text;
                adres1.NR_LOKALU = tbNrLokalu.Text;
                adres1.NR_TELEFONU = tbTelefon.Text;
                adres1.POCZTA = tbPoczta.Text;
                adres1.POWIAT = tbPowiat.Text;
                adres1.SKRYTKA_POCZTOWA = tbSkrytkaPocztowa.Text;
                adres1.ULICA = tbUlica.Text;
                adres1.WOJEWODZTWO = tbWojewodztwo.Text;
            }
            // The collection is stored back. This matters when it was created fresh at the top,
            // because otherwise the new rows would be lost after the request.
            Session["ZATRUDNIENIE_ADRESY_ROW"] = adresyRow;
        }

        /// <summary>
        /// Rebuilds the session collection from the dataset table, wrapping each DataRow in an
        /// AdresyRow in table order. When the table is empty, the session value is left untouched,
        /// so an earlier collection (or null) stays in place.
        /// </summary>
        private void ZapiszAdresZTabeliDoSesji()
        {
            if (dsZatrudnienie.PRACOWNICY_ADRESY_LIST.Count > 0)
            {
                // A new collection replaces the whole session entry. Rows that exist only in
                // session and not in the table are dropped.
                GardaRia.KOLKaP.Class.Zatrudnienie.Adresy adresy = new GardaRia.KOLKaP.Class.Zatrudnienie.Adresy();
                for (int i = 0; i < dsZatrudnienie.PRACOWNICY_ADRESY_LIST.Count; i++)
                {
                    var adresRow = new GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow(dsZatrudnienie.PRACOWNICY_ADRESY_LIST.Rows[i]);
                    adresy.Add(adresRow);
                }

                Session["ZATRUDNIENIE_ADRESY_ROW"] = adresy;
            }
        }

        /// <summary>
        /// Fills the form from the session collection. It does nothing when no collection is
        /// stored, and it needs "ZATRUDNIENIE_ROW" whenever one is.
        /// </summary>
        private void PrzepiszAdresZSesji()
        {
            if (Session["ZATRUDNIENIE_ADRESY_ROW"] != null)
            {
                GardaRia.KOLKaP.Class.Zatrudnienie.Adresy adresyRow = (GardaRia.KOLKaP.Class.Zatrudnienie.Adresy)Session["ZATRUDNIENIE_ADRESY_ROW"];
                GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow pracownikRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                var adres = default(GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow);

                // The same flag rule as in ZapiszAdresDoSesji, so the main block shows the row it
                // would be saved into.
                if (pracownikRow.FAKTURA != null && pracownikRow.MENADZERSKA != null && pracownikRow.MENADZERSKA_DZIALALNOSC != null)
                {
                    if ((pracownikRow.FAKTURA.ToUpper() == "T") && (pracownikRow.MENADZERSKA.ToUpper() != "T") || pracownikRow.MENADZERSKA_DZIALALNOSC.ToUpper() == "T")
                    {
                        adres = adresyRow.AdresDrukowanyNaFakturze;
                    }
                    else
                    {
                        adres = adresyRow.AdresZamieszkania;
                    }
                }
                else
                {
                    adres = adresyRow.AdresZamieszkania;
                }

                // When the chosen row is missing, the main controls keep their current text rather
                // than being cleared.
                if (adres != null)
                {
                    tbGmina.Text = adres.GMINA;
                    tbKodPocztowy.Text = adres.KOD_POCZTOWY;
                    tbKraj.Text = adres.KRAJ;
                    tbMiejscowosc.Text = adres.MIEJSCOWOSC;
                    tbNrDomu.Text = adres.NR_DOMU;
                    tbFax.Text = adres.NR_FAKSU;
                    tbNrLokalu.Text = adres.NR_LOKALU;
                    tbTelefon.Text = adres.NR_TELEFONU;
                    tbPoczta.Text = adres.POCZTA;
                    tbPowiat.Text = adres.POWIAT;
                    tbSkrytkaPocztowa.Text = adres.SKRYTKA_POCZTOWA;
                    tbUlica.Text = adres.ULICA;
                    tbWojewodztwo.Text = adres.WOJEWODZTWO;
                }

                // ADRES_INNY is compared with "T" exactly, with no ToUpper, so a lowercase "t"
                // leaves the second field set unfilled. When the flag is not T, the second set
                // keeps its current text even if a residence row exists.
                if (pracownikRow.ADRES_INNY != null && pracownikRow.ADRES_INNY == "T")
                {
                    GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow adres1 = adresyRow.AdresZamieszkania;
                    if (adres1 != null)
                    {
                        tbGmina2.Text = adres1.GMINA;
                        tbKodPocztowy2.Text = adres1.KOD_POCZTOWY;
                        tbKraj2.Text = adres1.KRAJ;
                        tbMiejscowosc2.Text = adres1.MIEJSCOWOSC;
                        tbNrDomu2.Text = adres1.NR_DOMU;
                        tbFax2.Text = adres1.NR_FAKSU;
                        tbNrLokalu2.Text = adres1.NR_LOKALU;
                        tbTelefon2.Text = adres1.NR_TELEFONU;
                        tbPoczta2.Text = adres1.POCZTA;
                        tbPowiat2.Text = adres1.POWIAT;
                        tbSkrytkaPocztowa2.Text = adres1.SKRYTKA_POCZTOWA;
                        tbUlica2.Text = adres1.ULICA;
                        tbWojewodztwo2.Text = adres1.WOJEWODZTWO;
                    }
                }

                // The delivery block is filled only when ADRES_DO_DORECZEN_INNY is exactly "T".
                // The case-sensitive comparison and the rule of leaving text alone when the row is
                // missing are the same as above.
                if (pracownikRow.ADRES_DO_DORECZEN_INNY != null && pracownikRow.ADRES_DO_DORECZEN_INNY == "T")
                {
                    GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow adres1 = adresyRow.AdresDoDoreczen;
                    if (adres1 != null)
                    {
                        tbGminaDoDoreczen.Text = adres1.GMINA;
                        tbKodPocztowyDoDoreczen.Text = adres1.KOD_POCZTOWY;
                        tbKrajDoDoreczen.Text = adres1.KRAJ;
                        tbMiejscowoscDoDoreczen.Text = adres1.MIEJSCOWOSC;
                        tbNrDomuDoDoreczen.Text = adres1.NR_DOMU;
                        tbFaxDoDoreczen.Text = adres1.NR_FAKSU;
                        tbNrLokaluDoDoreczen.Text = adres1.NR_LOKALU;
                        tbTelefonDoDoreczen.Text = adres1.NR_TELEFONU;
                        tbPocztaDoDoreczen.Text = adres1.POCZTA;
                        tbPowiatDoDoreczen.Text = adres1.POWIAT;
                        tbSkrytkaPocztowaDoDoreczen.Text = adres1.SKRYTKA_POCZTOWA;
                        tbUlicaDoDoreczen.Text = adres1.ULICA;
                        tbWojewodztwoDoDoreczen.Text = adres1.WOJEWODZTWO;
                    }

                }
            }
        }

        /// <summary>
        /// Validates the form and session before a save. Each failing check appends its text to
        /// msg, separated by a comma, and clears ret. Checking continues after a failure, so the
        /// user sees every problem at once. The result is true only when all checks pass and
        /// PrzejdzNaPrawa then returns false.
        /// </summary>
        private bool PoprawneDane()
        {
            string msg = "";
            bool ret = true;
            // Read without a null check. It is used only in the address step, which runs only when
            // the employment row and the address collection are both in session.
            GardaRia.KOLKaP.Class.Etap etap = (GardaRia.KOLKaP.Class.Etap)Session["ZATRUDNIENIE_ETAP"];

            #region Sprawdź zakładkę dane osobowe
            // Only the format is checked, using the current culture's parsing, and the parsed
            // value is discarded. An empty box is accepted. The date-order checks further down use
            // the values stored on the session row, not this text.
            if (tbDataZatrudnienia.Text != "")
            {
                try { Convert.ToDateTime(tbDataZatrudnienia.Text); }
                catch
                {
                    if (msg != "") msg += ",";
                    msg += " Zły format daty zatrudnienia";
                    ret = false;
                }
            }

            if (tbDataRozpoczeciaDzialanosci.Text != "")
            {
                try { Convert.ToDateTime(tbDataRozpoczeciaDzialanosci.Text); }
                catch
                {
                    if (msg != "") msg += ",";
                    msg += " Zły format daty rozpoczęcia działalności";
                    ret = false;
                }
            }

            // The year and month are required only when cbOcenaOd is checked. An empty year box or
            // no selected month makes Convert.ToInt32 throw, which is reported as a bad format.
            if (cbOcenaOd.Checked)
            {
                try { Convert.ToInt32(tbOcenaRokOd.Text); }
                catch
                {
                    if (msg != "") msg += ",";
                    msg += " Zły format roku oceny";
                    ret = false;
                }

                try { Convert.ToInt32(ddlOcenaMiesiacOd.SelectedValue); }
                catch
                {
                    if (msg != "") msg += ",";
                    msg += " Zły format miesiąca oceny";
                    ret = false;
                }
            }

            // Missing AKCJA is reported, but validation carries on.
            if (Session["ZATRUDNIENIE_AKCJA"] == null)
            {
                if (msg != "") msg += ",";
                msg += "Brak parametru AKCJA zapis nie będzie możliwy";
                ret = false;
            }

            // Without the employment row, every check below is skipped, including addresses,
            // rights schemes and limits, so the message lists only the earlier failures.
            if (Session["ZATRUDNIENIE_ROW"] == null)
            {
                if (msg != "") msg += ",";
                msg += " Brak parametru ZATRUDNIENIE_ROW zapis nie będzie możliwy";
                ret = false;
            }
            else
            {
                GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow pracownikRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                // Guid.Empty marks an identifier that was never set.
                if (pracownikRow.ID_WNIOSKU == Guid.Empty)
                {
                    if (msg != "") msg += ",";
                    msg += " Brak parametru ID_WNIOSKU zapis nie będzie możliwy";
                    ret = false;
                }

                if (pracownikRow.ID_MPZ == Guid.Empty)
                {
                    if (msg != "") msg += ",";
                    msg += " Nie wybrano jednostki zapis nie będzie możliwy";
                    ret = false;
                }

                // ID_PRAWA is required only when the rights data "ZATRUDNIENIE_PRAWA_APLIKACJI" is
                // present in session.
                if (Session["ZATRUDNIENIE_PRAWA_APLIKACJI"] != null && pracownikRow.ID_PRAWA == Guid.Empty)
                {
                    if (msg != "") msg += ",";
                    msg += " Brak parametru ID_PRAWA zapis nie będzie możliwy";
                    ret = false;
                }

                // DateTime.MinValue counts as "not entered", so the comparison runs only when both
                // dates are set. For example, a business start date one day after the employment
                // date fails.
                if (pracownikRow.DATA_ROZPOCZECIA_DZIALALNOSCI > DateTime.MinValue && pracownikRow.DATA_ZATRUDNIENIA > DateTime.MinValue && pracownikRow.DATA_ROZPOCZECIA_DZIALALNOSCI > pracownikRow.DATA_ZATRUDNIENIA)
                {
                    if (msg != "") msg += ",";
                    msg += " Data rozpoczęcia działalności nie może być późniejsza od daty zatrudnienia";
                    ret = false;
                }

                // Same rule for the NIP certificate date: it fails only when both dates are set
                // and the certificate date is later.
                if (pracownikRow.DATA_ZASWIADCZENIA_NIP > DateTime.MinValue && pracownikRow.DATA_ZATRUDNIENIA > DateTime.MinValue && pracownikRow.DATA_ZASWIADCZENIA_NIP > pracownikRow.DATA_ZATRUDNIENIA)
                {
                    if (msg != "") msg += ",";
                    msg += " Data wydania zaświadczenia o NIP nie może być późniejsza od daty zatrudnienia";
                    ret = false;
                }

                #region Sprawdź wybór schematu uprawnień
                // A rights scheme is checked only when a position is chosen. The stored procedure
                // fills STANOWISKA_SCHEMATY_UPRAWNIEN_LIST with the position's active ("T")
                // schemes.
                if (pracownikRow.ID_STANOWISKA != Guid.Empty)
                {
                    SqlCommand cmd = new SqlCommand
                    {
                        CommandText = "dbo.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST",
                        CommandType = CommandType.StoredProcedure,
                        Connection = conn,
                        Parameters = {
                            new SqlParameter("@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier),
                            new SqlParameter("@P_AKTYWNE", SqlDbType.Char, 1)
                        }
                    };

                    cmd.Parameters["@P_AKTYWNE"].Value = "T";
                    cmd.Parameters["@P_ID_STANOWISKA"].Value = pracownikRow.ID_STANOWISKA;
                    string error = "";
                    // When reading fails, the error text is added. The row-count test below still
                    // runs on whatever the table holds.
                    if (!GardaRia.DataMod.Data.GetTable(cmd, dsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST, ref error))
                    {
                        if (msg != "") msg += ",";
                        msg += "Błąd podczas odczytu schematów uprawnień: " + error;
                        ret = false;
                    }

                    // A scheme is required only when the position has at least one active scheme,
                    // NIE_ZMIENIAJ_PRAW is not "T", and no ID_SCHEMATU is chosen.
                    if (dsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count > 0 &&
                        pracownikRow.NIE_ZMIENIAJ_PRAW != "T" && pracownikRow.ID_SCHEMATU == Guid.Empty)
                    {
                        if (msg != "") msg += ",";
                        msg += " Brak schematu uprawnień na zakładce prawa";
                        ret = false;
                    }
                }
                #endregion

                // All address checks depend on the collection that ZapiszAdresDoSesji or
                // ZapiszAdresZTabeliDoSesji put in session.
                if (Session["ZATRUDNIENIE_ADRESY_ROW"] == null)
                {
                    if (msg != "") msg += ",";
                    msg += "Brak parametru ZATRUDNIENIE_ADRESY_ROW zapis nie będzie możliwy";
                    ret = false;
                }
                else
                {
                    GardaRia.KOLKaP.Class.Zatrudnienie.Adresy adresyRow = (GardaRia.KOLKaP.Class.Zatrudnienie.Adresy)Session["ZATRUDNIENIE_ADRESY_ROW"];

                    var adres = default(GardaRia.KOLKaP.Class.Zatrudnienie.AdresyRow);

                    // The same flag rule picks the row that the main fields are written into, so
                    // the checks apply to the primary address.
                    if (pracownikRow.FAKTURA != null && pracownikRow.MENADZERSKA != null && pracownikRow.MENADZERSKA_DZIALALNOSC != null)
                    {
                        if ((pracownikRow.FAKTURA.ToUpper() == "T") && (pracownikRow.MENADZERSKA.ToUpper() != "T") || pracownikRow.MENADZERSKA_DZIALALNOSC.ToUpper() == "T")
                        {
                            adres = adresyRow.AdresDrukowanyNaFakturze;
                        }
                        else
                        {
                            adres = adresyRow.AdresZamieszkania;
                        }
                    }
                    else
                    {
                        adres = adresyRow.AdresZamieszkania;
                    }

                    if (adres == null)
                    {
                        if (msg != "") msg += ",";
                        msg += "Brak adresu zapis nie będzie możliwy";
                        ret = false;
                    }

                    // The identifier and type checks run only when the row exists, so a missing
                    // row produces one message, not three.
                    if (adres != null && adres.ID_ADRESU == Guid.Empty)
                    {
                        if (msg != "") msg += ",";
                        msg += "Brak parametru ID_ADRESU zapis nie będzie możliwy";
                        ret = false;
                    }

                    if (adres != null && adres.ID_TYPU_ADRESU_PERSONEL == Guid.Empty)
                    {
                        if (msg != "") msg += ",";
                        msg += "Brak Typu adresu (nie wybrany rodzaj umowy)";
                        ret = false;
                    }

                    // The detailed SprawdzAdresy check runs only while the stage is not yet past
                    // adding the employee. Its message is appended without a comma separator, and
                    // "Brak" is used when it returns no text.
                    if (!etap.PO_DODANIU_PRACOWNIKA)
                    {
                        string adresMsg = "";

                        if (!SprawdzAdresy(ref adresMsg))
                        {
                            msg += string.IsNullOrWhiteSpace(adresMsg) ? "Brak" : adresMsg;

                            ret = false;
                        }
                    }
                }

                // The flags start true, so a limit is reported only when LimityWidelki succeeds
                // and sets its flag false. When LimityWidelki itself returns false, its limitMsg
                // is added instead of the three limit checks.
                bool limitRozmowyTelefoniczne = true, limitRozmowyTelefoniczneSModemem = true, limitFaktura = true;
                string limitMsg = "";
                if (LimityWidelki(ref limitRozmowyTelefoniczne, ref limitRozmowyTelefoniczneSModemem, ref limitFaktura, ref limitMsg))
                {
                    if (!limitRozmowyTelefoniczne)
                    {
                        if (msg != "") msg += ",";
                        msg += " Przekroczony limit na rozmowy telefoniczne";
                        ret = false;
                    }

                    if (!limitRozmowyTelefoniczneSModemem)
                    {
                        if (msg != "") msg += ",";
                        msg += " Przekroczony limit na rozmowy telefoniczne + modem";
                        ret = false;
                    }

                    if (!limitFaktura)
                    {
                        if (msg != "") msg += ",";
                        msg += " Przekroczony limit kilometrów";
                        ret = false;
                    }
                }
                else
                {
                    if (msg != "") msg += ",";
                    msg += limitMsg;
                    ret = false;
                }
            }
            #endregion

            // On failure, the gathered message is formatted into lblError. On success, the label
            // is left as it was.
            if (!ret) lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(msg);

            // PrzejdzNaPrawa is called only when every check passed. If it returns true,
            // PoprawneDane returns false, so the caller treats the data as not ready to save.
            return ret ? !PrzejdzNaPrawa() : ret;
        }
        #endregion
    }
}
