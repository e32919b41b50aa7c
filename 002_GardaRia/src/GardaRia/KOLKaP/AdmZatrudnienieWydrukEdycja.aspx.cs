/*
 * Shows the contract-printout sections for the employment application held in
 * Session["ZATRUDNIENIE_ROW"] in an editable grid, and writes edited section text back. On first
 * load OdswiezSekcje reads the field values and sections, fills the amount text columns, and
 * replaces configured symbols in each section through UsunZnaczniki. It then binds dgSekcje and
 * lets UstawPrzyciski set the buttons from the application status, role flags, lock and an
 * execution right. Save sends each marked row's TextBox text to the batch procedure as an UPDATE
 * and reloads the page; generate runs the generating procedure and rebuilds the grid. All commands
 * share conn, whose connection string is taken from the session on every request.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GalleLio.KOLKaP.Kadry.Forms;

namespace GardaRia.KOLKaP
{
    public class AdmZatrudnienieWydrukEdycja : System.Web.UI.Page
    {
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdWydrukiUmowSekcjeBatch;
        protected System.Data.SqlClient.SqlCommand cmdWydrukiUmowGeneruj;
        protected System.Data.SqlClient.SqlCommand cmdWydrukiUmowSekcjePola;
        protected GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
        protected SqlCommand cmdSWydrukowUmowKonfigList;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.LinkButton btnGeneruj;
        protected System.Web.UI.WebControls.LinkButton btnPodglad;
        protected System.Web.UI.WebControls.LinkButton btnZapisz;
        protected System.Web.UI.WebControls.LinkButton btnPowrot2, btnPowrot;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.DataGrid dgSekcje;

        /// <summary>
        /// Index of the grid column holding the editable TextBox, counted from 0; OdswiezSekcje
        /// sets the header of column 3 by literal, so both must change together if the grid's
        /// columns move.
        /// </summary>
        private int nrKolumnyDoEdycji = 3; //numerowanie od 0

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without a connection string in the session, the page writes the no-session message
            // and Page_Load ends before any data is read.
            if (Session["CONNECTION_STRING"] != null)
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }
            if (!IsPostBack)
            {
                OdswiezSekcje();
                // Confirm handlers are added only on the first load; the attribute collection is
                // kept in view state, so they stay on the buttons after postbacks. btnPodglad's
                // handler returns false, so it opens the client menu without posting back.
                btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                btnGeneruj.Attributes.Add("OnClick", "javascript: return confirm('Wygenerować warunki na podstawie wzorca?');");
                btnPodglad.Attributes.Add("OnClick", "ItemSelMenu('menukonsulting');return false;");
            }

        }

        #region Implementaja
        /// <summary>
        /// An error from either read is shown in lblError and returns before binding and before
        /// UstawPrzyciski. With no application in session nothing is bound, and UstawPrzyciski does
        /// nothing either.
        /// </summary>
        private void OdswiezSekcje()
        {
            string error = "";

            // dtSekcje starts with two bool columns, READONLY and ENABLED; Get2Table is given it
            // together with the typed RAP_UMOWA_CP table for one command, and the code after it
            // reads TRESC from dtSekcje.
            DataTable dtSekcje = new DataTable();
            DataColumn dcEdycja = new DataColumn("READONLY", typeof(bool));
            dtSekcje.Columns.Add(dcEdycja);
            DataColumn dcUsuwanie = new DataColumn("ENABLED", typeof(bool));
            dtSekcje.Columns.Add(dcUsuwanie);

            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                Class.Zatrudnienie.ZatrudnienieRow rowZatrudnienie = (Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                cmdWydrukiUmowSekcjePola.Parameters["@P_ID_WNIOSKU"].Value = rowZatrudnienie.ID_WNIOSKU;
                 error = "";
                DataMod.Data.Get2Table(cmdWydrukiUmowSekcjePola, dsZatrudnienie.RAP_UMOWA_CP, dtSekcje, ref error);
                if (error != "")
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas pobierania danych: " + error);
                    return;
                }

                error = "";
                // Each config row pairs a SYMBOL used in section text with a POLE column name of
                // RAP_UMOWA_CP; UsunZnaczniki needs this list.
                DataMod.Data.GetTable(cmdSWydrukowUmowKonfigList, dsZatrudnienie.S_WYDRUKOW_UMOW_KONFIG_LIST, ref error);
                if (error != "")
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas pobierania danych: " + error);
                    return;
                }
                  // A decimal KWOTA or KWOTA_DO_PREMII is passed to Class.KwotaSlownie.Konwertuj
                  // and the result stored in the matching _SLOWNIE column; a null or non-decimal
                  // value leaves that column as loaded. This runs before UsunZnaczniki so symbols
                  // pointing at the _SLOWNIE columns get the converted text.
                  for (int i = 0; i < dsZatrudnienie.RAP_UMOWA_CP.Rows.Count; i++)
                  {
                      if (dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA"] != System.DBNull.Value && dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA"] is decimal)
                      {
                          dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_SLOWNIE"] = Class.KwotaSlownie.Konwertuj((decimal)dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA"]);
                      }
                      else
                          dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_SLOWNIE"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_SLOWNIE"];
                      
                      if (dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_DO_PREMII"] != System.DBNull.Value && dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_DO_PREMII"] is decimal)
                      {
                          dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"] = Class.KwotaSlownie.Konwertuj((decimal)dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_DO_PREMII"]);
                      }
                      else
                          dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"];

                  }
                UsunZnaczniki(dtSekcje);

                // The edit column's header takes NAZWA_WYDRUK from the first field row; with no
                // rows it is left unchanged.
                if (dsZatrudnienie.RAP_UMOWA_CP.Rows.Count > 0)
                    dgSekcje.Columns[3].HeaderText = dsZatrudnienie.RAP_UMOWA_CP.Rows[0]["NAZWA_WYDRUK"].ToString();

                dgSekcje.DataSource = dtSekcje;
                dgSekcje.DataBind();
            }
            UstawPrzyciski();
        }

        /// <summary>
        /// Zastępuje znaczniki pól wartościami z bazy danych
        /// </summary>
        private void UsunZnaczniki(DataTable dtSekcje)
        {
            // For each section row, every config row whose POLE names a RAP_UMOWA_CP column has
            // all occurrences of its SYMBOL in TRESC replaced by that column's value in row 0;
            // config rows naming unknown columns are skipped. DateTime values are written as
            // yyyy-MM-dd and decimals with two places (1234.5 gives 1234.50, separator from the
            // current culture). Anything else uses ToString, which gives an empty string for
            // DBNull.
            for (int j = 0; j < dtSekcje.Rows.Count; j++)
            {
                foreach (DataRow r in dsZatrudnienie.S_WYDRUKOW_UMOW_KONFIG_LIST.Rows)
                {
                    if (dsZatrudnienie.RAP_UMOWA_CP.Columns[r["POLE"].ToString()] != null)
                    {
                        if (dsZatrudnienie.RAP_UMOWA_CP.Columns[r["POLE"].ToString()].DataType == typeof(DateTime))
                        {
                            string dataText = string.Format("{0:yyyy-MM-dd}", dsZatrudnienie.RAP_UMOWA_CP.Rows[0][r["POLE"].ToString()]);
                            dtSekcje.Rows[j]["TRESC"] = dtSekcje.Rows[j]["TRESC"].ToString().Replace(r["SYMBOL"].ToString(), dataText);
                        }
                        else
                            if (dsZatrudnienie.RAP_UMOWA_CP.Columns[r["POLE"].ToString()].DataType == typeof(decimal))
                            {
                                string kwotaText = string.Format("{0:0.00}",dsZatrudnienie.RAP_UMOWA_CP.Rows[0][r["POLE"].ToString()]);
                                dtSekcje.Rows[j]["TRESC"] = dtSekcje.Rows[j]["TRESC"].ToString().Replace(r["SYMBOL"].ToString(), kwotaText);
                            }
                            else
                                dtSekcje.Rows[j]["TRESC"] = dtSekcje.Rows[j]["TRESC"].ToString().Replace(r["SYMBOL"].ToString(), dsZatrudnienie.RAP_UMOWA_CP.Rows[0][r["POLE"].ToString()].ToString());

                    }
                }

            }

        }
        #endregion Implementaja

        #region Web Form Designer generated code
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
            this.cmdWydrukiUmowSekcjePola = new System.Data.SqlClient.SqlCommand();
            this.cmdWydrukiUmowSekcjeBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdWydrukiUmowGeneruj = new System.Data.SqlClient.SqlCommand();
            this.dsZatrudnienie = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();
            this.cmdSWydrukowUmowKonfigList = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();

            this.conn.ConnectionString = "workstation id=DEVPC01;packet size=4096;user id=\"app.user\";data source=d" +
                "b1.example;persist security info=True;initial catalog=lanrizo_2;password=";
            // 
            // cmdWydrukiUmowSekcjePola
            // 
            this.cmdWydrukiUmowSekcjePola.CommandText = "dbo.[WYDRUKI_UMOW_SEKCJE_POLA_LIST]";
            this.cmdWydrukiUmowSekcjePola.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdWydrukiUmowSekcjePola.Connection = this.conn;
            this.cmdWydrukiUmowSekcjePola.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdWydrukiUmowSekcjePola.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdWydrukiUmowSekcjeBatch
            // 
            this.cmdWydrukiUmowSekcjeBatch.CommandText = "dbo.[WYDRUKI_UMOW_SEKCJE_BATCH]";
            this.cmdWydrukiUmowSekcjeBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdWydrukiUmowSekcjeBatch.Connection = this.conn;
            this.cmdWydrukiUmowSekcjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdWydrukiUmowSekcjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SEKCJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdWydrukiUmowSekcjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SEKCJI_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdWydrukiUmowSekcjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WYDRUKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdWydrukiUmowSekcjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_TRESC", System.Data.SqlDbType.NVarChar, 1073741823));
            this.cmdWydrukiUmowSekcjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
            // 
            // cmdWydrukiUmowGeneruj
            // 
            this.cmdWydrukiUmowGeneruj.CommandText = "dbo.[WYDRUKI_UMOW_GENERUJ]";
            this.cmdWydrukiUmowGeneruj.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdWydrukiUmowGeneruj.Connection = this.conn;
            this.cmdWydrukiUmowGeneruj.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdWydrukiUmowGeneruj.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WYDRUKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdWydrukiUmowGeneruj.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // dsZatrudnienie
            // 
            this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
            this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // cmdSWydrukowUmowKonfigList
            // 
            this.cmdSWydrukowUmowKonfigList.CommandText = "dbo.[S_WYDRUKOW_UMOW_KONFIG_LIST]";
            this.cmdSWydrukowUmowKonfigList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSWydrukowUmowKonfigList.Connection = this.conn;
            this.cmdSWydrukowUmowKonfigList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();

        }
        #endregion

        protected void btnZapisz_Click(object sender, System.EventArgs e)
        {

            for (int i = 0; i < dgSekcje.Items.Count; i++)
            {
                if (dgSekcje.Items[i].ItemType == ListItemType.Item || dgSekcje.Items[i].ItemType == ListItemType.AlternatingItem)
                {
                    if (dgSekcje.Items[i].Cells[0].Text != "&nbsp;" && dgSekcje.Items[i].Cells[1].Text.ToUpper() == "T")
                    {
                        // The first cell's text must be a GUID string; new Guid throws on anything
                        // else.
                        cmdWydrukiUmowSekcjeBatch.Parameters["@P_ID_SEKCJI"].Value = new Guid(dgSekcje.Items[i].Cells[0].Text);

                        if (dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1] != null && dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1] is TextBox)
                            cmdWydrukiUmowSekcjeBatch.Parameters["@P_TRESC"].Value = (dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1] as TextBox).Text;
                        else
                        {
                            lblError.Text = Class.Wspolne.FormatJQueryError("Nie odnaleziono nowej wartości tekstu.");
                            return;
                        }

                        cmdWydrukiUmowSekcjeBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
                        string error = "";
                        DataMod.Data.WykonajCommand(cmdWydrukiUmowSekcjeBatch, ref error);
                        if (error != "")
                        {
                            lblError.Text = Class.Wspolne.FormatJQueryError(error);
                            return;
                        }
                    }
                }

            }


            // The redirect runs a fresh first load, so the grid and buttons are rebuilt from the
            // saved data.
            Response.Redirect("AdmZatrudnienieWydrukEdycja.aspx");

        }

        /// <summary>
        /// Passes PRZEGLADAJ to the details page when the request carried AKCJA_POWROT=PRZEGLADAJ,
        /// and ODSWIEZ in every other case, including when it is absent.
        /// </summary>
        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            if (Request["AKCJA_POWROT"] == "PRZEGLADAJ")
                Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=PRZEGLADAJ");
            else
                Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ");

        }

        protected void btnGeneruj_Click(object sender, System.EventArgs e)
        {
            lblError.Text = "";
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                Class.Zatrudnienie.ZatrudnienieRow rowZatrudnienie = (Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                // Each click gives the procedure a new @P_ID_WYDRUKU; after success OdswiezSekcje
                // rebinds the grid and reapplies the button rules.
                cmdWydrukiUmowGeneruj.Parameters["@P_ID_WYDRUKU"].Value = Guid.NewGuid();
                cmdWydrukiUmowGeneruj.Parameters["@P_ID_WNIOSKU"].Value = rowZatrudnienie.ID_WNIOSKU;
                string error = "";
                DataMod.Data.WykonajCommand(cmdWydrukiUmowGeneruj, ref error);
                if (error != "")
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError(error);
                    return;
                }
                OdswiezSekcje();
            }
        }

        /// <summary>
        /// If any of ZARZAD, PAK, PRAWNIK, PZ or KJ is null, the application counts as unsaved: a
        /// message is shown and the buttons keep their state. Otherwise the right read through
        /// DataMod.Prawa.Odczytaj is applied last. When it is granted, both buttons end up enabled
        /// whatever the status rules chose, though TextBoxes locked in the first branch stay
        /// locked.
        /// </summary>
        private void UstawPrzyciski()
        {

            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                Class.Zatrudnienie.ZatrudnienieRow rowZatrudnienie = (Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];        
                if (rowZatrudnienie.ZARZAD == null || rowZatrudnienie.PAK == null || rowZatrudnienie.PRAWNIK == null
                    || rowZatrudnienie.PZ == null || rowZatrudnienie.KJ == null)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Zanim zostaną przepisane warunki umowy należy wniosek zapisać.");
                    return;
                }

                bool wykonywanieProceduraA = false;

                string error = "";
                wykonywanieProceduraA = DataMod.Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WNIOSKI_O_ZATRUDNIENIE#GENEROWANIE_SPEC",
                GardaRia.DataMod.Prawa.Rodzaj.PRAWO_WYKONANIE, ref error);
                if (error != "")
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odczytu prawa do generowania umów: " + error);
                    return;
                }
                bool prawo = rowZatrudnienie.ZARZAD.ToString().ToUpper() == "T";
                bool prawoPAK = rowZatrudnienie.PAK.ToString().ToUpper() == "T";
                bool prawoPrawnik = rowZatrudnienie.PRAWNIK.ToString().ToUpper() == "T";
                bool prawoPZ = rowZatrudnienie.PZ.ToString().ToUpper() == "T";
                bool prawoKJ = rowZatrudnienie.KJ.ToString().ToUpper() == "T";
                bool prawoAP = rowZatrudnienie.AP.ToString().ToUpper() == "T";

                bool blokada = false;
                if (rowZatrudnienie.BLOKADA != null)
                    if (rowZatrudnienie.BLOKADA.ToString().ToUpper() == "T")
                        blokada = true;

                // There are three outcomes. WPR with PAK, without KJ and unlocked enables
                // generation and locks every TextBox. A status matched with its flag (WPR or DO_KJ
                // with KJ, DO_AP with AP, DO_PRW with PRAWNIK, DO_PZ with PZ, DO_ZA with ZARZAD)
                // enables both buttons unless BLOKADA is T. A locked or unmatched case disables
                // both and, without the right, locks the TextBoxes. For example, DO_PZ with PZ=T
                // and BLOKADA=N enables both buttons.
                if ((rowZatrudnienie.STATUS_KOD == "WPR" & prawoPAK) & (!prawoKJ) & (!blokada))
                {
                    btnGeneruj.Enabled = true;
                    UstawDoPrzegladaj();
                }
                else
                    if ((rowZatrudnienie.STATUS_KOD == "WPR" & prawoKJ)
                        || (rowZatrudnienie.STATUS_KOD == "DO_KJ" & prawoKJ)
                        || (rowZatrudnienie.STATUS_KOD == "DO_AP" & prawoAP)
                        || (rowZatrudnienie.STATUS_KOD == "DO_PRW" & prawoPrawnik)
                        || (rowZatrudnienie.STATUS_KOD == "DO_PZ" & prawoPZ)
                        || (rowZatrudnienie.STATUS_KOD == "DO_ZA" & prawo))
                    {
                        if (!blokada)
                    {
                        btnGeneruj.Enabled = true;
                        btnZapisz.Enabled = true;
                    }
                    else
                    {
                        btnGeneruj.Enabled = false;
                        btnZapisz.Enabled = false;
                        if (!wykonywanieProceduraA)
                            UstawDoPrzegladaj();                        
                    }
                    }
                    else
                    {
                        btnGeneruj.Enabled = false;
                        btnZapisz.Enabled = false;
                        if (!wykonywanieProceduraA)
                            UstawDoPrzegladaj();
                    }
                if (wykonywanieProceduraA)
                {
                    btnGeneruj.Enabled = true;
                    btnZapisz.Enabled = true;
                }

            }
        }

        /// <summary>
        /// Disables the edit-column TextBox of every data row so its text stays visible but not
        /// editable. It only reaches controls that already exist, so it must run after dgSekcje is
        /// bound, as OdswiezSekcje ensures.
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            for (int i = 0; i < dgSekcje.Items.Count; i++)
            {
                if (dgSekcje.Items[i].ItemType == ListItemType.Item || dgSekcje.Items[i].ItemType == ListItemType.AlternatingItem)
                {
                    if (dgSekcje.Items[i].Cells[nrKolumnyDoEdycji] != null
                        && dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls.Count > 0
                        && dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1] != null && dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1] is TextBox)
                        (dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1] as TextBox).Enabled = false;
                }

            }

        }

        /// <summary>
        /// Sets each TextBox2's Rows to one per line break, plus the break's index divided by 78
        /// (integer division) when that index exceeds 78. 'abc\ndef\nghi' gives 2, and a first
        /// break at index 160 adds 1 + 160/78 = 3. Counting stops when no break remains, when the
        /// break is the first or last character, or when the count reaches 1000 or more. Text with
        /// no break gives 0.
        /// </summary>
        protected void dgSekcje_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            object textBox = e.Item.FindControl("TextBox2");
            if (textBox != null)
            {
                if (textBox is TextBox)
                {
                    TextBox tb = (TextBox)textBox;
                    string text = tb.Text;
                    int brake = 0;
                    while (text.IndexOf("\n") > 0 && text.Length > text.IndexOf("\n") + 1 && brake < 1000)
                    {
                        brake++;
                        if (text.IndexOf("\n") > 78)
                            brake = brake + text.IndexOf("\n") / 78;
                        text = text.Substring(text.IndexOf("\n") + 1);

                    }
                    tb.Rows = brake;
                }
            }
        }

    }

}
