/*
 * Builds a filter form for a PDF report: on first load it sets a date range to the current month,
 * fills two checkbox grids (units and contract kinds) from two stored procedures, and fills two
 * sort-order lists. Link buttons check all boxes or invert them in either grid. On submit,
 * btnWybierz_Click validates the dates, has ZwrocXml turn the checked rows into two XML id lists,
 * stores those in the session, and then either streams a PDF fetched from a web service or opens a
 * print page in a new window, depending on whether the ZENDERIO_URL app setting exists. Both grids
 * share one sort column and direction kept in view state.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using GardaRia.DataMod;


namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Summary description for UmowyKonczaceSieWydrukFiltry.
    /// </summary>
    public class UmowyKonczaceSieWydrukFiltry : System.Web.UI.Page
    {
        /// <summary>
        /// Created in InitializeComponent on every request and given its real connection string
        /// from the session in Page_Load, so both commands below must not run before Page_Load.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        /// <summary>
        /// View over MPZ_LIST; its Sort is rewritten by dgJednostki_SortCommand before the list is
        /// queried again.
        /// </summary>
        protected System.Data.DataView dvMPZ;
        /// <summary>
        /// Stored procedure call that fills MPZ_LIST; its parameters are set on each call by
        /// OdswiezMPZ.
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdMPZ;
        /// <summary>
        /// View over the SORTOWANIE table that OdswiezSortowanie fills with the sort options.
        /// </summary>
        protected System.Data.DataView dvSortowanie;
        protected System.Data.DataView dvSUmow;
        protected System.Data.SqlClient.SqlCommand cmdSUmow;
        /// <summary>
        /// Typed dataset holding the three tables the page binds to; a new instance is made per
        /// request, so nothing in it outlives a request except what the bound controls keep in view
        /// state.
        /// </summary>
        protected DsUmowyKonczaceSie dsUmowyKonczaceSie;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected System.Web.UI.WebControls.Label lblOpis;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.TextBox tbDataOd;
        protected System.Web.UI.WebControls.TextBox tbDataDo;
        protected System.Web.UI.WebControls.CheckBox cbPracownicyZBardziejAktualnymiDanymi;
        /// <summary>
        /// Its checked state is passed through unchanged, as "T" or null in the PDF parameters and
        /// as True or False in the print page query string.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox cbPracowniyZAltualnaUmowa;
        protected System.Web.UI.WebControls.DropDownList ddSortowanie1;
        protected System.Web.UI.WebControls.DropDownList ddSortowanie2;
        protected System.Web.UI.WebControls.LinkButton btnWybierz;
        protected System.Web.UI.WebControls.Label lblSUmow;
        protected System.Web.UI.WebControls.LinkButton btnRodzajeWszystkie;
        protected System.Web.UI.WebControls.LinkButton bntRodzajeOdwroc;
        protected System.Web.UI.WebControls.DataGrid dgSUmow;
        protected System.Web.UI.WebControls.Label lblJednostki;
        protected System.Web.UI.WebControls.CheckBox ceAktywne;
        protected System.Web.UI.WebControls.LinkButton btnMpzWszystkie;
        protected System.Web.UI.WebControls.LinkButton btnMpzOdwroc;
        protected System.Web.UI.WebControls.DataGrid dgJednostki;

        /// <summary>
        /// Runs after OnInit, so the designer-created connection and commands already exist here.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The connection string lives only in the session; without it the page writes the
            // shared no-session text and stops before any query.
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(KOLKaP.Class.Wspolne.noSession);
                return;
            }


            // Grids and lists are filled only on the first request; on postbacks their rows and
            // checkbox states come back from view state and the posted form.
            if (!IsPostBack)
            {
                // Start and end of the current month, formatted with the server culture; for
                // example, in February 2024 the fields get the 1st and the 29th.
                tbDataOd.Text = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).ToShortDateString();
                tbDataDo.Text = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)).ToShortDateString();
                OdswiezMPZ();
                OdswiezRodzajeUmow();
                OdswiezSortowanie();
            }
        }

        /// <summary>
        /// Adds six option rows to SORTOWANIE: NAZWA is the shown text and WARTOSC the value later
        /// sent as Sortowanie1 and Sortowanie2.
        /// </summary>
        private void OdswiezSortowanie()
        {
            DataRow dataRowZero = dsUmowyKonczaceSie.SORTOWANIE.NewRow();
            DataRow dataRowJeden = dsUmowyKonczaceSie.SORTOWANIE.NewRow();
            DataRow dataRowDwa = dsUmowyKonczaceSie.SORTOWANIE.NewRow();
            DataRow dataRowTrzy = dsUmowyKonczaceSie.SORTOWANIE.NewRow();

            DataRow dataRowPiec = dsUmowyKonczaceSie.SORTOWANIE.NewRow();
            DataRow dataRowSiedem = dsUmowyKonczaceSie.SORTOWANIE.NewRow();

            dataRowZero["NAZWA"] = "wg Nazwiska";
            dataRowZero["WARTOSC"] = "NAZWISKO";

            dataRowJeden["NAZWA"] = "wg Imienia";
            dataRowJeden["WARTOSC"] = "IMIE";

            dataRowDwa["NAZWA"] = "wg Jednostki organizacyjnej";
            dataRowDwa["WARTOSC"] = "JEDNOSTKA";

            // Rows are added in this order and the next three after them, so the lists show
            // surname, first name, unit, position, contract kind, then termination date.
            dsUmowyKonczaceSie.SORTOWANIE.Rows.Add(dataRowZero);
            dsUmowyKonczaceSie.SORTOWANIE.Rows.Add(dataRowJeden);
            dsUmowyKonczaceSie.SORTOWANIE.Rows.Add(dataRowDwa);

            dataRowTrzy["NAZWA"] = "wg wg Stanowiska";
            dataRowTrzy["WARTOSC"] = "STANOWISKO";

            dataRowPiec["NAZWA"] = "wg Rodzaju umowy";
            dataRowPiec["WARTOSC"] = "RODZAJ_UMOWY";

            dataRowSiedem["NAZWA"] = "wg daty rozwiązania umowy";
            dataRowSiedem["WARTOSC"] = "DATA_ROZWIAZANIA";

            
            dsUmowyKonczaceSie.SORTOWANIE.Rows.Add(dataRowTrzy);
            dsUmowyKonczaceSie.SORTOWANIE.Rows.Add(dataRowPiec);
            dsUmowyKonczaceSie.SORTOWANIE.Rows.Add(dataRowSiedem);

            // Both lists bind to the same six rows; rows are appended on each call, so calling
            // this more than once in a request would duplicate the options.
            ddSortowanie1.DataBind();
            ddSortowanie2.DataBind();
        }

        /// <summary>
        /// Queries units for the company in the session and binds dgJednostki; after a successful
        /// load every row is checked, so re-sorting or toggling the active filter discards earlier
        /// selections.
        /// </summary>
        private void OdswiezMPZ()
        {
            // The cast throws if the session has no ID_FIRMY; Page_Load only checks the connection
            // string.
            cmdMPZ.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            // @P_WSZYSTKIE is always sent as 0 here.
            cmdMPZ.Parameters["@P_WSZYSTKIE"].Value = 0;

            if (ceAktywne.Checked)
            {
                cmdMPZ.Parameters["@P_AKTYWNE"].Value = "T";
            }
            else
            {
                cmdMPZ.Parameters["@P_AKTYWNE"].Value = DBNull.Value;
            }


            string error = "";


            // On failure the error text is shown and the grid keeps its previous rows; neither
            // binding nor the check-all step runs.
            if (!Data.GetTable(cmdMPZ, dsUmowyKonczaceSie.MPZ_LIST, ref error))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatError(error);
                return;
            }

            dgJednostki.DataBind();
            // Reuses the check-all button handler so a freshly loaded list starts fully selected.
            btnMpzWszystkie_Click(this, EventArgs.Empty);
            
        }


        /// <summary>
        /// Queries contract kinds for the company in the session, turns the text flag SELECTED into
        /// the boolean column SELECTED_BOOL, binds dgSUmow, and then checks the rows the data marks
        /// as selected.
        /// </summary>
        private void OdswiezRodzajeUmow()
        {
            cmdSUmow.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];

            string error = "";

            if (!Data.GetTable(cmdSUmow, dsUmowyKonczaceSie.S_UMOW_LIST, ref error))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatError(error);
                return;
            }

            // SELECTED holds a "T" flag; any other value, including DBNull, gives false.
            for (int i = 0; i < dsUmowyKonczaceSie.S_UMOW_LIST.Rows.Count; i++)
            {
                if (dsUmowyKonczaceSie.S_UMOW_LIST.Rows[i]["SELECTED"].ToString() == "T")
                {
                    dsUmowyKonczaceSie.S_UMOW_LIST.Rows[i]["SELECTED_BOOL"] = true;                    
                }
                else
                {
                    dsUmowyKonczaceSie.S_UMOW_LIST.Rows[i]["SELECTED_BOOL"] = false;                    
                }
            }

            dgSUmow.DataBind();

            // Only data rows are scanned; header and footer items are skipped. The checkbox is
            // taken as the second control in cell 0, and a row is checked when cell 5 reads "T",
            // ignoring case and spaces. Boxes are only ever set to true here, never cleared.
            for (int i = 0; i < dgSUmow.Items.Count; i++)
            {
                if (dgSUmow.Items[i].ItemType == ListItemType.AlternatingItem || dgSUmow.Items[i].ItemType == ListItemType.Item || dgSUmow.Items[i].ItemType == ListItemType.SelectedItem)
                {
                    if (dgSUmow.Items[i].Cells[0] != null && dgSUmow.Items[i].Cells[0].Controls[1] != null && dgSUmow.Items[i].Cells[0].Controls[1] as CheckBox != null && dgSUmow.Items[i].Cells[3] != null)
                    {
                        //selected

                        if (dgSUmow.Items[i].Cells[5].Text.Trim().ToUpper().Equals("T") || dgSUmow.Items[i].Cells[5].Text.Trim().ToUpper().Equals("T"))
                        {
                            (dgSUmow.Items[i].Cells[0].Controls[1] as CheckBox).Checked = true;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Checks every row checkbox in dgJednostki; rows without a checkbox as the second control
        /// of cell 0 are left alone.
        /// </summary>
        protected void btnMpzWszystkie_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < dgJednostki.Items.Count; i++)
            {
                if (dgJednostki.Items[i].ItemType == ListItemType.AlternatingItem || dgJednostki.Items[i].ItemType == ListItemType.Item || dgJednostki.Items[i].ItemType == ListItemType.SelectedItem)
                {
                    if (dgJednostki.Items[i].Cells[0] != null && dgJednostki.Items[i].Cells[0].Controls[1] != null && dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox != null)
                    {
                        (dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox).Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same as the unit check-all, applied to the contract kind grid.
        /// </summary>
        protected void btnRodzajeWszystkie_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < dgSUmow.Items.Count; i++)
            {
                if (dgSUmow.Items[i].ItemType == ListItemType.AlternatingItem || dgSUmow.Items[i].ItemType == ListItemType.Item || dgSUmow.Items[i].ItemType == ListItemType.SelectedItem)
                {
                    if (dgSUmow.Items[i].Cells[0] != null && dgSUmow.Items[i].Cells[0].Controls[1] != null && dgSUmow.Items[i].Cells[0].Controls[1] as CheckBox != null)
                    {
                        (dgSUmow.Items[i].Cells[0].Controls[1] as CheckBox).Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Inverts each row checkbox in dgJednostki, so checked rows become unchecked and the rest
        /// become checked.
        /// </summary>
        protected void btnMpzOdwroc_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < dgJednostki.Items.Count; i++)
            {
                if (dgJednostki.Items[i].ItemType == ListItemType.AlternatingItem || dgJednostki.Items[i].ItemType == ListItemType.Item || dgJednostki.Items[i].ItemType == ListItemType.SelectedItem)
                {
                    if (dgJednostki.Items[i].Cells[0] != null && dgJednostki.Items[i].Cells[0].Controls[1] != null && dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox != null)
                    {
                        if ((dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox).Checked)
                        {
                            (dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox).Checked = false;
                        }
                        else
                        {
                            (dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox).Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inverts each row checkbox in dgSUmow in the same way as the unit grid.
        /// </summary>
        protected void bntRodzajeOdwroc_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < dgSUmow.Items.Count; i++)
            {
                if (dgSUmow.Items[i].ItemType == ListItemType.AlternatingItem || dgSUmow.Items[i].ItemType == ListItemType.Item || dgSUmow.Items[i].ItemType == ListItemType.SelectedItem)
                {
                    if (dgSUmow.Items[i].Cells[0] != null && dgSUmow.Items[i].Cells[0].Controls[1] != null && dgSUmow.Items[i].Cells[0].Controls[1] as CheckBox != null)
                    {
                        if ((dgSUmow.Items[i].Cells[0].Controls[1] as CheckBox).Checked)
                        {
                            (dgSUmow.Items[i].Cells[0].Controls[1] as CheckBox).Checked = false;
                        }
                        else
                        {
                            (dgSUmow.Items[i].Cells[0].Controls[1] as CheckBox).Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates the filter form and produces the report. An empty date field leaves its value
        /// null; a date the current culture cannot parse stops with a message. The order of the
        /// later checks decides which message is shown when selections are missing.
        /// </summary>
        protected void btnWybierz_Click(object sender, System.EventArgs e)
        {
            DateTime? dataOd = null;
            DateTime? dataDo = null;

            if (tbDataOd.Text != null && tbDataOd.Text != "")
                try
                {
                    dataOd = Convert.ToDateTime(tbDataOd.Text.ToString());
                }catch
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatKomunikat("Nieprawidłowy format pola: Data od.");
                    return;
                }

            if (tbDataDo.Text != null && tbDataDo.Text != "")
                try
                {
                    dataDo = Convert.ToDateTime(tbDataDo.Text.ToString());
                }
                catch
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatKomunikat("Nieprawidłowy format pola: Data do.");
                    return;
                }

            // Reached only when both fields parsed above, so parsing them again cannot throw here;
            // an equal start and end date is accepted.
            if (tbDataDo.Text != null && tbDataDo.Text != "" && tbDataOd.Text != null && tbDataOd.Text != "")
            {
                if (Convert.ToDateTime(tbDataOd.Text.ToString()).CompareTo(Convert.ToDateTime(tbDataDo.Text.ToString())) > 0)
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatKomunikat("Data do nie może być mniejsza od daty od.");
                    return;
                }
            }


            object jednostkiXml = DBNull.Value;
            object umowyXml = DBNull.Value;

            // Both values come back as DBNull unless at least one row of that grid is checked.
            ZwrocXml(ref jednostkiXml, ref umowyXml);

            // Checked first so that an empty selection in both grids gives one combined message,
            // not just the contract kind one.
            if (jednostkiXml == DBNull.Value && umowyXml == DBNull.Value)
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatKomunikat("Nie wybrano żadnego typu umowy, ani jednostki");
                return;
            }

            if (umowyXml == DBNull.Value)
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatKomunikat("Nie wybrano żadnego typu umowy");
                return;
            }

            if (jednostkiXml == DBNull.Value)
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatKomunikat("Nie wybrano żadnej jednostki");
                return;
            }


            // Both XML lists are written to the session before either output path runs.
            if (Session["MPZ_XML_UMOWY_KON"] == null)
            {
                Session.Add("MPZ_XML_UMOWY_KON", jednostkiXml);
            }
            else
            {
                Session["MPZ_XML_UMOWY_KON"] = jednostkiXml;
            }

            if (Session["UMOWY_XML_UMOWY_KON"] == null)
            {
                Session.Add("UMOWY_XML_UMOWY_KON", umowyXml);
            }
            else
            {
                Session["UMOWY_XML_UMOWY_KON"] = umowyXml;
            }

            // The presence of this app setting, not its value, chooses between fetching a PDF from
            // the web service and opening the print page in a browser window.
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
            {
                brineBex.UmowyKonczaceSieParametry parametry = new brineBex.UmowyKonczaceSieParametry();

                string parametryXml;
                String base64;


                try
                {
                    parametry.IdFirmy = (Guid)Session["ID_FIRMY"];
                    // Both values are known to be non-DBNull at this point, so each always gets
                    // the XML string.
                    parametry.MpzXml = jednostkiXml != null && jednostkiXml != DBNull.Value ? jednostkiXml.ToString() : null;
                    parametry.UmowyXml = umowyXml != null && umowyXml != DBNull.Value ? umowyXml.ToString() : null;


                    // Sends "T" when the box is unchecked and "N" when it is checked.
                    parametry.PracownicyZBardziejAktualnymiDanymi = !cbPracownicyZBardziejAktualnymiDanymi.Checked ? "T" : "N";
                    // Sends "T" when checked and null otherwise, not "N".
                    parametry.PracowniyZAltualnaUmowa = cbPracowniyZAltualnaUmowa.Checked ? "T" : null;
                    parametry.BezDanych = "N";
                    parametry.DataOd = dataOd;
                    parametry.DataDo = dataDo;

                    // Values are the WARTOSC column of SORTOWANIE, for example "NAZWISKO" or
                    // "DATA_ROZWIAZANIA".
                    parametry.Sortowanie1 = ddSortowanie1.SelectedValue.ToString();
                    parametry.Sortowanie2 = ddSortowanie2.SelectedValue.ToString();

                    


                    // The parameter object is serialized to XML as its own type; any failure while
                    // building or serializing is shown as a message and stops the request.
                    parametryXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.UmowyKonczaceSieParametry), parametry);
                }
                catch (Exception ex)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                    return;
                }

                try
                {
                    // The service returns the PDF as a base64 string; an exception stops with an
                    // error message.
                    base64 = brineBex.Pobierz.PobierzPdfWs(parametryXml, "UmowyKonczaceSiePobierzPdf", "www");
                }
                catch (Exception ex)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                    return;
                }

                // A null or blank answer leaves the page as it is, with no message.
                if (base64 != null && base64.Trim() != "")
                {
                    try
                    {
                        

                        // The decoded byte count is what goes into Content-Length below.
                        byte[] buffer = System.Convert.FromBase64String(base64);

                        // Clearing content and headers drops the page output so the response holds
                        // only the PDF, sent as an attachment under a fixed file name.
                        Response.ClearContent();
                        Response.ClearHeaders();
                        Response.AppendHeader("Content-Disposition", "attachment;filename=Umowy_konczace_sie.pdf");
                        Response.AppendHeader("Content-Length", buffer.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(buffer);
                        // Ends the response here so no page markup is written after the PDF bytes.
                        Response.End();
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                    }
                }
            }
            else
            {
                // Passes the dates as typed and the options in the query string. The unit and
                // contract kind lists do not go in the URL; they are only in the session entries
                // set above. The first checkbox is sent inverted, matching the PDF path.
                Response.Write("<script>window.open('UmowyKonczaceSieWydruk.aspx?tbDataOd=" + tbDataOd.Text + "&tbDataDo=" + tbDataDo.Text + "&cbPracownicyZBardziejAktualnymiDanymi=" + (!cbPracownicyZBardziejAktualnymiDanymi.Checked).ToString()
                + "&cbPracowniyZAltualnaUmowa=" + cbPracowniyZAltualnaUmowa.Checked.ToString()
                + "&ddSortowanie1=" + ddSortowanie1.SelectedValue.ToString() + "&ddSortowanie2=" + ddSortowanie2.SelectedValue.ToString()
                + "',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');</script>");
            }
        }
        
        /// <summary>
        /// Builds two datasets named Ds, one table each, with one Guid row per checked grid row;
        /// the Guid is read from the text of cell 1. GetXml then yields text such as
        /// &lt;Ds&gt;&lt;MPZ&gt;&lt;ID_MPZ&gt;…&lt;/ID_MPZ&gt;&lt;/MPZ&gt;&lt;/Ds&gt;. Cell text
        /// that is not a valid Guid makes the Guid constructor throw.
        /// </summary>
        private void ZwrocXml(ref object jednostkiXml, ref object umowyXml)
        {
            DataSet jednostkiXmlDs = new DataSet("Ds");

            DataTable jednostkiTable = new DataTable("MPZ");

            DataColumn jednostkiTableCol = new DataColumn("ID_MPZ", typeof(Guid));

            jednostkiTable.Columns.Add(jednostkiTableCol);
            jednostkiXmlDs.Tables.Add(jednostkiTable);

            // The table was just created, so it is already empty at this point.
            jednostkiXmlDs.Tables["MPZ"].Rows.Clear();




            for (int i = 0; i < dgJednostki.Items.Count; i++)
            {
                if (dgJednostki.Items[i].ItemType == ListItemType.AlternatingItem || dgJednostki.Items[i].ItemType == ListItemType.Item || dgJednostki.Items[i].ItemType == ListItemType.SelectedItem)
                {
                    if (dgJednostki.Items[i].Cells[0] != null && dgJednostki.Items[i].Cells[0].Controls[1] != null && dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox != null)
                    {
                        if ((dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox).Checked)
                        {
                            if ((dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox).Checked && dgJednostki.Items[i].Cells[1] != null)
                            {
                                DataRow jedRow = jednostkiXmlDs.Tables["MPZ"].NewRow();

                                jedRow["ID_MPZ"] = new Guid(dgJednostki.Items[i].Cells[1].Text);

                                jednostkiXmlDs.Tables["MPZ"].Rows.Add(jedRow);
                            }
                        }
                    }
                }
            }


            DataSet umowyXmlDs = new DataSet("Ds");

            DataTable umowyTable = new DataTable("S_UMOW");

            DataColumn umowyTableCol = new DataColumn("ID_UMOWY", typeof(Guid));

            umowyTable.Columns.Add(umowyTableCol);
            umowyXmlDs.Tables.Add(umowyTable);

            for (int i = 0; i < dgSUmow.Items.Count; i++)
            {
                if (dgSUmow.Items[i].ItemType == ListItemType.AlternatingItem || dgSUmow.Items[i].ItemType == ListItemType.Item || dgSUmow.Items[i].ItemType == ListItemType.SelectedItem)
                {
                    if (dgSUmow.Items[i].Cells[0] != null && dgSUmow.Items[i].Cells[0].Controls[1] != null && dgSUmow.Items[i].Cells[0].Controls[1] as CheckBox != null)
                    {
                        if ((dgSUmow.Items[i].Cells[0].Controls[1] as CheckBox).Checked)
                        {
                            if ((dgSUmow.Items[i].Cells[0].Controls[1] as CheckBox).Checked && dgSUmow.Items[i].Cells[1] != null)
                            {
                                DataRow umowaRow = umowyXmlDs.Tables["S_UMOW"].NewRow();

                                umowaRow["ID_UMOWY"] = new Guid(dgSUmow.Items[i].Cells[1].Text);

                                umowyXmlDs.Tables["S_UMOW"].Rows.Add(umowaRow);
                            }
                        }
                    }
                }
            }

            // Reset before the checks so a grid with no checked rows always returns DBNull, which
            // the caller tests.
            umowyXml = DBNull.Value;
            jednostkiXml = DBNull.Value;

            if (jednostkiXmlDs.Tables["MPZ"].Rows.Count > 0)
            {
                jednostkiXml = jednostkiXmlDs.GetXml();
            }

            if (umowyXmlDs.Tables["S_UMOW"].Rows.Count > 0)
            {
                umowyXml = umowyXmlDs.GetXml();
            }
        }

        /// <summary>
        /// Gives a silver background to the column whose SortExpression equals the shared
        /// SortingCol and clears the background of the others.
        /// </summary>
        private void ZaznaczKolumneDgJednostki()
        {
            for (int i = 0; i < dgJednostki.Columns.Count; i++)
            {
                if (dgJednostki.Columns[i].SortExpression == SortingCol)
                {
                    dgJednostki.Columns[i].ItemStyle.BackColor = Color.Silver;
                }
                else
                {
                    dgJednostki.Columns[i].ItemStyle.BackColor = Color.Empty;
                }
            }
        }

        /// <summary>
        /// Same highlighting for dgSUmow, driven by the same SortingCol value.
        /// </summary>
        private void ZaznaczKolumneDgUmowy()
        {
            for (int i = 0; i < dgSUmow.Columns.Count; i++)
            {
                if (dgSUmow.Columns[i].SortExpression == SortingCol)
                {
                    dgSUmow.Columns[i].ItemStyle.BackColor = Color.Silver;
                }
                else
                {
                    dgSUmow.Columns[i].ItemStyle.BackColor = Color.Empty;
                }
            }
        }

        /// <summary>
        /// Clicking a new column sorts it ascending; clicking the current column flips the
        /// direction. Since SortingCol defaults to "NAZWA" and SortingDir to "ASC", a first click
        /// on the NAZWA column gives "NAZWA DESC".
        /// </summary>
        private void dgJednostki_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            if (e.SortExpression != SortingCol)
            {
                SortingCol = e.SortExpression;
                SortingDir = "ASC";
            }
            else
            {
                if (SortingDir == "ASC")
                {
                    SortingDir = "DESC";
                }
                else
                {
                    SortingDir = "ASC";
                }
            }

            // Clears any selected row so the highlight does not stay on a row that moves after the
            // re-sort.
            dgJednostki.SelectedIndex = -1;
            ZaznaczKolumneDgJednostki();

            // The sort is applied to the view, then the list is queried and bound again; that
            // reload also re-checks every unit.
            dvMPZ.Sort = SortingCol + " " + SortingDir;
            OdswiezMPZ();
        }

        /// <summary>
        /// Same toggle as the unit grid, and it shares the same state, so sorting one grid by a
        /// column changes the direction used when the other grid is later sorted by that column.
        /// </summary>
        private void dgSUmow_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            if (e.SortExpression != SortingCol)
            {
                SortingCol = e.SortExpression;
                SortingDir = "ASC";
            }
            else
            {
                if (SortingDir == "ASC")
                {
                    SortingDir = "DESC";
                }
                else
                {
                    SortingDir = "ASC";
                }
            }

            dgSUmow.SelectedIndex = -1;
            ZaznaczKolumneDgUmowy();

            // Re-querying resets each checkbox to the SELECTED flags from the data, dropping
            // manual changes.
            dvSUmow.Sort = SortingCol + " " + SortingDir;
            OdswiezRodzajeUmow();
        }

        /// <summary>
        /// Kept in view state so the sort toggle survives postbacks; defaults to "NAZWA" when
        /// nothing is stored.
        /// </summary>
        private string SortingCol
        {
            get
            {
                if (ViewState["SortingCol"] != null)
                {
                    return ViewState["SortingCol"].ToString();
                }
                return "NAZWA";
            }
            set { ViewState["SortingCol"] = value; }
        }
        /// <summary>
        /// Either "ASC" or "DESC" as set by the sort handlers; defaults to "ASC" when nothing is
        /// stored.
        /// </summary>
        public string SortingDir
        {
            get
            {
                if (ViewState["SortingDir"] != null)
                {
                    return ViewState["SortingDir"].ToString();
                }
                return "ASC";
            }
            set { ViewState["SortingDir"] = value; }
        }


        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent creates the data objects and attaches the two SortCommand handlers
        /// before the base Init logic runs and before Page_Load.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Called after InitializeComponent so the handlers are attached before the base Init
            // runs.
            base.OnInit(e);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.dvMPZ = new System.Data.DataView();
            this.dsUmowyKonczaceSie = new GardaRia.KOLKaP.DsUmowyKonczaceSie();
            this.cmdMPZ = new System.Data.SqlClient.SqlCommand();
            this.dvSortowanie = new System.Data.DataView();
            this.dvSUmow = new System.Data.DataView();
            this.cmdSUmow = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dvMPZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUmowyKonczaceSie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvSortowanie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvSUmow)).BeginInit();
            this.dgSUmow.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgSUmow_SortCommand);
            this.dgJednostki.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgJednostki_SortCommand);
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=dbserver.example;persi" +
                "st security info=True;initial catalog=LanriZo_TEST;password=";
            // 
            // dvMPZ
            // 
            this.dvMPZ.Sort = "NAZWA";
            this.dvMPZ.Table = this.dsUmowyKonczaceSie.MPZ_LIST;
            // 
            // dsUmowyKonczaceSie
            // 
            this.dsUmowyKonczaceSie.DataSetName = "DsUmowyKonczaceSie";
            this.dsUmowyKonczaceSie.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // cmdMPZ
            // 
            this.cmdMPZ.CommandText = "dbo.[MPZ_LIST]";
            this.cmdMPZ.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdMPZ.Connection = this.conn;
            this.cmdMPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdMPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdMPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSZYSTKIE", System.Data.SqlDbType.Bit, 1));
            this.cmdMPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.VarChar, 1));
            // 
            // dvSortowanie
            // 
            this.dvSortowanie.Table = this.dsUmowyKonczaceSie.SORTOWANIE;
            // 
            // dvSUmow
            // 
            this.dvSUmow.Sort = "NAZWA";
            this.dvSUmow.Table = this.dsUmowyKonczaceSie.S_UMOW_LIST;
            // 
            // cmdSUmow
            // 
            this.cmdSUmow.CommandText = "dbo.[S_UMOW_LIST]";
            this.cmdSUmow.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSUmow.Connection = this.conn;
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DOMYSLNA", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_FAKTURA", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZUS", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRACA", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZLECENIE", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DZIELO", System.Data.SqlDbType.VarChar, 1));
            ((System.ComponentModel.ISupportInitialize)(this.dvMPZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUmowyKonczaceSie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvSortowanie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvSUmow)).EndInit();

        }
        #endregion
        /// <summary>
        /// Reloads the unit list with or without the active-only filter; the reload checks every
        /// unit again.
        /// </summary>
        protected void ceAktywne_CheckedChanged(object sender, EventArgs e)
        {
            OdswiezMPZ();
        }
}
}
