/*
 * Fills the labels of an employment contract report from the first row of the RAP_UMOWA_O_PRACE
 * table, which every handler reads through GetRowValue. Before printing, the report turns amount
 * markers in the pay-component texts into amounts in words. It then picks one of the contract
 * bands from the contract period code, the pay-rules flag and the odtwarzanie field. Other
 * handlers wrap the RAP_UMOWA_O_PRACE_WYDRUK conditions into bulleted lines. For HTML export,
 * labels are replaced with form inputs, and two labels open and close the surrounding form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using System.Linq;
using System.Web;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Summary description for rptUmowaOPrace.
    /// </summary>
    public partial class rptUmowaOPrace : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Builds a multi-line employer block. Convert.ToString turns null and DBNull into "", so
        /// missing parts are skipped. The postal code starts a line and the city follows it after a
        /// space, so name "A", address "B", code "00-001" and city "X" give "A\nB\n00-001 X". If
        /// the first name line is empty, the label's existing text is kept and the other parts are
        /// appended to it.
        /// </summary>
        private void lblNazwaPracodawcyNaglowek_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (sender != null && sender is XRLabel)
            {
                if (Convert.ToString(GetRowValue("FIRMA_NAZWA_PELNA_1")) != "")
                    ((XRLabel) sender).Text = Convert.ToString(GetRowValue("FIRMA_NAZWA_PELNA_1"));

                if (Convert.ToString(GetRowValue("FIRMA_NAZWA_PELNA_2")) != "")
                    ((XRLabel) sender).Text = ((XRLabel) sender).Text + "\n" + GetRowValue("FIRMA_NAZWA_PELNA_2");

                if (Convert.ToString(GetRowValue("FIRMA_ADRES_1")) != "")
                    ((XRLabel) sender).Text = ((XRLabel) sender).Text + "\n" + GetRowValue("FIRMA_ADRES_1");

                if (Convert.ToString(GetRowValue("FIRMA_ADRES_2")) != "")
                    ((XRLabel) sender).Text = ((XRLabel) sender).Text + "\n" + GetRowValue("FIRMA_ADRES_2");

                if (Convert.ToString(GetRowValue("FIRMA_KOD_POCZT")) != "")
                    ((XRLabel) sender).Text = ((XRLabel) sender).Text + "\n" + GetRowValue("FIRMA_KOD_POCZT");

                if (Convert.ToString(GetRowValue("FIRMA_MIASTO")) != "")
                    ((XRLabel) sender).Text = ((XRLabel) sender).Text + " " + GetRowValue("FIRMA_MIASTO");
            }
        }

        /// <summary>
        /// Same composition as the header variant, but sender is cast without first checking that
        /// it is an XRLabel.
        /// </summary>
        private void lblNazwaPracodawcy_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (Convert.ToString(GetRowValue("FIRMA_NAZWA_PELNA_1")) != "")
                ((XRLabel) sender).Text = Convert.ToString(GetRowValue("FIRMA_NAZWA_PELNA_1"));

            if (Convert.ToString(GetRowValue("FIRMA_NAZWA_PELNA_2")) != "")
                ((XRLabel) sender).Text = ((XRLabel) sender).Text + "\n" + GetRowValue("FIRMA_NAZWA_PELNA_2");

            if (Convert.ToString(GetRowValue("FIRMA_ADRES_1")) != "")
                ((XRLabel) sender).Text = ((XRLabel) sender).Text + "\n" + GetRowValue("FIRMA_ADRES_1");

            if (Convert.ToString(GetRowValue("FIRMA_ADRES_2")) != "")
                ((XRLabel) sender).Text = ((XRLabel) sender).Text + "\n" + GetRowValue("FIRMA_ADRES_2");

            if (Convert.ToString(GetRowValue("FIRMA_KOD_POCZT")) != "")
                ((XRLabel) sender).Text = ((XRLabel) sender).Text + "\n" + GetRowValue("FIRMA_KOD_POCZT");

            if (Convert.ToString(GetRowValue("FIRMA_MIASTO")) != "")
                ((XRLabel) sender).Text = ((XRLabel) sender).Text + " " + GetRowValue("FIRMA_MIASTO");
        }

        /// <summary>
        /// String concatenation renders null or DBNull parts as empty text, leaving only the
        /// separating space.
        /// </summary>
        private void lblImieNazwisko_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            ((XRLabel) sender).Text = GetRowValue("PRACOWNIK_IMIE") + " " + GetRowValue("PRACOWNIK_NAZWISKO");
        }

        /// <summary>
        /// Shows the base pay in words inside parentheses. When the value is not a boxed decimal
        /// (DBNull, or no row), the label shows "()".
        /// </summary>
        private void lblSlownie_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            var str = "";

            if (sender != null && sender is XRLabel)
            {
                if (GetRowValue("PLACA_ZASADNICZA") != null && GetRowValue("PLACA_ZASADNICZA") is decimal)
                    str = Class.KwotaSlownie.Konwertuj((decimal) GetRowValue("PLACA_ZASADNICZA"));

                ((XRLabel) sender).Text = "(" + str +")";
            }
        }

        private void lblAdres_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        /// <summary>
        /// Only the flag value "T" selects the hourly wording. A base pay of 4000 with any other
        /// flag, or none, prints "4000 zł brutto miesięcznie".
        /// </summary>
        private void lblPlacaZasadnicza_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (GetRowValue("NA_GODZINE") != null && GetRowValue("NA_GODZINE").ToString() == "T")
                ((XRLabel)sender).Text = GetRowValue("PLACA_ZASADNICZA") + " zł brutto na godzinę";
            else
                ((XRLabel)sender).Text = GetRowValue("PLACA_ZASADNICZA") + " zł brutto miesięcznie";
        }

        /// <summary>
        /// Składa warunki zatrudnienia z tabeli RAP_UMOWA_O_PRACE_WYDRUK i wpisuje do etykiety
        /// </summary>
        private void lblInneWarunkiZatrudnienia_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (sender != null && sender is XRLabel)
            {
                if (DataSource != null && DataSource is GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie)
                {
                    ArrayList wydruk = new ArrayList();

                    // Each row of RAP_UMOWA_O_PRACE_WYDRUK is one condition. Its text is cut into
                    // pieces of at most 90 characters, and every piece becomes its own output
                    // line.
                    for (var i = 0; i < ((GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie)DataSource).RAP_UMOWA_O_PRACE_WYDRUK.Rows.Count; i++)
                    {
                        var licznik = 0;
                        // licznik counts cuts and stops the loop after 100. When a 90-character
                        // chunk has no space or newline, index stays -1 and warunki does not
                        // shrink, so only this cap ends the loop.
                        var podzial = 90;
                        var warunki = ((GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie)DataSource).RAP_UMOWA_O_PRACE_WYDRUK.Rows[i]["WYDRUK"].ToString();

                        while (warunki.Length > podzial && licznik < 100)
                        {
                            licznik++;

                            var punkt = warunki.Substring(0, podzial);
                            var index = punkt.LastIndexOf(" ");

                            // A newline is used as the break point only when it comes before the
                            // last space in the chunk. Otherwise the last space is used.
                            var indexEnter = punkt.LastIndexOf("\n");

                            if (indexEnter < index && indexEnter > -1)
                                index = indexEnter;

                            if (index > -1)
                            {
                                // Only the first piece of a condition gets the "- " bullet. Line
                                // breaks inside a piece are removed, because each piece is later
                                // joined with its own "\n".
                                if (licznik == 1)
                                    wydruk.Add("- " + punkt.Substring(0, index).Replace("\n", "").Replace("\r", ""));
                                else
                                    wydruk.Add(punkt.Substring(0, index).Replace("\n", "").Replace("\r", ""));

                                // The remainder starts at the break character, and Trim removes
                                // that space or newline.
                                warunki = warunki.Substring(index, warunki.Length - index).Trim();
                            }
                        }

                        // A condition of 90 characters or fewer is never cut and gets the bullet
                        // here. After cuts, the tail is a continuation line without a bullet. A
                        // 200-character condition gives "- " plus the first piece, then one or
                        // more unbulleted lines.
                        if (licznik == 0)
                            wydruk.Add("- " + warunki);
                        else
                            wydruk.Add(warunki);
                    }

                    // Lines are joined with "\n". With no rows, the label keeps whatever text it
                    // already had.
                    for (int i = 0; i < wydruk.Count; i++)
                    {
                        if (i == 0)
                            ((XRLabel) sender).Text = wydruk[i].ToString();
                        else
                            ((XRLabel)sender).Text = ((XRLabel)sender).Text + "\n" +wydruk[i].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Pobiera wartość kolumny z pierwszego rekordu tabeli RAP_UMOWA_O_PRACE
        /// </summary>
        private object GetRowValue(string kolumna)
        {
            // Returns null when the table has no rows. DataSource is cast without a type check, so
            // it must be a DsZatrudnienie, and kolumna must name an existing column.
            object result = null;

            if (((GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie)DataSource).RAP_UMOWA_O_PRACE.Rows.Count > 0)
            {
                result = ((GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie)DataSource).RAP_UMOWA_O_PRACE[0][kolumna];
            }

            return result;
        }

        /// <summary>
        /// The setter shows or hides the statement band and all its labels and lines together. The
        /// getter reflects only lblOswiadczenie.
        /// </summary>
        public bool OswiadczenieVisible
        {
            set
            {
                drOswiadczenia.Visible = value;
                lblOswiadczenie.Visible = value;
                lblOswiadczenieNaglowek.Visible = value;
                lblOswiadczenie_Stopka.Visible = value;
                lblOswiadczeniePodpis1.Visible = value;
                lblOswiadczeniePodpis2.Visible = value;
                lnOswiadczeniePodpis1.Visible = value;
                lnOswiadczeniePodpis2.Visible = value;
            }
            get { return lblOswiadczenie.Visible; }
        }

        public bool PochodnePlacyVisible
        {
            set { drPochodnePlacy.Visible = value; }
            get { return drPochodnePlacy.Visible; }
        }

        /// <summary>
        /// True only when KOD_OKRESU_UMOWY is exactly "ZAST". Null and DBNull convert to "" and
        /// give false.
        /// </summary>
        public bool PodgladEdycjiUOPZast
        {
            get
            {
                if (Convert.ToString(GetRowValue("KOD_OKRESU_UMOWY")) == "ZAST")
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Marker replacement runs first and edits NAZWA_WYDRUK on the rows themselves, so every
        /// later consumer of UMOWA_POCHODNE_PLACY_LIST sees the expanded text. Band visibility is
        /// decided afterwards.
        /// </summary>
        private void rptUmowaOPrace_BeforePrint(object sender, PrintEventArgs e)
        {
            if (DataSource is GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie)
            {
                // ToList takes a snapshot of the matching rows before their texts are changed.
                foreach (var pochodna in ((GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie)DataSource).UMOWA_POCHODNE_PLACY_LIST
                    .Where(x => x.NAZWA_WYDRUK.Contains("#$KS")).ToList())
                {
                    var i = 0;
                    int kwotaStart = 0, kwotaStop = 0;

                    // This replaces each "#$KS<amount>KS$#" marker with the amount in words in
                    // parentheses. After a parsed amount the search resumes after the closing
                    // "KS$#", which is 4 characters long.
                    while (pochodna.NAZWA_WYDRUK.IndexOf("#$KS", i) > 0)
                    {
                        kwotaStart = pochodna.NAZWA_WYDRUK.IndexOf("#$KS", i);
                        kwotaStop = pochodna.NAZWA_WYDRUK.IndexOf("KS$#", kwotaStart);
                        // An opening marker without a closing "KS$#" stops processing of that row
                        // and leaves the rest of its text unchanged.
                        if (kwotaStop < 0)
                            break;
                        kwotaStop += 4;
                        i = kwotaStop;

                        var text = pochodna.NAZWA_WYDRUK.Substring(kwotaStart, kwotaStop - kwotaStart);
                        try
                        {
                            // Both comma and dot are mapped to the current culture's decimal
                            // separator, so "1500,50" and "1500.50" parse to the same value.
                            decimal wartosc =
                                Convert.ToDecimal(text.Replace("#$KS", "").Replace("KS$#", "")
                                                        .Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                                                        .Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                            // Replace rewrites every identical marker in the text at once, so a
                            // repeated "#$KS100KS$#" is expanded everywhere in one pass.
                            pochodna.NAZWA_WYDRUK = pochodna.NAZWA_WYDRUK.Replace(text, " (" + Class.KwotaSlownie.Konwertuj(wartosc) + ")");
                        }
                        catch
                        {
                            // If the amount does not parse, the whole marker is removed and the
                            // rest of the text is kept. The search resumes where the marker began.
                            pochodna.NAZWA_WYDRUK = pochodna.NAZWA_WYDRUK.Replace(text, "");
                            i = kwotaStart;
                        }
                    }
                }
            }

            // When odtwarzanie is set, the choice depends only on whether lblNazwaUmowy still
            // shows its own name as text. drUmowaOPraceBezWarunkow is left as it is in that
            // branch.
            if (odtwarzanie)
            {
                if (lblNazwaUmowy.Text == "lblNazwaUmowy")
                {
                    dUmowaOPrace.Visible = false;
                    drUmowaOPraceZast.Visible = true;
                }
                else
                {
                    drUmowaOPraceZast.Visible = false;
                    dUmowaOPrace.Visible = true;
                }
            }
            else
            {
                // Exactly one of the three bands stays visible. The "ZAST" period code takes
                // precedence over the REGULAMIN_WYNAGRADZANIA value "N".
                if (Convert.ToString(GetRowValue("KOD_OKRESU_UMOWY")) == "ZAST")
                {
                    dUmowaOPrace.Visible = false;
                    drUmowaOPraceZast.Visible = true;
                    drUmowaOPraceBezWarunkow.Visible = false;
                }
                else if (Convert.ToString(GetRowValue("REGULAMIN_WYNAGRADZANIA")) == "N")
                {
                    dUmowaOPrace.Visible = false;
                    drUmowaOPraceZast.Visible = false;
                    drUmowaOPraceBezWarunkow.Visible = true;
                }
                else
                {
                    drUmowaOPraceZast.Visible = false;
                    dUmowaOPrace.Visible = true;
                    drUmowaOPraceBezWarunkow.Visible = false;
                }

                // A DBNull end date renders as empty text, which hides the end-date band.
                drDzienZakonczenia.Visible = !string.IsNullOrWhiteSpace(GetRowValue("DATA_DO").ToString());

                // Both "until" labels, with and without pay rules, are hidden when no end date is
                // stored.
                if (GetRowValue("DATA_DO") == null || GetRowValue("DATA_DO") == DBNull.Value)
                {
                    lblDoDnia.Visible = false;
                    lblDoDniaBezRegulaminu.Visible = false;
                }
            }
        }

        /// <summary>
        /// Returns the fallback text for null or DBNull, and the value's ToString otherwise.
        /// </summary>
        private string IsNull(object obj, string str)
        {
            if (obj == null || obj == DBNull.Value)
                return str;

            return obj.ToString();
        }

        /// <summary>
        /// Replaces the label's exported HTML with an editable field that shows the label text,
        /// HTML-encoded. Label width and height are divided by 16 and rounded to get columns and
        /// rows, so a 320-wide label gets size 20.
        /// </summary>
        private void Label_HtmlItemCreated(object sender, DevExpress.XtraReports.UI.HtmlEventArgs e)
        {
            var dane = "";
            double szerokosc = 0;
            double wysokosc = 0;

            // nr is incremented before use, so each generated field gets a distinct id within one
            // export.
            nr++;

            szerokosc = Math.Round(((XRLabel) sender).Width / 16.0);
            wysokosc = Math.Round(((XRLabel) sender).Height / 16.0);

            // Drops the first three characters of the control name, so "lblOswiadczenie" yields
            // "Oswiadczenie". The posted field name is "RAP_ZATRUDNIENIE_P_" followed by that
            // remainder in upper case.
            var nazwaKontrolki = ((XRLabel)sender).Name.Remove(0,3);

            // Dividing Length by 3 gives the row count of lab, assuming three columns per row.
            // When several rows match, the last one wins.
            for (int i = 0; i < lab.Length / 3; i++)
            {
                if(lab[i, 0] == "lbl" + nazwaKontrolki)
                {
                    dane = lab[i, 1];
                }
            }

            GetRowValue(dane).ToString();

            // The two statement labels become multi-line textareas. Every other label becomes a
            // single-line input limited to 100 characters.
            if (nazwaKontrolki.ToUpper() == "OSWIADCZENIE_STOPKA" || nazwaKontrolki.ToUpper() == "OSWIADCZENIE")
                e.ContentCell.InnerHtml = "<textarea id='lbl" + nr.ToString() + "' name='RAP_ZATRUDNIENIE_P_" + nazwaKontrolki.ToUpper() + "' rows='" + wysokosc.ToString() + "' cols='" + szerokosc.ToString() + "'>" +
                                HttpUtility.HtmlEncode(((XRLabel)sender).Text) + "</textarea>"; 
            else
                e.ContentCell.InnerHtml = "<input type='text' id='lbl" + nr.ToString() + "' name='RAP_ZATRUDNIENIE_P_" + nazwaKontrolki.ToUpper() + "' value='" + HttpUtility.HtmlAttributeEncode(((XRLabel) sender).Text) + "' maxlength='100' size='" + szerokosc.ToString() + "'>";
        }

        /// <summary>
        /// Emits the script include and the opening form tag. xrLabel6 emits the closing tag, so
        /// fields rendered between the two are posted together to the parent frame.
        /// </summary>
        private void xrLabel5_HtmlItemCreated(object sender, DevExpress.XtraReports.UI.HtmlEventArgs e)
        {
            e.ContentCell.InnerHtml = "<script language='javascript' src='../Skrypty.js'></script>" +
                                      "<form id='Form2' name='form2' action='' method='POST' target='_parent' runat='server'>";
        }

        private void xrLabel6_HtmlItemCreated(object sender, DevExpress.XtraReports.UI.HtmlEventArgs e)
        {
            e.ContentCell.InnerHtml = "</form>";
        }
    }
}
