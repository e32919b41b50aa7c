/*
 * Lets a user view, regenerate and edit the text sections of an annex printout for the change in
 * the session's WSP_CP_ROW. On first load, OdswiezSekcje reads the annex data and its sections. It
 * replaces each field symbol in the section text with a value from the annex data and binds the
 * result to dgSekcje. UstawPrzyciski then enables Generate and Save only at a workflow stage the
 * user's flags allow; otherwise it disables the grid's text boxes. btnGeneruj_Click rebuilds the
 * sections from the template and reloads them. btnZapisz_Click writes each editable row's text
 * back and redirects, so the page loads again with the saved text. CONNECTION_STRING, WSP_CP_ROW
 * and WSP_CP_ETAP in the session are the shared state.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace GardaRia.KOLKaP
{
    public class AdmWspCPAneksEdycja : System.Web.UI.Page
    {
        protected SqlConnection conn;
        protected GardaRia.KOLKaP.DsWspolpracaCP dsWspolpracaCP;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.LinkButton btnGeneruj;
        protected System.Web.UI.WebControls.LinkButton btnPodglad;
        protected System.Web.UI.WebControls.LinkButton btnZapisz;
        protected System.Web.UI.WebControls.LinkButton btnPowrot2;
        protected System.Web.UI.WebControls.LinkButton btnPowrot;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.DataGrid dgSekcje;

        /// <summary>
        /// UstawDoPrzegladaj and btnZapisz_Click read the edit column through this index.
        /// OdswiezSekcje and dgSekcje_ItemDataBound use the literal 3, so all must change together.
        /// </summary>
        int nrKolumnyDoEdycji = 3;


        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without a session connection string the page writes the no-session message and
            // returns before loading anything.
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession);
                return;
            }

            // Loading only on the first request matters: rebinding on a postback would replace
            // text the user typed before clicking Save.
            if (!IsPostBack)
            {
                OdswiezSekcje();

                // When confirm returns false the postback is cancelled, so the server handlers run
                // only after the user agrees.
                btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                btnGeneruj.Attributes.Add("OnClick", "javascript: return confirm('Wygenerować warunki na podstawie wzorca?');");

                // The preview opens in a new browser window on the client, showing
                // AdmWspCPAneksPodglad2.aspx with WYDRUK=N.
                btnPodglad.Attributes.Add("onClick", "window.open('AdmWspCPAneksPodglad2.aspx?WYDRUK=N',null," +
                        "'toolbar=0,scrollbars=1,location=0,statusbar=1,menubar=1,resizable=1,width=700,height=600,left=0,top=0');");

            }

        }

        private void OdswiezSekcje()
        {
            string error = "";

            // The grid binds to this table; the section procedure's second result fills it next to
            // the annex data.
            DataTable dtSekcje = new DataTable();
            DataColumn colTresc = new DataColumn("TRESC", typeof(System.String));
            dtSekcje.Columns.Add(colTresc);
            DataColumn colReadonly = new DataColumn("READONLY", typeof(bool));
            dtSekcje.Columns.Add(colReadonly);
            DataColumn colEnabled = new DataColumn("ENABLED", typeof(bool));
            dtSekcje.Columns.Add(colEnabled);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = "dbo.[WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST]";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection = conn;
            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));

            SqlCommand verCmd = new SqlCommand();
            verCmd.Connection = conn;
            verCmd.CommandText = "dbo.[S_WYDRUKOW_ANEKSOW_KONFIG_LIST]";
            verCmd.CommandType = System.Data.CommandType.StoredProcedure;
            verCmd.Connection = conn;
            verCmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));

            // Without WSP_CP_ROW the grid stays unbound, but UstawPrzyciski still runs below.
            if (Session["WSP_CP_ROW"] != null)
            {
                GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaCPRow wspRow = (GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];
                cmd.Parameters["@P_ID_ZMIANY"].Value = wspRow.ID_ZMIANY;

                error = "";
                DataMod.Data.Get2Table(cmd, dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW, dtSekcje, ref error);
                if (error != "")
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + error);
                    return;
                }
                error = "";
                // The configuration list pairs each SYMBOL found in section text with the POLE
                // column whose value replaces it in UsunZnaczniki.
                DataMod.Data.GetTable(verCmd, dsWspolpracaCP.S_WYDRUKOW_ANEKSOW_KONFIG_LIST, ref error);
                if (error != "")
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + error);
                    return;
                }

                // slowa przy kwotach
                for (int i = 0; i < dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows.Count; i++)
                {
                    if (dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA"] != DBNull.Value && dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA"] is decimal)
                    {
                        dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA_SLOWNIE"] = GardaRia.KOLKaP.Class.KwotaSlownie.Konwertuj((decimal)dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA"]);
                    }
                    else
                        dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA_SLOWNIE"] = dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA_SLOWNIE"];

                    if (dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA_UMOWY_GLOWNEJ"] != DBNull.Value && dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA_UMOWY_GLOWNEJ"] is decimal)
                    {
                        dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA_UMOWY_GLOWNEJ_SLOWNIE"] = GardaRia.KOLKaP.Class.KwotaSlownie.Konwertuj((decimal)dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA_UMOWY_GLOWNEJ"]);
                    }
                    else
                        dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA_UMOWY_GLOWNEJ_SLOWNIE"] = dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA_UMOWY_GLOWNEJ_SLOWNIE"];

                    if (dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA_DO_PREMII"] != DBNull.Value && dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA_DO_PREMII"] is decimal)
                    {
                        dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"] = GardaRia.KOLKaP.Class.KwotaSlownie.Konwertuj((decimal)dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA_DO_PREMII"]);
                    }
                    else
                        dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"] = dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"];
                }

                // usuniecie znacznikow pól
                UsunZnaczniki(dtSekcje);

                // The column header takes NAZWA_WYDRUK from the first annex row; with no rows the
                // header keeps its markup value.
                if (dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows.Count > 0)
                {
                    dgSekcje.Columns[3].HeaderText = dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[0]["NAZWA_WYDRUK"].ToString();
                }

                dgSekcje.DataSource = dtSekcje;
                dgSekcje.DataBind();
            }

            UstawPrzyciski();
        }

        /// <summary>
        /// For every section and every configuration row whose POLE names a column of
        /// RAP_UMOWA_CP_ANEKS_NEW, this replaces each occurrence of SYMBOL in TRESC with that
        /// column's value from the first annex row. Dates print as yyyy-MM-dd, decimals with two
        /// places in the current culture, and anything else through ToString. For example, a symbol
        /// mapped to a decimal 1500.5 becomes "1500.50" under a culture that uses a dot.
        /// Configuration rows naming unknown columns are skipped. A matching field needs at least
        /// one annex row, since Rows[0] is read.
        /// </summary>
        private void UsunZnaczniki(DataTable dtSekcje)
        {
            for (int i = 0; i < dtSekcje.Rows.Count; i++)
            {
                foreach (DataRow row in dsWspolpracaCP.S_WYDRUKOW_ANEKSOW_KONFIG_LIST.Rows)
                {
                    if (dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Columns[row["POLE"].ToString()] != null)
                    {
                        if (dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Columns[row["POLE"].ToString()].DataType == typeof(System.DateTime))
                        {
                            string data = string.Format("{0:yyyy-MM-dd}", dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[0][row["POLE"].ToString()]);
                            dtSekcje.Rows[i]["TRESC"] = dtSekcje.Rows[i]["TRESC"].ToString().Replace(row["SYMBOL"].ToString(), data);
                        }
                        else
                            if (dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Columns[row["POLE"].ToString()].DataType == typeof(System.Decimal))
                            {
                                string kwota = string.Format("{0:0.00}", dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[0][row["POLE"].ToString()]);
                                dtSekcje.Rows[i]["TRESC"] = dtSekcje.Rows[i]["TRESC"].ToString().Replace(row["SYMBOL"].ToString(), kwota);
                            }
                            else
                                dtSekcje.Rows[i]["TRESC"] = dtSekcje.Rows[i]["TRESC"].ToString().Replace(row["SYMBOL"].ToString(), dsWspolpracaCP.RAP_UMOWA_CP_ANEKS_NEW.Rows[0][row["POLE"].ToString()].ToString());

                    }
                }
            }
        }

        /// <summary>
        /// Makes the page read-only by disabling the text box in the edit column of each data row.
        /// The text box is expected at position 1 of the cell's controls. Header and footer items
        /// are skipped.
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            for (int i = 0; i < dgSekcje.Items.Count; i++)
            {
                if (dgSekcje.Items[i].ItemType == ListItemType.Item || dgSekcje.Items[i].ItemType == ListItemType.AlternatingItem)
                {
                    if (dgSekcje.Items[i].Cells[nrKolumnyDoEdycji] != null && dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls.Count > 0 && dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1] != null)
                    {
                        if (dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1] is TextBox)
                        {
                            ((TextBox)(dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1])).Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both buttons start disabled, so any case that does not match below leaves them off. The
        /// role flags compare to "T" without regard to case.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnGeneruj.Enabled = false;
            btnZapisz.Enabled = false;

            // If WSP_CP_ETAP is missing, the buttons stay disabled but the text boxes keep their
            // enabled state, because UstawDoPrzegladaj is not called.
            if (Session["WSP_CP_ROW"] != null && Session["WSP_CP_ETAP"] != null)
            {
                GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaCPRow wsp;
                GardaRia.KOLKaP.Class.Etap wspetap;
                wsp = (GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];
                wspetap = (GardaRia.KOLKaP.Class.Etap)Session["WSP_CP_ETAP"];

                bool KJ = wsp.KJ.ToUpper() == "T";
                bool AP = wsp.AP.ToUpper() == "T";
                bool PZ = wsp.PZ.ToUpper() == "T";
                bool ZARZAD = wsp.ZARZAD.ToUpper() == "T";
                bool PAK = wsp.PAK.ToUpper() == "T";
                bool PRW = wsp.PRW.ToUpper() == "T";

                // Stage WPR is always editable; each ZAT_ stage is editable only with its matching
                // flag. For example, stage ZAT_AP with AP "t" enables both buttons; ZAT_AP with
                // only KJ set gives the read-only view.
                if (wspetap.KOD == "WPR" ||
                    (wspetap.KOD == "ZAT_KJ" && KJ == true) ||
                    (wspetap.KOD == "ZAT_PRW" && PRW == true) ||
                    (wspetap.KOD == "ZAT_AP" && AP == true) ||
                    (wspetap.KOD == "ZAT_PZ" && PZ == true) ||
                    (wspetap.KOD == "ZAT_ZA" && ZARZAD == true))
                {
                    btnGeneruj.Enabled = true;
                    btnZapisz.Enabled = true;
                }
                else
                    UstawDoPrzegladaj(); // etapu edytować nie można - "Przeglądaj"
            }
        }

        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            // Going back keeps the browse mode when AKCJA_POWROT asks for it; any other value
            // sends the refresh action.
            if (Request["AKCJA_POWROT"] == "PRZEGLADAJ")
                Response.Redirect("AdmWspCPSzczegoly.aspx?AKCJA=PRZEGLADAJ");
            else
                Response.Redirect("AdmWspCPSzczegoly.aspx?AKCJA=ODSWIEZ");
        }
        /// <summary>
        /// Each run sends a fresh Guid as the print id together with the change id, then reloads
        /// the sections so the grid shows the regenerated text. On error the message goes to
        /// lblError and the grid is left as it was.
        /// </summary>
        protected void btnGeneruj_Click(object sender, System.EventArgs e)
        {
            lblError.Text = "";
            if (Session["WSP_CP_ROW"] != null)
            {
                GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaCPRow wspRow = (GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];

                SqlCommand cmdUaGeneruj = new SqlCommand();
                cmdUaGeneruj.Connection = conn;
                cmdUaGeneruj.CommandText = "dbo.[WYDRUKI_ANEKSOW_GENERUJ]";
                cmdUaGeneruj.CommandType = System.Data.CommandType.StoredProcedure;
                cmdUaGeneruj.Connection = conn;
                cmdUaGeneruj.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                cmdUaGeneruj.Parameters.Add(new SqlParameter("@P_ID_WYDRUKU", System.Data.SqlDbType.UniqueIdentifier, 16));
                cmdUaGeneruj.Parameters.Add(new SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));

                cmdUaGeneruj.Parameters["@P_ID_WYDRUKU"].Value = Guid.NewGuid();
                cmdUaGeneruj.Parameters["@P_ID_ZMIANY"].Value = wspRow.ID_ZMIANY;

                string error = "";
                DataMod.Data.WykonajCommand(cmdUaGeneruj, ref error);
                if (error != "")
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(error);
                    return;
                }

                OdswiezSekcje();
            }
        }
        protected void btnPodglad_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Each qualifying row is sent as its own UPDATE. The loop stops at the first missing text
        /// box or procedure error, and rows sent before that point are already stored.
        /// </summary>
        protected void btnZapisz_Click(object sender, System.EventArgs e)
        {
            SqlCommand cmdSekcja = new SqlCommand();
            cmdSekcja.Connection = conn;
            cmdSekcja.CommandText = "dbo.[WYDRUKI_ANEKSOW_SEKCJE_BATCH]";
            cmdSekcja.CommandType = System.Data.CommandType.StoredProcedure;
            cmdSekcja.Connection = conn;
            cmdSekcja.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmdSekcja.Parameters.Add(new SqlParameter("@P_ID_SEKCJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdSekcja.Parameters.Add(new SqlParameter("@P_ID_SEKCJI_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdSekcja.Parameters.Add(new SqlParameter("@P_ID_WYDRUKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdSekcja.Parameters.Add(new SqlParameter("@P_TRESC", System.Data.SqlDbType.NText));
            cmdSekcja.Parameters.Add(new SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));

            // Only data rows are saved, and only those with a section id in cell 0 and "T" in cell
            // 1.
            for (int i = 0; i < dgSekcje.Items.Count; i++)
            {
                if (dgSekcje.Items[i].ItemType == ListItemType.Item || dgSekcje.Items[i].ItemType == ListItemType.AlternatingItem)
                {
                    // A DataGrid renders an empty bound cell as "&nbsp;", so this test skips rows
                    // without a section id before the Guid is parsed.
                    if (dgSekcje.Items[i].Cells[0].Text != "&nbsp;" && dgSekcje.Items[i].Cells[1].Text.ToUpper() == "T")
                    {
                        // The Guid constructor throws if the cell text is not a GUID.
                        cmdSekcja.Parameters["@P_ID_SEKCJI"].Value = new Guid(dgSekcje.Items[i].Cells[0].Text);

                        if (dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1] != null && dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1] is TextBox)
                        {
                            cmdSekcja.Parameters["@P_TRESC"].Value = ((TextBox)(dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1])).Text;
                        }
                        else
                        {
                            lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Nie odnaleziono nowej wartości tekstu.");
                            return;
                        }

                        cmdSekcja.Parameters["@P_OPERACJA"].Value = "UPDATE";
                        string error = "";
                        DataMod.Data.WykonajCommand(cmdSekcja, ref error);
                        if (error != "")
                        {
                            lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(error);
                            return;
                        }
                    }
                }
            }
            // The redirect turns the next load into a non-postback request, so OdswiezSekcje reads
            // the saved sections again.
            Response.Redirect("AdmWspCPAneksEdycja.aspx");
        }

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
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dsWspolpracaCP = new GardaRia.KOLKaP.DsWspolpracaCP();
            this.conn = new System.Data.SqlClient.SqlConnection();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).BeginInit();
            this.dsWspolpracaCP.DataSetName = "DsWspolpracaCP";
            this.dsWspolpracaCP.Locale = new System.Globalization.CultureInfo("en-US");
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=\"app.user\";data sourc" +
                "e=dbserver.example;persist security info=True;initial catalog=kolkap_2;password=";
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).EndInit();

        }
        #endregion
        protected void TextBox2_TextChanged(object sender, System.EventArgs e)
        {

        }

        protected void dgSekcje_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {

        }

        /// <summary>
        /// Sets each text box's height from its content: each line counts as one row, plus one row
        /// for every full 87 characters in it, with a floor of 2. For example, "abc" then a
        /// 200-character line gives 2 lines plus 0+2 extra, so 4 rows. Only the text "\n" splits
        /// lines, so a trailing "\r" stays part of its line's length.
        /// </summary>
        protected void dgSekcje_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.SelectedItem || e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                if (e.Item.Cells[3] != null && e.Item.Cells[3].Controls.Count > 0)
                {
                    foreach (Control con in e.Item.Cells[3].Controls)
                    {
                        if (con is TextBox)
                        {
                            string[] linie = ((System.Web.UI.WebControls.TextBox)(con)).Text.Split('\n');

                            int ile = 0;
                            foreach (var linia in linie)
                            {
                                ile = ile + linia.Length / 87;
                            }
                            ile = ile + linie.Length;

                            ((System.Web.UI.WebControls.TextBox)(con)).Rows = (ile > 2 ? ile : 2);
                        }
                    }
                }
            }
        }
    }
}
