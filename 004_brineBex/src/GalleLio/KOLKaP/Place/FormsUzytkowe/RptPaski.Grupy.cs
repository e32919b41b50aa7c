/*
 * Event handlers for a payslip report's bands, driven by the current record through
 * GetCurrentColumnValue and by tables in dsListaPlacWydruk. Footers for taxes, contributions,
 * extra payments and the middle-class relief are shown or hidden per record from whether their
 * amounts are zero. When a group header prints, its unit's totals are copied from the unit summary
 * table into labels and into tableZestawienieM. The licznikDetali counter is raised for each
 * visible multi-line footer and reset with licznikNaglowkow in GroupFooter2. A separate counter
 * hides the company panel after its first print, and the absences subreport receives a copy of the
 * dataset cut down to the current contract.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraReports.UI;
using GalleLio.KOLKaP.Place.Class;
using GalleLio.KOLKaP.Place.Forms;
using GalleLio;

namespace GalleLio.KOLKaP.Place.FormsUzytkowe
{
    public partial class RptPaski : GalleLio.KOLKaP.Slowniki.Class.CustomReport
    {
        /// <summary>
        /// Zero amounts are found by text: commas and zeros are stripped and an empty result means
        /// zero. For example, "0,00" becomes "000" and then "", so it counts as zero, while
        /// "100,00" leaves "1". If ID_LISTY is null the whole test is false and the band is shown.
        /// </summary>
        private void GroupFooter1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // zarządzanie widocznoscia kolejnych wierszy
            // naliczenia podatek, ZUS
            if ((GetCurrentColumnValue("ID_LISTY") != null) &&
                (GetCurrentColumnValue("BUDZET_SER").ToString().Replace(",", "").Replace("0", "") == "") &&
                (GetCurrentColumnValue("BUDZET_SZ").ToString().Replace(",", "").Replace("0", "") == "") &&
                (GetCurrentColumnValue("BUDZET_E").ToString().Replace(",", "").Replace("0", "") == "") &&
                (GetCurrentColumnValue("BUDZET_R").ToString().Replace(",", "").Replace("0", "") == "") &&
                (GetCurrentColumnValue("BUDZET_Z").ToString().Replace(",", "").Replace("0", "") == ""))
            {
                GroupFooter6.Visible = false;
            }
            else
            {
                GroupFooter6.Visible = true;
                // GroupFooter6 adds 2 to licznikDetali and gfFEPPPK adds 1; the middle-class
                // relief band adds nothing. GroupFooter2_BeforePrint resets the counter.
                licznikDetali += 2;
            }

            // fep, pracodawca 
            if ((GetCurrentColumnValue("ID_LISTY") != null) &&
                (GetCurrentColumnValue("FEP").ToString().Replace(",", "").Replace("0", "") == "") &&
                (GetCurrentColumnValue("PPK_PRACODAWCA_PODST").ToString().Replace(",", "").Replace("0", "") == "") &&
                (GetCurrentColumnValue("PPK_PRACODAWCA_DODAT").ToString().Replace(",", "").Replace("0", "") == ""))
            {
                gfFEPPPK.Visible = false;
            }
            else
            {
                gfFEPPPK.Visible = true;
                licznikDetali++;
            }

            // dodatkowe wklady i ppk
            List<DsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow> lstRows = null;
            // With no contract on the record, lstRows stays null and the extra payments band is
            // hidden.
            if (GetCurrentColumnValue("ID_UMOWY") != null)
            {
                // The contract id is read and parsed into a Guid again for each row compared.
                lstRows = dsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI.Where(x => x.ID_UMOWY == new Guid(GetCurrentColumnValue("ID_UMOWY").ToString())).ToList();
            }

            if ((lstRows == null) || (lstRows.Count <= 0))
            {
                GroupFooter7.Visible = false;
            }
            else
            {
                GroupFooter7.Visible = true;
                string wyswietlenie = "";
                foreach (DsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow row in lstRows)
                {
                    // Each entry is "NAZWA: amount" with two decimals, using the current culture's
                    // separator, and is followed by five spaces. For example, two rows give "A:
                    // 10.00     B: 5.50     ", keeping the trailing spaces.
                    wyswietlenie += row.NAZWA + ": " + row.KWOTA.ToString("0.00") + "     ";
                }
                lblWklady.Text = wyswietlenie;
            }

            // ulga klasy sredniej
            if ((GetCurrentColumnValue("ID_LISTY") != null) &&
                (GetCurrentColumnValue("ULGA_KLASY_SREDNIEJ").ToString().Replace(",", "").Replace("0", "") == ""))
            {
                gfUlgaKlasySredniej.Visible = false;
            }
            else
            {
                gfUlgaKlasySredniej.Visible = true;
            }
        }

        /// <summary>
        /// Reads lblPlacaZasW.Text as it stands when this fires, so the caption follows whatever
        /// that label was filled with earlier. An empty value also blanks the caption, so neither
        /// prints.
        /// </summary>
        private void lblPlacaZas_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Zarzadzanie widocznoscia nagłówka Płaca zas.
            if (lblPlacaZasW.Text == "")
            {
                lblPlacaZas.Text = "";
            }
            else
            {
                lblPlacaZas.Text = "Płaca zas.:";
            }
        }
 
        /// <summary>
        /// Runs for every group header, so each group shows the totals of its own unit (ID_MPZ).
        /// </summary>
        private void GroupHeader1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            WypelnijPodsumowanieJednostki();
        }

        private void GroupFooter2_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e) 
        {
            // Counters are reset only when the unit summary table has rows; when it is empty they
            // keep growing across groups.
            if (dsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.Rows.Count > 0)
            {
                licznikNaglowkow = -1;
                licznikDetali = 0;
            }
        }

        /// <summary>
        /// Fills the unit summary labels and the tableZestawienieM lines from
        /// RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI rows matching the current ID_MPZ.
        /// </summary>
        private void WypelnijPodsumowanieJednostki()
        {
            if (dsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.Rows.Count > 0)
            {
                // The filter quotes the current row's ID_MPZ text. The first match supplies every
                // single-valued label, and each match supplies one line of tableZestawienieM, so
                // at least one match is expected.
                DataRow[] podsumowanieJednostkiTmp = dsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.Select("ID_MPZ = '" + ((DataRowView)GetCurrentRow())["ID_MPZ"].ToString() + "'");

                // These three are copied as raw text, without the rounding and pattern used for
                // the fields below.
                lblKosztyM.Text = podsumowanieJednostkiTmp[0]["KOSZTY"].ToString();
                lblPodatekM.Text = podsumowanieJednostkiTmp[0]["PODATEK"].ToString();
                lblZUSM.Text = podsumowanieJednostkiTmp[0]["ZUS"].ToString();
                // Each amount is parsed from text with the current culture, rounded to 2 places
                // with banker's rounding (2.345 gives 2.34, 2.355 gives 2.36) and formatted with a
                // pattern built as "#" + SeparatorTysieczny + "##0.00". If SeparatorTysieczny is
                // ",", the pattern is "#,##0.00" and 1234.5 prints as 1,234.50 in a culture using
                // comma groups and dot decimals.
                lblPodstPodatkuM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["PODSTAWA_PODATKU"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                lblPodstUERM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["PODSTAWA_UER"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                lblPodstFPM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["PODSTAWA_FP"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                lblKosztyUzyskM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["KOSZTY_UZYSKANIA"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                lblZmniejszonaM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["ZMNIEJSZONA"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                lblPodstFGSPM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["PODSTAWA_FGSP"].ToString()), 2).ToString("#"+ SeparatorTysieczny + "##0.00");
                lblEmerytalnaM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["EMERYTALNA"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                lblFEPM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["FEP"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                lblPPKPodsM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["PPK_PRACODAWCA_PODST"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                lblPPKDodM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["PPK_PRACODAWCA_DODAT"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                lblPodstawaPPKM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["PPK_PODSTAWA"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                lblPodstUCM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["PODSTAWA_UC"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                lblRentowaM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["RENTOWA"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                lblPodstUWM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["PODSTAWA_UW"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                lblWypadkowaM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["WYPADKOWA"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                lblPodstUZM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["PODSTAWA_UZ"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                lblFPM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["FP"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                lblFGSPM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["FGSP"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                lblSkladkaZdrowM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["ZDROWOTNA"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                lblSkladkaZdrowMNaliczona.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["ZDROWOTNA_NALICZONA"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                lblTeoretycznaPodstawaZdrowotnegoM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["TEORETYCZNA_PODSTAWA_ZDROW"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                lblNienaliczonaPodstawaZdrowotnegoM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["NIENALICZONA_PODSTAWA_ZDROW"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                lblGotowkaM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["GOTOWKA"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                lblPrzelewM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["PRZELEW"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                lblUlgaWPodatkuM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["ULGA_W_PODATKU"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
				lblUlgaKlasySredniejM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["ULGA_KLASY_SREDNIEJ"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
				
                lblBSumEWM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["BUDZET_E"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                lblBSumRWM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["BUDZET_R"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                lblBSumSerWM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["BUDZET_SER"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                lblBSumSzWM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["BUDZET_SZ"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                lblBSumZWM.Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["BUDZET_Z"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                lblNazwaJednostkiM.Text = podsumowanieJednostkiTmp[0]["NAZWA_MPZ_GRUPY"].ToString();

                // Uses the same rounded PRZELEW value that lblPrzelewM shows.
                lblDoWyplatySlownieM.Text = "Do wypłaty (przelewem) słownie: " + KwotaSlownie.Konwertuj(Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[0]["PRZELEW"].ToString()), 2));

                // Blanks all three cells of every table row first, so lines from the previous unit
                // don't remain when this unit has fewer matches. Rows and cells are found by the
                // names trM{i}, cell1M{i}, cell2M{i} and cell3M{i}, and lookups that return null
                // are skipped.
                for (int i = 0; i < tableZestawienieM.Rows.Count; i++)
                {
                    // wyzerowanie elementow w tabeli przed uzupełnieniem danymi
                    if ((tableZestawienieM.Rows["trM" + i] != null) && (((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell1M" + i] != null))
                    {
                        ((XRTableCell)((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell1M" + i]).Text = "";                        
                    }

                    if ((tableZestawienieM.Rows["trM" + i] != null) && (((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell2M" + i] != null))
                    {
                        ((XRTableCell)((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell2M" + i]).Text = "";                        
                    }

                    if ((tableZestawienieM.Rows["trM" + i] != null) && (((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell3M" + i] != null))
                    {
                        ((XRTableCell)((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell3M" + i]).Text = "";                        
                    }
               }

                // Match i goes into table row trM{i}. Matches with no row of that name are not
                // shown, so 5 matches in a 4-row table lose the fifth.
                for (int i = 0; i < podsumowanieJednostkiTmp.Length; i++)
                {
                    if ((tableZestawienieM.Rows["trM" + i] != null) && (((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell1M" + i] != null))
                    {
                        ((XRTableCell)((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell1M" + i]).Text = podsumowanieJednostkiTmp[i]["GRUPA"].ToString();
                    }

                    if ((tableZestawienieM.Rows["trM" + i] != null) && (((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell2M" + i] != null))
                    {
                        ((XRTableCell)((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell2M" + i]).Text = podsumowanieJednostkiTmp[i]["NAZWA_WARTOSC"].ToString();
                    }
                    
                    // A DBNull RAZEM leaves the total cell blank from the clearing loop, while the
                    // group and name cells are still filled.
                    if ((podsumowanieJednostkiTmp[i]["RAZEM"] != DBNull.Value) && (tableZestawienieM.Rows["trM" + i] != null) && (((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell3M" + i] != null))
                    {
                        ((XRTableCell)((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell3M" + i]).Text = Math.Round(Convert.ToDecimal(podsumowanieJednostkiTmp[i]["RAZEM"].ToString()), 2).ToString("#"+SeparatorTysieczny+"##0.00");
                    }
                    
                }
            }
        }

        /// <summary>
        /// This band's visibility is set in GroupFooter1_BeforePrint.
        /// </summary>
        private void GroupFooter6_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void gfFEPPPK_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// The band is visible only when the column equals "T" exactly; a null column gives null
        /// from ?.ToString() and hides it.
        /// </summary>
        private void gfNettoBezPotrDobr_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            gfNettoBezPotrDobr.Visible = GetCurrentColumnValue("NETTO_BEZ_POTR_DOBR_VISIBLE")?.ToString() == "T";
        }

        /// <summary>
        /// Zliczamy liczbę wyświetlonych na ekranie nagłówków
        /// </summary>
        private void pnFirma_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // lblAdres_AfterPrint reads this count to decide when to hide pnFirma.
            numerNaglowkaFirmyWydrukowanego++;
        }

        /// <summary>
        /// Żeby dane firmy (jednostki) były wyświetlone tylko na 1 stronie, jeżeli jest ich więcej, to ukrywamy je na pozostałych 
        /// </summary>
        private void lblAdres_AfterPrint(object sender, EventArgs e)
        {
            // On the first counted print the counter is 1 and the panel stays. From the second it
            // is set invisible.
            if (numerNaglowkaFirmyWydrukowanego > 1)
            {
                pnFirma.Visible = false;
            }
        }

        private void gfSprawdzil_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The checker section is hidden for null, empty or whitespace values, and shown
            // otherwise.
            if ((GetCurrentColumnValue("SPRAWDZIL_FORMALNIE") == null) || String.IsNullOrWhiteSpace(GetCurrentColumnValue("SPRAWDZIL_FORMALNIE").ToString()))
            {
                gfSprawdzil.Visible = false;
            }
            else
            {
                gfSprawdzil.Visible = true;
            }
        }

        /// <summary>
        /// Gives the absences subreport a dataset holding only the current contract's absences and
        /// cancels the subreport when there are none.
        /// </summary>
        private void subReportAbsencje_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            object idmowyObject = GetCurrentColumnValue("ID_UMOWY");
            SortedList slSubReportParameters = new SortedList();

            // The copy holds its own rows, so the removals below leave dsListaPlacWydruk, which
            // the main report still reads, untouched.
            DsListaPlacWydruk dataTempPodraport = (DsListaPlacWydruk)dsListaPlacWydruk.Copy();
            if (idmowyObject != null)
            {
                // ToList takes a snapshot of the rows to drop before any are removed, since
                // removing rows while enumerating the table itself would break the enumeration.
                foreach (DsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_ABSENCJERow dr in dataTempPodraport.RAP_LISTY_PLAC_PASKI_ABSENCJE.Where(x => x.ID_UMOWY != new Guid(idmowyObject.ToString())).ToList())
                {
                    dataTempPodraport.RAP_LISTY_PLAC_PASKI_ABSENCJE.Rows.Remove(dr);
                }
                // Commits the trimmed table before it is handed on.
                dataTempPodraport.RAP_LISTY_PLAC_PASKI_ABSENCJE.AcceptChanges();
            }
            else
            {
                // A record without a contract gets no absences at all.
                dataTempPodraport.RAP_LISTY_PLAC_PASKI_ABSENCJE.Rows.Clear();                
            }


            if (dataTempPodraport.RAP_LISTY_PLAC_PASKI_ABSENCJE.Rows.Count <= 0)
            {
                // Cancelling stops this subreport from printing for the record, but the code below
                // still runs and passes the parameters.
                e.Cancel = true;
            }

            // The subreport receives the trimmed copy under the key "DS".
            slSubReportParameters.Add("DS", dataTempPodraport);

            // Only a ReportSource implementing IRaportPodraport gets its parent set and the
            // parameters passed, with Guid.Empty as the first argument; any other source receives
            // nothing.
            if (subReportAbsencje.ReportSource is IRaportPodraport)
            {
                IRaportPodraport raport = (IRaportPodraport)subReportAbsencje.ReportSource;
                raport.Rodzic = this;
                raport.PassParameters(Guid.Empty, slSubReportParameters);
            }
        }
    }
}
