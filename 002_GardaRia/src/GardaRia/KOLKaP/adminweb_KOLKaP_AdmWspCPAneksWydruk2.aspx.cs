/*
 * Builds a printable annex as HTML and puts it into the literal control. Each request follows one
 * of two flows: when STRONA is ZMIANA_LIMITOW the flow uses the ZmianaLimitowRow in session, and
 * otherwise it uses the WspolpracaCPRow. Each flow loads section texts and field values through
 * stored procedures, replaces configured symbols in the texts with those values, then splits
 * sections into lines. It turns "#$#" point markers into indent levels, drops trailing blank lines
 * and page breaks, and emits nested divs with § numbers. The load step fills dsRapAneksyCP and a
 * section table that the build step reads, so load must run first. When WYDRUK is "T" and the
 * session row has no print date yet, a batch procedure records the print and the row is stamped.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Collections.Generic;

using System.Globalization;



using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Web page whose connection, typed dataset and commands are created in InitializeComponent
    /// during OnInit, before Page_Load uses them.
    /// </summary>
    public class AdmWspCPAneksWydruk2 : System.Web.UI.Page
	{
        /// <summary>
        /// Section rows for the CP conditions flow; OdswiezSekcje adds READONLY and ENABLED, fills
        /// it and rewrites TRESC in place, then GenerujAneks copies it into the dataset.
        /// </summary>
        protected DataTable dtSekcje = new DataTable();
        /// <summary>
        /// Section rows for the limits flow, filled and rewritten by OdswiezSekcjeZmianaLimitow and
        /// read by GenerujAneksZmianaLimitow.
        /// </summary>
        protected DataTable dtSekcjeZmianaLimitow = new DataTable();
        /// <summary>
        /// Typed dataset shared by both flows: field tables, the POLE/SYMBOL configuration table
        /// and RAP_UMOWA_CP_ANEKS_NEW_SEKCJE, which each build clears and refills.
        /// </summary>
        protected DsRapAneksyCP dsRapAneksyCP;
        /// <summary>
        /// Loads the configuration rows whose POLE column names a field column and whose SYMBOL
        /// column is the text to replace; both flows use it and it takes no input parameter.
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdSWydrukowAneksowKonfigList;
        protected System.Data.SqlClient.SqlCommand cmdWydrukiAneksowSekcjePolaList;
        /// <summary>
        /// Its connection string is set from session on every request in Page_Load; the batch
        /// commands in the print-recording methods also run on it.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdAkLimityWydrukiAneksowSekcjePolaList;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        /// <summary>
        /// Receives the finished HTML or, when marker parsing fails, an error message that replaces
        /// any earlier content.
        /// </summary>
        protected System.Web.UI.WebControls.Literal literal;

		/// <summary>
		/// Routes the request and runs exactly one load-then-build pair.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without a connection string in session, only the no-session message is written and
            // no database call is made.
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            if (Request.Params["STRONA"] != null)
            {
                // Only the exact value ZMIANA_LIMITOW selects the limits flow; any other STRONA
                // value, or none, falls through to the CP flow below.
                if (Request.Params["STRONA"].ToString() == "ZMIANA_LIMITOW")
                {
                    OdswiezSekcjeZmianaLimitow();
                    GenerujAneksZmianaLimitow();
                    return;
                }
            }
            
            
            // OdswiezSekcje must come first because GenerujAneks reads dtSekcje, which it fills
            // and rewrites.
            OdswiezSekcje();
            GenerujAneks();

        }

        // Zmiana Limitów (Aneks Wnioskowy - WNCP)
        #region Zmiana Limitów
        private void OdswiezSekcjeZmianaLimitow()
        {
            // Reset before each fetch so that an earlier message cannot look like a new error.
            string error = "";

            // The column names must not already exist in the table, so this method can run only
            // once per page instance.
            DataColumn dataColumnRO = new DataColumn("READONLY", typeof(Boolean));
            dtSekcjeZmianaLimitow.Columns.Add(dataColumnRO);

            DataColumn dataColumnE = new DataColumn("ENABLED", typeof(Boolean));
            dtSekcjeZmianaLimitow.Columns.Add(dataColumnE);

            // With no session row nothing is fetched; dtSekcjeZmianaLimitow keeps zero rows and
            // the substitution below has nothing to change.
            if (Session["ZMIANA_LIMITOW_ROW"] != null)
            {

                KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow row = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];

                cmdAkLimityWydrukiAneksowSekcjePolaList.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;
                error = "";
                // The code below reads field values from row 0 of the typed limits table and
                // section texts from dtSekcjeZmianaLimitow, both supplied by this call.
                DataMod.Data.Get2Table(cmdAkLimityWydrukiAneksowSekcjePolaList, dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST, dtSekcjeZmianaLimitow, ref error);
                // On error the message is written and substitution is skipped, but Page_Load still
                // goes on to GenerujAneksZmianaLimitow.
                if (error != "")
                {
                    Response.Write(KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + error));
                    return;
                }


                error = "";
                // The configuration list must be loaded before UsunZnacznikiZmianaLimitow, which
                // loops over its rows.
                DataMod.Data.GetTable(cmdSWydrukowAneksowKonfigList, dsRapAneksyCP.S_WYDRUKOW_ANEKSOW_KONFIG_LIST, ref error);
                if (error != "")
                {
                    Response.Write(KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + error));
                    return;
                }

                // Fills the three _SLOWNIE columns with amounts in words, so a configuration row
                // whose POLE names such a column substitutes the words.
                for (int i = 0; i < dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows.Count; i++)
                {
                    // Only a non-null Decimal is converted; in the else branch the column keeps
                    // whatever value the fetch put there.
                    if (dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA"] != DBNull.Value && dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA"] is Decimal)
                    {
                        dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_SLOWNIE"] = KwotaSlownie.Konwertuj((Decimal)dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA"]);
                    }
                    else
                    {
                        dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_SLOWNIE"] = dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_SLOWNIE"];
                    }

                    if (dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII"] != DBNull.Value && dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII"] is Decimal)
                    {
                        dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"] = KwotaSlownie.Konwertuj((Decimal)dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII"]);
                    }
                    else
                    {
                        dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"] = dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"];
                    }

                    if (dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_UMOWY_GLOWNEJ"] != DBNull.Value && dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_UMOWY_GLOWNEJ"] is Decimal)
                    {
                        dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_UMOWY_GLOWNEJ_SLOWNIE"] = KwotaSlownie.Konwertuj((Decimal)dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_UMOWY_GLOWNEJ"]);
                    }
                    else
                    {
                        dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_UMOWY_GLOWNEJ_SLOWNIE"] = dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_UMOWY_GLOWNEJ_SLOWNIE"];
                    }
                }

            }

            // Runs even when no session row exists, since an empty section table makes its loops
            // do nothing.
            UsunZnacznikiZmianaLimitow(dtSekcjeZmianaLimitow);
        }

        /// <summary>
        /// For every section row and every configuration row, replaces each occurrence of SYMBOL in
        /// TRESC with the value of column POLE from row 0 of the limits field table. Configuration
        /// rows whose POLE is not a column of that table are skipped. Row 0 is read whenever a POLE
        /// matches, so the field table must then hold at least one row.
        /// </summary>
        private void UsunZnacznikiZmianaLimitow(DataTable dtSekcjeZmianaLimitow)
        {
            for (int i = 0; i < dtSekcjeZmianaLimitow.Rows.Count; i++)
            {
                foreach (DataRow rowZnacznik in dsRapAneksyCP.S_WYDRUKOW_ANEKSOW_KONFIG_LIST.Rows)
                {
                    if (dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Columns[rowZnacznik["POLE"].ToString()] != null)
                    {
                        if (dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Columns[rowZnacznik["POLE"].ToString()].DataType == typeof(DateTime))
                        {
                            // The custom pattern gives, for example, 2000-01-31 in any culture; a
                            // DBNull value formats as an empty string, so the symbol disappears.
                            String data = string.Format("{0:yyyy-MM-dd}", dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[0][rowZnacznik["POLE"].ToString()]);
                            dtSekcjeZmianaLimitow.Rows[i]["TRESC"] = dtSekcjeZmianaLimitow.Rows[i]["TRESC"].ToString().Replace(rowZnacznik["SYMBOL"].ToString(), data);
                        }
                        else if (dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Columns[rowZnacznik["POLE"].ToString()].DataType == typeof(Decimal))
                        {
                            // Two fixed decimals without grouping, and the separator follows the
                            // current culture: 1500 becomes "1500.00" under a culture that uses a
                            // dot.
                            String kwota = string.Format("{0:0.00}", dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[0][rowZnacznik["POLE"].ToString()]);
                            dtSekcjeZmianaLimitow.Rows[i]["TRESC"] = dtSekcjeZmianaLimitow.Rows[i]["TRESC"].ToString().Replace(rowZnacznik["SYMBOL"].ToString(), kwota);
                        }
                        else
                        {
                            // Any other column type is inserted through ToString; DBNull yields an
                            // empty string.
                            dtSekcjeZmianaLimitow.Rows[i]["TRESC"] = dtSekcjeZmianaLimitow.Rows[i]["TRESC"].ToString().Replace(rowZnacznik["SYMBOL"].ToString(), dsRapAneksyCP.AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[0][rowZnacznik["POLE"].ToString()].ToString());
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Turns the substituted sections into one HTML document. Sections are split into lines,
        /// point markers are parsed into indent levels, trailing blanks and page breaks are pruned,
        /// and then the divs are emitted and stored in the literal.
        /// </summary>
        private void GenerujAneksZmianaLimitow()
        {
            // Cleared first so the imported rows are the only content of the table that the Select
            // below reads.
            dsRapAneksyCP.RAP_UMOWA_CP_ANEKS_NEW_SEKCJE.Clear();


            for (int i = 0; i < dtSekcjeZmianaLimitow.Rows.Count; i++)
            {
                // ImportRow matches columns by name, so only columns present in both tables carry
                // over.
                dsRapAneksyCP.RAP_UMOWA_CP_ANEKS_NEW_SEKCJE.ImportRow(dtSekcjeZmianaLimitow.Rows[i]);
            }

            // A fresh dataset gives an empty line table, kept apart from the section table being
            // read.
            DsRapAneksyCP dataSet = new DsRapAneksyCP();

            DsRapAneksyCP.RAP_UMOWA_CP_ANEKS_NEW_SEKCJEDataTable tableSekcje = dataSet.RAP_UMOWA_CP_ANEKS_NEW_SEKCJE;

            //Pobranie wszystkich sekcji
            DataRow[] rowsSekcje = dsRapAneksyCP.RAP_UMOWA_CP_ANEKS_NEW_SEKCJE.Select("", "SEKWENCJA");

            //Kopiowanie do nowej zmiennej tymczasowej (podział sekcji po enterach)
            string pierwszy = "T";
            // Each section becomes one row per text line, and the rows inherit the section's name
            // and PARAGRAF flag.
            for (int i = 0; i < rowsSekcje.Length; i++)
            {
                pierwszy = "T";

                // The label is used only to split TRESC into its lines through Multiline and
                // Lines.
                DevExpress.XtraReports.UI.XRLabel label = new DevExpress.XtraReports.UI.XRLabel();
                label.Multiline = true;
                label.Text = rowsSekcje[i]["TRESC"].ToString();

                for (int j = 0; j < label.Lines.Length; j++)
                {
                    DsRapAneksyCP.RAP_UMOWA_CP_ANEKS_NEW_SEKCJERow newrow = tableSekcje.NewRAP_UMOWA_CP_ANEKS_NEW_SEKCJERow();
                    newrow["TRESC"] = label.Lines[j].ToString();
                    // The third line (j = 2) of section 3 gets 3002, so lines stay in section
                    // order as long as a section has fewer than 1000 lines; SEKWENCJA must hold a
                    // boxed int for the cast.
                    newrow["SEKWENCJA"] = (int)rowsSekcje[i]["SEKWENCJA"] * 1000 + j;
                    newrow["NAZWA_NA_WYDRUKU"] = rowsSekcje[i]["NAZWA_NA_WYDRUKU"];

                    newrow["PARAGRAF"] = rowsSekcje[i]["PARAGRAF"];
                    // "T" marks the first line of a section and "N" every later one; the HTML step
                    // puts the § number only above a "T" line.
                    newrow["PIERWSZY"] = pierwszy;
                    tableSekcje.Rows.Add(newrow);
                    pierwszy = "N";
                }
            }

            //Przetwarzanie znacznikow
            System.Collections.SortedList tablicaOstatnichPunktow = new System.Collections.SortedList();
            // Kind of the previous line's point; empty when that line had no point or was
            // subordinate text.
            string poprzedniPunkt = "";
            string rodzajObecne = "";
            int ostatni = 0;
            int numerObecne = 0;
            try
            {
                if (tableSekcje.Rows.Count > 0)
                {
                    // Each line is classified as plain, subordinate or point, and it gets a
                    // PRZESUNIECIE indent value.
                    for (int i = 0; i < tableSekcje.Rows.Count; i++)
                    {
                        String tresc = tableSekcje.Rows[i]["TRESC"].ToString(); //cała treść danego wiersza
                        String podrzedne = ""; //treść danego wiersza zawierająca tylko podrzendne - ma prefiks poprzedni wers
                        System.Collections.SortedList punkty = new System.Collections.SortedList(); //kolekcja przechwytująca poszcz punkty
                        int index = 0;
                        int index_jezeli_utracimy_klucz = -1; //w przypadku, gdy dany wiersz ma taki sam klucz, indeksujemy to liczbami ujemnymi

                        // A marker counts only after position 0, and a line containing the doubled
                        // marker "#$##$#" is left as plain text with no points.
                        if (tresc.IndexOf("#$#") > 0 && tresc.IndexOf("#$##$#") < 0)
                        {
                            //znalazł blok, trzeba go podzielić na wiersze
                            //1 kontrolka - przerwanie pętli w przypadku wpadnięcia w nieskończoną pętlę
                            int kontrola = 0;
                            // Each pass searches from the start of tresc, and a second marker
                            // makes the method return, so at most one pass completes; kontrola
                            // still caps the passes at 100.
                            while (tresc.IndexOf("#$#", index) > 0 && kontrola < 100)
                            {
                                kontrola++;

                                //pierwsza pętla while
                                int pozycjaZnacznika = tresc.IndexOf("#$#");

                                String identyfikator = "";
                                int poz = 1;

                                //2 kontrolka - przerwanie pętli w przypadku wpadnięcia w nieskończoną pętlę
                                int kontrola2 = 0;
                                // Walks left from the marker until whitespace or the line start,
                                // building the point identifier: "1.#$#Tekst" gives "1.", and "
                                // a)#$#x" gives "a)".
                                while ((pozycjaZnacznika - poz >= 0) && (!System.Char.IsWhiteSpace(tresc.Substring(pozycjaZnacznika - poz, 1), 0)) && kontrola2 < 100)
                                {
                                    kontrola2++;

                                    //pętla while w sytuacji XXXZZZ#$#
                                    identyfikator = tresc.Substring(pozycjaZnacznika - poz, 1) + identyfikator;
                                    poz++;
                                }

                                if (kontrola2 >= 99)
                                {
                                    literal.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas oznaczania punktów (kontrola2) - przekroczona liczba 99 powtórzeń.");
                                    return;
                                }

                                // Text before the identifier: empty for "1.#$#Tekst" but two
                                // spaces for "  a)#$#x", and the latter line is then treated as
                                // subordinate instead of as a point.
                                if (index == 0)
                                {
                                    podrzedne = tresc.Substring(0, pozycjaZnacznika - identyfikator.Length);
                                }


                                int znacznik;
                                // A second marker on the same line stops the whole build and
                                // leaves only the error in the literal; each point must sit on its
                                // own line.
                                znacznik = tresc.IndexOf("#$#", pozycjaZnacznika + 3);

                                string poZnaczniku = "";
                                if (znacznik > 0)
                                {
                                    literal.Text = KOLKaP.Class.Wspolne.FormatError("W punkcie:<br />" + HttpUtility.HtmlEncode(tresc) + "<br />występuje znacznik drugiego punktu (nie oddzielony enterem).");
                                    return;
                                }
                                else
                                {
                                    // Everything after the marker becomes the line's displayed
                                    // text.
                                    poZnaczniku = tresc.Substring(pozycjaZnacznika + 3);
                                }

                                // The identifier is a SortedList key, so a repeated one is
                                // replaced by a negative number, starting at "-2" and going down.
                                if (punkty.ContainsKey(identyfikator))//ustawienie indeksu mniejszego od 0, jeśli 
                                {
                                    index_jezeli_utracimy_klucz--;
                                    identyfikator = index_jezeli_utracimy_klucz.ToString();
                                }

                                punkty.Add(identyfikator, poZnaczniku);

                                // Moves the search start past this marker, so the loop condition
                                // looks only for later markers.
                                index = pozycjaZnacznika + 3;
                            }

                            if (kontrola >= 99)
                            {
                                literal.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas oznaczania punktów - przekroczona liczba 99 powtórzeń.");
                                return;
                            }
                        }

                        // Reset so a line without a point does not carry the previous point
                        // number.
                        ostatni = 0;

                        // Subordinate text is not indented and clears the kind, so the next point
                        // line starts again at indent 1 unless the lookup table restores an
                        // earlier level.
                        if (podrzedne != "")
                        {
                            //jest podrzędna część wiersza
                            rodzajObecne = "";
                            numerObecne = 0;
                            tableSekcje.Rows[i]["PRZESUNIECIE"] = "0";
                        }
                        else
                        {
                            // The first key of punkty is passed to the Punkty helpers: ZwrocNumer
                            // gives the number stored in ostatni, ZwrocRodzaj gives the kind
                            // compared with the previous line, and ZrocKolejnosc gives the rank
                            // used to decide deeper or shallower.
                            if (punkty.Count > 0)
                            {
                                //jest przynajmniej jeden punkt
                                ostatni = Punkty.ZwrocNumer(punkty.GetKey(0).ToString());
                                rodzajObecne = Punkty.ZwrocRodzaj(punkty.GetKey(0).ToString());
                                // Same kind as the previous line keeps the current indent.
                                if (rodzajObecne == poprzedniPunkt)
                                {
                                    tableSekcje.Rows[i]["PRZESUNIECIE"] = numerObecne.ToString();
                                }
                                else
                                {
                                    // A kind of higher rank nests one level deeper, capped at 4:
                                    // indent 3 becomes 4, and 4 stays 4.
                                    if (rodzajObecne != poprzedniPunkt && poprzedniPunkt != "" && rodzajObecne != "" && Punkty.ZrocKolejnosc(rodzajObecne) > Punkty.ZrocKolejnosc(poprzedniPunkt))
                                    {
                                        if (numerObecne <= 3)
                                        {
                                            numerObecne += 1;
                                        }
                                        tableSekcje.Rows[i]["PRZESUNIECIE"] = numerObecne.ToString();
                                    }
                                    else
                                    {
                                        // A kind of lower rank steps back one level, never below
                                        // 1: indent 3 becomes 2, and 1 stays 1.
                                        if (rodzajObecne != poprzedniPunkt && poprzedniPunkt != "" && rodzajObecne != "" && Punkty.ZrocKolejnosc(rodzajObecne) < Punkty.ZrocKolejnosc(poprzedniPunkt))
                                        {
                                            if (numerObecne >= 2)
                                            {
                                                numerObecne -= 1;
                                            }
                                            tableSekcje.Rows[i]["PRZESUNIECIE"] = numerObecne.ToString();
                                        }
                                        else
                                        {
                                            // The previous line had no point, or a kind is empty,
                                            // or both ranks are equal, so the line starts a list
                                            // at indent 1.
                                            tableSekcje.Rows[i]["PRZESUNIECIE"] = "1";
                                            numerObecne = 1;
                                        }
                                    }
                                }

                                // Resumes a list after nested levels. Say kind A was stored as {1,
                                // 1} and kinds B then C follow at indents 2 and 3. Point 2 of kind
                                // A first steps back to 2, but 2 − 1 equals the stored 1, so
                                // indent 1 is restored.
                                if (tablicaOstatnichPunktow.ContainsKey(rodzajObecne))
                                {
                                    if (((object[])tablicaOstatnichPunktow[rodzajObecne])[0] != null && Convert.ToInt16(((object[])tablicaOstatnichPunktow[rodzajObecne])[0]) == ostatni - 1)
                                    {
                                        numerObecne = Convert.ToInt16(((object[])tablicaOstatnichPunktow[rodzajObecne])[1]);
                                        tableSekcje.Rows[i]["PRZESUNIECIE"] = numerObecne.ToString();
                                    }
                                    // Stores the latest number and indent for this kind, whether
                                    // or not it was restored.
                                    tablicaOstatnichPunktow[rodzajObecne] = new object[] { ostatni, numerObecne };
                                }
                                else
                                {
                                    tablicaOstatnichPunktow.Add(rodzajObecne, new object[] { ostatni, numerObecne });
                                }

                                // For "1.#$#Tekst", TRESC becomes "Tekst" and PUNKT becomes "1.",
                                // which is drawn in the last indent cell.
                                tableSekcje.Rows[i]["TRESC"] = punkty.GetByIndex(0).ToString();
                                tableSekcje.Rows[i]["PUNKT"] = punkty.GetKey(0).ToString();
                            }
                            else
                            {
                                //nie ma punktów
                                rodzajObecne = "";
                                numerObecne = 0;
                                tableSekcje.Rows[i]["PRZESUNIECIE"] = "0";
                            }
                        }

                        // The next line compares its kind with this one.
                        poprzedniPunkt = rodzajObecne;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in parsing shows the exception text and stops before any HTML is
                // built.
                literal.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas oznaczania punktów: " + ex.ToString());
                return;
            }

            // Walks backward while czyPusty is true, that is, while only blank lines have been
            // seen since the end or since a page break.
            bool czyPusty = true;
            for (int i = tableSekcje.Rows.Count - 1; i >= 0; i--)
            {
                // Blank lines at the end are removed: for [A, "", ""] only A remains.
                if (tableSekcje.Rows[i]["TRESC"].ToString().Trim() == "" & czyPusty == true)
                {
                    tableSekcje.Rows.RemoveAt(i);
                }
                else
                {
                    // The page-break marker is matched case-insensitively after trimming.
                    if (tableSekcje.Rows[i]["TRESC"].ToString().Trim().ToUpper() == "#$KONIEC_STRONY$#")
                    {
                        if (czyPusty == true)
                        {
                            // A page break with nothing after it is removed: [A, "", PB, "", ""]
                            // becomes [A].
                            tableSekcje.Rows.RemoveAt(i);
                        }
                        else
                        {
                            //poprzedni wiersz byl NIE pusty, ale ten jest pusty, ujednoznaczniamy - wracamy do stanu, jak by poprzedni byl pusty
                            czyPusty = true;
                        }
                    }
                    else
                    {
                        czyPusty = false;
                    }
                }
            }

            for (int i = 0; i < tableSekcje.Rows.Count; i++)
            {
                // Tabs become a run of no-break spaces plus one ordinary space, so the browser
                // does not collapse them.
                if (tableSekcje.Rows[i]["TRESC"] != DBNull.Value)
                {
                    //zamiana tabulatorów na tyle magicznych spacji co powinno to ustawić równo
                    tableSekcje.Rows[i]["TRESC"] = tableSekcje.Rows[i]["TRESC"].ToString().Replace("\t", "\xA0\xA0\xA0\xA0\xA0\xA0\xA0\xA0\xA0\xA0\xA0 ");
                    // Runs after the tab replacement, so spaces produced from tabs are also passed
                    // to the Punkty helper.
                    tableSekcje.Rows[i]["TRESC"] = Punkty.WstawTwardeSpacjeWCiagSpacji(tableSekcje.Rows[i]["TRESC"].ToString());
                }
            }

            String tresc2 = "";

            if (tableSekcje.Rows.Count > 0)
            {
                // The title comes from the first remaining line's section name and is written
                // once, and only when lines exist.
                tresc2 = "<p style='text-align:center; font-size:16pt; font-weight:bold'>" + tableSekcje.Rows[0]["NAZWA_NA_WYDRUKU"].ToString() + "</p>";
            }

            tresc2 += "<div id='tableUmowa'>";

            // The session row is read again without a null check, so the load step's session row
            // is expected here.
            KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow row2 = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];
            int paragraf = 1;

            if (row2.ID_WNIOSKU.ToString() != "")
            {
                for (int i = 0; i < tableSekcje.Rows.Count; i++)
                {
                    String atrybut = "";
                    String atrybut2 = "";
                    String przesunieciePoziome = tableSekcje.Rows[i]["PRZESUNIECIE"].ToString();
                    String trescWers = tableSekcje.Rows[i]["TRESC"].ToString();
                    String paragrafDodawanie = tableSekcje.Rows[i]["PARAGRAF"].ToString();
                    String pierwszyWersSekcji = tableSekcje.Rows[i]["PIERWSZY"].ToString();

                    atrybut2 = "";


                    // The style attribute is left open so that alignment can be appended, and it
                    // is closed at the atrybut += "'" line.
                    atrybut = "style='width:100%";
                    // A line made only of spaces is written as &nbsp;, so that its div keeps its
                    // height and the blank line stays visible.
                    if (trescWers.Replace(" ", "") == "")
                    {
                        trescWers = "&nbsp;";
                    }
                    else if (trescWers.IndexOf("#$KONIEC_STRONY$#") >= 0)
                    {
                        trescWers = trescWers.Replace("#$KONIEC_STRONY$#", "&nbsp;");
                    }
                    else if (trescWers.Trim().IndexOf("§") == 0 && trescWers.Length < 7)
                    {
                        trescWers = trescWers.Trim();
                        atrybut += "; text-align:center";
                    }

                    // The line before a page-break marker line gets page-break-after, so the new
                    // page starts at the marker line.
                    if (i + 1 < tableSekcje.Rows.Count && tableSekcje.Rows[i + 1]["TRESC"].ToString().IndexOf("#$KONIEC_STRONY$#") >= 0)
                    {
                        atrybut2 = "style='page-break-after:always'";
                    }

                    atrybut += "'";

                    tresc2 = tresc2 + "<div class='WydrukTabela' " + atrybut2 + ">";

                    // The § numbers count from 1 across the document and appear above the first
                    // line of every section whose PARAGRAF is "T", whatever the section's own
                    // number.
                    if (paragrafDodawanie.ToUpper().Trim() == "T" && pierwszyWersSekcji.ToUpper().Trim() == "T")
                    {
                        tresc2 += "<div style='width:100%; text-align:center'>";
                        tresc2 = tresc2 + "§" + paragraf.ToString();
                        tresc2 += "</div>";
                        paragraf += 1;
                    }

                    // Indent n draws n float cells 20 px wide with the point text in the last one:
                    // for n = 2 and PUNKT "a)" the output is a no-break space, then "a)", then the
                    // text in WydrukKomorka2.
                    if (przesunieciePoziome != "" && Convert.ToInt16(przesunieciePoziome) >= 1)
                    {
                        for (int j = 0; j < Convert.ToInt16(przesunieciePoziome); j++)
                        {
                            tresc2 += "<div style='float:left; width:20px'>";

                            if (Convert.ToInt16(przesunieciePoziome) == j + 1)
                            {
                                tresc2 += tableSekcje.Rows[i]["PUNKT"].ToString();
                            }
                            else
                            {
                                tresc2 += "&nbsp;";
                            }
                            tresc2 += "</div>";
                        }


                        // The text class carries the indent level, so the stylesheet can size each
                        // level.
                        tresc2 = tresc2 + "<div class='WydrukKomorka" + przesunieciePoziome + "'>";

                        tresc2 += trescWers;
                        tresc2 += "</div>";
                    }
                    else
                    {
                        // Only non-indented lines use atrybut, so centering applies just to them.
                        tresc2 = tresc2 + "<div " + atrybut + ">";
                        tresc2 += trescWers;
                        tresc2 += "</div>";
                    }

                    tresc2 += "</div>";//zamykanie diva z paragrafem




                    // Assigned on every pass, so after the loop the literal holds the whole
                    // document; with no lines the literal is left unchanged.
                    literal.Text = tresc2;
                }

                // This flow only runs when STRONA is ZMIANA_LIMITOW, so print recording always
                // follows the rendering here.
                if (Request["STRONA"].ToString() == "ZMIANA_LIMITOW")
                {
                    WydrukowanaZmianaLimitow();
                }
            }
        }

        /// <summary>
        /// Returns true when no print is requested, when the row is already stamped or when
        /// recording succeeds, and false when the session row is missing or the procedure fails.
        /// </summary>
        private Boolean WydrukowanaZmianaLimitow()
        {
            String wydruk = "N";
            try
            {
                // A missing WYDRUK parameter makes ToString throw, and the catch turns that into
                // "N".
                wydruk = Request.Params["WYDRUK"].ToString();
            }
            catch
            {
                wydruk = "N";
            }

            if (wydruk != "T") return true;

            if (Session["ZMIANA_LIMITOW_ROW"] == null) return false;

            KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow row = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];

            // DateTime.MinValue means not yet printed; after a successful call the stamp stops
            // repeat calls for this session row.
            if (row.DATA_WYDRUKOWANIA == DateTime.MinValue)
            {
                SqlCommand cmdBatch = new SqlCommand();
                cmdBatch.CommandText = "dbo.[AK_LIMITY_BATCH]";
                cmdBatch.CommandType = CommandType.StoredProcedure;
                cmdBatch.Connection = conn;
                cmdBatch.Parameters.Add(new SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
                cmdBatch.Parameters.Add(new SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
                cmdBatch.Parameters.Add(new SqlParameter("@P_DATA_ZMIANY", System.Data.SqlDbType.DateTime));
                cmdBatch.Parameters.Add(new SqlParameter("@P_TELEFON", System.Data.SqlDbType.Decimal));
                cmdBatch.Parameters.Add(new SqlParameter("@P_TELEFON_MODEM", System.Data.SqlDbType.Decimal));
                cmdBatch.Parameters.Add(new SqlParameter("@P_KILOMETRY", System.Data.SqlDbType.Int));
                cmdBatch.Parameters.Add(new SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 12));
                cmdBatch.Parameters.Add(new SqlParameter("@P_ADRESACI_XML", System.Data.SqlDbType.Text));

                // Only the request id and the operation code are given values; the other
                // parameters are added without values.
                cmdBatch.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;
                cmdBatch.Parameters["@P_OPERACJA"].Value = "WYD";

                string error = "";
                if (DataMod.Data.WykonajCommand(cmdBatch, ref error) == false)
                {
                    return false;
                }
                else
                {
                    // The stamp is set only after the procedure reports success.
                    row.DATA_WYDRUKOWANIA = DateTime.Now;
                }
            }
            return true;
        }
        #endregion

        // Zmiana Warunków CP
        #region Zmiana Warunków CP
        private void OdswiezSekcje()
        {
            string error = "";

            // Like the limits flow, the Boolean columns are added before the fill, so this method
            // can run only once per page instance.
            DataColumn dataColumnRO = new DataColumn("READONLY", typeof(Boolean));
            dtSekcje.Columns.Add(dataColumnRO);

            DataColumn dataColumnE = new DataColumn("ENABLED", typeof(Boolean));
            dtSekcje.Columns.Add(dataColumnE);

            if (Session["WSP_CP_ROW"] != null)
            {

                KOLKaP.Class.Wspolpraca.WspolpracaCPRow row = (KOLKaP.Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];

                cmdWydrukiAneksowSekcjePolaList.Parameters["@P_ID_ZMIANY"].Value = row.ID_ZMIANY;
                error = "";
                // The code below reads field values from row 0 of WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST
                // and section texts from dtSekcje, both supplied by this call.
                DataMod.Data.Get2Table(cmdWydrukiAneksowSekcjePolaList, dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST, dtSekcje, ref error);
                // Returning here skips substitution, but Page_Load still calls GenerujAneks.
                if (error != "")
                {
                    Response.Write(KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + error));
                    return;
                }


                error = "";
                DataMod.Data.GetTable(cmdSWydrukowAneksowKonfigList, dsRapAneksyCP.S_WYDRUKOW_ANEKSOW_KONFIG_LIST, ref error);
                if (error != "")
                {
                    Response.Write(KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + error));
                    return;
                }

                // Amounts in words are computed as in the limits flow, so configuration rows whose
                // POLE names a _SLOWNIE column can insert them.
                for (int i = 0; i < dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows.Count; i++)
                {
                    if (dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA"] != DBNull.Value && dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA"] is Decimal)
                    {
                        dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_SLOWNIE"] = KwotaSlownie.Konwertuj((Decimal)dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA"]);
                    }
                    else
                    {
                        dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_SLOWNIE"] = dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_SLOWNIE"];
                    }

                    if (dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII"] != DBNull.Value && dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII"] is Decimal)
                    {
                        dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"] = KwotaSlownie.Konwertuj((Decimal)dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII"]);
                    }
                    else
                    {
                        dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"] = dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"];
                    }

                    if (dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_UMOWY_GLOWNEJ"] != DBNull.Value && dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_UMOWY_GLOWNEJ"] is Decimal)
                    {
                        dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_UMOWY_GLOWNEJ_SLOWNIE"] = KwotaSlownie.Konwertuj((Decimal)dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_UMOWY_GLOWNEJ"]);
                    }
                    else
                    {
                        dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_UMOWY_GLOWNEJ_SLOWNIE"] = dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[i]["KWOTA_UMOWY_GLOWNEJ_SLOWNIE"];
                    }
                }

            }

            // With no session row dtSekcje has no rows, so this does nothing.
            UsunZnaczniki(dtSekcje);
        }

        /// <summary>
        /// Same replacement rule as the limits version, reading values from row 0 of the WYDRUKI
        /// field table; it needs at least one field row whenever a POLE matches.
        /// </summary>
        private void UsunZnaczniki(DataTable dtSekcje)
        {

            for (int i = 0; i < dtSekcje.Rows.Count; i++)
            {
                foreach (DataRow rowZnacznik in dsRapAneksyCP.S_WYDRUKOW_ANEKSOW_KONFIG_LIST.Rows)
                {
                    if (dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Columns[rowZnacznik["POLE"].ToString()] != null)
                    {
                        if (dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Columns[rowZnacznik["POLE"].ToString()].DataType == typeof(DateTime))
                        {
                            // Dates use the fixed yyyy-MM-dd pattern; DBNull yields an empty
                            // string.
                            String data = string.Format("{0:yyyy-MM-dd}", dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[0][rowZnacznik["POLE"].ToString()]);
                            dtSekcje.Rows[i]["TRESC"] = dtSekcje.Rows[i]["TRESC"].ToString().Replace(rowZnacznik["SYMBOL"].ToString(), data);
                        }
                        else if (dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Columns[rowZnacznik["POLE"].ToString()].DataType == typeof(Decimal))
                        {
                            // Two decimals, with a culture-dependent separator and no grouping.
                            String kwota = string.Format("{0:0.00}", dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[0][rowZnacznik["POLE"].ToString()]);
                            dtSekcje.Rows[i]["TRESC"] = dtSekcje.Rows[i]["TRESC"].ToString().Replace(rowZnacznik["SYMBOL"].ToString(), kwota);
                        }
                        else
                        {
                            dtSekcje.Rows[i]["TRESC"] = dtSekcje.Rows[i]["TRESC"].ToString().Replace(rowZnacznik["SYMBOL"].ToString(), dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[0][rowZnacznik["POLE"].ToString()].ToString());
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Same pipeline as GenerujAneksZmianaLimitow, plus the #$L$# and #$P$# alignment markers,
        /// and print recording only when STRONA is absent.
        /// </summary>
        private void GenerujAneks()
        {
            dsRapAneksyCP.RAP_UMOWA_CP_ANEKS_NEW_SEKCJE.Clear();


            for (int i = 0; i < dtSekcje.Rows.Count; i++)
            {
                dsRapAneksyCP.RAP_UMOWA_CP_ANEKS_NEW_SEKCJE.ImportRow(dtSekcje.Rows[i]);
            }

            DsRapAneksyCP dataSet = new DsRapAneksyCP();

            DsRapAneksyCP.RAP_UMOWA_CP_ANEKS_NEW_SEKCJEDataTable tableSekcje = dataSet.RAP_UMOWA_CP_ANEKS_NEW_SEKCJE;

            //Pobranie wszystkich sekcji
            DataRow[] rowsSekcje = dsRapAneksyCP.RAP_UMOWA_CP_ANEKS_NEW_SEKCJE.Select("", "SEKWENCJA");

            //Kopiowanie do nowej zmiennej tymczasowej (podział sekcji po enterach)
            string pierwszy = "T";
            for (int i = 0; i < rowsSekcje.Length; i++)
            {
                pierwszy = "T";

                DevExpress.XtraReports.UI.XRLabel label = new DevExpress.XtraReports.UI.XRLabel();
                label.Multiline = true;
                label.Text = rowsSekcje[i]["TRESC"].ToString();

                for (int j = 0; j < label.Lines.Length; j++)
                {
                    DsRapAneksyCP.RAP_UMOWA_CP_ANEKS_NEW_SEKCJERow newrow = tableSekcje.NewRAP_UMOWA_CP_ANEKS_NEW_SEKCJERow();
                    newrow["TRESC"] = label.Lines[j].ToString();
                    newrow["SEKWENCJA"] = (int)rowsSekcje[i]["SEKWENCJA"] * 1000 + j;
                    newrow["NAZWA_NA_WYDRUKU"] = rowsSekcje[i]["NAZWA_NA_WYDRUKU"];

                    newrow["PARAGRAF"] = rowsSekcje[i]["PARAGRAF"];
                    newrow["PIERWSZY"] = pierwszy;
                    tableSekcje.Rows.Add(newrow);
                    pierwszy = "N";
                }
            }

            //Przetwarzanie znacznikow
            System.Collections.SortedList tablicaOstatnichPunktow = new System.Collections.SortedList();
            string poprzedniPunkt = "";
            string rodzajObecne = "";
            int ostatni = 0;
            int numerObecne = 0;
            try
            {
                if (tableSekcje.Rows.Count > 0)
                {
                    for (int i = 0; i < tableSekcje.Rows.Count; i++)
                    {
                        String tresc = tableSekcje.Rows[i]["TRESC"].ToString(); //cała treść danego wiersza
                        String podrzedne = ""; //treść danego wiersza zawierająca tylko podrzendne - ma prefiks poprzedni wers
                        System.Collections.SortedList punkty = new System.Collections.SortedList(); //kolekcja przechwytująca poszcz punkty
                        int index = 0;
                        int index_jezeli_utracimy_klucz = -1; //w przypadku, gdy dany wiersz ma taki sam klucz, indeksujemy to liczbami ujemnymi

                        // Only markers after position 0 count, and lines with the doubled marker
                        // stay plain.
                        if (tresc.IndexOf("#$#") > 0 && tresc.IndexOf("#$##$#") < 0)
                        {
                            //znalazł blok, trzeba go podzielić na wiersze
                            //1 kontrolka - przerwanie pętli w przypadku wpadnięcia w nieskończoną pętlę
                            int kontrola = 0;
                            while (tresc.IndexOf("#$#", index) > 0 && kontrola < 100)
                            {
                                kontrola++;

                                //pierwsza pętla while
                                int pozycjaZnacznika = tresc.IndexOf("#$#");

                                String identyfikator = "";
                                int poz = 1;

                                //2 kontrolka - przerwanie pętli w przypadku wpadnięcia w nieskończoną pętlę
                                int kontrola2 = 0;
                                // Collects non-whitespace characters left of the marker as the
                                // point identifier.
                                while ((pozycjaZnacznika - poz >= 0) && (!System.Char.IsWhiteSpace(tresc.Substring(pozycjaZnacznika - poz, 1), 0)) && kontrola2 < 100)
                                {
                                    kontrola2++;

                                    //pętla while w sytuacji XXXZZZ#$#
                                    identyfikator = tresc.Substring(pozycjaZnacznika - poz, 1) + identyfikator;
                                    poz++;
                                }

                                if (kontrola2 >= 99)
                                {
                                    literal.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas oznaczania punktów (kontrola2) - przekroczona liczba 99 powtórzeń.");
                                    return;
                                }

                                if (index == 0)
                                {
                                    // Non-empty leading text, including leading spaces, makes the
                                    // line subordinate, so it is not indented.
                                    podrzedne = tresc.Substring(0, pozycjaZnacznika - identyfikator.Length);
                                }


                                int znacznik;
                                znacznik = tresc.IndexOf("#$#", pozycjaZnacznika + 3);

                                string poZnaczniku = "";
                                if (znacznik > 0)
                                {
                                    // A second marker on one line aborts the build with this error
                                    // alone in the literal.
                                    literal.Text = KOLKaP.Class.Wspolne.FormatError("W punkcie:<br />" + HttpUtility.HtmlEncode(tresc) + "<br />występuje znacznik drugiego punktu (nie oddzielony enterem).");
                                    return;
                                }
                                else
                                {
                                    poZnaczniku = tresc.Substring(pozycjaZnacznika + 3);
                                }

                                // Repeated identifiers get negative keys starting at "-2".
                                if (punkty.ContainsKey(identyfikator))//ustawienie indeksu mniejszego od 0, jeśli 
                                {
                                    index_jezeli_utracimy_klucz--;
                                    identyfikator = index_jezeli_utracimy_klucz.ToString();
                                }

                                punkty.Add(identyfikator, poZnaczniku);

                                index = pozycjaZnacznika + 3;
                            }

                            if (kontrola >= 99)
                            {
                                literal.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas oznaczania punktów - przekroczona liczba 99 powtórzeń.");
                                return;
                            }
                        }

                        ostatni = 0;

                        if (podrzedne != "")
                        {
                            //jest podrzędna część wiersza
                            rodzajObecne = "";
                            numerObecne = 0;
                            tableSekcje.Rows[i]["PRZESUNIECIE"] = "0";
                        }
                        else
                        {
                            if (punkty.Count > 0)
                            {
                                //jest przynajmniej jeden punkt
                                ostatni = Punkty.ZwrocNumer(punkty.GetKey(0).ToString());
                                rodzajObecne = Punkty.ZwrocRodzaj(punkty.GetKey(0).ToString());
                                if (rodzajObecne == poprzedniPunkt)
                                {
                                    tableSekcje.Rows[i]["PRZESUNIECIE"] = numerObecne.ToString();
                                }
                                else
                                {
                                    if (rodzajObecne != poprzedniPunkt && poprzedniPunkt != "" && rodzajObecne != "" && Punkty.ZrocKolejnosc(rodzajObecne) > Punkty.ZrocKolejnosc(poprzedniPunkt))
                                    {
                                        if (numerObecne <= 3)
                                        {
                                            numerObecne += 1;
                                        }
                                        tableSekcje.Rows[i]["PRZESUNIECIE"] = numerObecne.ToString();
                                    }
                                    else
                                    {
                                        if (rodzajObecne != poprzedniPunkt && poprzedniPunkt != "" && rodzajObecne != "" && Punkty.ZrocKolejnosc(rodzajObecne) < Punkty.ZrocKolejnosc(poprzedniPunkt))
                                        {
                                            if (numerObecne >= 2)
                                            {
                                                numerObecne -= 1;
                                            }
                                            tableSekcje.Rows[i]["PRZESUNIECIE"] = numerObecne.ToString();
                                        }
                                        else
                                        {
                                            tableSekcje.Rows[i]["PRZESUNIECIE"] = "1";
                                            numerObecne = 1;
                                        }
                                    }
                                }

                                // Restores a list's earlier indent when this number directly
                                // follows the last one stored for the same kind.
                                if (tablicaOstatnichPunktow.ContainsKey(rodzajObecne))
                                {
                                    if (((object[])tablicaOstatnichPunktow[rodzajObecne])[0] != null && Convert.ToInt16(((object[])tablicaOstatnichPunktow[rodzajObecne])[0]) == ostatni - 1)
                                    {
                                        numerObecne = Convert.ToInt16(((object[])tablicaOstatnichPunktow[rodzajObecne])[1]);
                                        tableSekcje.Rows[i]["PRZESUNIECIE"] = numerObecne.ToString();
                                    }
                                    tablicaOstatnichPunktow[rodzajObecne] = new object[] { ostatni, numerObecne };
                                }
                                else
                                {
                                    tablicaOstatnichPunktow.Add(rodzajObecne, new object[] { ostatni, numerObecne });
                                }

                                // The line text becomes the part after the marker, and the
                                // identifier is kept for the point cell.
                                tableSekcje.Rows[i]["TRESC"] = punkty.GetByIndex(0).ToString();
                                tableSekcje.Rows[i]["PUNKT"] = punkty.GetKey(0).ToString();
                            }
                            else
                            {
                                //nie ma punktów
                                rodzajObecne = "";
                                numerObecne = 0;
                                tableSekcje.Rows[i]["PRZESUNIECIE"] = "0";
                            }
                        }

                        poprzedniPunkt = rodzajObecne;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception in parsing replaces the output with the error and ends the build.
                literal.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas oznaczania punktów: " + ex.ToString());
                return;
            }

            bool czyPusty = true;
            for (int i = tableSekcje.Rows.Count - 1; i >= 0; i--)
            {
                // Backward pruning: blank lines at the end, and blank lines just before a page
                // break, are removed; a page break with only blanks after it is removed too.
                if (tableSekcje.Rows[i]["TRESC"].ToString().Trim() == "" & czyPusty == true)
                {
                    tableSekcje.Rows.RemoveAt(i);
                }
                else
                {
                    if (tableSekcje.Rows[i]["TRESC"].ToString().Trim().ToUpper() == "#$KONIEC_STRONY$#")
                    {
                        if (czyPusty == true)
                        {
                            tableSekcje.Rows.RemoveAt(i);
                        }
                        else
                        {
                            //poprzedni wiersz byl NIE pusty, ale ten jest pusty, ujednoznaczniamy - wracamy do stanu, jak by poprzedni byl pusty
                            czyPusty = true;
                        }
                    }
                    else
                    {
                        czyPusty = false;
                    }
                }
            }

            for (int i = 0; i < tableSekcje.Rows.Count; i++)
            {
                if (tableSekcje.Rows[i]["TRESC"] != DBNull.Value)
                {
                    //zamiana tabulatorów na tyle magicznych spacji co powinno to ustawić równo
                    tableSekcje.Rows[i]["TRESC"] = tableSekcje.Rows[i]["TRESC"].ToString().Replace("\t", "\xA0\xA0\xA0\xA0\xA0\xA0\xA0\xA0\xA0\xA0\xA0 ");
                    tableSekcje.Rows[i]["TRESC"] = Punkty.WstawTwardeSpacjeWCiagSpacji(tableSekcje.Rows[i]["TRESC"].ToString());
                }
            }

            String tresc2 = "";

            if (tableSekcje.Rows.Count > 0)
            {
                tresc2 = "<p style='text-align:center; font-size:16pt; font-weight:bold'>" + tableSekcje.Rows[0]["NAZWA_NA_WYDRUKU"].ToString() + "</p>";
            }

            tresc2 += "<div id='tableUmowa'>";

            KOLKaP.Class.Wspolpraca.WspolpracaCPRow row2 = (KOLKaP.Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];
            int paragraf = 1;

            // Emits lines only when the CP session row's ID_ZMIANY is non-empty as a string.
            if (row2.ID_ZMIANY.ToString() != "")
            {
                for (int i = 0; i < tableSekcje.Rows.Count; i++)
                {
                    String atrybut = "";
                    String atrybut2 = "";
                    String przesunieciePoziome = tableSekcje.Rows[i]["PRZESUNIECIE"].ToString();
                    String trescWers = tableSekcje.Rows[i]["TRESC"].ToString();
                    String paragrafDodawanie = tableSekcje.Rows[i]["PARAGRAF"].ToString();
                    String pierwszyWersSekcji = tableSekcje.Rows[i]["PIERWSZY"].ToString();

                    atrybut2 = "";


                    atrybut = "style='width:100%";
                    // The first matching case wins, so alignment markers take effect only on lines
                    // that are not blank, not page breaks and not short § lines.
                    if (trescWers.Replace(" ", "") == "")
                    {
                        trescWers = "&nbsp;";
                    }
                    else if (trescWers.IndexOf("#$KONIEC_STRONY$#") >= 0)
                    {
                        trescWers = trescWers.Replace("#$KONIEC_STRONY$#", "&nbsp;");
                    }
                    else if (trescWers.Trim().IndexOf("§") == 0 && trescWers.Length < 7)
                    {
                        trescWers = trescWers.Trim();
                        atrybut += "; text-align:center";
                    }
                    else if (trescWers.IndexOf("#$L$#") >= 0)
                    {
                        trescWers = trescWers.Replace("#$L$#", "");
                        atrybut += "; text-align:left";
                    }
                    else if (trescWers.IndexOf("#$P$#") >= 0)
                    {
                        trescWers = trescWers.Replace("#$P$#", "");
                        atrybut += "; text-align:right";
                    }

                    // Gives the preceding line page-break-after, so the page-break marker line
                    // begins the new page.
                    if (i + 1 < tableSekcje.Rows.Count && tableSekcje.Rows[i + 1]["TRESC"].ToString().IndexOf("#$KONIEC_STRONY$#") >= 0)
                    {
                        atrybut2 = "style='page-break-after:always'";
                    }

                    atrybut += "'";

                    tresc2 = tresc2 + "<div class='WydrukTabela' " + atrybut2 + ">";

                    if (paragrafDodawanie.ToUpper().Trim() == "T" && pierwszyWersSekcji.ToUpper().Trim() == "T")
                    {
                        tresc2 += "<div style='width:100%; text-align:center'>";
                        tresc2 = tresc2 + "§" + paragraf.ToString();
                        tresc2 += "</div>";
                        paragraf += 1;
                    }

                    // Indented lines draw spacer cells with the point text in the last one, and
                    // they ignore atrybut.
                    if (przesunieciePoziome != "" && Convert.ToInt16(przesunieciePoziome) >= 1)
                    {
                        for (int j = 0; j < Convert.ToInt16(przesunieciePoziome); j++)
                        {
                            tresc2 += "<div style='float:left; width:20px'>";

                            if (Convert.ToInt16(przesunieciePoziome) == j + 1)
                            {
                                tresc2 += tableSekcje.Rows[i]["PUNKT"].ToString();
                            }
                            else
                            {
                                tresc2 += "&nbsp;";
                            }
                            tresc2 += "</div>";
                        }


                        tresc2 = tresc2 + "<div class='WydrukKomorka" + przesunieciePoziome + "'>";

                        tresc2 += trescWers;
                        tresc2 += "</div>";
                    }
                    else
                    {
                        tresc2 = tresc2 + "<div " + atrybut + ">";
                        tresc2 += trescWers;
                        tresc2 += "</div>";
                    }

                    tresc2 += "</div>";//zamykanie diva z paragrafem




                    // Rebuilt on every iteration, so the final value holds every line.
                    literal.Text = tresc2;
                }

                // Recording happens only when STRONA is absent; any other STRONA value renders the
                // CP annex without calling Wydrukowana.
                if (Request["STRONA"] == null)
                {
                    Wydrukowana();
                }
            }
        }


        /// <summary>
        /// Records the first print of a CP conditions change: true when there is nothing to do or
        /// the call succeeds, false when the session row is missing or the procedure fails.
        /// </summary>
        private Boolean Wydrukowana()
        {
            String wydruk = "N";
            try
            {
                // A missing WYDRUK makes ToString throw, and the catch treats that as "N".
                wydruk = Request.Params["WYDRUK"].ToString();
            }
            catch
            {
                wydruk = "N";
            }

            if (wydruk != "T") return true;

            if (Session["WSP_CP_ROW"] == null) return false;

            KOLKaP.Class.Wspolpraca.WspolpracaCPRow row = (KOLKaP.Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];

            // Calls the procedure only while the session row has no print date.
            if (row.DATA_WYDRUKOWANIA == DateTime.MinValue)
            {
                SqlCommand cmdBatch = new SqlCommand();
                cmdBatch.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_CP_BATCH]";
                cmdBatch.CommandType = CommandType.StoredProcedure;
                cmdBatch.Connection = conn;
                cmdBatch.Parameters.Add(new SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
                cmdBatch.Parameters.Add(new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
                cmdBatch.Parameters.Add(new SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 12));

                cmdBatch.Parameters["@P_ID_ZMIANY"].Value = row.ID_ZMIANY;
                // Session ID_FIRMY must hold a Guid, since the unboxing cast throws for null or
                // for any other type.
                cmdBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];

                cmdBatch.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";

                string error = "";
                if (DataMod.Data.WykonajCommand(cmdBatch, ref error) == false)
                {
                    return false;
                }
                else
                {
                    // Stamping the session row keeps later prints in the same session from calling
                    // the procedure again.
                    row.DATA_WYDRUKOWANIA = DateTime.Now;
                }
            }
            return true;
        }
        #endregion

        #region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the connection, dataset and commands
		/// exist before Page_Load sets the connection string and runs the commands.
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
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.dsRapAneksyCP = new DsRapAneksyCP();
            this.cmdSWydrukowAneksowKonfigList = new System.Data.SqlClient.SqlCommand();
            this.cmdWydrukiAneksowSekcjePolaList = new System.Data.SqlClient.SqlCommand();
            this.cmdAkLimityWydrukiAneksowSekcjePolaList = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsRapAneksyCP)).BeginInit();
            // 
            // conn
            // 
            this.conn.FireInfoMessageEventOnUserErrors = false;
            // 
            // dsRapAneksyCP
            // 
            this.dsRapAneksyCP.DataSetName = "DsRapAneksyCP";
            this.dsRapAneksyCP.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsRapAneksyCP.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // cmdSWydrukowAneksowKonfigList
            // 
            this.cmdSWydrukowAneksowKonfigList.CommandText = "dbo.[S_WYDRUKOW_ANEKSOW_KONFIG_LIST]";
            this.cmdSWydrukowAneksowKonfigList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSWydrukowAneksowKonfigList.Connection = this.conn;
            this.cmdSWydrukowAneksowKonfigList.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null)});
            // 
            // cmdWydrukiAneksowSekcjePolaList
            // 
            this.cmdWydrukiAneksowSekcjePolaList.CommandText = "dbo.[WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST]";
            this.cmdWydrukiAneksowSekcjePolaList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdWydrukiAneksowSekcjePolaList.Connection = this.conn;
            this.cmdWydrukiAneksowSekcjePolaList.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16)});
            // 
            // cmdAkLimityWydrukiAneksowSekcjePolaList
            // 
            this.cmdAkLimityWydrukiAneksowSekcjePolaList.CommandText = "dbo.[AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST]";
            this.cmdAkLimityWydrukiAneksowSekcjePolaList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkLimityWydrukiAneksowSekcjePolaList.Connection = this.conn;
            this.cmdAkLimityWydrukiAneksowSekcjePolaList.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16)});
            ((System.ComponentModel.ISupportInitialize)(this.dsRapAneksyCP)).EndInit();
		
		}

        #endregion
    }
}
