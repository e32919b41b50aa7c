/*
 * Builds an HTML preview of an annex from text sections stored in the database and writes it into
 * the literal control. Page_Load takes the connection string from the session and calls
 * OdswiezSekcje. That method loads the sections and the field values for the session's ID_ZMIANY,
 * fills the amount-in-words columns, and lets UsunZnaczniki put field values in place of the
 * configured symbols. Page_Load then splits each section into lines and works out an indentation
 * level from each line's "#$#" point label. It drops trailing blank rows and page-break rows, then
 * emits one div per line with paragraph numbers and page breaks. The dtSekcje field and the
 * dsRapAneksyCP dataset are the state shared between these steps, so OdswiezSekcje must run before
 * the rows are copied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using System.Data;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.Collections;
using GardaRia.KOLKaP.Class.Wspolpraca;

namespace GardaRia.KOLKaP
{
    public partial class AdmWspCPAneksPodglad2 : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the section rows for this request; OdswiezSekcje adds the READONLY and ENABLED
        /// columns, fills it and substitutes symbols in TRESC before Page_Load copies it into the
        /// typed table.
        /// </summary>
        protected System.Data.DataTable dtSekcje = new System.Data.DataTable();

       protected void Page_Load(object sender, EventArgs e)
        {

            // Without a connection string in the session nothing can be queried, so the page
            // writes the no-session message and stops.
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }


            OdswiezSekcje();

            // ImportRow copies each section row into the typed table by column name, so that
            // Select below can sort the sections.
            dsRapAneksyCP.RAP_UMOWA_CP_ANEKS_NEW_SEKCJE.Clear();

            for (int ind = 0; ind < dtSekcje.Rows.Count; ind++)
            {
                dsRapAneksyCP.RAP_UMOWA_CP_ANEKS_NEW_SEKCJE.ImportRow(dtSekcje.Rows[ind]);
            }
            DsRapAneksyCP.RAP_UMOWA_CP_ANEKS_NEW_SEKCJEDataTable dtAneks;

            // A separate new typed table receives one row per line, so the section rows being read
            // are not mixed with the generated line rows.
            dtAneks = new DsRapAneksyCP().RAP_UMOWA_CP_ANEKS_NEW_SEKCJE;

            DataRow[] dr;

            // An empty filter returns all section rows, sorted by SEKWENCJA.
            dr = dsRapAneksyCP.RAP_UMOWA_CP_ANEKS_NEW_SEKCJE.Select("", "SEKWENCJA");


            string pierwszy = "T";


            for (int i = 0; i < dr.Length; i++)
            {
                // Reset for every section so only its first line is flagged "T"; the renderer
                // prints the paragraph number only on that line.
                pierwszy = "T";
                // A multiline XRLabel is used only for its Lines property, which breaks the
                // section text into separate lines.
                DevExpress.XtraReports.UI.XRLabel xrlTmp = new DevExpress.XtraReports.UI.XRLabel();

                xrlTmp.Multiline = true;
                xrlTmp.Text = dr[i]["TRESC"].ToString();

                for (int ii = 0; ii < xrlTmp.Lines.Length; ii++)
                {
                    DsRapAneksyCP.RAP_UMOWA_CP_ANEKS_NEW_SEKCJERow wiersz = dtAneks.NewRAP_UMOWA_CP_ANEKS_NEW_SEKCJERow();

                    wiersz["TRESC"] = xrlTmp.Lines[ii].ToString();
                    wiersz["SEKWENCJA"] = (int)dr[i]["SEKWENCJA"] * 1000 + ii;
                    wiersz["NAZWA_NA_WYDRUKU"] = dr[i]["NAZWA_NA_WYDRUKU"];
                    wiersz["PARAGRAF"] = dr[i]["PARAGRAF"];
                    wiersz["PIERWSZY"] = pierwszy;
                       
                    
                    dtAneks.Rows.Add(wiersz);

                    pierwszy = "N";
                }
            }

            // Maps a point kind to { last point number, indentation }, so a list that resumes
            // after nested points can return to its earlier indentation.
            SortedList sl = new System.Collections.SortedList();

            // These values carry over from row to row, because each row's indentation depends on
            // the kind of the previous point.
            string numer_rodzaju = "";
            string numer_rodzaju_poprzedni = "";
            int przesuniecie = 0; ;
            int numer_punktu = 0;

            try
            {
                if (dtAneks.Rows.Count > 0)
                {
                    string znacznik = "#$#";


                    for (int ik = 0; ik < dtAneks.Rows.Count; ik++)
                    {

                        string strResult = dtAneks.Rows[ik]["TRESC"].ToString();
                        string strBefore = "";


                        SortedList slResult = new System.Collections.SortedList();

                        int ipos = 0;
                        int iwyst = -1;

                        // Only rows whose marker has a label before it count as points; a doubled
                        // marker is left as plain text. For example, "a)#$#Text" qualifies,
                        // "#$#Text" does not.
                        if (strResult.IndexOf(znacznik) > 0 && strResult.IndexOf(znacznik + znacznik) < 0)
                        {
                            int il = 0;
                            // A second marker in the same row ends the page with an error below,
                            // so in practice this body completes at most once per row.
                            while (strResult.IndexOf(znacznik, ipos) > 0 && il < 100)
                            {
                                il++;

                                int imark = strResult.IndexOf(znacznik);
                                string strKey = "";
                                int ixx = 1;
                                int il3 = 0;
                                // Walks backwards from the marker, collecting characters up to the
                                // first whitespace or the start of the string. For "a)#$#Text" the
                                // label is "a)".
                                while ((imark - ixx >= 0) && (!Char.IsWhiteSpace(strResult.Substring(imark - ixx, 1), 0)) && il3 < 100)
                                {
                                    il3++;
                                    strKey = strResult.Substring(imark - ixx, 1) + strKey;
                                    ixx++;
                                }

                                if (il3 >= 99)
                                {
                                    literal.Text = Wspolne.FormatError("Błąd podczas oznaczania punktów (kontrola2) - przekroczona liczba 99 powtórzeń.");
                                    return;
                                }

                                if (ipos == 0)
                                {
                                    // Any text before the label, such as "See " in "See a)#$#x",
                                    // lands in strBefore, and the row is then treated as plain
                                    // text rather than a point.
                                    strBefore = strResult.Substring(0, imark - strKey.Length);
                                }

                                // The + 3 skips past the three-character marker.
                                int iknext = strResult.IndexOf(znacznik, imark + 3);

                                string strTemp = "";

                                if (iknext > 0)
                                {
                                    literal.Text = Wspolne.FormatError("W punkcie:<br />" + HttpUtility.HtmlEncode(strResult) + "<br />występuje znacznik drugiego punktu (nie oddzielony enterem).");
                                    return;
                                }
                                strTemp = strResult.Substring(imark + 3);

                                if (slResult.ContainsKey(strKey))
                                {
                                    iwyst--;
                                    strKey = iwyst.ToString();
                                }

                                slResult.Add(strKey, strTemp);
                                ipos = imark + 3;
                            }

                            if (il >= 99)
                            {
                                literal.Text = Wspolne.FormatError("Błąd podczas oznaczania punktów - przekroczona liczba 99 powtórzeń.");
                                return;
                            }
                        }


                        // strBefore being non-empty means the marker was not at the start of a
                        // point, so the row is reset to indentation 0 and breaks the chain of
                        // kinds.
                        numer_punktu = 0;
                        if (strBefore != "")
                        {
                            numer_rodzaju = "";

                            przesuniecie = 0;
                            dtAneks.Rows[ik]["PRZESUNIECIE"] = "0";
                        }
                        else if (slResult.Count > 0)
                        {
                            // The label's number and kind come from Punkty; the kind decides
                            // whether the row goes deeper, shallower or stays level.
                            numer_punktu = Punkty.ZwrocNumer(slResult.GetKey(0).ToString());
                            numer_rodzaju = Punkty.ZwrocRodzaj(slResult.GetKey(0).ToString());



                            if (numer_rodzaju == numer_rodzaju_poprzedni)
                            {
                                dtAneks.Rows[ik]["PRZESUNIECIE"] = przesuniecie.ToString();
                            }
                            else if (numer_rodzaju != numer_rodzaju_poprzedni && numer_rodzaju_poprzedni != "" && numer_rodzaju != "" && Punkty.ZrocKolejnosc(numer_rodzaju) > Punkty.ZrocKolejnosc(numer_rodzaju_poprzedni))
                            {
                                if (przesuniecie <= 3)
                                {
                                    przesuniecie += 1;
                                }
                                dtAneks.Rows[ik]["PRZESUNIECIE"] = przesuniecie.ToString();
                            }
                            else if (numer_rodzaju != numer_rodzaju_poprzedni && numer_rodzaju_poprzedni != "" && numer_rodzaju != "" && Punkty.ZrocKolejnosc(numer_rodzaju) < Punkty.ZrocKolejnosc(numer_rodzaju_poprzedni))
                            {
                                if (przesuniecie >= 2)
                                {
                                    przesuniecie -= 1;
                                }

                                dtAneks.Rows[ik]["PRZESUNIECIE"] = przesuniecie.ToString();
                            }
                            else
                            {
                                // The first point after plain text, or a row where either kind is
                                // empty, starts at level 1.
                                dtAneks.Rows[ik]["PRZESUNIECIE"] = "1";
                                przesuniecie = 1;
                            }

                            // If this kind was seen before and the stored number is exactly one
                            // less, the row continues that list and reuses its stored indentation.
                            // For example, after "1)" at level 1 and nested "a)", "b)" at level 2,
                            // a following "2)" returns to level 1.
                            if (sl.ContainsKey(numer_rodzaju))
                            {
                                if (((Object[])(sl[numer_rodzaju]))[0] != null && Convert.ToInt16(((Object[])(sl[numer_rodzaju]))[0]) == (numer_punktu - 1))
                                {
                                    przesuniecie = Convert.ToInt16(((Object[])(sl[numer_rodzaju]))[1]);
                                    dtAneks.Rows[ik]["PRZESUNIECIE"] = przesuniecie.ToString();
                                }
                                sl[numer_rodzaju] = new Object[] { numer_punktu, przesuniecie };
                            }
                            else
                            {
                                sl.Add(numer_rodzaju, new Object[] { numer_punktu, przesuniecie });
                            }


                            // The row keeps only the text after the marker; the label moves to
                            // PUNKT and is printed in the indentation column.
                            dtAneks.Rows[ik]["TRESC"] = slResult.GetByIndex(0).ToString();
                            dtAneks.Rows[ik]["PUNKT"] = slResult.GetKey(0).ToString();

                        }
                        else
                        {
                            numer_rodzaju = "";
                            przesuniecie = 0;
                            dtAneks.Rows[ik]["PRZESUNIECIE"] = "0";
                        }
                        numer_rodzaju_poprzedni = numer_rodzaju;


                    }
                }
            }
            catch (Exception ex)
            {
                literal.Text = Wspolne.FormatError("Błąd podczas oznaczania punktów: " + ex.ToString());
                return;
            }


            bool if_kon_strony;
            //usunięcie pustych wierszy z końca
            if_kon_strony = true;
            // Iterates backwards so RemoveAt does not shift rows still to be visited. Trailing
            // blank rows and page-break rows are dropped, and a page-break row that is kept also
            // drops the blank rows just above it. For example, [A, "", MARK, B, "", MARK] becomes
            // [A, MARK, B].
            for (int ix = dtAneks.Rows.Count - 1; ix >= 0; ix--)
            {
                if (dtAneks.Rows[ix]["TRESC"].ToString().Trim() == "" && if_kon_strony)
                {
                    dtAneks.Rows.RemoveAt(ix);
                }
                else if (dtAneks.Rows[ix]["TRESC"].ToString().Trim().ToUpper() == "#$KONIEC_STRONY$#")
                {
                    if (if_kon_strony)
                    {
                        dtAneks.Rows.RemoveAt(ix);
                    }
                    else
                    {
                        if_kon_strony = true;
                    }


                }
                else
                {
                    if_kon_strony = false;
                }


            }

            for (int ik = 0; ik < dtAneks.Rows.Count; ik++)
            {
                if (dtAneks.Rows[ik]["TRESC"] != DBNull.Value)
                {
                    // A tab becomes eleven non-breaking spaces plus one ordinary space, so the
                    // browser does not collapse it.
                    dtAneks.Rows[ik]["TRESC"] = dtAneks.Rows[ik]["TRESC"].ToString().Replace("\t", "\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 ");
                    dtAneks.Rows[ik]["TRESC"] = Punkty.WstawTwardeSpacjeWCiagSpacji(dtAneks.Rows[ik]["TRESC"].ToString());
                }
            }

            string strWyd = "";

            if (dtAneks.Rows.Count > 0)
            {
                // The heading is taken from the first remaining line row; with no rows left there
                // is no heading.
                strWyd = "<p style='text-align:center; font-size:16pt; font-weight:bold'>" + HttpUtility.HtmlEncode(dtAneks.Rows[0]["NAZWA_NA_WYDRUKU"].ToString()) + "</p>";
            }

            strWyd += "<div id='tableUmowa'>";


            /*dodanie umowy anektownej*/
            WspolpracaCPRow wsCp_row = (WspolpracaCPRow)Session["WSP_CP_ROW"];


            // Paragraph numbers are counted here in rendering order rather than read from the
            // data; the third section flagged PARAGRAF "T" prints "§3".
            int ist = 1;

            // Rendering runs only when the session row's ID_ZMIANY has a non-empty string form;
            // otherwise the literal is left unset.
            if (wsCp_row.ID_ZMIANY.ToString() != "")
            { 
            for (int ik = 0; ik < dtAneks.Rows.Count; ik++)
            {
                string strClass = "";
                string strClassStren = "";
                string przesun = dtAneks.Rows[ik]["PRZESUNIECIE"].ToString();
                string strWyswietl = dtAneks.Rows[ik]["TRESC"].ToString();
                string paragraf = dtAneks.Rows[ik]["PARAGRAF"].ToString();
                string if_pierwszy = dtAneks.Rows[ik]["PIERWSZY"].ToString();

                strClassStren = "";
                strClass = "style='width:100%";

                /*jeśli jest ustawiony tylko enter, wstawienie twardej spacji - jest wtedy wyrównanie do lewej i dolnego obramowania*/
                if (strWyswietl.Replace(" ", "") == "")
                {
                    strWyswietl = "&nbsp;";
                }
                else if (strWyswietl.IndexOf("#$KONIEC_STRONY$#") >= 0)
                {
                    strWyswietl = HttpUtility.HtmlEncode(strWyswietl).Replace("#$KONIEC_STRONY$#", "&nbsp;");
                }
                else if (strWyswietl.Trim().IndexOf("§") == 0 && strWyswietl.Length < 7)
                {
                    strWyswietl = HttpUtility.HtmlEncode(strWyswietl.Trim());

                    strClass += "; text-align:center";
                }
                else if (strWyswietl.IndexOf("#$L$#") >= 0)
                {
                    strWyswietl = HttpUtility.HtmlEncode(strWyswietl.Replace("#$L$#", ""));
                    strClass += "; text-align:left";
                }
                else if (strWyswietl.IndexOf("#$P$#") >= 0)
                {
                    strWyswietl = HttpUtility.HtmlEncode(strWyswietl.Replace("#$P$#", ""));
                    strClass += "; text-align:right";
                }
                else
                {
                    strWyswietl = HttpUtility.HtmlEncode(strWyswietl);
                }


                // The break is placed after the row that comes before a page-break row, because
                // the page-break row itself only renders a blank space.
                if (ik + 1 < dtAneks.Rows.Count && dtAneks.Rows[ik + 1]["TRESC"].ToString().IndexOf("#$KONIEC_STRONY$#") >= 0)
                {
                    strClassStren = "style='page-break-after:always'";
                }

                strClass += "'";


                strWyd = strWyd + "<div class='WydrukTabela' "+ strClassStren + ">";

                // Both flags must be "T", so only the first line of a paragraph section gets the
                // centred "§n" heading.
                if (paragraf.ToUpper().Trim() == "T" && if_pierwszy.ToUpper().Trim() == "T")
                {
                    strWyd += "<div style='width:100%; text-align:center'>";
                        strWyd = strWyd + "§"+ist.ToString()+ "";
                    strWyd += "</div>";
                  ist++;
                }


                    // An indented row gets one 20px column per level, with the PUNKT label in the
                    // last column. For przesun "2" that is a blank column, a column with "a)", and
                    // then a content div of class WydrukKomorka2. The alignment collected in
                    // strClass is not applied on this path.
                    if (przesun != "" && Convert.ToInt16(przesun) >= 1)
                    {
                        for (int ix = 0; ix < Convert.ToInt16(przesun); ix++)
                        {
                            strWyd += "<div style='float:left; width:20px'>";
                            if (Convert.ToInt16(przesun) == ix + 1)
                            {
                                strWyd += HttpUtility.HtmlEncode(dtAneks.Rows[ik]["PUNKT"].ToString());
                            }
                            else
                            {
                                strWyd += "&nbsp;";
                            }
                            strWyd += "</div>";
                        }
                        strWyd = strWyd + "<div class='WydrukKomorka" + przesun + "'>";
                        strWyd += strWyswietl;
                        strWyd += "</div>";
                    }
                    else
                    {
                        strWyd = strWyd + "<div " + strClass + ">";
                        strWyd += strWyswietl;
                        strWyd += "</div>";
                    }
                    strWyd += "</div>";
                // The literal is overwritten after each row with the full accumulated string, so
                // the last pass holds the whole preview.
                literal.Text = strWyd;
                }
            }




        }



        /// <summary>
        /// Runs once per request, since it adds the two Boolean columns to dtSekcje and adding them
        /// a second time would fail on duplicate names.
        /// </summary>
        private void OdswiezSekcje()
        {
            string strErr = "";

            DataColumn readOnly = new DataColumn("READONLY", typeof(System.Boolean));
            dtSekcje.Columns.Add(readOnly);

            DataColumn disabled = new DataColumn("ENABLED", typeof(System.Boolean));
            dtSekcje.Columns.Add(disabled);


            // Without a session row nothing is loaded, and UsunZnaczniki then runs over an empty
            // section table.
            if (Session["WSP_CP_ROW"] != null)
            {
                WspolpracaCPRow wsCP_row = (WspolpracaCPRow)Session["WSP_CP_ROW"];


        

                // The session row's ID_ZMIANY selects which annex's sections and field values are
                // loaded.
                cmdWydrukiAneksowSekcjePolaList.Parameters["@P_ID_ZMIANY"].Value = wsCP_row.ID_ZMIANY;
                strErr = "";
                // Both the typed field table and dtSekcje are passed to Data.Get2Table, which
                // reports a failure through strErr; a failure writes the message and skips symbol
                // substitution.
                Data.Get2Table(cmdWydrukiAneksowSekcjePolaList, dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST, dtSekcje, ref strErr);
                if (strErr != "")
                {
                    Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + strErr));
                    return;
                }

                strErr = "";
                // Loads the SYMBOL and POLE pairs that UsunZnaczniki uses to find which field
                // value replaces each symbol.
                Data.GetTable(cmdSWydrukowAneksowKonfigList, (System.Data.DataTable)dsRapAneksyCP.S_WYDRUKOW_ANEKSOW_KONFIG_LIST, ref strErr);

                if (strErr != "")
                {
                    Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + strErr));
                    return;
                }

                // For each amount column holding a decimal, the matching _SLOWNIE column is filled
                // with the amount in words from KwotaSlownie.Konwertuj; any other value leaves
                // that column as it was.
                for (int ik = 0; ik < dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows.Count; ik++)
                {
                    if (dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA"] != DBNull.Value && dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA"] is decimal)
                    {
                        dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA_SLOWNIE"] = KwotaSlownie.Konwertuj((decimal)dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA"]);
                    }
                    else
                    {
                        dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA_SLOWNIE"] = dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA_SLOWNIE"];
                    }

                    if (dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA_DO_PREMII"] != DBNull.Value && dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA_DO_PREMII"] is decimal)
                    {
                        dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA_DO_PREMII_SLOWNIE"] = KwotaSlownie.Konwertuj((decimal)dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA_DO_PREMII"]);
                    }
                    else
                    {
                        dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA_DO_PREMII_SLOWNIE"] = dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA_DO_PREMII_SLOWNIE"];
                    }

                    if (dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA_UMOWY_GLOWNEJ"] != DBNull.Value && dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA_UMOWY_GLOWNEJ"] is decimal)
                    {
                        dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA_UMOWY_GLOWNEJ_SLOWNIE"] = KwotaSlownie.Konwertuj((decimal)dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA_UMOWY_GLOWNEJ"]);
                    }
                    else
                    {
                        dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA_UMOWY_GLOWNEJ_SLOWNIE"] = dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[ik]["KWOTA_UMOWY_GLOWNEJ_SLOWNIE"];
                    }
                }
            }


            UsunZnaczniki(dtSekcje);
        }


        /*Funkcja szuka w poszczególnych sekcjach symboli i podmienia je na dane ze słownika danych, które pozyskuje z bazy na podstawie id_zmain ze sesji*/

        private void UsunZnaczniki(System.Data.DataTable dtSekcje)
        {

            // For each section, every configuration row whose POLE names a column of the field
            // table has its SYMBOL replaced in TRESC. Values are always taken from the first field
            // row. Dates are written as yyyy-MM-dd, decimals with two places (1234.5 becomes
            // "1234.50" with the current culture's separator), and other types use ToString.
            for (int ik = 0; ik < dtSekcje.Rows.Count; ik++)//dla każdej sekcji
            {
                foreach (DataRow row in dsRapAneksyCP.S_WYDRUKOW_ANEKSOW_KONFIG_LIST.Rows)//szukamy znacznika
                {
                    // Configuration rows whose POLE has no matching column in the loaded field
                    // table are skipped.
                    if (dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Columns[row["POLE"].ToString()] != null)
                    {
                        if (dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Columns[row["POLE"].ToString()].DataType == typeof(System.DateTime))
                        {
                            string strWart = string.Format("{0:yyyy-MM-dd}", dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[0][row["POLE"].ToString()]);
                            dtSekcje.Rows[ik]["TRESC"] = dtSekcje.Rows[ik]["TRESC"].ToString().Replace(row["SYMBOL"].ToString(), strWart);
                        }
                        else if (dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Columns[row["POLE"].ToString()].DataType == typeof(decimal))
                        {
                            string strWart = string.Format("{0:0.00}", dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[0][row["POLE"].ToString()]);
                            dtSekcje.Rows[ik]["TRESC"] = dtSekcje.Rows[ik]["TRESC"].ToString().Replace(row["SYMBOL"].ToString(), strWart);
                        }
                        else
                        {
                            dtSekcje.Rows[ik]["TRESC"] = dtSekcje.Rows[ik]["TRESC"].ToString().Replace(row["SYMBOL"].ToString(), dsRapAneksyCP.WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST.Rows[0][row["POLE"].ToString()].ToString());
                        }
                    }
                }
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the connection, commands and dataset
        /// exist before Page_Load uses them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Both stored-procedure commands share the one connection whose string Page_Load sets from
        /// the session, and the dataset is created with the en-US locale.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdWydrukiAneksowSekcjePolaList = new System.Data.SqlClient.SqlCommand();
            this.dsRapAneksyCP = new GardaRia.KOLKaP.DsRapAneksyCP();
            this.cmdSWydrukowAneksowKonfigList = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsRapAneksyCP)).BeginInit();
            // 
            // cmdWydrukiAneksowSekcjePolaList
            // 
            this.cmdWydrukiAneksowSekcjePolaList.CommandText = "dbo.[WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST]";
            this.cmdWydrukiAneksowSekcjePolaList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdWydrukiAneksowSekcjePolaList.Connection = this.conn;
            this.cmdWydrukiAneksowSekcjePolaList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdWydrukiAneksowSekcjePolaList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // dsRapAneksyCP
            // 
            this.dsRapAneksyCP.DataSetName = "DsRapAneksyCP";
            this.dsRapAneksyCP.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // cmdSWydrukowAneksowKonfigList
            // 
            this.cmdSWydrukowAneksowKonfigList.CommandText = "dbo.[S_WYDRUKOW_ANEKSOW_KONFIG_LIST]";
            this.cmdSWydrukowAneksowKonfigList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSWydrukowAneksowKonfigList.Connection = this.conn;
            this.cmdSWydrukowAneksowKonfigList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            ((System.ComponentModel.ISupportInitialize)(this.dsRapAneksyCP)).EndInit();

        }
        #endregion
    }
}
