/*
 * Renders the scope-of-duties printout for one contract as HTML. Page_Load takes the connection
 * string from the session, then Inicjuj picks the contract ID from one of three session rows
 * according to the AKCJA request parameter and fills RAP_ZAKRES_OBOWIAZKOW through the stored
 * procedure. Inicjuj copies the rows into a temporary table with one row per text line and finds
 * "#$#" point markers to set each line's label (PUNKT) and indent depth (PRZESUNIECIE). It then
 * drops trailing blank and page-break rows and writes nested div markup into the literal.
 * PodzielZawartoscNaKolumny is called for every line and turns "#$l/m$#" fraction tags into
 * side-by-side floated divs sized in percent. A fetch error is written through Response.Write and
 * any later error through the literal; either one stops the rendering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;


namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Summary description for AdmZakresObowiazkowWydruk3.
    /// </summary>
    public class AdmZakresObowiazkowWydruk3 : System.Web.UI.Page
    {
        protected System.Data.SqlClient.SqlCommand cmdRapZakresObowiazkow;
        /// <summary>
        /// Page_Load replaces its design-time connection string with the one held in the session
        /// before any query runs.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        /// <summary>
        /// Typed data set whose RAP_ZAKRES_OBOWIAZKOW table receives the raw stored-procedure rows;
        /// the printout itself is built from a separate temporary table.
        /// </summary>
        protected DsZakresObowiazkow dsZakresObowiazkow;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        /// <summary>
        /// Receives either the finished HTML or a formatted error message; it stays empty when no
        /// contract ID can be found.
        /// </summary>
        protected System.Web.UI.WebControls.Literal literal;

        /// <summary>
        /// Runs on every request, postbacks included; without a session connection string it writes
        /// the no-session notice and renders nothing.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            this.Inicjuj();
           
        }
        # region Procedury

        /// <summary>
        /// Does the whole fetch, transform and render pass. It returns silently and leaves the
        /// literal empty when the AKCJA and session combination matches none of the three cases or
        /// the chosen row yields DBNull.
        /// </summary>
        private void Inicjuj()
        {
            // Stays DBNull unless one of the branches below reads a session row, and that gates
            // the whole query.
            Object ID_UMOWY = DBNull.Value;
            {
                // True in three cases: any AKCJA other than PRZEDLUZENIE or ZMIANA with
                // ZATRUDNIENIE_ROW present, PRZEDLUZENIE with WSP_PU_ROW present, or ZMIANA with
                // WSP_ROW present. Because && binds tighter than ||, each pair is tested on its
                // own.
                if (Session["ZATRUDNIENIE_ROW"] != null && Request.Params["AKCJA"] != "PRZEDLUZENIE" && Request.Params["AKCJA"] != "ZMIANA" ||
                    Request.Params["AKCJA"] == "PRZEDLUZENIE" && Session["WSP_PU_ROW"] != null || Session["WSP_ROW"] != null && Request.Params["AKCJA"] == "ZMIANA")
                {
                    // Repeats the three cases of the guard in the same order, so exactly one
                    // branch runs here.
                    if (Session["ZATRUDNIENIE_ROW"] != null && Request.Params["AKCJA"] != "PRZEDLUZENIE" && Request.Params["AKCJA"] != "ZMIANA")
                    {
                        GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row = new Zatrudnienie.ZatrudnienieRow();
                        row = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                        // The plain case uses the row's ID_UMOWY, while the two cooperation cases
                        // below use ID_UMOWY_NEW.
                        ID_UMOWY = row.ID_UMOWY;
                    }
                    else if (Request.Params["AKCJA"] == "PRZEDLUZENIE" && Session["WSP_PU_ROW"] != null)
                    {
                        Class.Wspolpraca.PrzedluzenieRow PU_ROW = new Class.Wspolpraca.PrzedluzenieRow();
                        PU_ROW = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];
                        ID_UMOWY = PU_ROW.ID_UMOWY_NEW;
                    }
                    else if (Request.Params["AKCJA"] == "ZMIANA" && Session["WSP_ROW"] != null)
                    {
                        Class.Wspolpraca.WspolpracaRow WU_ROW = new Class.Wspolpraca.WspolpracaRow();
                        WU_ROW = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                        ID_UMOWY = WU_ROW.ID_UMOWY_NEW;
                    }

                    string msg = "";
                    if (ID_UMOWY != DBNull.Value)
                    {
                        // The parameter is declared as uniqueidentifier in InitializeComponent, so
                        // the ID read from the session row must convert to that type.
                        cmdRapZakresObowiazkow.Parameters["@P_ID_UMOWY"].Value = ID_UMOWY;
                        // Fills the data set table and reports failure through msg rather than by
                        // throwing; any non-empty msg aborts the page.
                        DataMod.Data.GetTable(cmdRapZakresObowiazkow, dsZakresObowiazkow.RAP_ZAKRES_OBOWIAZKOW, ref msg);

                        if (msg != "")
                        {
                            Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + msg));
                            return;
                        }

                        //dopasowanie zawartosci do szerokosci kolumn

                        DsZakresObowiazkow dsTemp = new DsZakresObowiazkow();
                        // One row per printed line is collected here, and the fetched table is
                        // left as it was.
                        DsZakresObowiazkow.RAP_ZAKRES_OBOWIAZKOWDataTable dtTemp = dsTemp.RAP_ZAKRES_OBOWIAZKOW;
                        {
                            // An empty filter with sort SEKWENCJA returns all rows in sequence
                            // order, so lines are appended to dtTemp in that order.
                            DataRow[] drTemp = dsZakresObowiazkow.RAP_ZAKRES_OBOWIAZKOW.Select("", "SEKWENCJA");

                            for (int rIndex = 0; rIndex < drTemp.Length; rIndex++)
                            {
                                // The multiline label is used only to break TRESC into its Lines
                                // and is never placed in a report.
                                DevExpress.XtraReports.UI.XRLabel lbl = new DevExpress.XtraReports.UI.XRLabel();
                                lbl.Multiline = true;
                                lbl.Text = drTemp[rIndex]["TRESC"].ToString();

                                for (int cnt = 0; cnt < lbl.Lines.Length; cnt++)
                                {
                                    DsZakresObowiazkow.RAP_ZAKRES_OBOWIAZKOWRow dr = dtTemp.NewRAP_ZAKRES_OBOWIAZKOWRow();
                                    dr["TRESC"] = lbl.Lines[cnt].ToString();
                                    dr["SEKWENCJA"] = ((int)(drTemp[rIndex]["SEKWENCJA"]) * 1000 + (int)cnt);
                                    dr["NAZWA_ZAKRESU"] = drTemp[rIndex]["NAZWA_ZAKRESU"].ToString();
                                    dtTemp.Rows.Add(dr);
                                }
                            }
                        

                        //oznaczanie punktów

                        SortedList autoNumGenList;
                        // Maps each point kind (the string from Punkty.ZwrocRodzaj) to an object[]
                        // of {last number, offset}, so that a list resumed after a nested list can
                        // return to its own indent.
                        autoNumGenList = new SortedList();

                        // wcisOld holds the previous row's kind and currOffset the running indent.
                        // Both carry over from row to row, so the rows must be processed in order.
                        string wcisOld = "";
                        string numOld = "";
                        int currOffset = 0;

                        try
                        {
                            if (dtTemp.Rows.Count > 0)
                            {
                                for (int idx = 0; idx < dtTemp.Rows.Count; idx++)
                                {
                                    string text = dtTemp.Rows[idx]["TRESC"].ToString();
                                    string text1 = "";
                                    SortedList punktInfo;
                                    punktInfo = new SortedList();

                                    int poz1 = 0;
                                    int pozRes = -1;
                                    int count = 0;

                                    // dlugi ciag sam w sobie jest znakiem identyfikujacym koniec punktu 
                                    if (((text.IndexOf("#$#")) > 0) && ((text.IndexOf("#$##$#")) < 0))
                                    {
                                        // The check above skips a marker at index 0, which has no
                                        // label before it, and any line that contains a doubled
                                        // marker.
                                        int loops = 0;
                                        // Runs at most once. A second marker after the first
                                        // causes the error return below, so once poz1 moves past
                                        // the marker the condition fails.
                                        while ((text.IndexOf("#$#", poz1) > 0) && (loops < 100))
                                        {
                                            loops += 1;
                                            int poz = text.IndexOf("#$#");
                                            string wci = "";
                                            int iter = 1;
                                            int loops2 = 0;
                                            // Walks left from the marker over non-whitespace
                                            // characters to collect the label, e.g. "  1)#$#Text"
                                            // gives wci "1)".
                                            while (((poz - iter) >= 0) && (!(Char.IsWhiteSpace(text.Substring(poz - iter, 1), 0))) && (loops2 < 100))
                                            {
                                                loops2 += 1;
                                                wci = text.Substring((poz - iter), 1) + wci;
                                                iter += 1;
                                            }
                                            if (loops2 >= 99)
                                            {
                                                literal.Text = Wspolne.FormatError("Błąd podczas oznaczania punktów (kontrola2) - przekroczona liczba 99 powtórzeń.");
                                                return;
                                            }

                                            if (poz1 == 0)
                                            {
                                                // Keeps the text before the label; in the example
                                                // above that is the two leading spaces. Any such
                                                // text, even whitespace, makes the row count as
                                                // plain text further down.
                                                text1 = text.Substring(0, poz - wci.Length);
                                            }

                                            int poz2 = text.IndexOf("#$#", poz + 3);
                                            string tekst = "";
                                            if (poz2 > 0)
                                            {
                                                // Two markers on one line are rejected, and the
                                                // message shows the whole line HTML-encoded.
                                                literal.Text = Wspolne.FormatError("W punkcie:<br />" + HttpUtility.HtmlEncode(text) + "<br />występuje znacznik drugiego punktu (nie oddzielony enterem).");
                                                return;
                                            }

                                            // Everything after the three-character marker becomes
                                            // the point's text.
                                            tekst = text.Substring(poz + 3);

                                            if (punktInfo.ContainsKey(wci))
                                            {
                                                pozRes--;
                                                wci = pozRes.ToString();
                                            }
                                            punktInfo.Add(wci, tekst);
                                            poz1 = poz + 3;
                                        }
                                        if (loops >= 99)
                                        {
                                            literal.Text = Wspolne.FormatError("Błąd podczas oznaczania punktów - przekroczona liczba 99 powtórzeń.");
                                            return;
                                        }

                                    }
                                    count = 0;
                                    // When there is text before the label, the row is printed
                                    // unindented and currOffset resets to 0. wcisOld is set back
                                    // to numOld at the end of the iteration, so the previous point
                                    // kind still counts for the next row.
                                    if (text1 != "")
                                    {
                                        wcisOld = "";
                                        currOffset = 0;
                                        dtTemp.Rows[idx]["PRZESUNIECIE"] = "0";
                                    }
                                    else if (punktInfo.Count > 0)
                                    {
                                        // count is the integer from Punkty.ZwrocNumer and numOld
                                        // the kind string from Punkty.ZwrocRodzaj; both feed the
                                        // indent and continuation checks below.
                                        count = Punkty.ZwrocNumer(punktInfo.GetKey(0).ToString());

                                        // status odstepu
                                        numOld = Punkty.ZwrocRodzaj(punktInfo.GetKey(0).ToString());
                                        // A row of the same kind as the previous row keeps the
                                        // current indent.
                                        if (numOld == wcisOld)
                                        {
                                            dtTemp.Rows[idx]["PRZESUNIECIE"] = currOffset.ToString();
                                        }
                                        else if ((numOld != wcisOld) && (wcisOld != "") && (numOld != "") && (Punkty.ZrocKolejnosc(numOld) > Punkty.ZrocKolejnosc(wcisOld)))
                                        {
                                            // A kind with a higher ZrocKolejnosc value than the
                                            // previous one goes one level deeper. The increment
                                            // only runs from 3 or less, so the indent is capped at
                                            // 4.
                                            if (currOffset <= 3)
                                                currOffset = currOffset + 1;
                                            dtTemp.Rows[idx]["PRZESUNIECIE"] = currOffset.ToString();
                                        }
                                        else if ((numOld != wcisOld)  && (wcisOld != "") && (numOld  != "") && (Punkty.ZrocKolejnosc(numOld) < Punkty.ZrocKolejnosc(wcisOld)))
                                        {
                                            // A kind with a lower ZrocKolejnosc value steps one
                                            // level back out, never below 1.
                                            if (currOffset >= 2)
                                                currOffset = currOffset - 1;
                                            dtTemp.Rows[idx]["PRZESUNIECIE"] = currOffset.ToString();
                                        }
                                        else
                                        {
                                            // Any other case starts at indent 1, such as the first
                                            // point after plain text or an empty kind.
                                            dtTemp.Rows[idx]["PRZESUNIECIE"] = "1";
                                            currOffset = 1;
                                        }
                                        
                                        //oznaczenie pierwszego punktu
                                        if (autoNumGenList.ContainsKey(numOld) == true)
                                        {
                                            // If this kind was last stored with number n and this
                                            // row's number is n+1, the list is being continued and
                                            // its stored indent replaces the computed one. For
                                            // example, after stored {1, 1} and nested levels at 2
                                            // and 3, count 2 of that kind restores 1 rather than
                                            // stepping back only to 2.
                                            if (((((object[]) autoNumGenList[numOld])[0] != null) && (Convert.ToInt16(((object[])autoNumGenList[numOld])[0]) == (count - 1))))
                                            {
                                                currOffset = Convert.ToInt16(((object[])autoNumGenList[numOld])[1]);
                                                dtTemp.Rows[idx]["PRZESUNIECIE"] = currOffset.ToString();
                                            }
                                            // The stored pair is always overwritten with this
                                            // row's number and final indent.
                                            autoNumGenList[numOld] = new object[] { count, currOffset };
                                        }
                                        else
                                        {
                                            autoNumGenList.Add(numOld, new object[] { count, currOffset });
                                        }

                                        
                                        // The row's text loses its label and marker, and the label
                                        // moves to PUNKT for the left-hand cell.
                                        dtTemp.Rows[idx]["TRESC"] = punktInfo.GetByIndex(0).ToString();
                                        dtTemp.Rows[idx]["PUNKT"] = punktInfo.GetKey(0).ToString();

                                    }
                                    else
                                    {
                                        // A line with no marker resets the kind chain and is
                                        // printed unindented.
                                        numOld = "";
                                        currOffset = 0;
                                        dtTemp.Rows[idx]["PRZESUNIECIE"] = "0";
                                    }

                                    // Stored for the next row's comparison and set on every row,
                                    // plain or point.
                                    wcisOld = numOld;
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Any exception during marking, such as a failed conversion, ends the
                            // rendering and puts the full exception text in the literal.
                            literal.Text = Wspolne.FormatError("Błąd podczas oznaczania punktów: " + ex.ToString());
                            return;
                        }

                        // Scans backward. While this flag is true, blank rows and page-break rows
                        // are dropped. Content sets it false, and a kept page break sets it true
                        // again, so blank rows just above a page break are dropped as well. For
                        // example, [A, "", BREAK, "", B, "", ""] becomes [A, BREAK, "", B].
                        bool kontrolaOdstepu = true;
                        // A table of one row is left as it is, even when that row is blank.
                        if (dtTemp.Rows.Count > 1)
                        {
                            for (int i = dtTemp.Rows.Count - 1; i >= 0; i--)
                            {
                                if (dtTemp.Rows[i]["TRESC"].ToString().Trim() == "" && kontrolaOdstepu)
                                {
                                    dtTemp.Rows.RemoveAt(i);
                                }
                                else if (dtTemp.Rows[i]["TRESC"].ToString().Trim().ToUpper() == "#$KONIEC_STRONY$#")
                                {
                                    // A page break at the very end, or followed only by blank rows
                                    // and other page breaks, is removed.
                                    if (kontrolaOdstepu)
                                    {
                                        dtTemp.Rows.RemoveAt(i);
                                    }
                                    else
                                    {
                                        kontrolaOdstepu = true;
                                    }
                                }
                                else
                                {
                                    kontrolaOdstepu = false;
                                }
                            }
                        }

                        //wstawienie twardych spacji do drukowania
                        for (uint row = 0; row < dtTemp.Rows.Count; row++)
                        {
                            if (dtTemp.Rows[(int)row]["TRESC"] != DBNull.Value)
                            {
                                // Each tab becomes eleven non-breaking spaces and one normal
                                // space, and the text is then passed through
                                // Punkty.WstawTwardeSpacjeWCiagSpacji.
                                dtTemp.Rows[(int)row]["TRESC"] = dtTemp.Rows[(int)row]["TRESC"].ToString().Replace("\t", "\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 ");
                                dtTemp.Rows[(int)row]["TRESC"] = Punkty.WstawTwardeSpacjeWCiagSpacji(dtTemp.Rows[(int)row]["TRESC"].ToString());
                            }
                        }

                        for (uint row = 0; row < dtTemp.Rows.Count; row++)
                        {
                            if (dtTemp.Rows[(int)row]["TRESC"] != DBNull.Value)
                            {
                                dtTemp.Rows[(int)row]["TRESC"] = dtTemp.Rows[(int)row]["TRESC"].ToString().Replace("\t", "\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 ");
                                dtTemp.Rows[(int)row]["TRESC"] = Punkty.WstawTwardeSpacjeWCiagSpacji(dtTemp.Rows[(int)row]["TRESC"].ToString());
                            }
                        }

                        string wynik = "";
                        // The title comes from NAZWA_ZAKRESU of the first remaining row; with no
                        // rows only the empty wrapper div is written.
                        if (dtTemp.Rows.Count > 0)
                        {
                            wynik = "<p style='text-align:center; font-size:12pt;'>Zakres obowiązków</p>";
                            wynik = wynik + "<p style='text-align:center; font-size:16pt; font-weight:bold'>" + HttpUtility.HtmlEncode(dtTemp.Rows[0]["NAZWA_ZAKRESU"].ToString()) + "</p>";
                        }
                        wynik += "<div id='tableZakres'>";

                        for (int i = 0; i < dtTemp.Rows.Count; i++)
                        {
                            string Klasa = "";
                            string KoniecStrony = "";
                            // The indent depth set for every row by the marking pass; "0" selects
                            // the unindented branch below.
                            string PodzialNaKolumny = dtTemp.Rows[i]["PRZESUNIECIE"].ToString();
                            string Tresc = dtTemp.Rows[i]["TRESC"].ToString();

                            KoniecStrony = "";
                            // Klasa builds the inline style attribute for the unindented branch.
                            // The closing quote is added below, and indented rows do not use it.
                            Klasa = "style='width:100%";
                            
                            // A line made only of spaces still needs &nbsp; so the empty row keeps
                            // its height.
                            if (Tresc.Replace(" ", "") == "")
                            {
                                Tresc = "&nbsp;";
                            }
                            else if (Tresc.IndexOf("#$KONIEC_STRONY$#") >= 0)
                            {
                                // HtmlEncode leaves the marker's characters as they are, so the
                                // marker can still be found and replaced after encoding.
                                Tresc = HttpUtility.HtmlEncode(Tresc).Replace("#$KONIEC_STRONY$#", "&nbsp;");
                            }
                            else if (Tresc.Trim().IndexOf("§") == 0)
                            {
                                // A line that starts with § after trimming is printed trimmed and
                                // centred.
                                Tresc = HttpUtility.HtmlEncode(Tresc.Trim());
                                Klasa = Klasa + "; text-align:center";
                            }
                            else
                            {
                                Tresc = HttpUtility.HtmlEncode(Tresc);
                            }
                            // A page-break row puts the break after the row before it, and the
                            // page-break row itself prints as a blank line.
                            if (((i + 1) < dtTemp.Rows.Count) && (dtTemp.Rows[i + 1]["TRESC"].ToString().IndexOf("#$KONIEC_STRONY$#") >= 0))
                            {
                                KoniecStrony = "style='page-break-after:always'";
                            }

                            Klasa = Klasa + "'";


                            wynik = wynik + "<div class='WydrukTabela' " + KoniecStrony + ">";
                            // Depth N writes N cells of 20px with the label in the last one. Depth
                            // 2, for example, gives an empty cell, a cell with the label, and then
                            // a WydrukKomorka2 cell holding the text.
                            if ((PodzialNaKolumny != "") && (Convert.ToInt16(PodzialNaKolumny) >= 1))
                            {
                                for (int cnt = 0; cnt < Convert.ToInt16(PodzialNaKolumny); cnt++)
                                {
                                    wynik = wynik + "<div style='float:left; width:20px'>";
                                    if ((Convert.ToInt16(PodzialNaKolumny)) == cnt + 1)
                                    {
                                        wynik = wynik + HttpUtility.HtmlEncode(dtTemp.Rows[i]["PUNKT"].ToString());
                                    }
                                    else
                                    {
                                        wynik = wynik + "&nbsp;";
                                    }


                                    wynik = wynik + "</div>";

                                }

                                // The text cell's class name carries the depth number, e.g.
                                // WydrukKomorka3.
                                wynik = wynik + "<div class='WydrukKomorka" + PodzialNaKolumny + "'>";

                                // Tresc is already HTML-encoded here. Fraction tags contain no
                                // characters that encoding changes, so PodzielZawartoscNaKolumny
                                // still finds them.
                                Tresc = PodzielZawartoscNaKolumny(Tresc);

                                wynik = wynik + Tresc;

                                wynik = wynik + "</div>";
                            }
                            else
                            {
                                wynik = wynik + "<div " + Klasa + ">";

                                Tresc = PodzielZawartoscNaKolumny(Tresc);

                                wynik = wynik + Tresc;
                                wynik = wynik + "</div>";
                            }

                            wynik = wynik + "</div>";

                        }
                        wynik += "</div>";
                        // Only reached when every step succeeded; earlier returns leave whatever
                        // error text was set.
                        literal.Text = wynik;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dzieli tresc wiersza na fragmenty, ktore sa wyswietlane w osobnych divach znajdujacych sie na sobie, tak aby
        /// sprawiac wrazenie wyswietlania wiersza w kolejnych komorkach tabeli.
        /// </summary>
        /// <param name="zawartosc">Zawartosc komorki tabeli (fragment tablicy zastepujacej zakres IV)</param>
        /// <returns>Odpowiednio przygotowana tresc wiersza</returns>
        private string PodzielZawartoscNaKolumny(string zawartosc)
        {
            // Content with no "#$…$#" tags passes through unchanged: the fraction list stays
            // empty, mian stays 0, and wynik, equal to zawartosc, is returned.
            SortedList znaczniki = new SortedList();
            SortedList wspolczynniki = new SortedList();
            string wynik = zawartosc;

            znaczniki.Clear();
            // Splits the text into alternating plain pieces and tags, keyed 0, 1, 2 and so on in
            // order. Once the prefix is removed the tag starts at index 0, so IndexOf("$#") + 2 is
            // its length.
            while ((wynik.IndexOf("#$") != -1) || (wynik.IndexOf("$#") != -1))
            {
                //sprawdzanie czy tekst poczatkowy nie jest znacznikiem
                if ((wynik.StartsWith("#$") == false))
                {
                    znaczniki.Add(znaczniki.Count, wynik.Substring(0, wynik.IndexOf("#$")));
                    wynik = wynik.Remove(0, wynik.IndexOf("#$"));
                }
                znaczniki.Add(znaczniki.Count, wynik.Substring(wynik.IndexOf("#$"), wynik.IndexOf("$#") + 2));
                wynik = wynik.Remove(wynik.IndexOf("#$"), wynik.IndexOf("$#") + 2);
            }
            
            if (wynik != "")
            {
                // The text after the last tag becomes the final piece.
                znaczniki.Add(znaczniki.Count, wynik);
            }
            
            wspolczynniki.Clear();
            for (int i = 0; i < znaczniki.Count; i++)
            {
                // Only tags that hold a slash are fractions; "#$1/3$#" is stored as "1/3".
                if ((znaczniki[i].ToString().IndexOf("#$") != -1) && (znaczniki[i].ToString().IndexOf("/") != -1) && (znaczniki[i].ToString().IndexOf("$#") != -1))
                {
                    wspolczynniki.Add(wspolczynniki.Count, znaczniki[i].ToString().Replace("#$", "").Replace("$#", ""));
                }
            }

            bool exit = false;
            for (int i = 0; i < wspolczynniki.Count; i++)
            {
                int l = 0;
                int m = 0;

                try
                {
                    // A part that fails to parse leaves l or m at 0, and the checks below turn
                    // that into an exit.
                    l = Convert.ToInt32(wspolczynniki[i].ToString().Substring(0, wspolczynniki[i].ToString().IndexOf("/")));
                    m = Convert.ToInt32(wspolczynniki[i].ToString().Substring(wspolczynniki[i].ToString().IndexOf("/") + 1, wspolczynniki[i].ToString().Length - (wspolczynniki[i].ToString().IndexOf("/") + 1)));
                }
                catch (Exception)
                {
                    //ignoruj wszystkie bledy
                }
                //jezeli licznik jest wiekszy niz mianownik...
                if (l >= m)
                {
                    //powoduje wyjscie na zewnatrz pelnej petli...
                    exit = true;
                    // Any fraction that is not a proper fraction with a non-zero numerator stops
                    // the layout, and the content is returned unsplit.
                    break;
                }
                
                if (m == 0)
                {
                    //powoduje wyjscie na zewnatrz pelnej petli...
                    exit = true;
                    break;
                }

                if (l == 0)
                {
                    //powoduje wyjscie na zewnatrz pelnej petli...
                    exit = true;
                    break;
                }


                // A numerator that divides the denominator is reduced to 1/(m/l) in both the text
                // and the list, so "2/6" becomes "1/3" while "4/6" stays as it is.
                if (m % l == 0)
                {
                    zawartosc = zawartosc.Replace("#$" + wspolczynniki[i].ToString() + "$#", "#$1/" + Convert.ToString(m / l) + "$#");
                    wspolczynniki[i] = "1/" + Convert.ToString(m / l);
                }
                
            }

            //wyswietl swoja zawartosc rekordu obok siebie nie mozna wyswietlic w jednej komorce tabeli bo wiersz uleglby podzialowi miedzy arkusze
            //na podstawie wspolczynnika z nowa kolumna tabeli bedzie wyznaczona wielkosc komorki tabeli


            if (!exit)
            {
                // The common denominator is the largest one when all the others divide it,
                // otherwise the product of all of them; 1/4 and 1/2 give 4, and 1/2 and 1/3 give
                // 6.
                int mian = 0;
                for (int i = 0; i < wspolczynniki.Count; i++)
                {
                    if (mian < Convert.ToInt32(wspolczynniki[i].ToString().Substring(wspolczynniki[i].ToString().IndexOf("/") + 1, wspolczynniki[i].ToString().Length - (wspolczynniki[i].ToString().IndexOf("/") + 1))))
                    {
                        mian = Convert.ToInt32(wspolczynniki[i].ToString().Substring(wspolczynniki[i].ToString().IndexOf("/") + 1, wspolczynniki[i].ToString().Length - (wspolczynniki[i].ToString().IndexOf("/") + 1)));
                    }
                }

                bool Pusta = true;
                for (int i = 0; i < wspolczynniki.Count; i++)
                {
                    if (mian % Convert.ToInt32(wspolczynniki[i].ToString().Substring(wspolczynniki[i].ToString().IndexOf("/") + 1, wspolczynniki[i].ToString().Length - (wspolczynniki[i].ToString().IndexOf("/") + 1))) != 0)
                    {
                        Pusta = false;
                        break;
                    }
                }
                
                if (!Pusta)
                {
                    mian = 1;
                    for (int i = 0; i < wspolczynniki.Count; i++)
                    {
                        mian = mian * Convert.ToInt32(wspolczynniki[i].ToString().Substring(wspolczynniki[i].ToString().IndexOf("/") + 1, wspolczynniki[i].ToString().Length - (wspolczynniki[i].ToString().IndexOf("/") + 1)));

                    }
                }
                
                //ujednolicenie mianownika w sortedli "wspolczynniki"

                string[][] Obliczenia = new string[wspolczynniki.Count][];
                for (int i = 0; i < wspolczynniki.Count; i++)
                {
                    int skr = Convert.ToInt32(wspolczynniki[i].ToString().Substring(0, wspolczynniki[i].ToString().IndexOf("/")));
                    int mia = Convert.ToInt32(wspolczynniki[i].ToString().Substring(wspolczynniki[i].ToString().IndexOf("/") + 1, wspolczynniki[i].ToString().Length - (wspolczynniki[i].ToString().IndexOf("/") + 1)));
                    if (mia != mian)
                    {
                        // Numerators are scaled to the common denominator and rounded, so with
                        // mian 6 the fraction 1/2 becomes 3/6 and 1/3 becomes 2/6.
                        skr = Convert.ToInt32((Math.Round(skr * (Convert.ToDouble(mian) / Convert.ToDouble(mia)), 2)));
                        mia = mian;
                        Obliczenia[i] = new string[] { wspolczynniki[i].ToString(), skr.ToString() + "/" + mia.ToString() };
                    }
                    else if (mia == mian)
                    {
                        Obliczenia[i] = new string[] { wspolczynniki[i].ToString(), wspolczynniki[i].ToString() };
                    }
                }
                //sprawdzenie poprawnosci sklejenia zawartosci
                int licznOld = 0;
                // Scaled numerators must not decrease from tag to tag, because each cell's width
                // is the difference of neighbouring numerators; otherwise the content is returned
                // unsplit.
                for (int i = 0; i < Obliczenia.Length; i++)
                {
                    if (licznOld <= Convert.ToInt32(Obliczenia[i][1].ToString().Substring(0, Obliczenia[i][1].ToString().IndexOf("/"))))
                    {
                        licznOld = Convert.ToInt32(Obliczenia[i][1].ToString().Substring(0, Obliczenia[i][1].ToString().IndexOf("/")));
                    }
                    else
                    {
                        exit = true;
                        break;
                    }
                }

                if (!exit)
                {
                    wynik = zawartosc;

                    string strInsert = "";

                    if (mian > 0)
                    {
                        for (int i = 0; i < Obliczenia.Length; i++)
                        {
                            // Each original tag in the text is rewritten to its scaled form so
                            // that the searches below find it.
                            wynik = wynik.Replace("#$" + Obliczenia[i][0] + "$#", "#$" + Obliczenia[i][1] + "$#");
                        }

                        // wielkosc is the width in percent of one denominator unit. An exact
                        // division is reduced by 1 so the summed width stays below 100: mian 4
                        // gives 24 (4 times 24 is 96), while mian 3 gives 33.
                        int wielkosc = Convert.ToInt32(100 / mian);


                        if ((wielkosc * mian) == 100)
                        {
                            wielkosc = wielkosc - 1;
                        }

                        for (int i = 0; i < Obliczenia.Length; i++)
                        {
                            int tempMian = Convert.ToInt32(Obliczenia[i][1].ToString().Substring(0, Obliczenia[i][1].ToString().IndexOf("/")));

                            if (strInsert == "")
                            {

                                // The first cell spans from 0 to the first tag. It is empty if the
                                // text starts with the tag; otherwise it holds the text before the
                                // tag, which is then cut off so that wynik starts with the tag.
                                if (wynik.IndexOf("#$" + Obliczenia[i][1].ToString() + "$#") == 0)
                                {
                                    strInsert = strInsert + "<div style='float:left; width:" + Convert.ToString((wielkosc) * tempMian) + "%;'>&nbsp;</div>";
                                }
                                else
                                {
                                    string tempWynik;
                                    tempWynik = wynik.Substring(0, wynik.IndexOf("#$" + Obliczenia[i][1].ToString() + "$#"));
                                    strInsert = strInsert + "<div style='float:left; width:" + Convert.ToString((wielkosc) * tempMian) + "%;'>" + tempWynik + "</div>";
                                    wynik = wynik.Remove(0, wynik.IndexOf("#$" + Obliczenia[i][1].ToString() + "$#"));
                                }

                            }
                            if ((i + 1) < Obliczenia.Length)
                            {
                                string tempWynik;
                                int temp1, temp2;
                                // wynik starts with tag i here, and the tag's length is its
                                // fraction text plus 4 marker characters. The text up to tag i+1
                                // fills a cell of width wielkosc times (next numerator minus this
                                // numerator).
                                tempWynik = wynik.Substring(Obliczenia[i][1].ToString().Length + 4, wynik.IndexOf("#$" + Obliczenia[i + 1][1].ToString() + "$#") - (Obliczenia[i][1].ToString().Length + 4));

                                temp1 = Convert.ToInt32(Obliczenia[i][1].ToString().Substring(0, Obliczenia[i][1].ToString().IndexOf("/")));
                                temp2 = Convert.ToInt32(Obliczenia[i + 1][1].ToString().Substring(0, Obliczenia[i + 1][1].ToString().IndexOf("/")));

                                strInsert = strInsert + "<div style='float:left; width:" + Convert.ToString((wielkosc) * (temp2 - temp1)) + "%;'>" + tempWynik + "</div>";
                                wynik = wynik.Remove(0, wynik.IndexOf("#$" + Obliczenia[i + 1][1].ToString() + "$#"));
                            }
                            else
                            {
                                //jezeli indeks jest poza arrayem i szerokosc osi x nie wyszla normalna wstaw ostatni odstep na normalny rozmiar komorki (i - 1) do ostatniej komorki array'a
                                //wzor: wielkosc * (mianownik - (poprzedni przedzial)
                                string tempWynik;
                                // The last cell takes the rest of the text and the remaining width
                                // up to mian. For example, "A#$1/3$#B#$2/3$#C" gives mian 3, a
                                // unit of 33 and cells A, B and C of 33% each.
                                tempWynik = wynik.Substring(Obliczenia[i][1].ToString().Length + 4, wynik.Length - (Obliczenia[i][1].ToString().Length + 4));
                                strInsert = strInsert + "<div style='float:left; width:" + Convert.ToString((wielkosc) * (mian - Convert.ToInt32(Obliczenia[i][1].ToString().Substring(0, Obliczenia[i][1].ToString().IndexOf("/"))))) + "%;'>" + tempWynik + "</div>";
                                wynik = wynik.Remove(0, wynik.Length);
                            }
                        }
                    }

                    // strInsert is empty only when mian is 0, and in that case the text is
                    // returned as it stands.
                    if (strInsert != "")
                    {

                        return strInsert;
                    }
                    else
                    {

                        return wynik;
                    }
                }
                else
                {
                    // Returned when the numerators decrease; any reductions made above are already
                    // in zawartosc.
                    return zawartosc;
                }
            }
            else
            {
                // Returned after an invalid fraction; reductions made to earlier fractions are
                // kept.
                return zawartosc;
            }
        }

        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// Creates the command, connection and data set before the page's load stage uses them.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {            
            this.cmdRapZakresObowiazkow = new System.Data.SqlClient.SqlCommand();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.dsZakresObowiazkow = new DsZakresObowiazkow();
            ((System.ComponentModel.ISupportInitialize)(this.dsZakresObowiazkow)).BeginInit();
            //
            // cmdRapZakresObowiazkow
            //
            this.cmdRapZakresObowiazkow.CommandText = "dbo.[RAP_ZAKRES_OBOWIAZKOW]";
            this.cmdRapZakresObowiazkow.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdRapZakresObowiazkow.Connection = this.conn;
            this.cmdRapZakresObowiazkow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdRapZakresObowiazkow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            //
            // conn
            //
            this.conn.ConnectionString = "workstation id=WS01;packet size=4096;user id=\"db.user\";data source=\"2" +
                "03.0.113.10\";persist security info=True;initial catalog=kolkap_test;password=";
            //
            // dsZakresObowiazkow
            //
            this.dsZakresObowiazkow.DataSetName = "DsZakresObowiazkow";
            this.dsZakresObowiazkow.Locale = new System.Globalization.CultureInfo("en-US");
            
            ((System.ComponentModel.ISupportInitialize)(this.dsZakresObowiazkow)).EndInit();

        }
        #endregion
     }
}
