/*
 * Builds a printable HTML page from the RAP_UMOWA_CP header row and its text sections, for the
 * record stored in session under ZATRUDNIENIE_ROW. Page_Load takes the connection string from
 * session and then calls Inicjuj. Inicjuj loads the header and sections through stored procedures
 * and fills field symbols via UsunZnaczniki. It then splits each section into lines, gives
 * numbered points an indent level, drops surplus empty rows and writes the HTML into literal.
 * Wydrukowana then records the first printing in the database. The connection, commands and typed
 * dataset are created in InitializeComponent during OnInit, before Page_Load uses them.
 */
namespace GardaRia.KOLKaP
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Data.SqlClient;
    using GardaRia.KOLKaP.Class;
    using GalleLio.KOLKaP.Kadry.Forms;

    public class AdmZatrudnienieUmowaCPWydruk2 : System.Web.UI.Page
    {
        /// <summary>
        /// Returns the configuration rows that pair a column name (POLE) with the symbol (SYMBOL)
        /// replaced by that column's value in the section text.
        /// </summary>
        protected SqlCommand cmdSWydrukowUmowKonfigList;
        /// <summary>
        /// Fills both RAP_UMOWA_CP, the header row with amounts and parties, and
        /// RAP_UMOWA_CP_SEKCJE, the text sections, for the ID_UMOWY of the session record.
        /// </summary>
        protected SqlCommand cmdUmowaCp;
        protected SqlCommand cmdWydrukiUmowSekcjePola;
        protected DsZatrudnienie dsZatrudnienie;
        /// <summary>
        /// Created without a connection string in InitializeComponent; Page_Load sets it from
        /// session before any command runs.
        /// </summary>
        protected SqlConnection conn;
        protected HtmlForm Form1;
        /// <summary>
        /// Receives either the finished HTML or a formatted error message from the point-marking
        /// stage.
        /// </summary>
        protected Literal literal;

        /// <summary>
        /// Nothing is built without a connection string in session. Wydrukowana runs after Inicjuj
        /// even when Inicjuj stopped on an error or built nothing.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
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
            Inicjuj();
            Wydrukowana();
        }

        /// <summary>
        /// Produces the page body in fixed stages. It loads the data and computes amounts in words.
        /// It then substitutes field symbols and splits sections into one row per line. After that
        /// it assigns indent levels to numbered points, removes empty rows and finally renders the
        /// HTML. A failing stage writes an error and returns, so later stages and the literal stay
        /// untouched.
        /// </summary>
        private void Inicjuj()
        {

            KOLKaP.Class.Zatrudnienie.ZatrudnienieRow sessionZatrudnienieRow = new KOLKaP.Class.Zatrudnienie.ZatrudnienieRow();
            sessionZatrudnienieRow = (KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

            string s = "";

            // Only records with FAKTURA equal to "T" get any content; for any other value this
            // method writes nothing.
            if (sessionZatrudnienieRow.FAKTURA == "T")
            {
                cmdUmowaCp.Parameters["@P_ID_UMOWY"].Value = sessionZatrudnienieRow.ID_UMOWY;

                // Clearing before the fill ensures that each table holds only the rows of this
                // ID_UMOWY.
                dsZatrudnienie.RAP_UMOWA_CP.Rows.Clear();
                dsZatrudnienie.S_WYDRUKOW_UMOW_KONFIG_LIST.Rows.Clear();


                // The commands get no connection in InitializeComponent, so they are attached to
                // the page connection here.
                cmdUmowaCp.Connection = conn;
                cmdSWydrukowUmowKonfigList.Connection = conn;

                s = "";
                // Get2Table fills the header and section tables from the one command and reports
                // failure through s, so an empty s is read as success.
                GardaRia.DataMod.Data.Get2Table(cmdUmowaCp, dsZatrudnienie.RAP_UMOWA_CP, dsZatrudnienie.RAP_UMOWA_CP_SEKCJE, ref s);
                if (s != "")
                {
                    Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + s));
                    return;
                }

                s = "";
                GardaRia.DataMod.Data.GetTable(cmdSWydrukowUmowKonfigList, (System.Data.DataTable)dsZatrudnienie.S_WYDRUKOW_UMOW_KONFIG_LIST, ref s);
                if (s != "")
                {
                    Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + s));
                    return;
                }

                // Fills the amount-in-words columns from KwotaSlownie.Konwertuj when the amount is
                // a Decimal; otherwise the words value returned by the procedure is left as it
                // was.
                for (int j = 0; j < dsZatrudnienie.RAP_UMOWA_CP.Rows.Count; j++)
                {
                    if (dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["KWOTA"] != DBNull.Value && dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["KWOTA"] is Decimal)
                        dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["KWOTA_SLOWNIE"] = KwotaSlownie.Konwertuj((Decimal)dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["KWOTA"]);
                    else
                        dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["KWOTA_SLOWNIE"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["KWOTA_SLOWNIE"];

                    if (dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["KWOTA_DO_PREMII"] != DBNull.Value && dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["KWOTA_DO_PREMII"] is Decimal)
                        dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["KWOTA_DO_PREMII_SLOWNIE"] = KwotaSlownie.Konwertuj((Decimal)dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["KWOTA_DO_PREMII"]);
                    else
                        dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["KWOTA_DO_PREMII_SLOWNIE"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["KWOTA_DO_PREMII_SLOWNIE"];

                }


                // Must run after both fills, because it reads the configuration list and header
                // row 0 and rewrites the section text before that text is split into lines.
                UsunZnaczniki();

                // A separate dataset collects the per-line rows, so the loaded sections stay as
                // they came from the procedure.
                DsZatrudnienie tmpdsZatrudnienie = new DsZatrudnienie();
                DsZatrudnienie.RAP_UMOWA_CP_SEKCJEDataTable tmpRapUmowaCpSekcje = tmpdsZatrudnienie.RAP_UMOWA_CP_SEKCJE;

                /// Zmiana Enterów na nową sekcję, w której enter jest na końcu

                DataRow[] drDataRowUmowaCP_Sekcje = dsZatrudnienie.RAP_UMOWA_CP_SEKCJE.Select("", "SEKWENCJA");
                // The sections are taken in SEKWENCJA order. A multiline XRLabel is used only to
                // break each TRESC into its Lines, and each line becomes its own row.
                for (int n = 0; n < drDataRowUmowaCP_Sekcje.Length; n++)
                {
                    DevExpress.XtraReports.UI.XRLabel xrPDFText = new DevExpress.XtraReports.UI.XRLabel();

                    xrPDFText.Multiline = true;
                    xrPDFText.Text = drDataRowUmowaCP_Sekcje[n]["TRESC"].ToString();
                    for (int j = 0; j < xrPDFText.Lines.Length; j++)
                    {
                        DsZatrudnienie.RAP_UMOWA_CP_SEKCJERow nr;
                        nr = tmpRapUmowaCpSekcje.NewRAP_UMOWA_CP_SEKCJERow();
                        nr["TRESC"] = xrPDFText.Lines[j].ToString();
                        // Keeps the lines in their section's order, e.g. a section with SEKWENCJA
                        // 3 and three lines gives rows 3000, 3001 and 3002.
                        nr["SEKWENCJA"] = (int)drDataRowUmowaCP_Sekcje[n]["SEKWENCJA"] * 1000 + j;
                        nr["NAZWA_NA_WYDRUKU"] = drDataRowUmowaCP_Sekcje[n]["NAZWA_NA_WYDRUKU"].ToString();
                        tmpRapUmowaCpSekcje.Rows.Add(nr);
                    }
                }

                /// Podtawiam teraz do tymczasowego obiektu

                for (int j = 0; j < dsZatrudnienie.RAP_UMOWA_CP.Rows.Count; j++)
                {
                    // Copies the listed header columns, including the computed words columns, into
                    // the temporary dataset.
                    DsZatrudnienie.RAP_UMOWA_CPRow rr;
                    rr = tmpdsZatrudnienie.RAP_UMOWA_CP.NewRAP_UMOWA_CPRow();
                    rr["ID_WYDRUKU"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["ID_WYDRUKU"];
                    rr["DATA_OD"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["DATA_OD"];
                    rr["DATA_ZAWARCIA"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["DATA_ZAWARCIA"];
                    rr["FIRMA_NAZWA_PELNA"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["FIRMA_NAZWA_PELNA"];
                    rr["FIRMA_ADRES"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["FIRMA_ADRES"];
                    rr["REPREZENTANT"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["REPREZENTANT"];
                    rr["MIEJSCE_ZAWARCIA"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["MIEJSCE_ZAWARCIA"];
                    rr["ZLECENIOBIORCA_NAZWA_PELNA"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["ZLECENIOBIORCA_NAZWA_PELNA"];
                    rr["REGON_ZLECENIOBIORCY"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["REGON_ZLECENIOBIORCY"];
                    rr["NIP_ZLECENIOBIORCY"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["NIP_ZLECENIOBIORCY"];
                    rr["SIEDZIBA_ZLECENIOBIORCY"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["SIEDZIBA_ZLECENIOBIORCY"];
                    rr["REPREZENTANT_ZLECENIOBIORCY"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["REPREZENTANT_ZLECENIOBIORCY"];
                    rr["NAZWA_WYDRUK"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["NAZWA_WYDRUK"];
                    rr["KWOTA"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["KWOTA"];
                    rr["KWOTA_DO_PREMII"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["KWOTA_DO_PREMII"];

                    rr["KWOTA_SLOWNIE"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["KWOTA_SLOWNIE"];
                    rr["KWOTA_DO_PREMII_SLOWNIE"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[j]["KWOTA_DO_PREMII_SLOWNIE"];

                    tmpdsZatrudnienie.RAP_UMOWA_CP.Rows.Add(rr);
                }


                
                /// *******************************************************************
                /// Generacja Margines

                SortedList sortedList = new SortedList();

                // These three values carry over from row to row: the type of the previous point,
                // the type of the current point and the indent of the current point.
                String typOstatniegoPunktu = "";
                String typAktualnegoPunktu = "";
                int przesuniecieAktualnegoPunktu = 0;
                int aktualnyNumer = 0;

                try
                {
                    if (tmpRapUmowaCpSekcje.Rows.Count > 0)
                    {
                        for (int v = 0; v < tmpRapUmowaCpSekcje.Rows.Count; v++)
                        {
                            // Each split row is examined for a "#$#" point marker, whose label is
                            // the run of non-blank characters directly before it.
                            String wiersz = tmpRapUmowaCpSekcje.Rows[v]["TRESC"].ToString();
                            String paragraf = "";

                            // Maps the point label found in this row to the text after its marker.
                            SortedList punkty = new SortedList();

                            /// Sprawdzenie czy w wierszu nie ma więcej niż jeden znacznik punktu /////////////////

                         

                            int pocz = 0;
                            // Source of substitute keys -2, -3 and so on when a label already
                            // exists in punkty.
                            int aktuluczy = -1;

                            // The marker must sit after at least one character, because the label
                            // comes before it; a row with "#$##$#" is left as plain text.
                            if (wiersz.IndexOf("#$#") > 0 & wiersz.IndexOf("#$##$#") < 0)
                            {

                                int licznik_bmwh = 0;

                                // A second marker on the same row ends the method at the check
                                // below, so a normal pass finishes after one loop; the counters
                                // only bound the loops.
                                while(wiersz.IndexOf("#$#", pocz) > 0 && licznik_bmwh < 100)
                                {
                                    licznik_bmwh++;
                                    // Searched from the start of the row, so this is always the
                                    // first marker.
                                    int posPunktu = wiersz.IndexOf("#$#");
                                    String numer = "";
                                    int szukacz = 1;

                                    int licznik_bmwh2 = 0;

                                    // Walks left from the marker until whitespace or the row
                                    // start. For example, "1)#$#Tekst" gives the label "1)" and
                                    // the text "Tekst", while "§ 2 1)#$#..." gives "1)" with "§ 2
                                    // " before it.
                                    while (posPunktu - szukacz >= 0 && !char.IsWhiteSpace(wiersz.Substring(posPunktu - szukacz, 1), 0) && licznik_bmwh2 < 100)
                                    {
                                        licznik_bmwh2 ++;
                                        numer = wiersz.Substring(posPunktu - szukacz, 1) + numer;
                                        szukacz++;
                                    }

                                    // A label of 99 or more non-blank characters is rejected here.
                                    if (licznik_bmwh2 >= 99)
                                    {
                                        literal.Text = Wspolne.FormatError("Błąd podczas oznaczania punktów (kontrola2) - przekroczona liczba 99 powtórzeń.");
                                        return;
                                    }

                                    // Text before the label, even a single space, makes paragraf
                                    // non-empty, and the row is then rendered as plain text
                                    // without an indent.
                                    if (pocz == 0)
                                        paragraf = wiersz.Substring(0, posPunktu - numer.Length);

                                    // Searching from after the first marker finds a second point
                                    // on the same line, which is reported as an error.
                                    int nastepnyZnacznik = wiersz.IndexOf("#$#", posPunktu + 3);

                                    String tresc = "";

                                    if (nastepnyZnacznik > 0)
                                    {
                                        literal.Text = Wspolne.FormatError("W punkcie:<br />" + HttpUtility.HtmlEncode(wiersz) + "<br />występuje znacznik drugiego punktu (nie oddzielony enterem).");
                                        return;
                                    }

                                    tresc = wiersz.Substring(posPunktu + 3);
                                    // SortedList.Add throws on a duplicate key, so a repeated
                                    // label is replaced by a negative substitute.
                                    if (punkty.ContainsKey(numer))
                                    {
                                        aktuluczy = aktuluczy - 1;
                                        numer = aktuluczy.ToString();
                                    }

                                    punkty.Add(numer, tresc);
                                    pocz = posPunktu + 3;
                                }


                                // Reports a loop stopped by its counter instead of by running out
                                // of markers.
                                if (licznik_bmwh >= 99)
                                {
                                    literal.Text = Wspolne.FormatError("Błąd podczas oznaczania punktów - przekroczona liczba 99 powtórzeń.");
                                    return;
                                }

                            }



                            /////////////// Sprawdanie czy w wierszu jest tyko jeden Punkt ////////////////////

                            aktualnyNumer = 0;

                            // A row with text before its point is treated as plain: its indent
                            // becomes 0 and the type and indent state are reset.
                            if (paragraf != "")
                            {
                                typOstatniegoPunktu = "";
                                przesuniecieAktualnegoPunktu = 0;
                                tmpRapUmowaCpSekcje.Rows[v]["PRZESUNIECIE"] = "0";
                            }
                            else if (punkty.Count > 0)
                            {
                                // Punkty supplies the numeric value and the type of the label; the
                                // kind is then compared with the previous point's type to choose
                                // the indent.
                                aktualnyNumer = Punkty.ZwrocNumer(punkty.GetKey(0).ToString());
                                typAktualnegoPunktu = Punkty.ZwrocRodzaj(punkty.GetKey(0).ToString());

                                // The indent follows the previous point: the same type keeps it, a
                                // type ranked later by ZrocKolejnosc goes one deeper and a type
                                // ranked earlier goes one back. For example, indent 1 becomes 2
                                // for a later-ranked type and returns to 1 for an earlier-ranked
                                // one.
                                if (typAktualnegoPunktu == typOstatniegoPunktu)
                                    tmpRapUmowaCpSekcje.Rows[v]["PRZESUNIECIE"] = przesuniecieAktualnegoPunktu.ToString();
                                else if (typAktualnegoPunktu != typOstatniegoPunktu && typOstatniegoPunktu != "" && typAktualnegoPunktu != "" && Punkty.ZrocKolejnosc(typAktualnegoPunktu) > Punkty.ZrocKolejnosc(typOstatniegoPunktu))
                                {
                                    // Increments only from 3 or less, so the indent never exceeds
                                    // 4.
                                    if (przesuniecieAktualnegoPunktu <= 3)
                                    {
                                        przesuniecieAktualnegoPunktu = przesuniecieAktualnegoPunktu + 1;
                                    }
                                    tmpRapUmowaCpSekcje.Rows[v]["PRZESUNIECIE"] = przesuniecieAktualnegoPunktu.ToString();
                                }
                                else if (typAktualnegoPunktu != typOstatniegoPunktu && typOstatniegoPunktu != "" && typAktualnegoPunktu != "" && Punkty.ZrocKolejnosc(typAktualnegoPunktu) < Punkty.ZrocKolejnosc(typOstatniegoPunktu))
                                {
                                    // Decrements only from 2 or more, so a point row never drops
                                    // below indent 1.
                                    if (przesuniecieAktualnegoPunktu >= 2)
                                    {
                                        przesuniecieAktualnegoPunktu = przesuniecieAktualnegoPunktu - 1;
                                    }
                                    tmpRapUmowaCpSekcje.Rows[v]["PRZESUNIECIE"] = przesuniecieAktualnegoPunktu.ToString();
                                }
                                else
                                {
                                    // Covers the remaining cases, such as the first point while
                                    // typOstatniegoPunktu is still empty, an empty type, or two
                                    // types of equal rank; these start again at indent 1.
                                    tmpRapUmowaCpSekcje.Rows[v]["PRZESUNIECIE"] = "1";
                                    przesuniecieAktualnegoPunktu = 1;
                                }



                                // When the stored number of this type is exactly one less, the
                                // stored indent is restored. For example, 1) at indent 1 followed
                                // by deeper points reaching indent 3 would make 2) step back only
                                // to 2, but it finds 1 stored under its type and returns to 1.
                                if (sortedList.ContainsKey(typAktualnegoPunktu))
                                {
                                    if (((object[])(sortedList[typAktualnegoPunktu]))[0] != null && Convert.ToInt16(((object[])(sortedList[typAktualnegoPunktu]))[0]) == (aktualnyNumer - 1))
                                    {
                                        przesuniecieAktualnegoPunktu = Convert.ToInt16(((object[])(sortedList[typAktualnegoPunktu]))[1]);
                                        tmpRapUmowaCpSekcje.Rows[v]["PRZESUNIECIE"] = przesuniecieAktualnegoPunktu.ToString();
                                    }
                                    sortedList[typAktualnegoPunktu] = new Object[] { aktualnyNumer, przesuniecieAktualnegoPunktu };
                                }
                                else
                                {
                                    sortedList.Add(typAktualnegoPunktu, new Object[] { aktualnyNumer, przesuniecieAktualnegoPunktu });
                                }


                                // The row keeps only the text after the marker; the label moves to
                                // PUNKT for the point column of the HTML.
                                tmpRapUmowaCpSekcje.Rows[v]["TRESC"] = punkty.GetByIndex(0).ToString();
                                tmpRapUmowaCpSekcje.Rows[v]["PUNKT"] = punkty.GetKey(0).ToString();
                            }
                            else
                            {
                                typOstatniegoPunktu = "";
                                przesuniecieAktualnegoPunktu = 0;
                                tmpRapUmowaCpSekcje.Rows[v]["PRZESUNIECIE"] = "0";
                            }

                            typOstatniegoPunktu = typAktualnegoPunktu;

                        }
                    }
                }
                catch (Exception df2)
                {
                    // Any exception in the marking stage, for instance from the Punkty helpers or
                    // Convert.ToInt16, becomes a visible error, and no HTML is produced.
                    literal.Text = Wspolne.FormatError("Błąd podczas oznaczania punktów: " + df2.ToString());
                    return;
                }

                ///// Usunięcie pustych wierszy z wyłączeniem jak jest to wiersz poprzedzający wiersz znacznika 
                ///// #$KONIEC_STRONY$# Wtedy wiersz ten jest usuwany a jak występuje więcej jak jeden pusty wiersz to jest on
                ///// zachowywany

                bool czypuste = true;
                // Scanning from the end with czypuste set removes trailing empty rows and the
                // empty rows directly before a page-break marker, while other empty rows stay. A
                // marker with nothing non-empty after it is removed too. For example, [A, BREAK,
                // BREAK, B] keeps one BREAK, and [A, "", BREAK, "", B] becomes [A, BREAK, "", B].
                for (int v = tmpRapUmowaCpSekcje.Rows.Count - 1; v >= 0; v--)
                {
                    if (tmpRapUmowaCpSekcje.Rows[v]["TRESC"].ToString().Trim() == "" & czypuste)
                    {
                        tmpRapUmowaCpSekcje.Rows.RemoveAt(v);
                    }
                    else if (tmpRapUmowaCpSekcje.Rows[v]["TRESC"].ToString().Trim().ToUpper() == "#$KONIEC_STRONY$#")
                    {
                        if (czypuste)
                        {
                            tmpRapUmowaCpSekcje.Rows.RemoveAt(v);
                        }
                        else
                        {
                            czypuste = true;
                        }
                    }
                    else
                    {
                        czypuste = false;
                    }
                }

                /// Zmiana znaków tabulatora na twarde spacje oraz wstawianie twardych spacji w ciąg spacji stworzony z myślą
                /// o tym żeby nie było problemu z generowaniem wydruku podpisu. Spacje muszą być nie łamliwe

                for (int v = 0; v < tmpRapUmowaCpSekcje.Rows.Count; v++)
                {
                    // Rows with DBNull text are skipped, because ToString on them would store an
                    // empty string back into the row.
                    if (tmpRapUmowaCpSekcje.Rows[v]["TRESC"] != DBNull.Value)
                    {
                        // Each tab becomes eleven no-break spaces and one normal space, so the gap
                        // survives HTML whitespace collapsing; Punkty then makes the runs of
                        // spaces non-breaking.
                        tmpRapUmowaCpSekcje.Rows[v]["TRESC"] = tmpRapUmowaCpSekcje.Rows[v]["TRESC"].ToString().Replace("\t", "\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 ");
                        tmpRapUmowaCpSekcje.Rows[v]["TRESC"] = Punkty.WstawTwardeSpacjeWCiagSpacji(tmpRapUmowaCpSekcje.Rows[v]["TRESC"].ToString());
                    }
                }


                /// Tworzenie Text do wyświetlenia na stronie

                String zawartoscStrony = "";
                // The heading is taken from NAZWA_NA_WYDRUKU of the first remaining row; with no
                // rows the page gets no heading.
                if (tmpRapUmowaCpSekcje.Rows.Count > 0)
                {
                    zawartoscStrony = "<p style='text-align:center; font-size:16pt; font-weight:bold'>" + HttpUtility.HtmlEncode(tmpRapUmowaCpSekcje.Rows[0]["NAZWA_NA_WYDRUKU"].ToString()) + "</p>";
                }

                zawartoscStrony = zawartoscStrony + "<div id='tableUmowa'>";
                // Rows are rendered only when ID_STANOWISKA has a non-empty text form; otherwise
                // the output is an empty tableUmowa div under the heading.
                if (sessionZatrudnienieRow.ID_STANOWISKA.ToString() != "")
                {
                    for (int v = 0; v < tmpRapUmowaCpSekcje.Rows.Count; v++)
                    {
                        String STYL = "";
                        String KLASAEND = "";

                        // PRZESUNIECIE is "0" to "4" after the marking stage; a value of 1 or more
                        // selects the indented layout below.
                        String przesuniecieAktualnegoPunktuGen = tmpRapUmowaCpSekcje.Rows[v]["PRZESUNIECIE"].ToString();
                        String trescAktualnegoPunktu = tmpRapUmowaCpSekcje.Rows[v]["TRESC"].ToString();

                        KLASAEND = "";

                        STYL = "style='width:100%";

                        // Zmiana treści na zwykły tekst
                        if (trescAktualnegoPunktu.Replace(" ", "") == "")
                        {
                            // Only the first matching branch applies. A row of spaces becomes a
                            // no-break space so that its div still takes up a line.
                            trescAktualnegoPunktu = "&nbsp;";
                        }
                        else if (trescAktualnegoPunktu.IndexOf("#$KONIEC_STRONY$#") >= 0)
                        {
                            // The page-break row itself prints as a blank line; the break is set
                            // on the row before it, below.
                            trescAktualnegoPunktu = HttpUtility.HtmlEncode(trescAktualnegoPunktu).Replace("#$KONIEC_STRONY$#", "&nbsp;");
                        }
                        else if (trescAktualnegoPunktu.Trim().IndexOf("§") == 0)
                        {
                            // Rows that begin with § after trimming are centred.
                            trescAktualnegoPunktu = HttpUtility.HtmlEncode(trescAktualnegoPunktu.Trim());
                            STYL += "; text-align:center";
                        }
                        else if (trescAktualnegoPunktu.IndexOf("#$L$#") >= 0)
                        {
                            // "#$L$#" and "#$P$#" are removed from the text and select left or
                            // right alignment.
                            trescAktualnegoPunktu = HttpUtility.HtmlEncode(trescAktualnegoPunktu.Replace("#$L$#", ""));
                            STYL += "; text-align:left";
                        }
                        else if (trescAktualnegoPunktu.IndexOf("#$P$#") >= 0)
                        {
                            trescAktualnegoPunktu = HttpUtility.HtmlEncode(trescAktualnegoPunktu.Replace("#$P$#", ""));
                            STYL += "; text-align:right";
                        }
                        else
                        {
                            // All row text is HTML-encoded, so content from the sections cannot
                            // add markup to the page.
                            trescAktualnegoPunktu = HttpUtility.HtmlEncode(trescAktualnegoPunktu);
                        }


                        // The row directly before a page-break row gets page-break-after, so the
                        // new page starts at the marker.
                        if (v + 1 < tmpRapUmowaCpSekcje.Rows.Count && tmpRapUmowaCpSekcje.Rows[v + 1]["TRESC"].ToString().IndexOf("#$KONIEC_STRONY$#") >= 0)
                        {
                            KLASAEND = "style='page-break-after:always'";
                        }

                        STYL = STYL + "'";

                        zawartoscStrony = zawartoscStrony + "<div class='WydrukTabela' " + KLASAEND + ">";
                        // An indented row gets one 20px column per level, with the label in the
                        // last one. For example, indent 2 with PUNKT "a)" gives an empty column,
                        // then "a)", then the text in class WydrukKomorka2.
                        if (przesuniecieAktualnegoPunktuGen != "" && Convert.ToInt16(przesuniecieAktualnegoPunktuGen) >= 1)
                        {
                            for (int k = 0; k < Convert.ToInt16(przesuniecieAktualnegoPunktuGen); k++)
                            {
                                zawartoscStrony = zawartoscStrony + "<div style='float:left; width:20px'>";
                                if (Convert.ToInt16(przesuniecieAktualnegoPunktuGen) == k + 1)
                                {
                                    zawartoscStrony = zawartoscStrony + HttpUtility.HtmlEncode(tmpRapUmowaCpSekcje.Rows[v]["PUNKT"].ToString());
                                }
                                else
                                {
                                    zawartoscStrony = zawartoscStrony + "&nbsp;";
                                }
                                zawartoscStrony = zawartoscStrony + "</div>";
                            }
                            zawartoscStrony = zawartoscStrony + "<div class='WydrukKomorka" + przesuniecieAktualnegoPunktuGen + "'>";
                            zawartoscStrony = zawartoscStrony + trescAktualnegoPunktu;
                            zawartoscStrony = zawartoscStrony + "</div>";
                        }
                        else
                        {
                            // The alignment collected in STYL is applied only here, so it has an
                            // effect only on unindented rows.
                            zawartoscStrony = zawartoscStrony + "<div " + STYL + ">";
                            zawartoscStrony = zawartoscStrony + trescAktualnegoPunktu;
                            zawartoscStrony = zawartoscStrony + "</div>";
                        }



                        zawartoscStrony = zawartoscStrony + "</div>";
                    }
                }

                zawartoscStrony = zawartoscStrony + "</div>";

                // The finished page content is assigned only after every stage has succeeded.
                literal.Text = zawartoscStrony;

            };

        }

        /// <summary>
        /// Replaces every configured SYMBOL in each section's TRESC with the value of its POLE
        /// column from header row 0. Configured fields that RAP_UMOWA_CP does not have are skipped.
        /// </summary>
        private void UsunZnaczniki()
        {

            // Row 0 of RAP_UMOWA_CP is read as soon as any configured field matches a column, so
            // at least one header row must be loaded for that.
            for (int i = 0; i < dsZatrudnienie.RAP_UMOWA_CP_SEKCJE.Count; i++)
            {
                foreach (DataRow wiersz in dsZatrudnienie.S_WYDRUKOW_UMOW_KONFIG_LIST.Rows)
                {
                    if (dsZatrudnienie.RAP_UMOWA_CP.Columns[wiersz["POLE"].ToString()] != null)
                    {
                        if (dsZatrudnienie.RAP_UMOWA_CP.Columns[wiersz["POLE"].ToString()].DataType == typeof(DateTime))
                        {
                            string o = "";
                            // Dates are written as yyyy-MM-dd.
                            o = string.Format("{0:yyyy-MM-dd}", dsZatrudnienie.RAP_UMOWA_CP.Rows[0][wiersz["POLE"].ToString()]);
                            dsZatrudnienie.RAP_UMOWA_CP_SEKCJE.Rows[i]["TRESC"] = dsZatrudnienie.RAP_UMOWA_CP_SEKCJE.Rows[i]["TRESC"].ToString().Replace(wiersz["SYMBOL"].ToString(), o);
                        }
                        else if (dsZatrudnienie.RAP_UMOWA_CP.Columns[wiersz["POLE"].ToString()].DataType == typeof(Decimal))
                        {
                            string o = "";
                            // Decimals are written with two decimal places, using the current
                            // culture's separator.
                            o = string.Format("{0:0.00}", dsZatrudnienie.RAP_UMOWA_CP.Rows[0][wiersz["POLE"].ToString()]);
                            dsZatrudnienie.RAP_UMOWA_CP_SEKCJE.Rows[i]["TRESC"] = dsZatrudnienie.RAP_UMOWA_CP_SEKCJE.Rows[i]["TRESC"].ToString().Replace(wiersz["SYMBOL"].ToString(), o);
                        }
                        else
                        {
                            // Other types use their ToString form; a DBNull value replaces the
                            // symbol with empty text.
                            dsZatrudnienie.RAP_UMOWA_CP_SEKCJE.Rows[i]["TRESC"] = dsZatrudnienie.RAP_UMOWA_CP_SEKCJE.Rows[i]["TRESC"].ToString().Replace(wiersz["SYMBOL"].ToString(), dsZatrudnienie.RAP_UMOWA_CP.Rows[0][wiersz["POLE"].ToString()].ToString());
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Records the first printing of the session record. If DATA_WYDRUKOWANIA is still
        /// DateTime.MinValue, it runs AK_ZATRUDNIENIE_BATCH with the operation "WYDRUKOWANA". It
        /// returns false when there is no record in session or the command fails, and true
        /// otherwise.
        /// </summary>
        private bool Wydrukowana()
        {
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow wybranyPersonelRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                if (wybranyPersonelRow.DATA_WYDRUKOWANIA == DateTime.MinValue)
                {
                    SqlCommand cmdA = new SqlCommand();
                    cmdA.CommandText = "dbo.[AK_ZATRUDNIENIE_BATCH]";
                    cmdA.CommandType = CommandType.StoredProcedure;
                    cmdA.Connection = this.conn;
                    cmdA.Parameters.Add(new SqlParameter("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier, 16));
                    cmdA.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
                    cmdA.Parameters.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 12));

                    cmdA.Parameters["@P_ID_WNIOSKU"].Value = wybranyPersonelRow.ID_WNIOSKU;
                    // ID_FIRMY is cast straight from session, so it must hold a Guid there.
                    cmdA.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    cmdA.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";

                    string S = "";
                    // On failure the print date stays unset and the message in S is not shown.
                    if (!GardaRia.DataMod.Data.WykonajCommand(cmdA, ref S))
                    {
                        return false;
                    }
                    else
                    {
                        // The timestamp is set only after the database call has succeeded.
                        wybranyPersonelRow.DATA_WYDRUKOWANIA = System.DateTime.Now;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the connection, commands and dataset
        /// exist before the Load event uses them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Creates the connection, the stored-procedure commands with their parameters, and the
        /// typed dataset. The BeginInit/EndInit pair brackets the dataset setup, and the connection
        /// string is left for Page_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new SqlConnection();
            this.cmdSWydrukowUmowKonfigList = new SqlCommand();
            this.cmdUmowaCp = new SqlCommand();
            this.cmdWydrukiUmowSekcjePola = new SqlCommand();
            this.dsZatrudnienie = new DsZatrudnienie();
            ((ISupportInitialize)(this.dsZatrudnienie)).BeginInit();

            this.cmdSWydrukowUmowKonfigList.CommandText = "dbo.[S_WYDRUKOW_UMOW_KONFIG_LIST]";
            this.cmdSWydrukowUmowKonfigList.CommandType = CommandType.StoredProcedure;
            this.cmdSWydrukowUmowKonfigList.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));

            this.cmdUmowaCp.CommandText = "dbo.[RAP_UMOWA_CP]";
            this.cmdUmowaCp.CommandType = CommandType.StoredProcedure;
            this.cmdUmowaCp.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
            this.cmdUmowaCp.Parameters.Add(new SqlParameter("@P_ID_UMOWY", SqlDbType.UniqueIdentifier, 16));

            this.cmdWydrukiUmowSekcjePola.CommandText = "dbo.[WYDRUKI_UMOW_SEKCJE_POLA_LIST]";
            this.cmdWydrukiUmowSekcjePola.CommandType = CommandType.StoredProcedure;
            this.cmdWydrukiUmowSekcjePola.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
            this.cmdWydrukiUmowSekcjePola.Parameters.Add(new SqlParameter("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier, 16));

            this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
            this.dsZatrudnienie.Locale = new CultureInfo("en-US");
            ((ISupportInitialize)(this.dsZatrudnienie)).EndInit();
        }
    }
}
