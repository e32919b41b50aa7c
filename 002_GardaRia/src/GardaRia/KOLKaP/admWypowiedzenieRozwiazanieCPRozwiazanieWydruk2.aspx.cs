/*
 * Renders a printable HTML version of a document whose ID comes from the RozwiazaniaCPRow held in
 * Session["ROZW_CP_ROW"], and can record in the database that it was printed. On each load,
 * OdswiezSekcje fetches the section texts and one record of field values through two stored
 * procedures and substitutes the configured symbols in the section text. Inicjuj then splits every
 * section into single lines and detects point labels written before a "#$#" marker. It gives each
 * point an indentation level, drops surplus blank lines and page-break markers, replaces tabs and
 * writes the resulting HTML into the literal control. The dtSekcje field and the tables of
 * dsWspolpracaCP carry data between these steps, so OdswiezSekcje must run before the rest of
 * Inicjuj. After rendering, Wydrukowana runs the "WYDRUKOWANA" operation only when the request
 * carries WYDRUK=T.
 */
namespace GardaRia.KOLKaP
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Collections;
    using System.Web.Services;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Data.SqlClient;
    using System.Web.Security;
    using System.Collections.Generic;
    using GardaRia.KOLKaP.Class.Wspolpraca;
    using GardaRia.DataMod;

    public class AdmWypowiedzenieRozwiazanieCPRozwiazanieWydruk2 : System.Web.UI.Page
    {
        /// <summary>
        /// Typed dataset shared by all steps: the field-value list, the symbol configuration list
        /// and the section table that Inicjuj fills before sorting.
        /// </summary>
        protected DsWspolpracaCP dsWspolpracaCP;
        protected SqlCommand cmdWydrukiRozwiazanSekcjePola;
        /// <summary>
        /// Every command uses this one connection; its connection string is assigned from the
        /// session on each load.
        /// </summary>
        protected SqlConnection conn;
        protected SqlCommand cmdSWydrukowRozwiazanKonfigList;
        protected HtmlForm Form1;
        /// <summary>
        /// Receives either the finished HTML printout or an error message from the point-marking
        /// step.
        /// </summary>
        protected Literal literal;

        /// <summary>
        /// Section rows loaded by OdswiezSekcje, with field symbols already replaced, then imported
        /// by Inicjuj.
        /// </summary>
        protected DataTable dtSekcje = new DataTable();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The connection string must be set before any command runs; without it the page
            // writes the no-session message and does nothing else.
            if (Session["CONNECTION_STRING"] != null)
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                Response.Write(KOLKaP.Class.Wspolne.noSession);
                return;
            }

            // Wydrukowana runs after Inicjuj even when Inicjuj stopped early on an error, so the
            // two are independent.
            Inicjuj();
            Wydrukowana();
        }

        #region "OBSŁUGA FORMULARZA"
        /// <summary>
        /// Builds the HTML in stages: load and fill sections, split them into lines, mark points
        /// and levels, trim blank lines, replace tabs, render.
        /// </summary>
        private void Inicjuj()
        {
            // Without the session row nothing is rendered and the literal keeps its markup
            // content.
            if (Session["ROZW_CP_ROW"] != null)
            {
                RozwiazaniaCPRow rozwiazaniaCP = new Class.Wspolpraca.RozwiazaniaCPRow();

                rozwiazaniaCP = (RozwiazaniaCPRow)Session["ROZW_CP_ROW"];

                #region "SZABLON DOKUMENTU"

                // Must run before the clear below, because it fills the field list and uses it to
                // replace symbols in dtSekcje.
                OdswiezSekcje();

                // The field values are already merged into the section text, so the list is
                // emptied once substitution is done.
                dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Clear();

                #region "DzielenieLiniiTekstów"

                DsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJEDataTable dTable;

                for (int i = 0; i < dtSekcje.Rows.Count; i++)
                {
                    // Copying into the typed table lets Select sort the rows by SEKWENCJA.
                    dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE.ImportRow(dtSekcje.Rows[i]);
                }

                // A separate dataset keeps the per-line output rows apart from the source section
                // rows.
                DsWspolpracaCP dsOut = new DsWspolpracaCP();
                dTable = dsOut.WYDRUKI_ROZWIAZAN_SEKCJE;

                // The empty filter matches all rows, so this only sorts.
                DataRow[] dRows = dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE.Select("", "SEKWENCJA");
              
                for (int i = 0; i < dRows.Length; i++)
                {
                    // The label serves only to split the text into lines through its Lines
                    // property; it is never shown.
                    DevExpress.XtraReports.UI.XRLabel _Tabela = new DevExpress.XtraReports.UI.XRLabel();
                    _Tabela.Multiline = true;
                    _Tabela.Text = dRows[i]["TRESC"].ToString();

                    for (int row = 0; row < _Tabela.Lines.Length; row++)
                    {
                        DsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJERow dRow = dTable.NewWYDRUKI_ROZWIAZAN_SEKCJERow();

                        dRow["TRESC"] = _Tabela.Lines[row].ToString();
                        dRow["SEKWENCJA"] = (int)dRows[i]["SEKWENCJA"] * 1000 + row;
                        dRow["NAZWA_NA_WYDRUKU"] = dRows[i]["NAZWA_NA_WYDRUKU"];

                        dTable.Rows.Add(dRow);
                    }
                }
                #endregion

                #region "OznaczaniePunktów"
                // Keyed by point kind; each value is an object array of the last point number seen
                // for that kind and the level it was given.
                SortedList listaNumerow = new SortedList();

                // These three values carry over from one line to the next, so each point's level
                // depends on the point before it.
                string rodzajKodu = "";
                string rodzajKoduPoprzedniego = "";
                int zaawansowanaKodu = 0;

                int punkt = 0;

                try
                {
                    if (dTable.Rows.Count > 0)
                    {
                        for (int k = 0; k < dTable.Rows.Count; k++)
                        {
                            //1. Sprawdź czy są znaczniki
                            string tekst = dTable.Rows[k]["TRESC"].ToString();
                            string tekstZnalezionyPrzed = "";

                            SortedList listaTekstu = new SortedList();

                            int cur_start = 0;
                            // Source of replacement keys when a label repeats in one line: the
                            // first duplicate becomes "-2", then "-3".
                            int i_negativ = -1;

                            //1.1. Znajdź wszystkie wystąpienia znaczników punktów
                            //1.1.2.Sprawdź, czy istnieje więcej niż jeden znacznik
                            if (tekst.IndexOf("#$#") > 0 && tekst.IndexOf("#$##$#") < 0)
                            {
                                // Caps the loop at 100 passes; at 99 or more the whole printout is
                                // replaced by an error.
                                int protection = 0;

                                while (tekst.IndexOf("#$#", cur_start) > 0 && protection < 100)
                                {
                                    protection++;
                                    // Searches from the start of the line, not from cur_start, so
                                    // each pass finds the first marker again.
                                    int index = tekst.IndexOf("#$#");
                                    string index_text = "";

                                    int j = 1;
                                    int protection2 = 0;
                                    // Walks left from the marker until whitespace to collect the
                                    // label: in "1.#$#Text" the marker is at index 2 and the label
                                    // becomes "1.".
                                    for (; index - j >= 0 && !char.IsWhiteSpace(tekst.Substring(index - j, 1), 0)
                                        && protection2 < 100; j++)
                                    {
                                        protection2++;
                                        index_text = tekst.Substring(index - j, 1) + index_text;
                                    }
                                    // A label run of 99 or more characters aborts the whole
                                    // rendering with an error message.
                                    if (protection2 >= 99)
                                    {
                                        literal.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas oznaczania"
                                            + " punktów (kontrola2) - przekroczona liczba 99 powtórzeń.");
                                        return;
                                    }
                                    //dodanie do tablicy piewrwszego znacznika punktu i jego tekstu
                                    if (cur_start == 0)
                                    {
                                        // Keeps whatever stands before the label; any character
                                        // there, including leading spaces, makes the line count as
                                        // text rather than a point.
                                        tekstZnalezionyPrzed = tekst.Substring(0, index - index_text.Length);
                                    }

                                    //1.1.3.Sprawdź, czy drugi znacznik nie jest drugim punktem 
                                    // (oznaczonym bez entera)
                                    int nextIndex = tekst.IndexOf("#$#", index + 3);

                                    // A second marker in the same line aborts the rendering, so
                                    // each line carries at most one point.
                                    if (nextIndex > 0)
                                    {
                                        literal.Text = KOLKaP.Class.Wspolne.FormatError("W punkcie:<br />"
                                            + HttpUtility.HtmlEncode(tekst) + "<br />występuje znacznik drugiego punktu"
                                            + " (nie oddzielony enterem).");
                                        return;
                                    }

                                    // The line's printed text becomes everything after the
                                    // three-character marker.
                                    string text = tekst.Substring(index + 3);

                                    //1.1.4.Dodaj znaleziony punkt do listy znalezionych punktów
                                    if (listaTekstu.ContainsKey(index_text))
                                    {
                                        i_negativ--;
                                        index_text = i_negativ.ToString();
                                    }
                                    listaTekstu.Add(index_text, text);

                                    cur_start = index + 3;
                                }

                                if (protection >= 99)
                                {
                                    literal.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas"
                                        + " oznaczania punktów - przekroczona liczba 99 powtórzeń.");
                                    return;
                                }
                            }

                            //2.Sprawdź czy na sekcja znajduje się poniżej punktu (czy tekst występuje przed punktem)
                            punkt = 0;
                            // A line with text before its label is treated as plain text: level 0,
                            // and the kind chain starts over.
                            if (tekstZnalezionyPrzed != "")
                            {
                                rodzajKodu = "";
                                zaawansowanaKodu = 0;
                                dTable.Rows[k]["PRZESUNIECIE"] = "0";
                            }
                            else if (listaTekstu.Count > 0)
                            {
                                // The number and kind are derived from the label by Punkty; the
                                // kind decides nesting and the number decides list continuation.
                                punkt = Punkty.ZwrocNumer(listaTekstu.GetKey(0).ToString());
                                rodzajKodu = Punkty.ZwrocRodzaj(listaTekstu.GetKey(0).ToString());
                                // Another point of the same kind stays at the current level.
                                if (rodzajKodu == rodzajKoduPoprzedniego)
                                {
                                    dTable.Rows[k]["PRZESUNIECIE"] = zaawansowanaKodu.ToString();
                                }
                                else if (rodzajKodu != rodzajKoduPoprzedniego
                                    && rodzajKoduPoprzedniego != ""
                                    && rodzajKodu != ""
                                    && Punkty.ZrocKolejnosc(rodzajKodu) > Punkty.ZrocKolejnosc(rodzajKoduPoprzedniego))
                                {
                                    // A kind that ranks higher than the previous one nests one
                                    // level deeper; the increment happens only up to level 3, so
                                    // the highest level is 4.
                                    if (zaawansowanaKodu <= 3) zaawansowanaKodu++;
                                    dTable.Rows[k]["PRZESUNIECIE"] = zaawansowanaKodu.ToString();
                                }
                                else if (rodzajKodu != rodzajKoduPoprzedniego
                                    && rodzajKoduPoprzedniego != ""
                                    && rodzajKodu != ""
                                    && Punkty.ZrocKolejnosc(rodzajKodu) < Punkty.ZrocKolejnosc(rodzajKoduPoprzedniego))
                                {
                                    // A kind that ranks lower moves one level out, but never below
                                    // level 1.
                                    if (zaawansowanaKodu >= 2) zaawansowanaKodu--;
                                    dTable.Rows[k]["PRZESUNIECIE"] = zaawansowanaKodu.ToString();
                                }
                                else
                                {
                                    // When there is no previous kind, the kind is empty or both
                                    // rank the same, the point starts at level 1.
                                    dTable.Rows[k]["PRZESUNIECIE"] = "1";
                                    zaawansowanaKodu = 1;
                                }

                                if (listaNumerow.ContainsKey(rodzajKodu))
                                {
                                    // When this kind's last stored number is exactly one less than
                                    // the current one, the stored level wins. A list resumed after
                                    // a nested sublist therefore returns to its own depth even if
                                    // the rank rules gave another level.
                                    if (((object[])(listaNumerow[rodzajKodu]))[0] != null
                                        && Convert.ToInt16(((object[])(listaNumerow[rodzajKodu]))[0])
                                        == punkt - 1)
                                    {
                                        zaawansowanaKodu = Convert.ToInt16(((object[])(listaNumerow[rodzajKodu]))[1]);
                                        dTable.Rows[k]["PRZESUNIECIE"] = zaawansowanaKodu.ToString();
                                    }

                                    // Remember this kind's latest number and level for the next
                                    // point of the same kind.
                                    listaNumerow[rodzajKodu] = new object[] 
                                    {
                                        punkt,
                                        zaawansowanaKodu
                                    };
                                }
                                else
                                {
                                    listaNumerow.Add(rodzajKodu, new object[] 
                                        { punkt, zaawansowanaKodu });
                                }

                                // The label is stripped from the text and stored separately in
                                // PUNKT for the indentation cells.
                                dTable.Rows[k]["TRESC"] = listaTekstu.GetByIndex(0).ToString();

                                dTable.Rows[k]["PUNKT"] = listaTekstu.GetKey(0).ToString();
                            }
                            else
                            {
                                rodzajKodu = "";
                                zaawansowanaKodu = 0;
                                dTable.Rows[k]["PRZESUNIECIE"] = "0";
                            }

                            // Applies to every branch, so a plain-text line clears the previous
                            // kind and the next point starts at level 1.
                            rodzajKoduPoprzedniego = rodzajKodu;
                        }
                    }
                }
                catch (Exception err)
                {
                    // Any exception during marking replaces the printout with the error text and
                    // skips the rendering.
                    literal.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas oznaczania punktów: "
                        + err.ToString());
                    return;
                }

                //Usuń puste wiersze
                bool end_of_page = true;

                // Walks backwards so rows can be removed without shifting unvisited indexes;
                // end_of_page is true while only blanks have been seen since the end or since a
                // page-break marker.
                for (int k = dTable.Rows.Count - 1; k >= 0; k--)
                {
                    // Removes trailing blank lines and blank lines just before a page break. A
                    // page-break line that is followed only by blanks is removed; otherwise it is
                    // kept and sets end_of_page again.
                    if (dTable.Rows[k]["TRESC"].ToString().Trim() == "" & end_of_page)
                        dTable.Rows.RemoveAt(k);
                    else if (dTable.Rows[k]["TRESC"].ToString().Trim().ToUpper() == "#$KONIEC_STRONY$#")
                        if (end_of_page)
                            dTable.Rows.RemoveAt(k);
                        else
                            end_of_page = true;
                    else
                        end_of_page = false;
                }
                #endregion

                #region "ZastapTabulatorySpacjami"
                //Od 2012.01.23 zostały zamienione tabulatory na spacje.
                // Tabulatory w html nie działają, więc aby oddać efekt 
                // wizualny takiego wydruki, jego format obsługiwany przez DevXpress
                // należy zamienić na spacje.

                for (int k = 0; k < dTable.Rows.Count; k++)
                {
                    if (dTable.Rows[k]["TRESC"] != DBNull.Value)
                    {
                        // Each tab becomes eleven non-breaking spaces and one ordinary space,
                        // which allows a line break after the run.
                        dTable.Rows[k]["TRESC"] = dTable.Rows[k]["TRESC"].ToString().Replace("\t", "\xA0\xA0\xA0\xA0\xA0\xA0\xA0\xA0\xA0\xA0\xA0 ");
                        
                        //Wstawienie twardych spacji w ciągu spacji. 
                        //Można by to załatwić tylko tym, ale DevExpress
                        // obcina początek ciągu spacji i dlatego
                        // poniżej jest dodatkowa transformacja tekstu.
                        dTable.Rows[k]["TRESC"] = Punkty.WstawTwardeSpacjeWCiagSpacji(dTable.Rows[k]["TRESC"].ToString());
                        
                    }
                }
                #endregion

                #region "WydrukHtml"
                string strText = "";

                //Nazwa dokumentu
                if (dTable.Rows.Count > 0)
                {
                    // The title is taken from the first remaining line's NAZWA_NA_WYDRUKU; with no
                    // lines the output has no title.
                    strText = "<p style='text-align:center; font-size:16pt; font-weight:bold' class='WydrukTabela'>"
                    + dTable.Rows[0]["NAZWA_NA_WYDRUKU"].ToString()
                    + "</p>";
                }

                strText += "<div id='tableUmowa'>";

                //Tekst wydruku
                if (rozwiazaniaCP.ID_ROZWIAZANIA.ToString() != "")
                {
                    // Each line becomes one outer div; its level decides between indentation cells
                    // and a single full-width div.
                    for (int k = 0; k < dTable.Rows.Count; k++)
                    {
                        string divNowaStrona = "";
                        string divKonStyle2 = "";
                        string style = dTable.Rows[k]["PRZESUNIECIE"].ToString();

                        string sTresc = dTable.Rows[k]["TRESC"].ToString();

                        divKonStyle2 = "style='width:100%";

                        // A line of spaces only is rendered as a non-breaking space so the empty
                        // row keeps its height.
                        if (sTresc.Replace(" ", "") == "")
                            sTresc = "&nbsp;";
                        else if (sTresc.IndexOf("#$KONIEC_STRONY$#") >= 0)
                        {
                            // The marker itself prints as an empty line; the break is placed on
                            // the line before it.
                            sTresc = sTresc.Replace("#$KONIEC_STRONY$#", "&nbsp;");
                        }
                        else if (sTresc.Trim().IndexOf("§") == 0)
                        {
                            // Lines starting with § are trimmed and centred, but only in the
                            // unindented branch, where divKonStyle2 is used.
                            sTresc = sTresc.Trim();
                            divKonStyle2 += "; text-align:center";
                        }

                        //Umieszczanie danych sekcji w kolejnych dziwach.
                        if (k + 1 < dTable.Rows.Count && dTable.Rows[k + 1]["TRESC"].ToString().IndexOf("#$KONIEC_STRONY$#") >= 0)
                        {
                            // The page break goes after this line because the next line holds the
                            // marker.
                            divNowaStrona = "style='page-break-after:always'";
                        }

                        divKonStyle2 += "'";

                        strText += "<div class='WydrukTabela' " + divNowaStrona + ">";

                        // PRZESUNIECIE may be empty when a row was never marked, so it is checked
                        // before conversion.
                        if (style != "" && Convert.ToInt16(style) >= 1)
                        {
                            // Emits one 20px cell per level and puts the label in the last one.
                            // For level 2 that is an empty cell, a cell with "a)", then the text.
                            for (int row = 0; row < Convert.ToInt16(style); row++)
                            {
                                strText += "<div style='float:left; width:20px'>";

                                if (Convert.ToInt16(style) == row + 1)
                                {
                                    strText += dTable.Rows[k]["PUNKT"].ToString();
                                }
                                else
                                {
                                    strText += "&nbsp;";
                                }

                                strText += "</div>";
                            }

                            // The text cell's CSS class carries the level number, for example
                            // WydrukKomorka2.
                            strText += "<div class='WydrukKomorka" + style + "'>"
                                + sTresc + "</div>";
                        }
                        else
                        {
                            // Lines without a level use the full-width style, centred for § lines.
                            strText += "<div " + divKonStyle2 + ">"
                                + sTresc + "</div>";
                        }

                        strText += "</div>";
                    }
                }

                strText += "</div>";

                // The whole document is assigned at once; error paths above assign only the
                // message.
                literal.Text = strText;
                #endregion

                #endregion
            }
        }

        #endregion

        #region "OdswiezSekcje"
        /// <summary>
        /// Loads section texts and field values for the current session's ID, fills the
        /// amount-in-words columns and replaces field symbols in dtSekcje.
        /// </summary>
        private void OdswiezSekcje()
        {
            string s_error = "";

            //Dodaj kolumne z nawami sekcji
            DataColumn READONLY = new DataColumn("READONLY", typeof(bool));
            // The new columns are added on each call, so this runs once per page instance.
            dtSekcje.Columns.Add(READONLY);
            DataColumn ENABLED = new DataColumn("ENABLED", typeof(bool));
            dtSekcje.Columns.Add(ENABLED);

            RozwiazaniaCPRow rozwiazaniaCP = (RozwiazaniaCPRow)Session["ROZW_CP_ROW"];

            #region "OdswiezanieNazwSekcji"

            cmdWydrukiRozwiazanSekcjePola.Parameters["@P_ID_ROZWIAZANIA"].Value = rozwiazaniaCP.ID_ROZWIAZANIA;

            s_error = "";
            // Get2Table is given both the typed field list and dtSekcje; both are read after it
            // returns.
            GardaRia.DataMod.Data.Get2Table(cmdWydrukiRozwiazanSekcjePola,
                dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST,
                dtSekcje, ref s_error);

            if (s_error != "")
            {
                // The error is written straight to the response. Because this method returns
                // nothing, Inicjuj carries on with whatever dtSekcje holds.
                Response.Write(KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + s_error));
                return;
            }
            #endregion

            #region "OdświeżanieKonfiguracjiZnaczników"

            s_error = "";
            // Loads the configuration rows that pair each SYMBOL in the text with a POLE column of
            // the field list.
            GardaRia.DataMod.Data.GetTable(cmdSWydrukowRozwiazanKonfigList, dsWspolpracaCP.S_WYDRUKOW_ROZWIAZAN_KONFIG_LIST,
            ref s_error);

            if (s_error != "")
            {
                Response.Write(KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + s_error));
                return;
            }
            #endregion

            #region "UzupelnijPolaSlownie"


            // Adds amounts in words for every field row whose amount is a non-null decimal.
            for (int i = 0; i < dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows.Count; i++)
            {
                if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA"] != DBNull.Value
                    && dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA"] is decimal)
                {
                    dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_SLOWNIE"]
                        = GardaRia.KOLKaP.Class.KwotaSlownie
                        .Konwertuj((decimal)dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA"]);
                }
                else
                {
                    // Assigning the column to itself leaves the loaded value unchanged.
                    dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_SLOWNIE"]
                        = dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_SLOWNIE"];
                }

                if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII"] != DBNull.Value
                    && dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII"] is decimal)
                {
                    dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"]
                        = GardaRia.KOLKaP.Class.KwotaSlownie
                            .Konwertuj((decimal)dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII"]);
                }
                else
                {
                    dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"]
                        = dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"];
                }
            }
            #endregion

            // Replacement needs both the field list and the configuration loaded above.
            UsunZnaczniki(dtSekcje);
        }

        /// <summary>
        /// Replaces every configured SYMBOL in every section row with the value from the first
        /// field row only; symbols whose POLE is not a column of the field list stay in the text.
        /// </summary>
        private void UsunZnaczniki(DataTable dtSekcje)
        {
            // With no field rows nothing is replaced and the symbols remain in the printed text.
            if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows.Count > 0)
            {
                for (int row = 0; row < dtSekcje.Rows.Count; row++)
                {
                    foreach (DataRow slRow in dsWspolpracaCP.S_WYDRUKOW_ROZWIAZAN_KONFIG_LIST.Rows)
                    {
                        if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Columns[slRow["POLE"].ToString()] != null)
                        {
                            if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Columns[slRow["POLE"].ToString()].DataType == typeof(DateTime))
                            {
                                // Dates print as yyyy-MM-dd, so 5 March 2021 becomes "2021-03-05".
                                string data = string.Format(
                                "{0:yyyy-MM-dd}", dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[0][slRow["POLE"].ToString()]);
                                dtSekcje.Rows[row]["TRESC"]
                                    = dtSekcje.Rows[row]["TRESC"].ToString()
                                    .Replace(slRow["SYMBOL"].ToString(), data);
                            }
                            else if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Columns[slRow["POLE"].ToString()].DataType == typeof(decimal))
                            {
                                // Decimals print with two decimals, for example 1234.5 becomes
                                // "1234.50", with the decimal separator of the current thread
                                // culture.
                                string data2 = string.Format(
                                "{0:0.00}", dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[0][slRow["POLE"].ToString()]);

                                dtSekcje.Rows[row]["TRESC"]
                                    = dtSekcje.Rows[row]["TRESC"].ToString()
                                    .Replace(slRow["SYMBOL"].ToString(), data2);
                            }
                            else
                            {
                                // Other values are HTML-encoded before insertion, because the text
                                // is later emitted as markup.
                                dtSekcje.Rows[row]["TRESC"]
                                    = dtSekcje.Rows[row]["TRESC"].ToString()
                                    .Replace(slRow["SYMBOL"].ToString(),
                                    HttpUtility.HtmlEncode(dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[0][slRow["POLE"].ToString()].ToString()));
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region "Wydrukowana"
        /// <summary>
        /// Records the printout when the request asks for it. It returns true when nothing needs
        /// doing or the update succeeds, and false otherwise; Page_Load ignores the result.
        /// </summary>
        private bool Wydrukowana()
        {
            string wydruk = "N";

            try
            {
                // Request.Params searches query string, form, cookies and server variables; a
                // missing key gives null, and the exception from ToString falls back to "N".
                wydruk = Request.Params["WYDRUK"].ToString();
            }
            catch
            {
                wydruk = "N";
            }

            // Only the exact value "T" triggers the database update.
            if (wydruk != "T")
            {
                return true;
            }

            if (Session["ROZW_CP_ROW"] == null)
                return false;

            RozwiazaniaCPRow rozwiazaniaCP = (RozwiazaniaCPRow)Session["ROZW_CP_ROW"];

            SqlCommand cmdNew = new SqlCommand()
            {
                CommandText = "dbo.[AK_ROZWIAZANIE_UMOWY_CP_BATCH]",
                CommandType = CommandType.StoredProcedure,
                Connection = conn,
                Parameters = 
                {
                    new SqlParameter("@P_ID_ROZWIAZANIA", SqlDbType.UniqueIdentifier, 16),
                    new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16),
                    new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 12)
                }
            };

            cmdNew.Parameters["@P_ID_ROZWIAZANIA"].Value = rozwiazaniaCP.ID_ROZWIAZANIA;
            // Unboxing requires Session["ID_FIRMY"] to hold a Guid; a missing value throws here.
            cmdNew.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            cmdNew.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";

            string s_error = "";

            // On failure the error text is dropped and the session row is left unchanged.
            if (!GardaRia.DataMod.Data.WykonajCommand(cmdNew, ref s_error))
            {
                return false;
            }
            else
            {
                // Updates the session-held row so later pages see the print time without reloading
                // it.
                rozwiazaniaCP.DATA_WYDRUKOWANIA = DateTime.Now;
                return true;
            }
        }
        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent must run before base.OnInit so the dataset, connection and commands
        /// exist before Page_Load uses them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.dsWspolpracaCP = new DsWspolpracaCP();
            this.cmdWydrukiRozwiazanSekcjePola = new SqlCommand();
            this.conn = new SqlConnection();
            this.cmdSWydrukowRozwiazanKonfigList = new SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).BeginInit();
            // 
            // dsWspolpracaCP
            // 
            this.dsWspolpracaCP.DataSetName = "DsWspolpracaCP";
            this.dsWspolpracaCP.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsWspolpracaCP.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // cmdWydrukiRozwiazanSekcjePola
            // 
            this.cmdWydrukiRozwiazanSekcjePola.CommandText = "dbo.[WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST]";
            this.cmdWydrukiRozwiazanSekcjePola.CommandType = CommandType.StoredProcedure;
            this.cmdWydrukiRozwiazanSekcjePola.Connection = this.conn;
            this.cmdWydrukiRozwiazanSekcjePola.Parameters.AddRange(new SqlParameter[] {
                new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
                new SqlParameter("@P_ID_ROZWIAZANIA", SqlDbType.UniqueIdentifier, 16)});
            // 
            // conn
            // 
            this.conn.FireInfoMessageEventOnUserErrors = false;
            // 
            // cmdSWydrukowRozwiazanKonfigList
            // 
            this.cmdSWydrukowRozwiazanKonfigList.CommandText = "dbo.[S_WYDRUKOW_ROZWIAZAN_KONFIG_LIST]";
            this.cmdSWydrukowRozwiazanKonfigList.CommandType = CommandType.StoredProcedure;
            this.cmdSWydrukowRozwiazanKonfigList.Connection = this.conn;
            this.cmdSWydrukowRozwiazanKonfigList.Parameters.AddRange(new SqlParameter[] {
                new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null)});
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).EndInit();
        }
        #endregion
    }
}
