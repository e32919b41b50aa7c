/*
 * Serves a detail page for adding, editing, deleting or viewing one duty record of a position,
 * chosen by the AKCJA request value. On first load it takes the record from session, or creates
 * one with a new ID for DODAJ. It copies the record's fields into two text boxes and its IDs into
 * ViewState, stores the action in session and sets the save button's label and confirmation
 * prompt. On save, the text box values go back into the session record and the stored action
 * becomes INSERT, UPDATE or DELETE for a batch stored procedure run through Data.WykonajCommand.
 * Success redirects to the list page. State passes between requests through session keys for the
 * connection, position row, duty row and action, and through ViewState for the two IDs.
 */
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using static GardaRia.KOLKaP.Class.Zatrudnienie;
using System;
using System.Data;
using System.Data.SqlClient;

namespace GardaRia.KOLKaP
{
    public partial class AdmStanowiskaObowiazkiSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// OnInit has already built conn with a default connection string, and this replaces it
        /// with the session's one. Without a session value the page writes a notice and stops
        /// before any control is set up.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] != null)
            {
                this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            
            string akcja = Request["AKCJA"];

            // Setup runs only on the first request; on postbacks the controls keep their state and
            // the button handlers take over.
            if (!IsPostBack)
	        {
                // Every action needs the parent position row in session; without it the page shows
                // an error and skips UstawPrzyciski, leaving the save button as declared in
                // markup.
                if (Session["ZATR_STANOWISKA_ROW"] == null)
                {
                    lblError.Text = Wspolne.FormatError("Brak stanowiska");
                    return;
                }
                // A missing AKCJA gives null, which passes this test but matches no case, so only
                // UstawPrzyciski runs.
                if (akcja != "")
                {
                    switch (akcja)
                    {
                        case "DODAJ":

                            // Both IDs go into ViewState so ZapiszDoSesji can rebuild them on the
                            // save postback.
                            this.ViewState["ID_OBOWIAZKU"] = Guid.NewGuid();
                            this.ViewState["ID_WNIOSKU"] = (Session["ZATR_STANOWISKA_ROW"] as ZatrudnienieStanowiskaRow).ID_WNIOSKU;
                            
                            //tworze sesyjny rekord
                            ZatrudnienieStanowiskaObowiazkiRow wiersz = new ZatrudnienieStanowiskaObowiazkiRow();
                            wiersz.ID_WNIOSKU = (System.Guid)this.ViewState["ID_WNIOSKU"];
                            wiersz.ID_OBOWIAZKU = (System.Guid)this.ViewState["ID_OBOWIAZKU"];

                            // The new row sits in session with empty text so Zapisz finds it when
                            // the user saves.
                            Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"] = wiersz;

                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");

                            // The stored action decides the operation Zapisz sends later, for
                            // example DODAJ becomes INSERT.
                            Session["ZATR_STANOWISKA_OBOWIAZKI_AKCJA"] = akcja;

                            break;
                        case "EDYTUJ":

                            //przypisuje wartosci z sesyjnego rekordu
                            PrzepiszZSesji();
                            
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");

                            Session["ZATR_STANOWISKA_OBOWIAZKI_AKCJA"] = akcja;
                            break;
                        // ODSWIEZ reloads from session but keeps the previously stored action, so
                        // a refresh during deletion keeps the Usuń label and prompt.
                        case "ODSWIEZ":
                            //przypisuje wartosci z sesyjnego rekordu
                            PrzepiszZSesji();
                            if (Session["ZATR_STANOWISKA_OBOWIAZKI_AKCJA"] != null)
                            {
                                if (Session["ZATR_STANOWISKA_OBOWIAZKI_AKCJA"].ToString() == "USUN")
                                {
                                    btnZapisz.Text = "Usuń";
                                    btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
                                    // Leaving the switch here skips the default Zapisz label set
                                    // below.
                                    break;
                                }
                            }

                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");

                            break;
                        case "USUN":
                            //przypisuje wartosci z sesyjnego rekordu
                            PrzepiszZSesji();

                            Session["ZATR_STANOWISKA_OBOWIAZKI_AKCJA"] = akcja;

                            btnZapisz.Text = "Usuń";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
                            break;
                        // View-only mode hides the save button and disables the text boxes;
                        // UstawPrzyciski also disables it because the action is PRZEGLADAJ.
                        case "PRZEGLADAJ":
                            //przypisuje wartosci z sesyjnego rekordu
                            PrzepiszZSesji();

                            btnZapisz.Visible = false;

                            Session["ZATR_STANOWISKA_OBOWIAZKI_AKCJA"] = akcja;
                            
                            UstawDoPrzegladaj();
                            break;
                    }
                }
                UstawPrzyciski();
	        } 
        }

