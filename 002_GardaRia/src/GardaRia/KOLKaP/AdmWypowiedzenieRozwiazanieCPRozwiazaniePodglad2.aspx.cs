/*
 * Renders a read-only HTML preview of a termination document for the solution row held in session,
 * and writes the whole markup into one Literal. Page_Load takes the connection string from session
 * and calls Inicjuj. Inicjuj first calls OdswiezSekcje, which runs two stored procedures: one
 * yields field values and section texts, the other pairs field names with placeholder symbols.
 * UsunZnaczniki then replaces those symbols in each section's text with values from the first
 * field row. Inicjuj splits the sections into lines, detects numbered points marked with "#$#" and
 * works out an indent level for each. It then drops trailing blank lines and page breaks and
 * builds nested div markup.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.XtraReports.UI;
using System.Data.SqlClient;
using GardaRia.KOLKaP.Class;
using System.Globalization;
using GardaRia.KOLKaP.Class.Wspolpraca;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Session must hold both the connection string and the selected solution row; without the row
    /// the literal is never set and the page stays empty.
    /// </summary>
    public class AdmWypowiedzenieRozwiazanieCPRozwiazaniePodglad2 : System.Web.UI.Page
    {
        protected DsWspolpracaCP dsWspolpracaCP;
        protected System.Data.SqlClient.SqlCommand cmdWydrukiRozwiazanSekcjePola;
        /// <summary>
        /// Shared by both commands. It has no connection string until Page_Load copies one from
        /// session, so the commands can only run after that.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdSWydrukowRozwiazanKonfigList;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Literal literal;

        #region Web Form Designer generated code

        protected override void OnInit(EventArgs e)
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
            this.dsWspolpracaCP = new GardaRia.KOLKaP.DsWspolpracaCP();
            this.cmdWydrukiRozwiazanSekcjePola = new System.Data.SqlClient.SqlCommand();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdSWydrukowRozwiazanKonfigList = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).BeginInit();
            // 
            // dsWspolpracaCP
            // 
            this.dsWspolpracaCP.DataSetName = "DsWspolpracaCP";
            this.dsWspolpracaCP.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsWspolpracaCP.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // cmdWydrukiRozwiazanSekcjePola
            // 
            this.cmdWydrukiRozwiazanSekcjePola.CommandText = "dbo.[WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST]";
            this.cmdWydrukiRozwiazanSekcjePola.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdWydrukiRozwiazanSekcjePola.Connection = this.conn;
            this.cmdWydrukiRozwiazanSekcjePola.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@P_ID_ROZWIAZANIA", System.Data.SqlDbType.UniqueIdentifier, 16)});
            // 
            // conn
            // 
            this.conn.FireInfoMessageEventOnUserErrors = false;
            // 
            // cmdSWydrukowRozwiazanKonfigList
            // 
            this.cmdSWydrukowRozwiazanKonfigList.CommandText = "dbo.[S_WYDRUKOW_ROZWIAZAN_KONFIG_LIST]";
            this.cmdSWydrukowRozwiazanKonfigList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSWydrukowRozwiazanKonfigList.Connection = this.conn;
            this.cmdSWydrukowRozwiazanKonfigList.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null)});
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).EndInit();
        }
        #endregion

        /// <summary>
        /// Holds the section rows whose TRESC and SEKWENCJA columns Inicjuj reads. OdswiezSekcje
        /// adds the READONLY and ENABLED columns to it before it is loaded.
        /// </summary>
        protected System.Data.DataTable dtSekcje = new DataTable();

        #region metody

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string nothing is queried: only the no-session message is
            // written, and Inicjuj is skipped.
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

        }

        private void Inicjuj()
        {
            if (Session["ROZW_CP_ROW"] != null)
            {

                RozwiazaniaCPRow Rozwiazanie = new RozwiazaniaCPRow();
                // Only ID_ROZWIAZANIA is read from this row, to decide further down whether any
                // content lines are emitted.
                Rozwiazanie = (RozwiazaniaCPRow)Session["ROZW_CP_ROW"];

                // Must run before the Clear below, because it reads the field rows to compute
                // amount columns and to replace placeholders in dtSekcje.
                OdswiezSekcje();
               

                dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Clear();
                for (int i = 0; i < dtSekcje.Rows.Count; i++)
                {
                    // Copies the substituted section rows into the typed section table so they can
                    // be ordered by SEKWENCJA.
                    dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE.ImportRow(dtSekcje.Rows[i]);
                }
               
                // A separate dataset holds the per-line table, so the split lines never mix with
                // the section rows they come from.
                DsWspolpracaCP dsW = new DsWspolpracaCP();
                DsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJEDataTable dtLinie = dsW.WYDRUKI_ROZWIAZAN_SEKCJE;
                DataRow[] drSort = dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE.Select("", "SEKWENCJA");

                  for (int i = 0; i < drSort.Length; i++)
                {


                    // The label is used only to split TRESC into lines with Multiline on; it is
                    // never placed on a report.
                    DevExpress.XtraReports.UI.XRLabel lbl = new DevExpress.XtraReports.UI.XRLabel();

                    lbl.Multiline = true;
                    lbl.Text = drSort[i]["TRESC"].ToString() ;

                    for (int j = 0; j < lbl.Lines.Length; j++)
                    {
                        DsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJERow drLinia = dtLinie.NewWYDRUKI_ROZWIAZAN_SEKCJERow();
                        drLinia["TRESC"] = lbl.Lines[j].ToString() ;
                        // Keeps lines in section order: the third line (j = 2) of section 3 gets
                        // 3002. A section's line keys stay below the next section's only while it
                        // has fewer than 1000 lines.
                        drLinia["SEKWENCJA"] = (int)drSort[i]["SEKWENCJA"] * 1000 + j;
                        drLinia["NAZWA_NA_WYDRUKU"] =drSort[i]["NAZWA_NA_WYDRUKU"];
                        dtLinie.Rows.Add(drLinia);
                    }


                }



                // Maps each point kind to an array of its last point number and indent, so a list
                // that resumes after a nested list goes back to its own indent.
                SortedList PoprzedniePunkty = new SortedList();
                // Rodzaj, RodzajPoprzedni and Przesuniecie carry over from line to line: each
                // line's indent depends on the kind and indent of the line before it.
                String Rodzaj = "";
                String RodzajPoprzedni = "";
                int Przesuniecie = 0;
                int NumerPunktu = 0;


                try
                {
                    if (dtLinie.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtLinie.Rows.Count; i++) //korzystanie z datatable modyfikowanego
                        {
                            string Linia = dtLinie.Rows[i]["TRESC"].ToString();
                            string TekstOdPoczatku = "";
                            SortedList PunktyLinii = new SortedList();
                            int Pozycja = 0;
                            int NumerZastepczy = -1;

                            // A line counts as a point only if the marker is past position 0 and
                            // no doubled marker appears. For example, "1.#$#Text" gives number
                            // "1." and text "Text", while "#$#Text" stays plain.
                            if (Linia.IndexOf("#$#") > 0 && Linia.IndexOf("#$##$#") < 0) //zasadniczo tylko jeden punkt
                            {
                                int petla = 0;

                                // IndexZnacznika is always searched from the start of the line,
                                // and a second marker returns with an error, so the body completes
                                // once per line; Pozycja then moves past the only marker and the
                                // loop ends.
                                while (Linia.IndexOf("#$#", Pozycja) > 0 && petla < 100)
                                {
                                    petla++; // zabezpieczenie przez nieskonczona petla, jesli nie zadziala
                                    int IndexZnacznika = Linia.IndexOf("#$#");
                                    string Numer = "";
                                    int Index2 = 1;
                                    int Bladowanie = 0;
                                    // Builds the point number by walking left from the marker to
                                    // the first whitespace or the start of the line; "a)#$#" gives
                                    // "a)".
                                    while (IndexZnacznika - Index2 >= 0 && (!Char.IsWhiteSpace(Linia.Substring(IndexZnacznika - Index2, 1), 0)) && Bladowanie < 100)//do pierwszego znaku bialego
                                    {
                                        Bladowanie++; // zabezpieczenie przez nieskonczona petla, jesli nie zadziala
                                        Numer = Linia.Substring(IndexZnacznika - Index2, 1) + Numer;
                                        Index2++;
                                    }
                                    // Reached only when the text before the marker has 99 or more
                                    // characters without whitespace.
                                    if (Bladowanie >= 99)
                                    {
                                        literal.Text = Wspolne.FormatError("Błąd podczas oznaczania punktów (kontrola2) - przekroczona liczba 99 powtórzeń.");
                                        return;
                                    }

                                    if (Pozycja == 0)
                                    {
                                        // Holds the text before the number. It is non-empty, even
                                        // if only spaces, whenever the number does not start the
                                        // line, and such a line is then treated as plain text with
                                        // indent 0 and keeps its marker.
                                        TekstOdPoczatku = Linia.Substring(0, IndexZnacznika - Numer.Length);
                                    }
                                    int Index3 = Linia.IndexOf("#$#", IndexZnacznika + 3);
                                    string Wyrazenie = "";


                                    // A second marker on the same line stops the whole preview
                                    // with an error that quotes the line.
                                    if (Index3 > 0)//jesli jest jeszcze drugi to blad
                                    {
                                        literal.Text = Wspolne.FormatError("W punkcie:<br />" + HttpUtility.HtmlEncode(Linia) + "<br />występuje znacznik drugiego punktu (nie oddzielony enterem).");
                                        return;
                                    }
                                    else
                                    {
                                        Wyrazenie = Linia.Substring(IndexZnacznika + 3);
                                    }

                                    if (PunktyLinii.ContainsKey(Numer))   //jak są 2 takie same numery punktów ( literowo) to dodaj je w odwrotnej kolejności - jako liczby ujemne
                                    {
                                        NumerZastepczy--;
                                        Numer = NumerZastepczy.ToString();
                                    }
                                    // PunktyLinii is a SortedList, so GetKey(0) below returns the
                                    // smallest key; with one marker per line, that is the only
                                    // key.
                                    PunktyLinii.Add(Numer, Wyrazenie);
                                    Pozycja = IndexZnacznika + 3;
                                }

                                if (petla >= 99)
                                {
                                    literal.Text = Wspolne.FormatError("Błąd podczas oznaczania punktów - przekroczona liczba 99 powtórzeń.");
                                    return;
                                }
                            }




                            // Leading text before the number makes the line plain: it gets indent
                            // 0 and an empty kind.
                            NumerPunktu = 0;
                            if (TekstOdPoczatku != "")
                            {
                                Rodzaj = "";
                                Przesuniecie = 0;
                                dtLinie.Rows[i]["PRZESUNIECIE"] = "0";
                            }
                            else if (PunktyLinii.Count > 0)
                            {

                                // Punkty derives the kind and the number from the point label. The
                                // kind drives the indent, and the number drives the
                                // list-continuation check.
                                NumerPunktu = Punkty.ZwrocNumer(PunktyLinii.GetKey(0).ToString());//sprawdzenie, czy punkty 
                                Rodzaj = Punkty.ZwrocRodzaj(PunktyLinii.GetKey(0).ToString());
                                // The same kind keeps the current indent, a higher-ranked kind
                                // goes one deeper and a lower-ranked one goes one shallower. For
                                // example, kind A at 1 followed by a higher-ranked B gives B
                                // indent 2, and A after B gets 1 again.
                                if (Rodzaj == RodzajPoprzedni)
                                {
                                    dtLinie.Rows[i]["PRZESUNIECIE"] = Przesuniecie.ToString();
                                }
                                else if (Rodzaj != RodzajPoprzedni && RodzajPoprzedni != "" && Rodzaj != "" && Punkty.ZrocKolejnosc(Rodzaj) > Punkty.ZrocKolejnosc(RodzajPoprzedni))
                                {
                                    // Caps the depth at 4: from 3 it becomes 4, and from 4 it
                                    // stays 4.
                                    if (Przesuniecie <= 3)
                                    {
                                        Przesuniecie++;
                                    }
                                    dtLinie.Rows[i]["PRZESUNIECIE"] = Przesuniecie.ToString();
                                }
                                else if (Rodzaj != RodzajPoprzedni && RodzajPoprzedni != "" && Rodzaj != "" && Punkty.ZrocKolejnosc(Rodzaj) < Punkty.ZrocKolejnosc(RodzajPoprzedni))
                                {
                                    // Never goes below 1 on this path: from 1 it stays 1.
                                    if (Przesuniecie >= 2)
                                    {
                                        Przesuniecie--;
                                    }
                                    dtLinie.Rows[i]["PRZESUNIECIE"] = Przesuniecie.ToString();
                                }
                                else
                                {
                                    // Reached when the previous line was plain, when the two kinds
                                    // rank equally, or when either kind is empty; the indent
                                    // restarts at 1.
                                    dtLinie.Rows[i]["PRZESUNIECIE"] = "1";
                                    Przesuniecie = 1;
                                }



                                if (PoprzedniePunkty.ContainsKey(Rodzaj))
                                {
                                    // When this kind's last point had the preceding number (for
                                    // example 3 and then 4), its stored indent overrides the one
                                    // just computed.
                                    if( ((Object[])PoprzedniePunkty[Rodzaj])[0] != null && Convert.ToInt16(((Object[])PoprzedniePunkty[Rodzaj])[0]) == NumerPunktu-1)
                                      //ogolnie: jak poprzedni punkt mial numer mniejszy o 1 i to samo przesuniecie np 1.1 i 1.2, to kolejny to 1.3, jak miał 1.5 to kolejny bedzie z reguly o przesuniecie mniejszy, chyba że 1.3 lub wiecej to wartość nie zmieniona
                                    {
                                        Przesuniecie = Convert.ToInt16(((Object[])PoprzedniePunkty[Rodzaj])[1]);
                                        dtLinie.Rows[i]["PRZESUNIECIE"] = Przesuniecie.ToString();
                                    }
                                    // The entry is overwritten on every point of this kind, even
                                    // when numbers skip, and plain lines never clear it.
                                    PoprzedniePunkty[Rodzaj] = new Object[] { NumerPunktu, Przesuniecie};
                                }
                                else
                                {
                                    PoprzedniePunkty.Add(Rodzaj, new Object[] { NumerPunktu, Przesuniecie});
                                }


                                // The line keeps only the text after the marker, and the label
                                // moves to PUNKT for the left-hand column.
                                dtLinie.Rows[i]["TRESC"] = PunktyLinii.GetByIndex(0).ToString();
                                dtLinie.Rows[i]["PUNKT"] = PunktyLinii.GetKey(0).ToString();

                            }
                            else
                            {
                                Rodzaj = "";
                                Przesuniecie = 0;
                                dtLinie.Rows[i]["PRZESUNIECIE"] = "0";
                            }
                            // Set on every line, plain ones included, so the next line compares
                            // against it.
                            RodzajPoprzedni = Rodzaj;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the point pass puts its full text in the literal and stops
                    // rendering.
                    literal.Text = Wspolne.FormatError("Błąd podczas oznaczania punktów: " + ex.ToString());
                    return; 
                }


                //usuwanie pustych wierszy i stron na końcu
                bool CzyTylkoPuste = true;

                // Walks backwards. CzyTylkoPuste stays true while only blank rows have been seen
                // since the end, or since a page break with content after it. So [text, blank,
                // break, blank] becomes [text], and [text, blank, break, text2] becomes [text,
                // break, text2].
                for (int i = dtLinie.Rows.Count - 1; i >= 0; i--)
                {

                    if (dtLinie.Rows[i]["TRESC"].ToString().Trim() == "" & CzyTylkoPuste)
                    {
                        dtLinie.Rows.RemoveAt(i);
                    }
                    else if (dtLinie.Rows[i]["TRESC"].ToString().Trim().ToUpper() == "#$KONIEC_STRONY$#")
                    {
                        if (CzyTylkoPuste)
                        {
                            dtLinie.Rows.RemoveAt(i);
                        }
                        else
                        {
                            CzyTylkoPuste = true;
                        }
                    }
                    else
                    {
                        CzyTylkoPuste = false;
                    }

                }
                //koniec usuwania


                //zamiana na twarde spacje
                for (int i = 0; i < dtLinie.Rows.Count; i++)
                {
                    if (dtLinie.Rows[i]["TRESC"] != System.DBNull.Value)
                    {
                        // Each tab becomes eleven non-breaking spaces and one normal space, so the
                        // gap is not collapsed by HTML whitespace handling.
                        dtLinie.Rows[i]["TRESC"] = dtLinie.Rows[i]["TRESC"].ToString().Replace("\t", "\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 ");

                        dtLinie.Rows[i]["TRESC"] = Punkty.WstawTwardeSpacjeWCiagSpacji(dtLinie.Rows[i]["TRESC"].ToString());
                    }
                }


                string tekst = "";
                if (dtLinie.Rows.Count > 0)
                {
                    // The title comes from the first row left after trimming; with no rows there
                    // is no title.
                    tekst = "<p style='text-align:center; font-size:16pt; font-weight:bold' class='WydrukTabela'>" + HttpUtility.HtmlEncode(dtLinie.Rows[0]["NAZWA_NA_WYDRUKU"].ToString()) + "</p>";
                }
                tekst = tekst + "<div id='tableUmowa'>";

                // Lines are emitted only when ID_ROZWIAZANIA has a non-empty string form. The
                // title and the empty container are written either way.
                if (Rozwiazanie.ID_ROZWIAZANIA.ToString() != "")
                {

                    for (int i = 0; i < dtLinie.Rows.Count; i++)
                    {
                        String Styl = "";
                        String Styl2 = "";
                        String Przesuniecie2 = dtLinie.Rows[i]["PRZESUNIECIE"].ToString();
                        String Tresc = dtLinie.Rows[i]["TRESC"].ToString();
                        Styl2 = "";

                        Styl = "style='width:100%";

                        // A line of only spaces would collapse in HTML, so it becomes a single
                        // non-breaking space to keep its height.
                        if (Tresc.Replace(" ", "") == "")
                        {
                            Tresc = "&nbsp;";
                        }
                        else if (Tresc.IndexOf("#$KONIEC_STRONY$#") >= 0)
                        {
                            // Page-break lines render as empty; the break itself goes on the div
                            // of the line before, further down.
                            Tresc = HttpUtility.HtmlEncode(Tresc).Replace("#$KONIEC_STRONY$#", "&nbsp;");
                        }
                        else if ( Tresc.Trim().IndexOf("§") == 0)
                        {
                            // A line starting with § after trimming is trimmed and centred. Styl,
                            // and so the centring, reaches the output only for lines with indent
                            // 0.
                            Tresc = HttpUtility.HtmlEncode(Tresc.Trim());

                            Styl = Styl + "; text-align:center";
                        }
                        else
                        {
                            Tresc = HttpUtility.HtmlEncode(Tresc);
                        }


                        // Looks one row ahead: if the next line holds the break marker, this
                        // line's div forces a page break after it.
                        if (i + 1 < dtLinie.Rows.Count && dtLinie.Rows[i + 1]["TRESC"].ToString().IndexOf("#$KONIEC_STRONY$#") >= 0)
                        {
                            Styl2 = "style='page-break-after:always'";
                        }

                        Styl = Styl + "'";

                        tekst = tekst + "<div class='WydrukTabela' " + Styl2 + ">";
                        // For indent n, the loop emits n-1 empty 20px columns, then one column
                        // with the point label, then the text in class WydrukKomorka plus n.
                        // Indent 2 with label "a)" gives a blank column, an "a)" column and a
                        // WydrukKomorka2 cell.
                        if (Przesuniecie2 != "" && Convert.ToInt16(Przesuniecie2) >= 1)
                        {
                     
                            for (int j = 0; j < Convert.ToInt16(Przesuniecie2); j++) 
                            {
                                tekst += "<div style='float:left; width:20px'>";

                                if (Convert.ToInt16(Przesuniecie2) == j + 1)
                                {
                                    tekst += HttpUtility.HtmlEncode(dtLinie.Rows[i]["PUNKT"].ToString());
                                }
                                else
                                {

                                    tekst += "&nbsp;";
                                }
                                tekst += "</div>";
                            }
                            tekst = tekst + "<div class='WydrukKomorka" + Przesuniecie2 + "'>";
                            tekst += Tresc;
                            tekst += "</div>";
                        }
                        else
                        {

                            // Lines with indent 0, plain text included, use the full-width style
                            // built above.
                            tekst = tekst + "<div " + Styl + ">";
                            tekst += Tresc;
                            tekst += "</div>";
                        }



                        tekst += "</div>";
                    }
                }



                tekst += "</div>";
                literal.Text = tekst;
            }

        }

        /// <summary>
        /// Loads field values and section texts for the session's solution, fills the
        /// amount-in-words columns and then replaces placeholders. On a load error it writes the
        /// message to the response and returns before the later steps.
        /// </summary>
        private void OdswiezSekcje()
        {
            String Blad = "";

            // These columns are added to dtSekcje before it is loaded. Adding a second column with
            // the same name throws, so this runs once per page instance.
            DataColumn drC3 = new DataColumn("READONLY", Type.GetType("System.Boolean"));
            dtSekcje.Columns.Add(drC3);

            DataColumn drC2 = new DataColumn("ENABLED", Type.GetType("System.Boolean"));
            dtSekcje.Columns.Add(drC2);

            RozwiazaniaCPRow A = (RozwiazaniaCPRow)Session["ROZW_CP_ROW"]; ;

            // The section procedure is filtered by the solution's ID; the config procedure takes
            // no input.
            cmdWydrukiRozwiazanSekcjePola.Parameters["@P_ID_ROZWIAZANIA"].Value = A.ID_ROZWIAZANIA;

            Blad = "";
           // Get2Table receives both the field table and dtSekcje. The later steps read field
           // values from the first row of the field table and section text from dtSekcje.
           DataMod.Data.Get2Table(cmdWydrukiRozwiazanSekcjePola, dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST, dtSekcje, ref Blad);
            if (Blad != "")
            {
                Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + Blad));
                return;
            }


            Blad = "";
            // Each config row pairs a field column name (POLE) with the placeholder symbol
            // (SYMBOL) that UsunZnaczniki replaces.
            DataMod.Data.GetTable(cmdSWydrukowRozwiazanKonfigList, dsWspolpracaCP.S_WYDRUKOW_ROZWIAZAN_KONFIG_LIST, ref Blad);
            if (Blad != "")
            {
                Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + Blad));
                return;
            }

            for (int i = 0; i < dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows.Count; i++)
            {
                // Decimal amounts get their KWOTA_SLOWNIE counterpart from KwotaSlownie.Konwertuj.
                // This happens before UsunZnaczniki, so symbols mapped to these columns pick up
                // the computed value.
                if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA"] != System.DBNull.Value && dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA"] is decimal)//dodanie naliczania KWOTA_SLOWNIE
                {
                    dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_SLOWNIE"] = KwotaSlownie.Konwertuj((decimal)dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA"]);
                }
                else { dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_SLOWNIE"] = dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_SLOWNIE"]; }

                // Same handling for the premium amount and its KWOTA_DO_PREMII_SLOWNIE column.
                if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII"] != System.DBNull.Value && dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII"] is decimal)
                {
                    dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"] = KwotaSlownie.Konwertuj((decimal)dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII"]);
                }
                else { dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"] = dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"]; }
            } 
            // Runs last because it reads both loaded tables and the columns computed above.
            UsunZnaczniki(dtSekcje);

        }

        /// <summary>
        /// For each section row and each config pair whose POLE names a column of the field table,
        /// every occurrence of SYMBOL in TRESC is replaced. The value always comes from the first
        /// field row.
        /// </summary>
        private void UsunZnaczniki(DataTable dtSekcje)
        {
            // With no field rows nothing is replaced, and the symbols remain in the text.
            if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows.Count > 0)
            {

                for (int i = 0; i < dtSekcje.Rows.Count; i++)
                {
                    foreach (DataRow drJ in dsWspolpracaCP.S_WYDRUKOW_ROZWIAZAN_KONFIG_LIST.Rows)
                    {
                        // Config rows that name a column missing from the field table are skipped,
                        // so their symbols stay in the text.
                        if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Columns[drJ["POLE"].ToString()] != null)
                        {
                            if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Columns[drJ["POLE"].ToString()].DataType == typeof(System.DateTime))
                            {
                                string T = "";
                                // Dates are formatted year-month-day with dashes. A null value
                                // formats as an empty string, which removes the symbol.
                                T = string.Format("{0:yyyy-MM-dd}", dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[0][drJ["POLE"].ToString()]);
                                dtSekcje.Rows[i]["TRESC"] = dtSekcje.Rows[i]["TRESC"].ToString().Replace(drJ["SYMBOL"].ToString(), T);
                            }
                            else if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Columns[drJ["POLE"].ToString()].DataType == typeof(decimal))
                            {
                                string T = "";
                                // Decimals get two decimal places using the current culture's
                                // separator, so 1234.5 becomes "1234.50" where the separator is a
                                // dot.
                                T = string.Format("{0:0.00}", dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[0][drJ["POLE"].ToString()]);
                                dtSekcje.Rows[i]["TRESC"] = dtSekcje.Rows[i]["TRESC"].ToString().Replace(drJ["SYMBOL"].ToString(), T);
                            }
                            else
                            {
                                dtSekcje.Rows[i]["TRESC"] = dtSekcje.Rows[i]["TRESC"].ToString().Replace(drJ["SYMBOL"].ToString(), dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[0][drJ["POLE"].ToString()].ToString());//usuwanie znaczników dla wartosci null
                            }

                        }





                    }
                }
            }
        }

        #endregion

        #region formatki

        #endregion
    }
}
