/*
 * Renders a printable document that ends an employment contract, either by mutual agreement or by
 * notice, as HTML, and then records that it was printed. Page_Load reads the termination row kept
 * in session. Inicjuj runs RAP_ROZWIAZANIE_UMOWY for that row and for the company in session,
 * builds one HTML string from the first result row and puts it into the literal control. For an
 * employer's notice it also turns the free-text reason into indented, labelled points with
 * optional page breaks. Wydrukowana then calls AK_ROZWIAZANIE_UMOWY_BATCH to mark the record as
 * printed, unless the notice has been sent to PRW and not yet accepted there. The session must
 * hold CONNECTION_STRING, ROZW_ROW and ID_FIRMY.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;

namespace GardaRia.KOLKaP
{
    public partial class AdmWypowiedzenieRozwiazanieWydruk2 : System.Web.UI.Page
    {
        /// <summary>
        /// Entry point for every request. Without a connection string it writes the no-session
        /// message and stops. Without ROZW_ROW it renders nothing and marks nothing. Otherwise it
        /// calls Inicjuj first and then, depending on the row's dates and method, Wydrukowana.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Checked before anything else because both Inicjuj and Wydrukowana call ToString on
            // this value to build their connections.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }

            if (Session["ROZW_ROW"] != null)
            {
                // The cast throws if the session value is of another type; Inicjuj and Wydrukowana
                // read the same session entry again themselves.
                Class.Wspolpraca.RozwiazaniaRow row = (Class.Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];

                bool ust2023_04_25 = false;
                if (row.KOD_OKRESU.ToString().ToUpper() == "NIEOKR")
                    ust2023_04_25 = true; 
                // True when the employer ends the contract. The value is compared upper-cased, so
                // 'pracodawca' also matches here, while Inicjuj compares SPOSOB case-sensitively.
                bool wypAutor = false;
                if (row.SPOSOB.ToString().ToUpper() == "PRACODAWCA") 
                    wypAutor = true;

                // Inicjuj returns nothing, so the marking step below runs whether it built the
                // page or stopped on an error.
                Inicjuj();
          
                // The empty branch skips marking only when all three conditions hold: the row has
                // a send date to PRW, its PRW acceptance date is unset (MinValue or earlier), and
                // the employer ends the contract. In every other case the record is marked as
                // printed, and the result of Wydrukowana is not used.
                if (row.DATA_WYSLANIA_DO_PRW > DateTime.MinValue && row.DATA_AKCEPTACJI_PRW <= DateTime.MinValue && wypAutor)
                { }
                else
                    Wydrukowana();
            }
           
        }

        /// <summary>
        /// Builds the whole printout as one HTML string from the first row returned by
        /// RAP_ROZWIAZANIE_UMOWY and assigns it to literal. On a data error it writes the message
        /// to the response and leaves literal unchanged. On an error while parsing the reason text
        /// it writes the message into literal instead. With no result rows, literal receives only
        /// the empty tableUmowa wrapper.
        /// </summary>
        public void Inicjuj()
        {
            if (Session["ROZW_ROW"] != null)
            {
                Class.Wspolpraca.RozwiazaniaRow row = new Class.Wspolpraca.RozwiazaniaRow();
                row = (Class.Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];

                SqlCommand cmdSP = new SqlCommand
                {
                    CommandText = "dbo.[RAP_ROZWIAZANIE_UMOWY]",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    Parameters = {
                                 new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null),
                                 new SqlParameter("@P_ID_ROZWIAZANIA", SqlDbType.UniqueIdentifier,16),
                                 new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier,16)
                                }
                };
                // Unboxing to Guid throws if ID_FIRMY is missing from session, so that entry must
                // already hold a Guid.
                cmdSP.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                cmdSP.Parameters["@P_ID_ROZWIAZANIA"].Value = row.ID_ROZWIAZANIA;

                GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie ds = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();
                ds.RAP_ROZWIAZANIE_UMOWY.Clear();
                string sErr = "";
                // Fills the typed table. Failures are reported only through sErr, and any
                // non-empty text there is treated as failure.
                DataMod.Data.GetTable(cmdSP, ds.RAP_ROZWIAZANIE_UMOWY, ref sErr);
                if (sErr != "")
                {
                    Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + sErr));
                    return;
                }

                // tableOsoba collects every piece of markup in output order; nothing reaches the
                // page until literal.Text is set at the end.
                string tableOsoba = "";
                // Font size for the small captions under fields and signatures.
                string strColFsz = "10pt";
                tableOsoba += "<div id='tableUmowa'>";

                // Only the first result row is read; any further rows are ignored.
                if (ds.RAP_ROZWIAZANIE_UMOWY.Rows.Count > 0)
                {
                    // The DevExpress label is used only to split multi-line text: with Multiline
                    // set, Lines holds one entry per line of Text, and each entry becomes its own
                    // div.
                    DevExpress.XtraReports.UI.XRLabel opisLabel = null;

                    //NAZWA FIRMY I DATA
                    opisLabel = new DevExpress.XtraReports.UI.XRLabel();
                    opisLabel.Multiline = true;
                    opisLabel.Text = ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["NAZWA_FIRMY"].ToString();
                    tableOsoba += "<div class='WydrukTabela'>";
                    for (int i = 0; i < opisLabel.Lines.Length; i++)
                    {
                        tableOsoba += "<div style='float:left'>";
                        tableOsoba += HttpUtility.HtmlEncode(opisLabel.Lines[i].ToString());
                        tableOsoba += "</div>";
                    }
                    tableOsoba += "<div style='float:right'>";
                    // Place and date go in a right-floated block beside the company name. Every
                    // date column in this method follows the same rule: a DateTime prints as
                    // yyyy-MM-dd, and anything else, such as DBNull, prints through ToString as it
                    // is.
                    tableOsoba = tableOsoba + HttpUtility.HtmlEncode(ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["MIEJSCOWOSC_NAGLOWEK"].ToString()) + " dnia ";
                    if (ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_NAGLOWEK"] is DateTime)
                        tableOsoba += ((DateTime)(ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_NAGLOWEK"])).ToString("yyyy-MM-dd");
                    else
                        tableOsoba += ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_NAGLOWEK"].ToString();
                    tableOsoba += "</div>";
                    tableOsoba += "</div>";

                    //ADRES FIRMY
                    opisLabel = new DevExpress.XtraReports.UI.XRLabel();
                    opisLabel.Multiline = true;
                    // Each line of the address gets its own row. Only the first line carries the
                    // 'ul. ' prefix, because the prefix is added to the whole text before
                    // splitting.
                    opisLabel.Text = "ul. " + ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["ADRES_FIRMY"].ToString();
                    for (int i = 0; i < opisLabel.Lines.Length; i++)
                    {
                        tableOsoba += "<div class='WydrukTabela'>";
                        tableOsoba += HttpUtility.HtmlEncode(opisLabel.Lines[i].ToString());
                        tableOsoba += "</div>";
                    }
                    // Spacer rows of fixed height hold a non-breaking space so the empty div keeps
                    // its height.
                    tableOsoba += "<div class='WydrukTabela' style='height:7px'>&nbsp;</div>";

                    //REGON FIRMY
                    tableOsoba += "<div class='WydrukTabela'>";
                    tableOsoba = tableOsoba + "REGON " + HttpUtility.HtmlEncode(ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["REGON_FIRMY"].ToString());
                    tableOsoba += "</div>";
                    tableOsoba += "<div class='WydrukTabela' style='height:30px'>&nbsp;</div>";
                    // Exact, case-sensitive comparison: only 'POROZUMIENIE' produces the
                    // mutual-agreement text, and every other value falls to the notice layout
                    // below.
                    if (row.SPOSOB == "POROZUMIENIE")
                    {
                        tableOsoba += "<div class='WydrukTabela' style='text-align:center;font-weight:bold' >ROZWIĄZANIE UMOWY O PRACĘ ZA POROZUMIENIEM STRON</div>";
                        tableOsoba += "<div class='WydrukTabela' style='height:30px'>&nbsp;</div>";
                        tableOsoba += "<div class='WydrukTabela'>";
                        tableOsoba += "&nbsp;&nbsp;&nbsp;&nbsp;";
                        tableOsoba += "Dnia ";
                        if (ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_PODPISANIA"] is DateTime)
                            tableOsoba += ((DateTime)(ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_PODPISANIA"])).ToString("yyyy-MM-dd");
                        else
                            tableOsoba += ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_PODPISANIA"].ToString();
                        // A leading 'w ' or 'W ' is stripped because the text below already adds '
                        // w '. For example, 'w Gdańsku' becomes 'Gdańsku' and prints as ' w
                        // Gdańsku'. Values of two characters or fewer are left as they are.
                        string zmienna = ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["MIEJSCOWOSC_PODPISANIA"].ToString().Trim();
                        if (zmienna.Length > 2 && zmienna.Substring(0, 2).ToUpper() == "W ")
                            zmienna = zmienna.Substring(2);
                        tableOsoba = tableOsoba + " w " + HttpUtility.HtmlEncode(zmienna);
                        tableOsoba += " pomiędzy pracownikiem ";
                        tableOsoba += "<span style='font-weight:bold'>";
                        tableOsoba += HttpUtility.HtmlEncode(ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["PRACOWNIK"].ToString());
                        tableOsoba += "</span>";
                        tableOsoba += "</div>";
                        tableOsoba += "<div class='WydrukTabela'>";
                        tableOsoba += " a pracodawcą ";
                        tableOsoba += "<span style='font-weight:bold'>";
                        tableOsoba += HttpUtility.HtmlEncode(ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["NAZWA_FIRMY"].ToString());
                        tableOsoba += "</span>";
                        tableOsoba += "</div>";
                        tableOsoba += "<div class='WydrukTabela'>";
                        tableOsoba += " zostało zawarte porozumienie stron, zgodnie z którym z dniem ";
                        if (ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_ROZWIAZANIA"] is DateTime)
                            tableOsoba += ((DateTime)(ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_ROZWIAZANIA"])).ToString("yyyy-MM-dd");
                        else
                            tableOsoba += ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_ROZWIAZANIA"].ToString();
                        tableOsoba += "</div>";
                        tableOsoba += "<div class='WydrukTabela'>";
                        tableOsoba += " strony rozwiązują umowę o pracę zawartą między nimi w dniu ";
                        if (ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_ZAWARCIA"] is DateTime)
                            tableOsoba += ((DateTime)(ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_ZAWARCIA"])).ToString("yyyy-MM-dd");
                        else
                            tableOsoba += ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_ZAWARCIA"].ToString();
                        tableOsoba += ".";
                        tableOsoba += "</div>";
                    }
                    else
                    {
                        // Notice layout: heading, employee name and position with small captions,
                        // contract date, notice period and the day it ends, then the optional
                        // reason, the appeal notice and the signature block.
                        tableOsoba += "<div class='WydrukTabela' style='text-align:center;font-weight:bold' >ROZWIĄZANIE UMOWY O PRACĘ ZA WYPOWIEDZENIEM</div>";
                        tableOsoba += "<div class='WydrukTabela' style='height:30px'>&nbsp;</div>";
                        tableOsoba += "<div class='WydrukTabela' style='text-align:center' >Pani / Pan</div>";
                        tableOsoba = tableOsoba + "<div class='WydrukTabela' style='text-align:center;font-weight:bold' >" + HttpUtility.HtmlEncode(ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["PRACOWNIK"].ToString()) + "</div>";
                        tableOsoba = tableOsoba + "<div class='WydrukTabela' style='text-align:center;font-size:" + strColFsz + "' >(imię i nazwisko pracownika)</div>";
                        tableOsoba = tableOsoba + "<div class='WydrukTabela' style='text-align:center' >" + HttpUtility.HtmlEncode(ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["STANOWISKO"].ToString()) + "</div>";
                        tableOsoba = tableOsoba + "<div class='WydrukTabela' style='text-align:center;font-size:" + strColFsz + "' >(stanowisko)</div>";
                        tableOsoba += "<div class='WydrukTabela' style='height:10px'>&nbsp;</div>";
                        tableOsoba += "<div class='WydrukTabela'>";
                        tableOsoba += "&nbsp;&nbsp;&nbsp;&nbsp;";
                        tableOsoba += "Rozwiązuję z Panią/Panem umowę o pracę zawartą w dniu ";
                        tableOsoba += "<span style='font-weight:bold'>";
                        if (ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_ZAWARCIA"] is DateTime)
                            tableOsoba += ((DateTime)(ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_ZAWARCIA"])).ToString("yyyy-MM-dd");
                        else
                            tableOsoba += ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_ZAWARCIA"].ToString();
                        tableOsoba += "</span>";
                        tableOsoba += "</div>";
                        tableOsoba += "<div class='WydrukTabela'>";
                        tableOsoba += "z zachowaniem ";
                        tableOsoba += HttpUtility.HtmlEncode(ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["OKRES_WYPOWIEDZENIA"].ToString());
                        tableOsoba += " okresu wypowiedzenia,";
                        tableOsoba += "</div>";
                        tableOsoba += "<div class='WydrukTabela'>";
                        tableOsoba += "który upływa w dniu ";
                        tableOsoba += "<span style='font-weight:bold'>";
                        if (ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_ROZWIAZANIA"] is DateTime)
                            tableOsoba += ((DateTime)(ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_ROZWIAZANIA"])).ToString("yyyy-MM-dd");
                        else
                            tableOsoba += ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_ROZWIAZANIA"].ToString();
                        tableOsoba += "</span>.";
                        tableOsoba += "</div>";
                        tableOsoba += "<div class='WydrukTabela' style='height:10px'>&nbsp;</div>";

                        // Set only when the end date is a real DateTime; otherwise it stays null.
                        DateTime? dataRozwiazania = null;
                        if (ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_ROZWIAZANIA"] != null && ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_ROZWIAZANIA"] is DateTime)
                            dataRozwiazania = (DateTime)ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["DATA_ROZWIAZANIA"];

                        // Declared here but assigned only after the reason block, so it is filled
                        // for every notice, not only for employer notices.
                        string sadPrac;
                        if (row.SPOSOB == "PRACODAWCA")
                        {
                            // The reason is printed for an indefinite-period contract, or for any
                            // contract ending on or after the cut-off date in the code. A null
                            // dataRozwiazania makes the lifted comparison false, so when the end
                            // date is missing the reason prints only for NIEOKR.
                            if (row.KOD_OKRESU == "NIEOKR" || dataRozwiazania >= new DateTime(2023, 4, 25))
                            {
                                tableOsoba += "<div class='WydrukTabela'>";
                                tableOsoba += "&nbsp;&nbsp;&nbsp;&nbsp;";
                                tableOsoba += "Przyczyną wypowiedzenia umowy o pracę jest:";
                                tableOsoba += "</div>";

                                // A fresh dataset serves only as a scratch table. Each line of the
                                // reason becomes one row: TRESC holds the HTML-encoded text and
                                // SEKWENCJA its index, and later PUNKT and PRZESUNIECIE hold the
                                // point label and the indent level.
                                GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie ds1 = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();
                                GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.RAP_UMOWA_CP_SEKCJEDataTable sekCP = ds1.RAP_UMOWA_CP_SEKCJE;
                                DevExpress.XtraReports.UI.XRLabel xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
                                xrLabel1.Multiline = true;
                                xrLabel1.Text = row.PRZYCZYNA;
                                for (int i = 0; i < xrLabel1.Lines.Length; i++)
                                {
                                    GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.RAP_UMOWA_CP_SEKCJERow newRowCP = sekCP.NewRAP_UMOWA_CP_SEKCJERow();
                                    // Encoding happens here, before the markers are parsed, so
                                    // every later step and the final output work on encoded text.
                                    // The marker characters # and $ are not changed by HtmlEncode.
                                    newRowCP["TRESC"] = HttpUtility.HtmlEncode(xrLabel1.Lines[i].ToString());
                                    newRowCP["SEKWENCJA"] = i;
                                    sekCP.Rows.Add(newRowCP);
                                }

                                // For each point kind, remembers the last number seen and the
                                // indent level it got, so a list that resumes after deeper
                                // sub-points returns to its own level.
                                System.Collections.SortedList slPunkty = new System.Collections.SortedList();
                                // rodzaj is the kind of the previous line, oRodzaj the kind of the
                                // current one, and lOr the current indent level carried from line
                                // to line.
                                string rodzaj = "";
                                string oRodzaj = "";
                                int lOr = 0;
                                int lPunkt = 0;
                                string o_er = row.PRZYCZYNA; 
                                try
                                {
                                    if (sekCP.Rows.Count > 0)
                                    {
                                        for (int i = 0; i < sekCP.Rows.Count; i++)
                                        {
                                            string akt = sekCP.Rows[i]["TRESC"].ToString();
                                            string tQ = "";
                                            System.Collections.SortedList sl = new System.Collections.SortedList();
                                            int iR = 0;
                                            int iR2 = -1;
                                            // A line is parsed only when the marker appears after
                                            // its first character and is not doubled. A line that
                                            // starts with the marker or contains '#$##$#' keeps
                                            // its text and gets level 0.
                                            if (akt.IndexOf("#$#") > 0 && akt.IndexOf("#$##$#") < 0)
                                            {
                                                int sz = 0;
                                                // The counter sz caps the loop at 100 passes. A
                                                // second marker on the same line ends the method
                                                // below, so a well-formed line takes a single pass.
                                                while (akt.IndexOf("#$#", iR) > 0 && sz < 100)
                                                {
                                                    sz += 1;
                                                    int j = akt.IndexOf("#$#");
                                                    string iQA = "";
                                                    int iQ = 1;
                                                    int szk1 = 0;
                                                    // Walks left from the marker to the nearest
                                                    // whitespace to collect the point label; for 'Intro
                                                    // 1.#$#Text' the label is '1.'.
                                                    while ((j - iQ) >= 0 && (!Char.IsWhiteSpace(akt.Substring(j - iQ, 1), 0) && szk1 < 100))
                                                    {
                                                        szk1++;
                                                        iQA = akt.Substring(j - iQ, 1) + iQA;
                                                        iQ += 1;
                                                    }
                                                    // A label of 99 or more characters is rejected with
                                                    // an error in literal, which ends the whole method.
                                                    if (szk1 >= 99)
                                                    {
                                                        literal.Text = Class.Wspolne.FormatError("Błąd podczas oznaczania punktów (kontrola2) - przekroczona liczba 99 powtórzeń.");
                                                        return;
                                                    }
                                                    // Text before the label, here 'Intro ', marks the
                                                    // line as ordinary text rather than a point. For
                                                    // '1.#$#Text', tQ is empty.
                                                    if (iR == 0)
                                                        tQ = akt.Substring(0, j - iQA.Length);
                                                    // Only one point marker per line is allowed; a
                                                    // second one stops rendering with an error that
                                                    // quotes the line.
                                                    int Nra = akt.IndexOf("#$#", (j + 3));
                                                    string t1 = "";
                                                    if (Nra > 0)
                                                    {
                                                        literal.Text = Class.Wspolne.FormatError("W punkcie:<br />" + HttpUtility.HtmlEncode(akt) + "<br />występuje znacznik drugiego punktu (nie oddzielony enterem).");
                                                        return;
                                                    }
                                                    t1 = akt.Substring(j + 3);
                                                    // If the label is already a key, a new negative key
                                                    // such as '-2' is used instead, so SortedList.Add
                                                    // does not throw on a duplicate.
                                                    if (sl.ContainsKey(iQA))      //kontrola czy punkt nie został już utworzony
                                                    {
                                                        iR2 -= 1;
                                                        iQA = iR2.ToString();
                                                    }
                                                    sl.Add(iQA, t1);
                                                    iR = j + 3;
                                                }
                                                if (sz >= 99)
                                                {
                                                    literal.Text = Class.Wspolne.FormatError("Błąd podczas oznaczania punktów - przekroczona liczba 99 powtórzeń.");
                                                    return;
                                                }
                                            }
                                            // Each line falls into one of three cases: text before
                                            // a label (plain, level 0), a parsed point (level
                                            // derived from its kind), or no point at all (plain,
                                            // level 0). Plain lines also clear the kind, so the
                                            // next point restarts at level 1.
                                            lPunkt = 0;
                                            if (tQ != "")
                                            {
                                                oRodzaj = "";
                                                lOr = 0;
                                                sekCP.Rows[i]["PRZESUNIECIE"] = "0";
                                            }
                                            else if (sl.Count > 0)
                                            {
                                                // Punkty supplies the label's number and kind; how
                                                // it reads them is defined there.
                                                lPunkt = Punkty.ZwrocNumer(sl.GetKey(0).ToString());
                                                oRodzaj = Punkty.ZwrocRodzaj(sl.GetKey(0).ToString());

                                                // A point of the same kind as the previous line
                                                // keeps the current level.
                                                if (oRodzaj == rodzaj)
                                                    sekCP.Rows[i]["PRZESUNIECIE"] = lOr.ToString();
                                                else
                                                {
                                                    // A kind with a higher order than the previous one
                                                    // goes one level deeper, up to level 4, because the
                                                    // increment happens only while lOr is 3 or less.
                                                    if (oRodzaj != rodzaj && rodzaj != "" && oRodzaj != "" && Punkty.ZrocKolejnosc(oRodzaj) > Punkty.ZrocKolejnosc(rodzaj))
                                                    {
                                                        if (lOr <= 3)  //VER 6.13.0.21112 STAŁA WARTOŚĆ WCIĘCIA W WYPOWIEDZENIU/ROZWIĄZANIU W PRZYPADKU WYSTĄPIENIA STRUKTURY
                                                            lOr += 1;
                                                        sekCP.Rows[i]["PRZESUNIECIE"] = lOr.ToString();
                                                    }
                                                    else if (oRodzaj != rodzaj && rodzaj != "" && oRodzaj != "" && Punkty.ZrocKolejnosc(oRodzaj) < Punkty.ZrocKolejnosc(rodzaj))
                                                    {
                                                        // A kind with a lower order goes one level up, but
                                                        // never below 1.
                                                        if (lOr >= 2) //VER 6.13.0.21112 STAŁA WARTOŚĆ WCIĘCIA W WYPOWIEDZENIU/ROZWIĄZANIU W PRZYPADKU WYSTĄPIENIA STRUKTURY
                                                            lOr -= 1;
                                                        sekCP.Rows[i]["PRZESUNIECIE"] = lOr.ToString();
                                                    }
                                                    else
                                                    {
                                                        // Any other change, such as the first point after
                                                        // plain text, starts at level 1.
                                                        sekCP.Rows[i]["PRZESUNIECIE"] = "1";
                                                        lOr = 1;
                                                    }
                                                }

                                                // If this kind was seen before and the new number
                                                // directly follows the stored one, the stored level
                                                // overrides the one-step change above. Example: kind
                                                // A numbered 1 sits at level 1, deeper kinds follow
                                                // at levels 2 and 3, then kind A numbered 2 appears.
                                                // Stepping up once would give level 2, but the
                                                // stored entry restores level 1.
                                                if (slPunkty.ContainsKey(oRodzaj))
                                                {
                                                    if (((object[])slPunkty[oRodzaj])[0] != null && Convert.ToInt16(((object[])slPunkty[oRodzaj])[0]) == (lPunkt - 1))
                                                    {
                                                        lOr = Convert.ToInt16(((object[])slPunkty[oRodzaj])[1]);
                                                        sekCP.Rows[i]["PRZESUNIECIE"] = lOr.ToString();
                                                    }
                                                    // The entry is updated with this point's number and
                                                    // level whether or not the sequence continued.
                                                    slPunkty[oRodzaj] = new object[] { lPunkt, lOr };
                                                }
                                                else
                                                    slPunkty.Add(oRodzaj, new object[] { lPunkt, lOr });
                                                // The marker and label are cut from the content, and
                                                // the label is kept separately in PUNKT for the last
                                                // indent column.
                                                sekCP.Rows[i]["TRESC"] = sl.GetByIndex(0).ToString();
                                                sekCP.Rows[i]["PUNKT"] = sl.GetKey(0).ToString();
                                            }
                                            else
                                            {
                                                oRodzaj = "";
                                                lOr = 0;
                                                sekCP.Rows[i]["PRZESUNIECIE"] = "0";
                                            }
                                            // The current kind becomes the previous kind for the
                                            // next line, including the empty kind of plain lines.
                                            rodzaj = oRodzaj;
                                        }
                                    }
                                }
                                catch (Exception e1)
                                {
                                    // Any exception during parsing ends the method and shows the
                                    // full exception text in literal.
                                    literal.Text = Class.Wspolne.FormatError("Błąd podczas oznaczania punktów: " + e1.ToString());
                                    return;
                                }

                                //KOREKTA KONIECY STRONY
                                bool ifKS = true;
                                // Scans from the end. ifKS is true while only blank lines or
                                // page-break markers have been met, counting from the end or from
                                // the last kept marker. In that state, blank lines are removed and
                                // markers are removed too. A marker that follows real content is
                                // kept and restarts the state. As a result, trailing blanks and
                                // markers vanish, blank lines just before a kept marker are
                                // dropped, and runs of markers collapse to one.
                                for (int i = sekCP.Rows.Count - 1; i >= 0; i--)
                                {
                                    if (sekCP.Rows[i]["TRESC"].ToString().Trim() == "" & ifKS)
                                        sekCP.Rows.RemoveAt(i);
                                    else if (sekCP.Rows[i]["TRESC"].ToString().Trim().ToUpper() == "#$KONIEC_STRONY$#")
                                    {
                                        if (ifKS)
                                            sekCP.Rows.RemoveAt(i);
                                        else
                                            ifKS = true;
                                    }
                                    else
                                        ifKS = false;
                                }

                                //KOREKTA TREŚCI POZYCJI - PRZESUNIĘCIE
                                for (int i = 0; i < sekCP.Rows.Count; i++)
                                {
                                    // Each tab becomes eleven non-breaking spaces plus a space, so
                                    // indentation inside a line survives HTML whitespace
                                    // collapsing. Punkty then processes runs of ordinary spaces.
                                    if (sekCP.Rows[i]["TRESC"] != DBNull.Value)
                                    {
                                        sekCP.Rows[i]["TRESC"] = sekCP.Rows[i]["TRESC"].ToString().Replace("\t", "\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 ");
                                        sekCP.Rows[i]["TRESC"] = Punkty.WstawTwardeSpacjeWCiagSpacji(sekCP.Rows[i]["TRESC"].ToString());
                                    }
                                }

                                // Renders each reason row as one outer div. A row with only spaces
                                // prints a non-breaking space so it keeps its height. A marker row
                                // prints as a space. A row beginning with § is trimmed and
                                // centred.
                                for (int i = 0; i < sekCP.Rows.Count; i++)
                                {
                                    string st0 = "";
                                    string st1 = "";
                                    string tCp1 = sekCP.Rows[i]["PRZESUNIECIE"].ToString();
                                    string tCp2 = sekCP.Rows[i]["TRESC"].ToString();

                                    st1 = "";
                                    st0 = "style='width:100%";
                                    if (tCp2.Replace(" ", "") == "") tCp2 = "&nbsp;";
                                    else if (tCp2.IndexOf("#$KONIEC_STRONY$#") >= 0) tCp2 = tCp2.Replace("#$KONIEC_STRONY$#", "&nbsp;");
                                    else if (tCp2.Trim().IndexOf("§") == 0) { tCp2 = tCp2.Trim(); st0 += "; text-align:center"; }
                                    // The page break goes on the row before a marker row, so the
                                    // new page begins with the marker's blank row.
                                    if (i + 1 < sekCP.Rows.Count && sekCP.Rows[i + 1]["TRESC"].ToString().IndexOf("#$KONIEC_STRONY$#") >= 0) st1 = "style='page-break-after:always'";//KONIEC STRONY

                                    st0 += "'";
                                    tableOsoba = tableOsoba + "<div class='WydrukTabela' " + st1 + ">";
                                    // Indented rows get one 20px column per level, with the label
                                    // in the last column. Level 2, for example, gives a blank
                                    // column, then a column with the label, then the text in
                                    // WydrukKomorka2. PUNKT is printed without encoding because it
                                    // was cut from the already encoded line. The centring style in
                                    // st0 applies only to level 0 rows.
                                    if (tCp1 != "" && Convert.ToInt16(tCp1) >= 1)
                                    {
                                        for (int j = 0; j < Convert.ToInt16(tCp1); j++)
                                        {
                                            tableOsoba += "<div style='float:left; width:20px'>";
                                            if (Convert.ToInt16(tCp1) == (j + 1)) //VER 6.13.0.21112 USTALENIE PUNKTU WEDŁUG STRUKTURY
                                                tableOsoba += sekCP.Rows[i]["PUNKT"].ToString();
                                            else
                                                tableOsoba += "&nbsp;";
                                            tableOsoba += "</div>";
                                        }
                                        tableOsoba = tableOsoba + "<div class='WydrukKomorka" + tCp1 + "'>";
                                        tableOsoba += tCp2;
                                        tableOsoba += "</div>";
                                    }
                                    else
                                    {
                                        tableOsoba = tableOsoba + "<div " + st0 + ">";
                                        tableOsoba += tCp2;
                                        tableOsoba += "</div>";
                                    }
                                    tableOsoba += "</div>"; //div poziomy
                                }
                            }
                        }

                        // The appeal notice and signature block follow for every notice, with or
                        // without a printed reason.
                        tableOsoba += "<div class='WydrukTabela' style='height:10px'>&nbsp;</div>";
                        tableOsoba += "<div class='WydrukTabela'>";
                        tableOsoba += "&nbsp;&nbsp;&nbsp;&nbsp;";
                        tableOsoba += "Jednocześnie informuję, że w terminie 21 dni od dnia doręczenia niniejszego pisma przysługuje Pani / Panu prawo wniesienia odwołania do Sądu Rejonowego - Sądu Pracy ";
                        // The court name comes from SAD_PRACY, trimmed and then encoded.
                        sadPrac = ds.RAP_ROZWIAZANIE_UMOWY.Rows[0]["SAD_PRACY"].ToString().Trim();
                        tableOsoba = tableOsoba + HttpUtility.HtmlEncode(sadPrac) + ".";
                        tableOsoba += "</div>";

                        // A tall spacer leaves room for signatures. The two captions are split
                        // over two rows: left for the employee, right for the employer.
                        tableOsoba += "<div class='WydrukTabela' style='height:100px'>&nbsp;</div>";
                        tableOsoba += "<div class='WydrukTabela'>";
                        tableOsoba = tableOsoba + "<div style='float:left;font-size:" + strColFsz + "'>";
                        tableOsoba += "(potwierdzenie odbioru przez";
                        tableOsoba += "</div>";
                        tableOsoba = tableOsoba + "<div style='float:right;font-size:" + strColFsz + "'>";
                        tableOsoba += "(podpis pracodawcy lub osoby";
                        tableOsoba += "</div>";
                        tableOsoba += "</div>";
                        tableOsoba += "<div class='WydrukTabela'>";
                        tableOsoba = tableOsoba + "<div style='float:left;font-size:" + strColFsz + "'>";
                        tableOsoba += "pracownika - data i podpis)";
                        tableOsoba += "</div>";
                        tableOsoba = tableOsoba + "<div style='float:right;font-size:" + strColFsz + "'>";
                        tableOsoba += "reprezentującej pracodawcę)";
                        tableOsoba += "</div>";
                        tableOsoba += "</div>";
                    }
                }

                tableOsoba += "</div>";//div tableUmowa
                // Only here does the page get its content; every earlier return leaves literal
                // unchanged or holding an error message.
                literal.Text = tableOsoba;
            }
        }

        /// <summary>
        /// Marks the termination record as printed through AK_ROZWIAZANIE_UMOWY_BATCH with
        /// operation WYDRUKOWANA. It returns false without any message when ROZW_ROW is missing or
        /// the command fails. On success it sets DATA_WYDRUKOWANIA on the row read from session to
        /// the server's local time and returns true.
        /// </summary>
        private bool Wydrukowana()
        {
            if (Session["ROZW_ROW"] == null) return false;

            Class.Wspolpraca.RozwiazaniaRow row = (Class.Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];

            SqlCommand cmdSP = new SqlCommand
            {
                CommandText = "dbo.[AK_ROZWIAZANIE_UMOWY_BATCH]",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                Parameters = {
                                    new SqlParameter("@P_ID_ROZWIAZANIA", SqlDbType.UniqueIdentifier,16),
                                    new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier,16),
                                    new SqlParameter("@P_OPERACJA", SqlDbType.VarChar,12)
                                }
            };
            cmdSP.Parameters["@P_ID_ROZWIAZANIA"].Value = row.ID_ROZWIAZANIA;
            cmdSP.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            cmdSP.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";

            string sErr = "";
            // Any error text left in sErr is discarded; the caller sees only the boolean.
            if (!DataMod.Data.WykonajCommand(cmdSP, ref sErr))
            {
                return false;
            }

            // Set only after the call succeeds, so a failed call leaves the row's print date
            // unchanged.
            row.DATA_WYDRUKOWANIA = System.DateTime.Now;

            return true;
        }
    }
}
