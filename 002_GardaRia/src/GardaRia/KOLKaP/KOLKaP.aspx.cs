/*
 * Builds a start page that sends the user on to company selection, password change or a stored
 * redirect target, and otherwise shows shortcut buttons for pending items. Page_Load checks
 * session state in a fixed order, and each Response.Redirect ends the request, so a later check
 * runs only if every earlier one passed. When no redirect applies, two option flags read through
 * Data.OdczytajOpcje decide whether SprawdzSzkolenia and SprawdzKartyEwidencjiObecnosci run. Each
 * check queries a stored procedure and, if it returns rows, shows its button with the row count;
 * the button handlers redirect to the matching list pages.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data;

using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
    public partial class KOLKaPStrona : System.Web.UI.Page
    {
        /// <summary>
        /// The checks run on every request, postbacks included, because Response.Redirect stops
        /// processing as soon as one of them applies.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no connection string in session nothing below can query the database, so only
            // the message is written and the rest of Page_Load is skipped.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // A missing or empty company id is handled before the password and redirect checks.
            // Redirect with true ends the response, so no later code runs.
            if (Session["ID_FIRMY"] == null || Session["ID_FIRMY"].ToString() == "")
            {
                Response.Redirect("WyborFirmy.aspx",true);
            }

            // The cast to bool requires the session value to be a boolean whenever it is present.
            if (Session["HASLO_TYMCZASOWE"] != null && (bool)Session["HASLO_TYMCZASOWE"] == true)
            {
                Response.Redirect("ZmianaHasla.aspx?INFO=ZMIEN");
            }

            // When redirect parameters are present, the pending-item checks below are skipped
            // entirely, even if Strona is blank and no redirect happens.
            if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
            {
                ParametryPrzekierowania pp = (ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];
                // A blank or whitespace-only Strona is treated as "no target", and the page
                // renders without the shortcut buttons.
                if (pp.Strona != null && pp.Strona.Trim() != "")
                {
                    Response.Redirect(pp.Strona);
                    return;
                }
            }
            else
            {
                // err is reused by both option reads, so a message left by the first read stays in
                // it when the second read starts.
                string err = "";
                string sprawdzajSzkolenia = "";
                // If the training option cannot be read, the method returns at once, so the
                // attendance-card check below is also skipped.
                if (!Data.OdczytajOpcje("SZKOLENIA", ref err, ref sprawdzajSzkolenia))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu czy szkolenia na www: " + err);
                    return;
                }
                else
                {
                    // Only the value "T", in any letter case, turns the check on; any other value,
                    // including an empty one, leaves the button hidden.
                    if (sprawdzajSzkolenia.ToUpper() == "T")
                    {
                        SprawdzSzkolenia();
                    }
                }

                string sprawdzajKe = "";
                // Same pattern as the training option, for electronic attendance cards.
                if (!Data.OdczytajOpcje("KARTY_EWIDENCJI_OBECNOSCI_ELEKTRONICZNE", ref err, ref sprawdzajKe))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu czy karty ewidencji obecności elektroniczne na www: " + err);
                    return;
                }
                else
                {
                    if (sprawdzajKe.ToUpper() == "T")
                    {
                        SprawdzKartyEwidencjiObecnosci();
                    }
                }
            }
        }

        /// <summary>
        /// Lists the logged-in employee's trainings with status "NZAK" for the current company, and
        /// shows btnSzkolenia with the count if there are any.
        /// </summary>
        private void SprawdzSzkolenia()
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.SZKOLENIA_PRACOWNICY_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());

            cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_STATUS", SqlDbType.VarChar, 10);

            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            cmd.Parameters["@P_ID_PRACOWNIKA"].Value = Session["ID_PRACOWNIKA"];
            // The company and employee ids are copied straight from session, so both must already
            // be set; Page_Load only checks the company id.
            cmd.Parameters["@P_STATUS"].Value = "NZAK";

            string err = "";
            GalleLio.KOLKaP.Kadry.Forms.DsSzkolenia.SZKOLENIA_PRACOWNICY_LISTDataTable szkolenia = new GalleLio.KOLKaP.Kadry.Forms.DsSzkolenia.SZKOLENIA_PRACOWNICY_LISTDataTable();
            // A failed read only sets the error label; the row count check still runs on whatever
            // the table holds.
            if (!Data.GetTable(cmd, szkolenia, ref err))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd odczytu szkoleń pracownika: " + err);
            }

            // For example, three returned rows give the text "Masz oczekujące szkolenia (3)". With
            // zero rows, the button keeps whatever visibility the markup gives it.
            if (szkolenia.Rows.Count > 0)
            {
                btnSzkolenia.Text = "Masz oczekujące szkolenia (" + szkolenia.Rows.Count.ToString() + ")";
                btnSzkolenia.Visible = true;
            }
        }

        /// <summary>
        /// Counts the attendance cards in the whole company with status "DO_ZAT" and shows
        /// btnKartyEwidencjiObecnosci with that count; unlike the training check, it is not limited
        /// to one employee.
        /// </summary>
        private void SprawdzKartyEwidencjiObecnosci()
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.KARTY_EWIDENCJI_OBECNOSCI_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());

            cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_STATUS", SqlDbType.VarChar, 10);
            cmd.Parameters.Add("@P_UWZGLEDNIAJ_ADMINA", SqlDbType.VarChar, 1);

            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            // The admin flag "N" is sent here, while the card print page sends "T" to the same
            // procedure.
            cmd.Parameters["@P_STATUS"].Value = "DO_ZAT";
            cmd.Parameters["@P_UWZGLEDNIAJ_ADMINA"].Value = "N";

            string err = "";
            DsHarmonogram.KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable karty = new DsHarmonogram.KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable();
            if (!Data.GetTable(cmd, karty, ref err))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd odczytu kart ewidencji obecności: " + err);
            }

            // As with trainings, the button is only switched on here and never hidden, so it
            // depends on its markup default being hidden.
            if (karty.Rows.Count > 0)
            {
                btnKartyEwidencjiObecnosci.Text = "Karty ewidencji obecności oczekują na zatwierdzenie (" + karty.Rows.Count.ToString() + ")";
                btnKartyEwidencjiObecnosci.Visible = true;
            }
        }

        /// <summary>
        /// Handles the shortcut buttons by redirecting to their list pages, which ends the current
        /// request.
        /// </summary>
        protected void btnSzkolenia_Click(object sender, EventArgs e)
        {
            Response.Redirect("SzkoleniaLista.aspx");
        }

        protected void btnKartyEwidencjiObecnosci_Click(object sender, EventArgs e)
        {
            Response.Redirect("KartyEwidencjiObecnosci.aspx");
        }


        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit so that anything it wires up exists before
        /// the base page raises Init.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {    
        }
        #endregion
    }
}