        private void UstawDoPrzegladaj()
        {
            tbNazwa.Enabled = false;
            tbTresc.Enabled = false;
        }

        /// <summary>
        /// When session holds no duty row, the text boxes and ViewState IDs stay unset.
        /// </summary>
        private void PrzepiszZSesji()
        {
            if (Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"] != null)
            {
                ZatrudnienieStanowiskaObowiazkiRow wiersz = new ZatrudnienieStanowiskaObowiazkiRow();
                wiersz = Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"] as ZatrudnienieStanowiskaObowiazkiRow;

                this.ViewState["ID_OBOWIAZKU"] = wiersz.ID_OBOWIAZKU;
                this.ViewState["ID_WNIOSKU"] = wiersz.ID_WNIOSKU;

                tbNazwa.Text = wiersz.NAZWA;
                tbTresc.Text = wiersz.TRESC;
            }
        }

        /// <summary>
        /// The session row is changed in place, so Zapisz, reading the same session entry, sees the
        /// current text box values and IDs.
        /// </summary>
        private void ZapiszDoSesji()
        {
            //tworze sesyjny rekord
            ZatrudnienieStanowiskaObowiazkiRow wiersz = new ZatrudnienieStanowiskaObowiazkiRow();
            if (Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"] != null)
            {
                wiersz = (ZatrudnienieStanowiskaObowiazkiRow)Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"];
            }

            wiersz.NAZWA = tbNazwa.Text;
            wiersz.TRESC = tbTresc.Text;
            wiersz.ID_OBOWIAZKU = new Guid(this.ViewState["ID_OBOWIAZKU"].ToString());
            wiersz.ID_WNIOSKU = new Guid(this.ViewState["ID_WNIOSKU"].ToString());
        }

        /// <summary>
        /// Maps the stored action to the procedure's operation: DODAJ to INSERT, EDYTUJ to UPDATE,
        /// USUN to DELETE.
        /// </summary>
        private bool Zapisz()
        {
            if (Session["ZATR_STANOWISKA_OBOWIAZKI_AKCJA"] != null && Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"] != null)
            {
                ZatrudnienieStanowiskaObowiazkiRow wiersz = (ZatrudnienieStanowiskaObowiazkiRow)Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"];

                if (Session["ZATR_STANOWISKA_OBOWIAZKI_AKCJA"].ToString() == "DODAJ")
                {
                    cmdAKStanowiskaObowiazkiBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
                }
                else if (Session["ZATR_STANOWISKA_OBOWIAZKI_AKCJA"].ToString() == "EDYTUJ")
                {
                    cmdAKStanowiskaObowiazkiBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
                }
                else if (Session["ZATR_STANOWISKA_OBOWIAZKI_AKCJA"].ToString() == "USUN")
                {
                    cmdAKStanowiskaObowiazkiBatch.Parameters["@P_OPERACJA"].Value = "DELETE";
                }
                // A failure while filling parameters is shown in lblError and returns false before
                // the command runs.
                try
                {
                    cmdAKStanowiskaObowiazkiBatch.Parameters["@P_ID_WNIOSKU"].Value = wiersz.ID_WNIOSKU;
                    cmdAKStanowiskaObowiazkiBatch.Parameters["@P_ID_OBOWIAZKU"].Value = wiersz.ID_OBOWIAZKU;
                    cmdAKStanowiskaObowiazkiBatch.Parameters["@P_NAZWA"].Value = wiersz.NAZWA;
                    cmdAKStanowiskaObowiazkiBatch.Parameters["@P_TRESC"].Value = wiersz.TRESC;
                    // The firm ID comes from session, not from the duty row.
                    cmdAKStanowiskaObowiazkiBatch.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas przypisywania parametrów: " + ex.Message);
                    return false;
                }

                string strError = "";
                // On failure WykonajCommand fills strError, which is shown while the page stays
                // open so the user can try again.
                if (!Data.WykonajCommand(cmdAKStanowiskaObowiazkiBatch, ref strError))
                {
                    lblError.Text = Wspolne.FormatError(strError);
                    return false;
                }
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatError("Brak parametru AKCJA ");
                return false;
            }
        }

        private bool PoprawneDane()
        {
            return true;
        }

        /// <summary>
        /// Save is enabled only when a stored action exists and is not PRZEGLADAJ; with no action
        /// in session it stays disabled.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnZapisz.Enabled = false;
            if (Session["ZATR_STANOWISKA_OBOWIAZKI_AKCJA"] != null)
            {
                if (Session["ZATR_STANOWISKA_OBOWIAZKI_AKCJA"].ToString() != "PRZEGLADAJ")
                {
                    btnZapisz.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Convert.ToString turns a missing action into an empty string, so no exception occurs.
        /// Only USUN and DODAJ clear the session row before returning to the list; other actions
        /// leave it in place.
        /// </summary>
        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            if (Convert.ToString(Session["ZATR_STANOWISKA_OBOWIAZKI_AKCJA"]) == "USUN" || Convert.ToString(Session["ZATR_STANOWISKA_OBOWIAZKI_AKCJA"]) == "DODAJ")
            {
                Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"] = null;
            }

            Response.Redirect("AdmStanowiskaObowiazkiLista.aspx");
        }
        /// <summary>
        /// ZapiszDoSesji must run first so Zapisz sends the current text box values. The redirect
        /// happens only on success; otherwise the page stays with the error shown.
        /// </summary>
        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            ZapiszDoSesji();

            if (PoprawneDane())
            {
                if (Zapisz())
                {
                    // The action is non-null here because Zapisz returns true only when it is set
                    // in session.
                    if (Session["ZATR_STANOWISKA_OBOWIAZKI_AKCJA"].ToString() == "USUN" || Session["ZATR_STANOWISKA_OBOWIAZKI_AKCJA"].ToString() == "DODAJ")
                    {
                        Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"] = null;
                    }
                    Response.Redirect("AdmStanowiskaObowiazkiLista.aspx");
                }
            }
        }

        /// <summary>
        /// InitializeComponent runs before base.OnInit so the connection and command exist before
        /// Page_Load uses them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Builds the connection and the stored-procedure command on every request. The declared
        /// sizes are 50 characters for NAZWA, 4000 for TRESC and 6 for OPERACJA, which fits INSERT,
        /// UPDATE and DELETE. The return value parameter is not read in this page.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new SqlConnection();
            this.cmdAKStanowiskaObowiazkiBatch = new SqlCommand();

            this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=\"app.user\";data source=\"203.0.113.10\";persist security info=True;initial catalog=kolkap_test;password=";

            this.cmdAKStanowiskaObowiazkiBatch.CommandText = "dbo.[AK_STANOWISKA_OBOWIAZKI_BATCH]";
            this.cmdAKStanowiskaObowiazkiBatch.CommandType = CommandType.StoredProcedure;
            this.cmdAKStanowiskaObowiazkiBatch.Connection = this.conn;

            SqlParameterCollection parametry = this.cmdAKStanowiskaObowiazkiBatch.Parameters;
            parametry.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            parametry.Add(new SqlParameter("@P_ID_OBOWIAZKU", SqlDbType.UniqueIdentifier, 16));
            parametry.Add(new SqlParameter("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier, 16));
            parametry.Add(new SqlParameter("@P_NAZWA", SqlDbType.VarChar, 50));
            parametry.Add(new SqlParameter("@P_TRESC", SqlDbType.VarChar, 4000));
            parametry.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            parametry.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 6));
        }
    }
}
