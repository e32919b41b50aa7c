/*
 * Shows one structure-change request kept in session and moves it through the approval workflow:
 * first opinion, PZ opinion, then the board's final decision. Page_Load takes the connection
 * string from session, rejects a page whose request differs from the one now in session, copies
 * the request onto the form on the first EDYTUJ load, and lets UstawPrzyciski show only the
 * buttons for the request's current stage. Each click handler calls a private method that
 * validates input, fills the shared batch command with an operation code and runs it through
 * Data.WykonajCommand. On success the handler clears the session request and redirects to the
 * list. Recipient lists are filled from AK_FUNKCJE_MAIL_LIST for codes PZ and ZA.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using static GardaRia.KOLKaP.Class.ZmianaStruktury;

namespace GardaRia.KOLKaP
{
    public partial class AdmZmianaStrukturySzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Created in InitializeComponent with a design-time string; Page_Load replaces that string
        /// with the session one before any command runs.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdAkZmianaStrukturyBatch;

        //------------------------------------------------
            protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected System.Web.UI.WebControls.Button btnAkceptuj;
        protected System.Web.UI.WebControls.Button btnOdrzucOpiniujacy;
        protected System.Web.UI.WebControls.Button btnAkceptujOstatecznie;
        protected System.Web.UI.WebControls.Button btnOdrzucAkcOst;
        protected System.Web.UI.WebControls.Button btnAkceptujPZ;
        protected System.Web.UI.WebControls.Button btnOdrzucPZ;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.Label lblOpiniaO;
        protected System.Web.UI.WebControls.TextBox tbOpiniaOpiniujacego;
        protected System.Web.UI.WebControls.Label lblOpiniaPZ;
        protected System.Web.UI.WebControls.TextBox tbOpiniaPZ;
        protected System.Web.UI.WebControls.TextBox tbWysylajacy;
        protected System.Web.UI.WebControls.TextBox tbImie;
        protected System.Web.UI.WebControls.TextBox tbNazwisko;
        protected System.Web.UI.WebControls.TextBox tbStanowisko;
        protected System.Web.UI.WebControls.TextBox tbUmowa;
        protected System.Web.UI.WebControls.TextBox tbWynagrodzenie;
        protected System.Web.UI.WebControls.Label lblAdresaciZA;
        protected System.Web.UI.WebControls.Label lblAdresaciPZ;
        /// <summary>
        /// Each item's Value holds a user's ID_UZYTKOWNIKA as a GUID string, and its Text holds
        /// that user's email wrapped in &lt;small&gt; tags for display.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBoxList cblZarz;
        /// <summary>
        /// Filled the same way as cblZarz, but with users whose function code is PZ.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBoxList cblPZ;
        //------------------------------------------------

        protected void Page_Load(object sender, EventArgs e)
        {
            // With no connection string in session, the page writes the no-session message and
            // leaves Page_Load, so no guard, form filling or button setup runs.
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // ViewState remembers which request this page was rendered for. If another tab has
            // since put a different request into session, the IDs differ (compared as upper-cased
            // strings) and the user is redirected, so an action here never applies to a request
            // other than the one on screen.
            if (ViewState["ID_WNIOSKU"] != null && Session["ZM_STRUK_ROW"] != null &&
                ViewState["ID_WNIOSKU"].ToString().ToUpper() != ((ZmianaStrukturyRow)Session["ZM_STRUK_ROW"]).ID_WNIOSKU.ToString().ToUpper())
            {
                Response.Redirect("../AccessDenied.aspx?BLAD='W aplikacji można pracować tylko w 1 okienku(zakładce)!</br>Wyloguj się i zaloguj ponownie.'");
                return;
            }

            // Recorded only on the first render, so on postbacks the stored ID stays the one the
            // page was opened with.
            if (!IsPostBack && Session["ZM_STRUK_ROW"] != null)
            {
                ViewState["ID_WNIOSKU"] = ((ZmianaStrukturyRow)Session["ZM_STRUK_ROW"]).ID_WNIOSKU;
            }

            // Only the exact value EDYTUJ copies the request onto the form; a missing AKCJA gives
            // null and fails the comparison.
            string akcja = Request["AKCJA"];
            if (!IsPostBack && akcja != "" && akcja == "EDYTUJ" )
            {
                //przepisuję wniosek z sesji na formularz
                PrzepiszZSesji();
                // Akceptuj, AkceptujPZ and OdrzuceniePZ check for this value and fail with "Brak
                // akcji" when it is absent, so opening the page with AKCJA=EDYTUJ is what allows
                // those actions.
                Session["ZM_STRUK_AKCJA"] = akcja;
            }

            if (!IsPostBack)
            {
                // A confirm that returns false cancels the submit in the browser, so the server
                // click handler does not run.
                btnAkceptuj.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do PZ/ZA?');");
                btnAkceptujPZ.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji zarządu?');");
                btnAkceptujOstatecznie.Attributes.Add("OnClick", "javascript: return confirm('Zaakceptować wniosek?');");
                btnOdrzucOpiniujacy.Attributes.Add("OnClick", "javascript: return confirm('Odrzucić wniosek?');");
                btnOdrzucPZ.Attributes.Add("OnClick", "javascript: return confirm('Odrzucić wniosek?');");
                btnOdrzucAkcOst.Attributes.Add("OnClick", "javascript: return confirm('Odrzucić wniosek?');");

                // Set on the first render only; on postbacks the buttons' Enabled and Visible
                // values come back from view state.
                UstawPrzyciski();
            }

        }

        #region procedury
        /// <summary>
        /// Fills cblPZ with users holding function code PZ for the session company, narrowed by the
        /// request's MPZ when the request has one.
        /// </summary>
        private void OdswiezMailePZ()
        {
            string blad = "";

            //-------------------------------------------------
            SqlCommand cmdAkFunkcjeMail = new SqlCommand();
            cmdAkFunkcjeMail.CommandText = "dbo.[AK_FUNKCJE_MAIL_LIST]";
            cmdAkFunkcjeMail.CommandType = CommandType.StoredProcedure;
            cmdAkFunkcjeMail.Connection = conn;
            // The return-value parameter is declared but never read here.
            cmdAkFunkcjeMail.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            cmdAkFunkcjeMail.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            cmdAkFunkcjeMail.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", SqlDbType.VarChar, 3));
            cmdAkFunkcjeMail.Parameters.Add(new SqlParameter("@P_ID_MPZ", SqlDbType.UniqueIdentifier, 16));

            cmdAkFunkcjeMail.Parameters["@P_KOD_FUNKCJI"].Value = "PZ";  //Prezes
            cmdAkFunkcjeMail.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            if (Session["ZM_STRUK_ROW"] != null)
            {
                ZmianaStrukturyRow tmp = (ZmianaStrukturyRow)Session["ZM_STRUK_ROW"];
                // Guid.Empty marks a request with no MPZ, so DBNull is sent instead. With no
                // request in session, @P_ID_MPZ is not assigned at all.
                if (tmp.ID_MPZ == Guid.Empty)
                {
                    cmdAkFunkcjeMail.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                }
                else
                {
                    cmdAkFunkcjeMail.Parameters["@P_ID_MPZ"].Value = tmp.ID_MPZ;
                }
            }
            

            DataTable dtTmp = new DataTable();
            // On failure blad holds the message shown in lblError, and the method returns before
            // the list is cleared, so the old items stay.
            if (!Data.GetTable(cmdAkFunkcjeMail, dtTmp, ref blad))
            {
                lblError.Text = Wspolne.FormatError(blad);
                return;
            }

            // Cleared before filling so that repeated calls do not add the same users twice.
            this.cblPZ.Items.Clear();
            if (dtTmp.Rows.Count > 0)
            {
                for (int i = 0; i < dtTmp.Rows.Count; i++)
                {
                    // Akceptuj later strips the <small> tags again to get the bare address, and
                    // parses Value back into a Guid.
                    ListItem rekord = new ListItem("<small>" + dtTmp.Rows[i]["EMAIL"].ToString() + "</small>",
                                                        dtTmp.Rows[i]["ID_UZYTKOWNIKA"].ToString());
                    cblPZ.Items.Add(rekord);
                }
            }
            //-------------------------------------------------
        }

        /// <summary>
        /// Same as OdswiezMailePZ, but uses function code ZA and fills cblZarz.
        /// </summary>
        private void OdswiezMaileZarz()
        {
            string blad = "";

            //-------------------------------------------------
            SqlCommand cmdAkFunkcjeMail = new SqlCommand();
            cmdAkFunkcjeMail.CommandText = "dbo.[AK_FUNKCJE_MAIL_LIST]";
            cmdAkFunkcjeMail.CommandType = CommandType.StoredProcedure;
            cmdAkFunkcjeMail.Connection = conn;
            cmdAkFunkcjeMail.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            cmdAkFunkcjeMail.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            cmdAkFunkcjeMail.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", SqlDbType.VarChar, 3));
            cmdAkFunkcjeMail.Parameters.Add(new SqlParameter("@P_ID_MPZ", SqlDbType.UniqueIdentifier, 16));

            cmdAkFunkcjeMail.Parameters["@P_KOD_FUNKCJI"].Value = "ZA";  //Zarząd
            cmdAkFunkcjeMail.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            if (Session["ZM_STRUK_ROW"] != null)
            {
                ZmianaStrukturyRow tmp = (ZmianaStrukturyRow)Session["ZM_STRUK_ROW"];
                if (tmp.ID_MPZ == Guid.Empty)
                {
                    cmdAkFunkcjeMail.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                }
                else
                {
                    cmdAkFunkcjeMail.Parameters["@P_ID_MPZ"].Value = tmp.ID_MPZ;
                }
            }

            DataTable dtTmp = new DataTable();
            if (!Data.GetTable(cmdAkFunkcjeMail, dtTmp, ref blad))
            {
                lblError.Text = Wspolne.FormatError(blad);
                return;
            }

            this.cblZarz.Items.Clear();
            if (dtTmp.Rows.Count > 0)
            {
                for (int i = 0; i < dtTmp.Rows.Count; i++)
                {
                    ListItem rekord = new ListItem("<small>" + dtTmp.Rows[i]["EMAIL"].ToString() + "</small>",
                                                        dtTmp.Rows[i]["ID_UZYTKOWNIKA"].ToString());
                    cblZarz.Items.Add(rekord);
                }
            }
            //-------------------------------------------------
        }

        /// <summary>
        /// Copies the session request into the text boxes. With no request in session, the boxes
        /// keep their markup values.
        /// </summary>
        private void PrzepiszZSesji()
        {
            if (Session["ZM_STRUK_ROW"] != null)
            {
                ZmianaStrukturyRow rekord = new ZmianaStrukturyRow();
                rekord = (ZmianaStrukturyRow)Session["ZM_STRUK_ROW"];

                tbImie.Text = rekord.IMIE;
                tbNazwisko.Text = rekord.NAZWISKO;
                tbStanowisko.Text = rekord.STANOWISKO;
                tbOpiniaPZ.Text = rekord.OPINIA_PZ;
                tbOpiniaOpiniujacego.Text = rekord.OPINIA;
                tbUmowa.Text = rekord.UMOWA;
                // Formatted with the current thread culture.
                tbWynagrodzenie.Text = rekord.WYNAGRODZENIE.ToString();
                tbWysylajacy.Text = rekord.WYSYLAJACY;
            }
        }

        /// <summary>
        /// Sends the first opinion and forwards the request to either PZ or ZA recipients. Returns
        /// false, with lblError set, on the first failed check or a database error.
        /// </summary>
        private bool Akceptuj()
        {
            if (Session["ZM_STRUK_AKCJA"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak akcji");
                return false;
            }
            if (Session["ZM_STRUK_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak wniosku");
                return false;
            }
            if (tbOpiniaOpiniujacego.Text.Trim() == "")
            {
                lblError.Text = Wspolne.FormatError("Brak opinii");
                return false;
            }
            // SelectedItem is null when no box in the list is checked. Together with the next
            // check, this means exactly one of the two lists must have selections.
            if (cblPZ.SelectedItem == null && cblZarz.SelectedItem == null)
            {
                lblError.Text = Wspolne.FormatError("Nie wybrano adresata wiadomości");
                return false;
            }
            if (cblPZ.SelectedItem != null && cblZarz.SelectedItem != null)
            {
                lblError.Text = Wspolne.FormatError("Można wybrać tylko adresatów PZ lub tylko ZA");
                return false;
            }

            // emaile collects each address followed by a semicolon, for example "a@x;b@y;". The
            // ADRESACI table inside dataset DS carries the same recipients as user ID and email
            // pairs, which GetXml turns into XML.
            string emaile = "";
            string AP_do = "";
            string adresaci = "";
            DataTable ADRESACI_tabela = new DataTable("ADRESACI");
            DataSet ADRESACI_dataset = new DataSet("DS");
            DataColumn ADRESACI_kol1 = new DataColumn("ID_UZYTKOWNIKA", typeof(System.Guid));
            DataColumn ADRESACI_kol2 = new DataColumn("EMAIL", typeof(string));
            ADRESACI_tabela.Columns.AddRange(new DataColumn[] { ADRESACI_kol1, ADRESACI_kol2 });
            ADRESACI_dataset.Tables.Add(ADRESACI_tabela);
            
            // Only the list that has selections is read, and AP_do records which group that was.
            if (cblPZ.SelectedItem != null)
            {
                AP_do = "PZ";
                for (int i = 0; i < cblPZ.Items.Count; i++)
                {
                    // Items with an empty Value are skipped, so they reach neither the email
                    // string nor the XML.
                    if (cblPZ.Items[i].Selected && cblPZ.Items[i].Value != null && cblPZ.Items[i].Value != "")
                    {
                        emaile += cblPZ.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";

                        DataRow dr = ADRESACI_tabela.NewRow();
                        // new Guid throws FormatException if Value is not a GUID string. The
                        // values come from ID_UZYTKOWNIKA.ToString() in OdswiezMailePZ, so they
                        // normally parse back.
                        dr["ID_UZYTKOWNIKA"] = new Guid(cblPZ.Items[i].Value);
                        dr["EMAIL"] = cblPZ.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                        ADRESACI_tabela.Rows.Add(dr);
                    }
                }
            }
            else if (cblZarz.SelectedItem != null)
            {
                AP_do = "ZA";
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    if (cblZarz.Items[i].Selected && cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "")
                    {
                        emaile += cblZarz.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";

                        DataRow dr = ADRESACI_tabela.NewRow();
                        dr["ID_UZYTKOWNIKA"] = new Guid(cblZarz.Items[i].Value);
                        dr["EMAIL"] = cblZarz.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                        ADRESACI_tabela.Rows.Add(dr);
                    }
                }
            }


            // Cannot be null here, because the check above already returned when the session had
            // no request.
            ZmianaStrukturyRow rekord = (ZmianaStrukturyRow)Session["ZM_STRUK_ROW"];

            cmdAkZmianaStrukturyBatch.Parameters["@P_ID_WNIOSKU"].Value = rekord.ID_WNIOSKU;
            // The cast throws if ID_FIRMY is missing from session or is not a Guid.
            cmdAkZmianaStrukturyBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)(Session["ID_FIRMY"]);
            cmdAkZmianaStrukturyBatch.Parameters["@P_OPINIA"].Value = tbOpiniaOpiniujacego.Text;
            cmdAkZmianaStrukturyBatch.Parameters["@P_OPERACJA"].Value = "AKCEPTUJ";
            cmdAkZmianaStrukturyBatch.Parameters["@P_EMAIL"].Value = emaile;
            cmdAkZmianaStrukturyBatch.Parameters["@P_AP_DO"].Value = AP_do;
            // With no rows in the table, GetXml returns only the empty dataset element "<DS />",
            // which the next check treats as having no recipients.
            adresaci = ADRESACI_dataset.GetXml();

            if (adresaci != "" && adresaci != "<DS />")
            {
                cmdAkZmianaStrukturyBatch.Parameters["@P_ADRESACI_XML"].Value = adresaci;
            }
            else
            {
                lblError.Text = Wspolne.FormatError("Brak adresów email(XML).");
                return false;
            }

            String blad = "";
            // WykonajCommand runs the procedure, and on failure blad carries the message shown to
            // the user.
            if (!Data.WykonajCommand(cmdAkZmianaStrukturyBatch, ref blad))
            {
                lblError.Text = Wspolne.FormatError(blad);
                return false;
            }
            else
            {
                return true;
            }
        }

        private bool AkceptujPZ()
        {
            if (Session["ZM_STRUK_AKCJA"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak akcji");
                return false;
            }
            if (Session["ZM_STRUK_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak wniosku");
                return false;
            }
            if (tbOpiniaPZ.Text.Trim() == "")
            {
                lblError.Text = Wspolne.FormatError("Brak opinii");
                return false;
            }
            // Only the board list is shown in the PZ stage, so it is the only list required here.
            if (cblZarz.SelectedItem == null)
            {
                lblError.Text = Wspolne.FormatError("Nie wybrano adresata wiadomości");
                return false;
            }

            string emaile = "";
            string adresaci = "";
            DataTable ADRESACI_tabela = new DataTable("ADRESACI");
            DataSet ADRESACI_dataset = new DataSet("DS");
            DataColumn ADRESACI_kol1 = new DataColumn("ID_UZYTKOWNIKA", typeof(System.Guid));
            DataColumn ADRESACI_kol2 = new DataColumn("EMAIL", typeof(string));
            ADRESACI_tabela.Columns.AddRange(new DataColumn[] { ADRESACI_kol1, ADRESACI_kol2 });
            ADRESACI_dataset.Tables.Add(ADRESACI_tabela);

            // This is always true by now, because the check above returned when nothing was
            // selected.
            if (cblZarz.SelectedItem != null)
            {
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    if (cblZarz.Items[i].Selected && cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "")
                    {
                        emaile += cblZarz.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";

                        DataRow dr = ADRESACI_tabela.NewRow();
                        dr["ID_UZYTKOWNIKA"] = new Guid(cblZarz.Items[i].Value);
                        dr["EMAIL"] = cblZarz.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                        ADRESACI_tabela.Rows.Add(dr);
                    }
                }
            }


            ZmianaStrukturyRow rekord = (ZmianaStrukturyRow)Session["ZM_STRUK_ROW"];

            cmdAkZmianaStrukturyBatch.Parameters["@P_ID_WNIOSKU"].Value = rekord.ID_WNIOSKU;
            cmdAkZmianaStrukturyBatch.Parameters["@P_ID_FIRMY"].Value = ((Guid)Session["ID_FIRMY"]);
            // The PZ opinion travels in its own parameter, so @P_OPINIA is not assigned by this
            // method.
            cmdAkZmianaStrukturyBatch.Parameters["@P_OPINIA_PZ"].Value = tbOpiniaPZ.Text;
            cmdAkZmianaStrukturyBatch.Parameters["@P_OPERACJA"].Value = "AKCEPTUJ_PZ";
            cmdAkZmianaStrukturyBatch.Parameters["@P_EMAIL"].Value = emaile;
            adresaci = ADRESACI_dataset.GetXml();

            if (adresaci != "" && adresaci != "<DS />")
            {
                cmdAkZmianaStrukturyBatch.Parameters["@P_ADRESACI_XML"].Value = adresaci;
            }
            else
            {
                lblError.Text = Wspolne.FormatError("Brak adresów email(XML).");
                return false;
            }

            String blad = "";
            if (!Data.WykonajCommand(cmdAkZmianaStrukturyBatch, ref blad))
            {
                // The database message is prefixed with a description of the step that failed.
                lblError.Text = Wspolne.FormatError("Błąd podczas opiniowania: " + blad);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The board's final acceptance. It needs only the request ID, the company and the
        /// operation code, because no opinion or recipients are sent.
        /// </summary>
        private bool AkceptujOstatecznie()
        {
            if (Session["ZM_STRUK_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak wniosku");
                return false;
            }

            ZmianaStrukturyRow rekord = (ZmianaStrukturyRow)Session["ZM_STRUK_ROW"];

            cmdAkZmianaStrukturyBatch.Parameters["@P_ID_WNIOSKU"].Value = rekord.ID_WNIOSKU;
            cmdAkZmianaStrukturyBatch.Parameters["@P_OPERACJA"].Value = "AKCEPTUJ_OST";
            cmdAkZmianaStrukturyBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];

            String blad = "";
            if (!Data.WykonajCommand(cmdAkZmianaStrukturyBatch, ref blad))
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas akceptacji: " + blad);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Rejection at the opinion stage. It applies the same one-list rule as Akceptuj, but does
        /// not check the session action value.
        /// </summary>
        private bool OdrzucenieOpn()
        {
            string wynik = "";

            if (cblPZ.SelectedItem == null && cblZarz.SelectedItem == null)
            {
                lblError.Text = Wspolne.FormatError("Nie wybrano adresata wiadomości");
                return false;
            }
            if (cblPZ.SelectedItem != null && cblZarz.SelectedItem != null)
            {
                lblError.Text = Wspolne.FormatError("Można wybrać tylko adresatów PZ lub tylko ZA");
                return false;
            }

            string emaile = "";
            string AP_do = "";

            if (cblPZ.SelectedItem != null)
            {
                AP_do = "PZ";
                for (int i = 0; i < cblPZ.Items.Count; i++)
                {
                    if (cblPZ.Items[i].Selected && cblPZ.Items[i].Value != null && cblPZ.Items[i].Value != "")
                    {
                        // Here the semicolon list is built from item Values, which are user IDs,
                        // not from the email text; no recipient XML is sent.
                        emaile += cblPZ.Items[i].Value.Trim() + ";";
                    }
                }
            }
            else if(cblZarz.SelectedItem != null)
            {
                AP_do = "ZA";
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    if (cblZarz.Items[i].Selected && cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "")
                    {
                        emaile += cblZarz.Items[i].Value.Trim() + ";";
                    }
                }
            }


            // Read from session without the "Brak wniosku" check that the other methods make
            // first.
            ZmianaStrukturyRow rekord = (ZmianaStrukturyRow)Session["ZM_STRUK_ROW"];

            cmdAkZmianaStrukturyBatch.Parameters["@P_ID_WNIOSKU"].Value = rekord.ID_WNIOSKU;
            cmdAkZmianaStrukturyBatch.Parameters["@P_OPINIA"].Value = tbOpiniaOpiniujacego.Text;
            cmdAkZmianaStrukturyBatch.Parameters["@P_OPERACJA"].Value = "ODRZ_OPN";
            cmdAkZmianaStrukturyBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            
            cmdAkZmianaStrukturyBatch.Parameters["@P_EMAIL"].Value = emaile;
            cmdAkZmianaStrukturyBatch.Parameters["@P_AP_DO"].Value = AP_do;

            if (!Data.WykonajCommand(cmdAkZmianaStrukturyBatch, ref wynik))
            {
                lblError.Text = Wspolne.FormatError(wynik);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Rejection by PZ. The board recipients are collected as user IDs, and no opinion text is
        /// sent.
        /// </summary>
        private bool OdrzuceniePZ()
        {
            string wynik = "";

            if (Session["ZM_STRUK_AKCJA"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak akcji");
                return false;
            }
            if (Session["ZM_STRUK_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak wniosku");
                return false;
            }
            if (cblZarz.SelectedItem == null)
            {
                lblError.Text = Wspolne.FormatError("Nie wybrano adresata wiadomości");
                return false;
            }

            string emaile = "";

            if (cblZarz.SelectedItem != null)
            {
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    if (cblZarz.Items[i].Selected && cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "")
                    {
                        // Example: two checked board members give "id1;id2;" in @P_EMAIL.
                        emaile += cblZarz.Items[i].Value.Trim() + ";";
                    }
                }
            }

            ZmianaStrukturyRow rekord = (ZmianaStrukturyRow)Session["ZM_STRUK_ROW"];

            cmdAkZmianaStrukturyBatch.Parameters["@P_ID_WNIOSKU"].Value = rekord.ID_WNIOSKU;
            cmdAkZmianaStrukturyBatch.Parameters["@P_OPERACJA"].Value = "ODRZ_PZ";
            cmdAkZmianaStrukturyBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            cmdAkZmianaStrukturyBatch.Parameters["@P_EMAIL"].Value = emaile;

            if (!Data.WykonajCommand(cmdAkZmianaStrukturyBatch, ref wynik))
            {
                lblError.Text = Wspolne.FormatError(wynik);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The board's final rejection. Like AkceptujOstatecznie, it sends only the request ID, the
        /// company and the operation code.
        /// </summary>
        private bool OdrzucenieAkOst()
        {
            string wynik = "";

            ZmianaStrukturyRow rekord = (ZmianaStrukturyRow)Session["ZM_STRUK_ROW"];

            cmdAkZmianaStrukturyBatch.Parameters["@P_ID_WNIOSKU"].Value = rekord.ID_WNIOSKU;
            cmdAkZmianaStrukturyBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            cmdAkZmianaStrukturyBatch.Parameters["@P_OPERACJA"].Value = "ODRZ_AK_OST";

            if (!Data.WykonajCommand(cmdAkZmianaStrukturyBatch, ref wynik))
            {
                lblError.Text = Wspolne.FormatError(wynik);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Hides and disables every action button and recipient label, then enables the controls
        /// for the first stage that matches the request. A DateTime.MinValue date means that step
        /// has not happened yet. Example: DATA_OPINII set, both PZ dates at MinValue and PZ equal
        /// to "T" matches the second stage. With PZ equal to "N", that row matches neither the
        /// second nor the third stage and falls through to the read-only view.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnAkceptuj.Enabled = false;
            btnAkceptujOstatecznie.Enabled = false;
            btnOdrzucAkcOst.Enabled = false;
            btnOdrzucOpiniujacy.Enabled = false;
            btnAkceptujPZ.Enabled = false;
            btnOdrzucPZ.Enabled = false;

            btnAkceptuj.Visible = false;
            btnAkceptujOstatecznie.Visible = false;
            btnOdrzucAkcOst.Visible = false;
            btnOdrzucOpiniujacy.Visible = false;
            btnAkceptujPZ.Visible = false;
            btnOdrzucPZ.Visible = false;

            lblAdresaciPZ.Visible = false;
            lblAdresaciZA.Visible = false;

            if (Session["ZM_STRUK_ROW"] != null)
            {
                ZmianaStrukturyRow rekord = (ZmianaStrukturyRow)Session["ZM_STRUK_ROW"];

                //--jeżeli nikt wniosku nie widział
                if (rekord.DATA_OPINII == DateTime.MinValue && rekord.DATA_ODRZUCENIA_AKC == DateTime.MinValue &&
                    rekord.DATA_ODRZUCENIA_OPN == DateTime.MinValue && rekord.KZP == "T")
                {
                    // First stage: nobody has given an opinion or rejected the request, and the
                    // user has the KZP flag "T". Both recipient lists are loaded, because this
                    // stage may forward to PZ or to ZA.
                    btnAkceptuj.Enabled = true;
                    btnAkceptuj.Visible = true;

                    lblOpiniaO.Visible = true;
                    this.tbOpiniaOpiniujacego.Visible = true;
                    this.tbOpiniaOpiniujacego.Enabled = true;

                    lblAdresaciPZ.Visible = true;
                    lblAdresaciZA.Visible = true;

                    OdswiezMailePZ();
                    OdswiezMaileZarz();
                    return;
                }
                //--jeżeli było opiniowane ale jeszcze nie akceptowane
                if (rekord.DATA_AKCEPTACJI == DateTime.MinValue && rekord.DATA_ODRZUCENIA_AKC == DateTime.MinValue &&
                         (rekord.DATA_OPINII != DateTime.MinValue || rekord.DATA_ODRZUCENIA_OPN != DateTime.MinValue))
                {
                    //--prezes może akceptować opinie ale nie akceptowane/odrzucone
                    if (rekord.DATA_OPINII_PZ == DateTime.MinValue && rekord.DATA_ODRZUCENIA_PZ == DateTime.MinValue && rekord.PZ == "T")
                    {
                        // Second stage: there is an opinion or an opinion-stage rejection, no
                        // final decision yet, and PZ has not acted. The first opinion is shown
                        // read-only and the PZ opinion box is editable.
                        btnAkceptujPZ.Enabled = true;
                        btnAkceptujPZ.Visible = true;

                        lblOpiniaO.Visible = true;
                        this.tbOpiniaOpiniujacego.Visible = true;
                        this.tbOpiniaOpiniujacego.Enabled = false;
                        lblOpiniaPZ.Visible = true;
                        this.tbOpiniaPZ.Visible = true;
                        this.tbOpiniaPZ.Enabled = true;

                        lblAdresaciZA.Visible = true;

                        OdswiezMaileZarz();
                        // Only the board list is visible here, so selecting in it does not need to
                        // post back to clear the PZ list.
                        cblZarz.AutoPostBack = false;
                        return;
                    }
                }
                //--jeżeli wniosek był akcetowany i odrzucony lub tylko odrzucony        
                if (rekord.DATA_AKCEPTACJI == DateTime.MinValue && rekord.DATA_ODRZUCENIA_AKC == DateTime.MinValue &&
                         (rekord.DATA_OPINII_PZ != DateTime.MinValue || rekord.DATA_ODRZUCENIA_PZ != DateTime.MinValue))
                {
                    //--zarząd może decydować ostatecznie
                    if (rekord.ZARZAD == "T")
                    {
                        // Third stage: PZ has given an opinion or rejected, and there is no final
                        // decision. Board members (ZARZAD "T") get the final accept and reject
                        // buttons, and both opinions are read-only.
                        btnOdrzucAkcOst.Enabled = true;
                        btnOdrzucAkcOst.Visible = true;
                        btnAkceptujOstatecznie.Enabled = true;
                        btnAkceptujOstatecznie.Visible = true;

                        lblOpiniaO.Visible = true;
                        this.tbOpiniaOpiniujacego.Enabled = false;
                        this.tbOpiniaOpiniujacego.Visible = true;
                        lblOpiniaPZ.Visible = true;
                        this.tbOpiniaPZ.Visible = true;
                        this.tbOpiniaPZ.Enabled = false;
                        return;
                    }
                    
                }

                // No stage matched: both opinions are shown, and every action button stays hidden
                // from the reset above.
                lblOpiniaPZ.Visible = true;
                lblOpiniaO.Visible = true;
                this.tbOpiniaPZ.Visible = true;
                this.tbOpiniaOpiniujacego.Visible = true;

            }
        }

        #endregion

        #region events

        /// <summary>
        /// On success the session request is cleared and the redirect ends the request; on failure
        /// the page stays, with lblError explaining why.
        /// </summary>
        protected void btnAkceptuj_Click(object sender, EventArgs e)
        {
            if (Akceptuj())
            {
                Session["ZM_STRUK_ROW"] = null;
                Response.Redirect("AdmZmianaStrukturyLista.aspx", true);
            }
        }
        
        /// <summary>
        /// Follows the same success pattern as btnAkceptuj_Click, using the opinion-stage
        /// rejection.
        /// </summary>
        protected void btnOdrzucOpiniujacy_Click(object sender, EventArgs e)
        {
            if (OdrzucenieOpn())
            {
                Session["ZM_STRUK_ROW"] = null;
                Response.Redirect("AdmZmianaStrukturyLista.aspx", true);
            }
        }

        /// <summary>
        /// Follows the same success pattern, for the board's final acceptance.
        /// </summary>
        protected void btnAkceptujOstatecznie_Click(object sender, EventArgs e)
        {
            if (AkceptujOstatecznie())
            {
                Session["ZM_STRUK_ROW"] = null;
                Response.Redirect("AdmZmianaStrukturyLista.aspx", true);
            }
        }

        /// <summary>
        /// Follows the same success pattern, for the board's final rejection.
        /// </summary>
        protected void btnOdrzucAkcOst_Click(object sender, EventArgs e)
        {
            if (OdrzucenieAkOst())
            {
                Session["ZM_STRUK_ROW"] = null;
                Response.Redirect("AdmZmianaStrukturyLista.aspx", true);
            }
        }

        /// <summary>
        /// Returns to the list without clearing the session request, unlike the action handlers.
        /// </summary>
        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            Response.Redirect("AdmZmianaStrukturyLista.aspx", true);
        }

        /// <summary>
        /// Follows the same success pattern, for PZ acceptance.
        /// </summary>
        protected void btnAkceptujPZ_Click(object sender, EventArgs e)
        {
            if (AkceptujPZ())
            {
                Session["ZM_STRUK_ROW"] = null;
                Response.Redirect("AdmZmianaStrukturyLista.aspx", true);
            }
        }

        /// <summary>
        /// Follows the same success pattern, for PZ rejection.
        /// </summary>
        protected void btnOdrzucPZ_Click(object sender, EventArgs e)
        {
            if (OdrzuceniePZ())
            {
                Session["ZM_STRUK_ROW"] = null;
                Response.Redirect("AdmZmianaStrukturyLista.aspx", true);
            }
        }

        /// <summary>
        /// If any board member is checked, every PZ box is cleared, so only one group stays
        /// selected. This matches the one-list rule in Akceptuj and OdrzucenieOpn.
        /// </summary>
        protected void cblZarz_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool ola = false;
            if(cblZarz.Items != null)
            {
                for(int i = 0; i < cblZarz.Items.Count; i++)
                {
                    if (cblZarz.Items[i].Selected)
                    {
                        ola = true;
                    }
                }
            }

            // Example: checking a board member while two PZ users are checked unchecks both PZ
            // users; unchecking every board member leaves PZ unchanged.
            if (ola && cblPZ.Items != null)
            {
                for (int i = 0; i < cblPZ.Items.Count; i++)
                {
                    cblPZ.Items[i].Selected = false;
                }
            }

        }

        /// <summary>
        /// Mirror of cblZarz_SelectedIndexChanged: any PZ selection clears every board box.
        /// </summary>
        protected void cblPZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool ola = false;
            if (cblPZ.Items != null)
            {
                for (int i = 0; i < cblPZ.Items.Count; i++)
                {
                    if (cblPZ.Items[i].Selected)
                    {
                        ola = true;
                    }
                }
            }

            if (ola && cblZarz.Items != null)
            {
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    cblZarz.Items[i].Selected = false;
                }
            }
        }

        #endregion

        #region Generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so conn and the batch command already exist
        /// when Page_Load assigns the connection string and the handlers fill parameters.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Raises the page Init event after the designer objects are built.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdAkZmianaStrukturyBatch = new System.Data.SqlClient.SqlCommand();
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=DEVPC;packet size=4096;user id=devuser;data source=\"10.0.0.103\"" +
    ";persist security info=False;initial catalog=kolkap_test";
            // 
            // cmdAkZmianaStrukturyBatch
            // 
            this.cmdAkZmianaStrukturyBatch.CommandText = "dbo.[AK_ZMIANA_STUKTURY_BATCH]";
            this.cmdAkZmianaStrukturyBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkZmianaStrukturyBatch.Connection = this.conn;
            this.cmdAkZmianaStrukturyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdAkZmianaStrukturyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZmianaStrukturyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZmianaStrukturyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPINIA", System.Data.SqlDbType.VarChar, 1000));
            this.cmdAkZmianaStrukturyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKCEPTACJA_OPINIA", System.Data.SqlDbType.VarChar, 1000));
            this.cmdAkZmianaStrukturyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 12));
            this.cmdAkZmianaStrukturyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_EMAIL", System.Data.SqlDbType.VarChar, 2000));
            this.cmdAkZmianaStrukturyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AP_DO", System.Data.SqlDbType.VarChar, 12));
            this.cmdAkZmianaStrukturyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ADRESACI_XML", System.Data.SqlDbType.Text));
            this.cmdAkZmianaStrukturyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPINIA_PZ", System.Data.SqlDbType.VarChar, 1000));

        }
        #endregion
    }
}
