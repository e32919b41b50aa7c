/*
 * Shows one remote-work request taken from the session key "WOPZ_ROW" and lets the user edit it,
 * send it on, approve it or reject it, depending on its status and the permission flags on that
 * row. On first load, Page_Load fills the dropdowns, the address and the fields in a fixed order,
 * then UstawPrzyciski decides which buttons show and which inputs stay editable. Later postbacks
 * only react to control events: changing the type, the address checkbox or the radio buttons
 * re-runs the matching loader. Every button that changes data goes through Zapisz, which validates
 * with PoprawneDane and sends the whole form, with an operation code, to the stored procedure
 * dbo.WNIOSKI_O_PRACE_ZDALNA_BATCH. The session also supplies "CONNECTION_STRING", "ID_PRACOWNIKA"
 * and "WOPZ_AKCJA".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using System.Data.SqlClient;
using System.Globalization;


namespace GardaRia.KOLKaP
{
    public class WnioskiOPraceZdalnaSzczegoly : Page
    {
        protected HtmlForm form1;
        protected Label lblError;
        protected Label Label1;
        protected LinkButton btnDoOpinii;
        protected LinkButton btnZatwierdz;
        /// <summary>
        /// An HtmlButton, so it is hidden with a CSS display style instead of Visible. It stays in
        /// the rendered markup either way.
        /// </summary>
        protected HtmlButton btnOdrzuc;
        protected LinkButton btnZapisz;
        protected LinkButton btnPowrot;
        protected Label lblNazwisko;
        protected Label lblImie;
        protected Label lblStatus;
        protected Label lblStanowisko;
        protected Label lblJednostka;
        protected DropDownList ddlRodzajWniosku;
        protected HtmlGenericControl divDniWTygodniuMiesiacu;
        protected Label lblLiczbaDni;
        protected TextBox tbLiczbaDni;
        protected HtmlGenericControl dniGrupa;
        protected TextBox tbDni;
        protected HtmlGenericControl divOkres;
        protected TextBox tbDataOd;
        protected HtmlGenericControl divDataDo;
        protected TextBox tbDataDo;
        protected CheckBox cbAdresZamieszkania;
        protected TextBox tbAdres;
        protected HtmlGenericControl divRodzajeUprawnienGrupa;
        protected RadioButton rbUprawnionaNie;
        protected RadioButton rbUprawniona;
        protected HtmlGenericControl divRodzajeUprawnien;
        protected DropDownList ddlRodzajeUprawnien;
        protected RadioButton rbZgloszenieITNie;
        protected RadioButton rbZgloszenieIT;
        protected HtmlGenericControl divRodzajeZgloszenIT;
        protected DropDownList ddlRodzajeZgloszenIT;
        protected CheckBox cbOswiadczenie1;
        protected CheckBox cbOswiadczenie2;
        protected CheckBox cbOswiadczenie3;
        /// <summary>
        /// Its text is rebuilt in InicjalizujPola so that the risk statement names the employee's
        /// position.
        /// </summary>
        protected HtmlGenericControl divOswiadczenieRyzyko;
        protected DropDownList ddlPowodOdrzucenia;
        protected LinkButton btnOdrzucForm;
        protected LinkButton btnOdrzucAnuluj;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without the request row no step below can work, so the page only shows the error and
            // leaves every control as declared.
            if (Session["WOPZ_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak WOPZ_ROW podczas inicjalizacji pól.");
                return;
            }

            if (!IsPostBack)
            {
                // The confirm dialog returns false when the user cancels, which stops the
                // postback. When the user accepts, blockUI covers the page until the response
                // arrives.
                btnDoOpinii.Attributes.Add("OnClick", "javascript:if (confirm('Wysłać do akceptacji?')) {" +
                    "$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div>" +
                    "<span style=\"font-size:12pt;\"> Proszę czekać ...</span><br />" +
                    "<div style=\"heigth:20px;\">&nbsp;<div>' })} else {return false;}; ");

                btnZatwierdz.Attributes.Add("OnClick", "javascript:if (confirm('Zatwierdzić wniosek?')) {" +
                    "$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div>" +
                    "<span style=\"font-size:12pt;\"> Proszę czekać ...</span><br />" +
                    "<div style=\"heigth:20px;\">&nbsp;<div>' })} else {return false;}; ");

                // The type list must be bound before InicjalizujPola, which reads
                // ddlRodzajWniosku.SelectedValue to decide whether to fill tbLiczbaDni.
                OdswiezRodzajeWniosku();

                // Runs before InicjalizujPola sets cbAdresZamieszkania from the row, so it sees
                // the checkbox as declared in the markup. InicjalizujPola then replaces tbAdres
                // with the stored address unless the action is "DODAJ".
                UstawAdresZamieszkania();

                InicjalizujPola();

                // These loaders read rbUprawniona and rbZgloszenieIT, so they must follow
                // InicjalizujPola, which sets those radio buttons from the row.
                OdswiezRodzajeUprawnien();
                OdswiezRodzajeZgloszenIT();

                OdswiezPowodyOdrzucenia();

                // Comes last because it overrides the Enabled and ReadOnly values that the loaders
                // above have just set.
                UstawPrzyciski();
            }
        }

        /// <summary>
        /// Copies the stored request into the controls. It also overwrites the current-month dates
        /// that UstawPoZmianieRodzaju may have put in tbDataOd and tbDataDo while the type list was
        /// bound.
        /// </summary>
        private void InicjalizujPola()
        {
            if (Session["WOPZ_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak WOPZ_ROW podczas inicjalizacji pól.");
                return;
            }

            Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow row = (Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow)Session["WOPZ_ROW"];

            lblImie.Text = row.IMIE;
            lblNazwisko.Text = row.NAZWISKO;
            lblJednostka.Text = row.JEDNOSTKA;
            lblStanowisko.Text = row.STANOWISKO;
            lblStatus.Text = row.STATUS_NAZWA;
            tbDataOd.Text = row.DATA_OD.ToString("yyyy-MM-dd");
            tbDataDo.Text = row.DATA_DO.ToString("yyyy-MM-dd");
            tbDni.Text = row.DNI_STR;
            cbAdresZamieszkania.Checked = row.ADRES_ZGODNY_Z_ZAMIESZKANIA == "T";
            // For a request that is being created, the address is left as UstawAdresZamieszkania
            // filled it, not as the row holds it.
            if (Session["WOPZ_AKCJA"]?.ToString() != "DODAJ")
            {
                tbAdres.Text = row.ADRES_WYKONYWANIA_PRACY;
            }
            // Each radio pair is derived from a single column: a non-blank code checks the "yes"
            // button, and a blank or null code checks the "no" button.
            rbUprawniona.Checked = !string.IsNullOrWhiteSpace(row.UPRAWNIENIE);
            rbUprawnionaNie.Checked = string.IsNullOrWhiteSpace(row.UPRAWNIENIE);
            rbZgloszenieIT.Checked = !string.IsNullOrWhiteSpace(row.IT);
            rbZgloszenieITNie.Checked = string.IsNullOrWhiteSpace(row.IT);

            // The day count only applies to types whose value starts with "HYBRYD_DNI_". For other
            // types a stored LICZBA_DNI is not shown.
            if (ddlRodzajWniosku.SelectedValue.StartsWith("HYBRYD_DNI_") && row.LICZBA_DNI != null)
            {
                tbLiczbaDni.Text = row.LICZBA_DNI.ToString();
            }

            divOswiadczenieRyzyko.InnerText = "1. Oceną ryzyka zawodowego pracownika wykonującego pracę zdalną na stanowisku " + ( row.STANOWISKO == null ? "" : row.STANOWISKO );

        }

        /// <summary>
        /// Starts from the most locked state and unlocks only the first branch whose status and
        /// permission flag match. A row that matches no branch ends read-only with no action
        /// buttons, though Powrót stays available.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnDoOpinii.Visible = false;
            btnZatwierdz.Visible = false;
            btnOdrzuc.Style["display"] = "none";
            btnOdrzucForm.Visible = false;
            btnOdrzucAnuluj.Visible = false;

            btnZapisz.Visible = false;
            
            ddlRodzajWniosku.Enabled = false;
            tbDataOd.Enabled = false;
            tbDataDo.Enabled = false;
            tbAdres.ReadOnly = true;
            tbLiczbaDni.ReadOnly = true;

            if (Session["WOPZ_ROW"] == null)
                return;

            Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow row = (Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow)Session["WOPZ_ROW"];

            // Status "WPR" with send permission is the only editable state. It returns before
            // UstawDoPrzegladaj, so the radio buttons and sub-dropdowns keep the Enabled state the
            // loaders gave them.
            if (row.STATUS == "WPR" && row.PRAWO_WYSYLANIA == "T")
            {
                btnZapisz.Visible = true;
                btnDoOpinii.Visible = true;
                ddlRodzajWniosku.Enabled = true;
                tbDataOd.Enabled = true;
                tbDataDo.Enabled = true;
                // The address can be typed only when it is not taken from the home address.
                tbAdres.ReadOnly = cbAdresZamieszkania.Checked;
                tbLiczbaDni.ReadOnly = false;
                return;
            }

            // The three review stages ("DO_PRZE", "DO_PP", "DO_ZA") each need their own permission
            // flag, and each shows the same approve and reject controls over a read-only form.
            if (row.STATUS == "DO_PRZE" && row.PRAWO_OPINIOWANIA == "T")
            {
                btnZatwierdz.Visible = true;
                btnOdrzuc.Style["display"] = "inline";
                btnOdrzucForm.Visible = true;
                btnOdrzucAnuluj.Visible = true;
                UstawDoPrzegladaj();
                return;
            }

            if (row.STATUS == "DO_PP" && row.PRAWO_AKCEPTACJI == "T")
            {
                btnZatwierdz.Visible = true;
                btnOdrzuc.Style["display"] = "inline";
                btnOdrzucForm.Visible = true;
                btnOdrzucAnuluj.Visible = true;
                UstawDoPrzegladaj();
                return;
            }

            if (row.STATUS == "DO_ZA" && row.PRAWO_AKCEPTACJI_ZA == "T")
            {
                btnZatwierdz.Visible = true;
                btnOdrzuc.Style["display"] = "inline";
                btnOdrzucForm.Visible = true;
                btnOdrzucAnuluj.Visible = true;
                UstawDoPrzegladaj();
                return;
            }

            UstawDoPrzegladaj();

        }

        /// <summary>
        /// Locks every input that UstawPrzyciski does not lock itself, so a reviewer can approve or
        /// reject but cannot change the content.
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            ddlRodzajWniosku.Enabled = false;
            ddlRodzajeUprawnien.Enabled = false;
            ddlRodzajeZgloszenIT.Enabled = false;
            cbAdresZamieszkania.Enabled = false;
            tbAdres.ReadOnly = true;
            tbLiczbaDni.ReadOnly = true;
            tbDni.ReadOnly = true;
            rbUprawniona.Enabled = false;
            rbUprawnionaNie.Enabled = false;
            rbZgloszenieIT.Enabled = false;
            rbZgloszenieITNie.Enabled = false;
        }

        /// <summary>
        /// Binds the request types offered to the current employee and then restores the saved
        /// type. When a saved type exists, it also shows the panels that belong to it.
        /// </summary>
        private void OdswiezRodzajeWniosku()
        {
            if (Session["WOPZ_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak WOPZ_ROW podczas odświeżania rodzajów wniosków.");
                return;
            }

            Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow row = (Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow)Session["WOPZ_ROW"];

            DataTable dt = new DataTable();
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.WNIOSKI_O_PRACE_ZDALNA_RODZAJE_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
            cmd.Parameters["@P_ID_PRACOWNIKA"].Value = (Guid)Session["ID_PRACOWNIKA"];

            string err = "";
            Data.GetTable(cmd, dt, ref err);

            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania rodzajów wniosków: " + err);
                return;
            }

            // An empty list is reported only when a new request is being added. For an existing
            // request the code goes on, so the saved type can still be added below.
            if (dt.Rows.Count <= 0 && Session["WOPZ_AKCJA"]?.ToString() == "DODAJ")
            {
                lblError.Text = Wspolne.FormatJQueryKomunikat("Brak rodzajów wniosków.");
                return;
            }

            // The placeholder row fills only two columns. Allowing nulls everywhere stops other
            // columns, which come from the procedure's result, from rejecting it.
            for (int i = 0; i < dt.Columns.Count; i++)
                dt.Columns[i].AllowDBNull = true;

            // The placeholder has an empty value, so PoprawneDane reports "Nie wybrano rodzaju
            // wniosku" when it stays selected. Rows.Add appends it after the fetched types.
            DataRow dr = dt.NewRow();
            dr["RODZAJ"] = string.Empty;
            dr["NAZWA"] = "- wybierz -";
            dt.Rows.Add(dr);

            // When the saved type is not among those now offered to the employee, it is added with
            // its stored name, so the request still shows its own type and can be saved unchanged.
            if (!string.IsNullOrWhiteSpace(row.RODZAJ))
            {
                DataRow[] drs = dt.Select("RODZAJ='" + row.RODZAJ + "'");
                if (drs == null || drs.Length == 0)
                {
                    dr = dt.NewRow();
                    dr["RODZAJ"] = row.RODZAJ;
                    dr["NAZWA"] = row.RODZAJ_NAZWA;
                    dt.Rows.Add(dr);
                }
            }

            ddlRodzajWniosku.DataSource = dt;
            ddlRodzajWniosku.DataTextField = "NAZWA";
            ddlRodzajWniosku.DataValueField = "RODZAJ";
            ddlRodzajWniosku.DataBind();

            if (Data.DdlZawieraWartosc(ddlRodzajWniosku, row.RODZAJ))
            {
                ddlRodzajWniosku.SelectedValue = row.RODZAJ.ToString();
                UstawPoZmianieRodzaju();
            }
        }

        /// <summary>
        /// Shows the permission-type list only when "uprawniona" is checked. The list is fetched
        /// from the database only in that case.
        /// </summary>
        private void OdswiezRodzajeUprawnien()
        {
            if (Session["WOPZ_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak WOPZ_ROW podczas odświeżania rodzajów uprawnień.");
                return;
            }

            Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow row = (Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow)Session["WOPZ_ROW"];

            // Outside the editable state the dropdown is enabled here, but UstawDoPrzegladaj
            // disables it when UstawPrzyciski runs on first load.
            ddlRodzajeUprawnien.Enabled = true;

            if (row.STATUS == "WPR" && row.PRAWO_WYSYLANIA == "T")
                ddlRodzajeUprawnien.Enabled = rbUprawniona.Checked;

            divRodzajeUprawnien.Style["display"] = rbUprawniona.Checked ? "block" : "none";

            // When unchecked, the list is neither cleared nor reloaded. It keeps its earlier
            // items, and Zapisz ignores its value because it also checks rbUprawniona.
            if (!rbUprawniona.Checked)
                return;

            DataTable dt = new DataTable();
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.WNIOSKI_O_PRACE_ZDALNA_RODZAJE_UPRAWNIEN_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());

            string err = "";
            Data.GetTable(cmd, dt, ref err);

            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania rodzajów uprawnień: " + err);
                return;
            }

            if (dt.Rows.Count <= 0)
            {
                lblError.Text = Wspolne.FormatJQueryKomunikat("Brak rodzajów uprawnień.");
                return;
            }

            for (int i = 0; i < dt.Columns.Count; i++)
                dt.Columns[i].AllowDBNull = true;

            // The placeholder uses WYDRUK as its text column, matching the DataTextField set
            // below, whereas the other lists use NAZWA.
            DataRow dr = dt.NewRow();
            dr["RODZAJ"] = string.Empty;
            dr["WYDRUK"] = "- wybierz -";
            dt.Rows.Add(dr);

            ddlRodzajeUprawnien.DataSource = dt;
            ddlRodzajeUprawnien.DataTextField = "WYDRUK";
            ddlRodzajeUprawnien.DataValueField = "RODZAJ";
            ddlRodzajeUprawnien.DataBind();

            if (Data.DdlZawieraWartosc(ddlRodzajeUprawnien, row.UPRAWNIENIE))
            {
                ddlRodzajeUprawnien.SelectedValue = row.UPRAWNIENIE.ToString();
            }
        }

        /// <summary>
        /// Works the same way as OdswiezRodzajeUprawnien, for the IT-request list and the
        /// rbZgloszenieIT radio button.
        /// </summary>
        private void OdswiezRodzajeZgloszenIT()
        {
            if (Session["WOPZ_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak WOPZ_ROW podczas odświeżania rodzajów zgłoszeń IT.");
                return;
            }

            Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow row = (Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow)Session["WOPZ_ROW"];

            ddlRodzajeZgloszenIT.Enabled = true;

            if (row.STATUS == "WPR" && row.PRAWO_WYSYLANIA == "T")
                ddlRodzajeZgloszenIT.Enabled = rbZgloszenieIT.Checked;

            divRodzajeZgloszenIT.Style["display"] = rbZgloszenieIT.Checked ? "block" : "none";

            if (!rbZgloszenieIT.Checked)
                return;

            DataTable dt = new DataTable();
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.WNIOSKI_O_PRACE_ZDALNA_RODZAJE_ZGLOSZEN_IT_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());

            string err = "";
            Data.GetTable(cmd, dt, ref err);

            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania rodzajów zgłoszeń IT: " + err);
                return;
            }

            if (dt.Rows.Count <= 0)
            {
                lblError.Text = Wspolne.FormatJQueryKomunikat("Brak rodzajów zgłoszeń IT.");
                return;
            }

            for (int i = 0; i < dt.Columns.Count; i++)
                dt.Columns[i].AllowDBNull = true;

            DataRow dr = dt.NewRow();
            dr["RODZAJ"] = string.Empty;
            dr["NAZWA"] = "- wybierz -";
            dt.Rows.Add(dr);

            ddlRodzajeZgloszenIT.DataSource = dt;
            ddlRodzajeZgloszenIT.DataTextField = "NAZWA";
            ddlRodzajeZgloszenIT.DataValueField = "RODZAJ";
            ddlRodzajeZgloszenIT.DataBind();

            if (Data.DdlZawieraWartosc(ddlRodzajeZgloszenIT, row.IT))
            {
                ddlRodzajeZgloszenIT.SelectedValue = row.IT.ToString();
            }
        }

        private void OdswiezPowodyOdrzucenia()
        {
            if (Session["WOPZ_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak WOPZ_ROW podczas odświeżania powodów odrzucenia.");
                return;
            }

            Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow row = (Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow)Session["WOPZ_ROW"];

            DataTable dt = new DataTable();
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.WNIOSKI_O_PRACE_ZDALNA_POWODY_ODRZUCENIA_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_AKTYWNE", SqlDbType.VarChar, 1);
            cmd.Parameters["@P_AKTYWNE"].Value = "T";

            string err = "";
            Data.GetTable(cmd, dt, ref err);

            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania powodów odrzucenia: " + err);
                return;
            }

            if (dt.Rows.Count <= 0)
            {
                lblError.Text = Wspolne.FormatJQueryKomunikat("Brak słownika powodów odrzucenia.");
                return;
            }

            for (int i = 0; i < dt.Columns.Count; i++)
                dt.Columns[i].AllowDBNull = true;

            DataRow dr = dt.NewRow();
            dr["ID_POWODU"] = string.Empty;

            // When the request has no permission, the empty choice reads "Bez podania przyczyny".
            // PoprawneDane does not require a reason in that case, and Zapisz sends this text as
            // the rejection reason.
            if (!rbUprawniona.Checked)
                dr["NAZWA"] = "Bez podania przyczyny";
            else
                dr["NAZWA"] = "- wybierz -";

            dt.Rows.Add(dr);

            ddlPowodOdrzucenia.DataSource = dt;
            ddlPowodOdrzucenia.DataTextField = "NAZWA";
            ddlPowodOdrzucenia.DataValueField = "ID_POWODU";
            ddlPowodOdrzucenia.DataBind();

            // The empty placeholder is always preselected, so the user has to choose a reason
            // actively.
            ddlPowodOdrzucenia.SelectedValue = string.Empty;
        }

        /// <summary>
        /// Fills tbAdres from the employee's default address when cbAdresZamieszkania is checked,
        /// and clears it otherwise. It also sets whether the box can be edited.
        /// </summary>
        private void UstawAdresZamieszkania()
        {
            if (Session["WOPZ_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak WOPZ_ROW podczas pobierania adresu.");
                return;
            }
            
            Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow row = (Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow)Session["WOPZ_ROW"];

            tbAdres.ReadOnly = true;

            if (row.STATUS == "WPR" && row.PRAWO_WYSYLANIA == "T")
            {
                tbAdres.ReadOnly = cbAdresZamieszkania.Checked;
            }

            // Unchecking empties the box instead of keeping the fetched address, so the user has
            // to type the work address. PoprawneDane rejects a blank address.
            if (!cbAdresZamieszkania.Checked)
            {
                tbAdres.Text = "";
                return;
            }

            DataTable dt = new DataTable();
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.PRACOWNIK_ADRES_DOMYSLNY";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_KTH_ALT", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_ROK", SqlDbType.Int);
            cmd.Parameters.Add("@P_MIESIAC", SqlDbType.Int);
            cmd.Parameters["@P_ID_KTH_ALT"].Value = row.ID_KTH_ALT;
            // The default address is requested for the current year and month, not for the
            // request's date range.
            cmd.Parameters["@P_ROK"].Value = DateTime.Now.Year;
            cmd.Parameters["@P_MIESIAC"].Value = DateTime.Now.Month;

            string err = "";
            Data.GetTable(cmd, dt, ref err);

            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania adresu: " + err);
                return;
            }

            if (dt.Rows.Count <= 0)
            {
                lblError.Text = Wspolne.FormatJQueryKomunikat("Brak adresu zamieszkania.");
                return;
            }

            // The two address lines are joined with a newline into the one text box. That text is
            // what Zapisz later sends as the work address.
            tbAdres.Text = dt.Rows[0]["ADRES_1"].ToString() + "\n" + dt.Rows[0]["ADRES_2"].ToString();
        }

        /// <summary>
        /// Sets the panels back to their default layout first (day count hidden, date list hidden,
        /// period shown, permission group shown) and then changes only what the selected type
        /// needs. An empty selection keeps that default layout.
        /// </summary>
        private void UstawPoZmianieRodzaju()
        {
            divDniWTygodniuMiesiacu.Style["display"] = "none";
            dniGrupa.Style["display"] = "none";
            divOkres.Style["display"] = "block";

            divRodzajeUprawnienGrupa.Style["display"] = "block";


            if (!string.IsNullOrWhiteSpace(ddlRodzajWniosku.SelectedValue))
            {
                // Prefix tests need no trimming. Exact matches below use TrimEnd so that a value
                // with trailing spaces still matches.
                if (ddlRodzajWniosku.SelectedValue.StartsWith("HYBRYD_DNI_"))
                {
                    divDniWTygodniuMiesiacu.Style["display"] = "block";

                    if (ddlRodzajWniosku.SelectedValue.StartsWith("HYBRYD_DNI_T"))
                    {
                        lblLiczbaDni.Text = "Liczba dni w tygodniu";
                    }
                    else if (ddlRodzajWniosku.SelectedValue.StartsWith("HYBRYD_DNI_M"))
                    {
                        lblLiczbaDni.Text = "Liczba dni w miesiącu";

                        // For monthly types the period becomes the current calendar month. In a
                        // 30-day month that is day 1 to day 30: the first day, plus one month,
                        // minus one day.
                        DateTime dt1 = new DateTime(DateTime.Now.Date.Year, DateTime.Now.Date.Month, 1);
                        tbDataOd.Text = dt1.ToString("yyyy-MM-dd");
                        tbDataDo.Text = dt1.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");
                    }
                }
                else if (ddlRodzajWniosku.SelectedValue.TrimEnd() == "HYBRYD_DATY")
                {
                    dniGrupa.Style["display"] = "block";
                    divOkres.Style["display"] = "none";
                }
                else if (ddlRodzajWniosku.SelectedValue.TrimEnd() == "OKAZJONALNA")
                {
                    // For this type the permission question is hidden. PoprawneDane also skips the
                    // rejection-reason check for it.
                    divRodzajeUprawnienGrupa.Style["display"] = "none";
                }
            }
        }

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            Response.Redirect("WnioskiOPraceZdalna.aspx");
        }

        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            Zapisz("UPDATE");
        }

        /// <summary>
        /// Saves the edits first without redirecting. Only if that save succeeds does it send the
        /// "AKC" operation, which redirects. A failed save leaves its error on the page and skips
        /// sending.
        /// </summary>
        protected void btnDoOpinii_Click(object sender, EventArgs e)
        {
            if (Zapisz("UPDATE", false))
            {
                Zapisz("AKC");
            }
        }

        protected void btnZatwierdz_Click(object sender, EventArgs e)
        {
            Zapisz("AKC");
        }

        protected void btnOdrzucForm_Click(object sender, EventArgs e)
        {
            Zapisz("ODR");
        }

        protected void btnOdrzucAnuluj_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Needs the "NWOON_ROW" and "NWOON_GODZINY_ROW" session entries, clears "ID_GODZINY" from
        /// view state, then opens NadgodzinyDoOdbioru.aspx in selection mode.
        /// </summary>
        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            if (Session["NWOON_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak NWOON_ROW.");
                return;
            }

            if (Session["NWOON_GODZINY_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak NWOON_GODZINY_ROW.");
                return;
            }

            this.ViewState["ID_GODZINY"] = null;
            Response.Redirect("NadgodzinyDoOdbioru.aspx?AKCJA=WYBIERZ&STRONA=WnioskiOOdbiorNadgodzinSzczegoly.aspx");
        }

        /// <summary>
        /// Collects every problem into one message instead of stopping at the first, and shows it
        /// through lblError. It returns true only when no message was added.
        /// </summary>
        private bool PoprawneDane(string operacja)
        {
            string komunikat = "";

            if (string.IsNullOrWhiteSpace(ddlRodzajWniosku.SelectedValue))
            {
                komunikat += " Nie wybrano rodzaju wniosku.";
            }
            else
            {
                // Day-count types only need a whole number here. They still go through the date
                // check below, because only "HYBRYD_DATY" skips it.
                if (ddlRodzajWniosku.SelectedValue.StartsWith("HYBRYD_DNI_"))
                {
                    int liczbaDni = -1;

                    if (!int.TryParse(tbLiczbaDni.Text, out liczbaDni))
                        komunikat += " Błędna liczba dni.";

                }
                else if (ddlRodzajWniosku.SelectedValue.TrimEnd() == "HYBRYD_DATY")
                {
                    string kom = "";
                    List<DateTime> ldt = new List<DateTime>();

                    if (!PoprawneDni(ref kom, ref ldt))
                        komunikat += " " + (kom == null ? "null" : kom);
                }
                

                if (ddlRodzajWniosku.SelectedValue.TrimEnd() != "HYBRYD_DATY")
                {
                    DateTime? dataOd = null;
                    try
                    {
                        // Convert.ToDateTime parses with the server's current culture. A blank or
                        // unparsable value adds a message instead of throwing.
                        dataOd = Convert.ToDateTime(tbDataOd.Text);
                    }
                    catch (Exception)
                    {
                        komunikat += " Błędna data od.";
                    }

                    DateTime? dataDo = null;
                    try
                    {
                        dataDo = Convert.ToDateTime(tbDataDo.Text);
                    }
                    catch (Exception)
                    {
                        komunikat += " Błędna data do.";
                    }

                    // The order is checked only when both dates parsed. A range whose from and to
                    // dates are the same day is accepted.
                    if (dataOd != null && dataDo != null && dataOd > dataDo)
                    {
                        komunikat += " Data od nie może byc większa od daty do.";
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(tbAdres.Text))
            {
                komunikat += " Brak adresu wykonywania pracy.";
            }

            if (rbUprawniona.Checked && string.IsNullOrWhiteSpace(ddlRodzajeUprawnien.SelectedValue))
            {
                komunikat += " Nie podano rodzaju uprawnienia.";
            }

            if (rbZgloszenieIT.Checked && string.IsNullOrWhiteSpace(ddlRodzajeZgloszenIT.SelectedValue))
            {
                komunikat += " Nie podano rodzaju zgłoszenia.";
            }

            // A rejection reason is needed only when the operation is "ODR", the type is not
            // "OKAZJONALNA" and the request has a permission. This matches the placeholder text
            // chosen in OdswiezPowodyOdrzucenia.
            if (operacja == "ODR" && ddlRodzajWniosku.SelectedValue.TrimEnd() != "OKAZJONALNA" && rbUprawniona.Checked)
            {
                if (ddlPowodOdrzucenia.SelectedItem == null || string.IsNullOrWhiteSpace(ddlPowodOdrzucenia.SelectedItem.Value))
                {
                    komunikat += "Brak powodu odrzucenia.";
                }
            }

            if (komunikat != "")
            {
                lblError.Text = Wspolne.FormatJQueryError(komunikat);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parses the comma-separated "yyyy-MM-dd" list in tbDni and appends each distinct date to
        /// dni in input order. Messages are added to komunikat, separated by ", ", and the method
        /// returns false on any problem.
        /// </summary>
        private bool PoprawneDni(ref string komunikat, ref List<DateTime> dni)
        {
            bool wynik = true;
            var provider = CultureInfo.InvariantCulture;

            if (string.IsNullOrWhiteSpace(tbDni.Text))
            {
                komunikat += (!string.IsNullOrWhiteSpace(komunikat) ? ", " : "") + "Nie podano dni";
                wynik = false;
            }
            else
            {

                // All whitespace is removed before splitting, so the pieces parse even across line
                // breaks. A trailing comma produces an empty piece, and that piece fails parsing.
                List<string> sd = string.Concat(tbDni.Text.Replace(" ", "").Where(c => !char.IsWhiteSpace(c))).Split(',').ToList();

                foreach (string s in sd)
                {
                    DateTime? dd = null;
                    try
                    {
                        dd = DateTime.ParseExact(s, "yyyy-MM-dd", provider);
                    }
                    catch
                    {
                        komunikat += (!string.IsNullOrWhiteSpace(komunikat) ? ", " : "") + "Błędny format daty -> '" + s + "'";
                        wynik = false;
                    }

                    // A repeated date is added only once. This is what makes the rejoin check
                    // below catch duplicates.
                    if (dd != null && dni != null && !dni.Contains((DateTime)dd))
                        dni.Add((DateTime)dd);
                }

                string scalony = "";
                foreach (DateTime d in dni)
                {
                    scalony = (string.IsNullOrWhiteSpace(scalony) ? "" : scalony + ",") + d.ToString("yyyy-MM-dd");
                }

                // The accepted dates are joined back and compared with the input with only spaces
                // removed. Two dates with ", " between them pass. A repeated date, a tab or a
                // newline makes the texts differ, so the list is rejected.
                if (scalony != tbDni.Text.Replace(" ", ""))
                {
                    komunikat += (!string.IsNullOrWhiteSpace(komunikat) ? ", " : "") + "Niepoprawny format dni, sprwdź czy nie ma dodatkowych znaków";
                    wynik = false;
                }

            }

            return wynik;
        }

        private string DniXml()
        {
            StringBuilder sb = new StringBuilder("<Dni>");

            string kom = "";
            List<DateTime> ldt = new List<DateTime>();

            if (PoprawneDni(ref kom, ref ldt))
            {
                foreach (DateTime dt in ldt)
                {
                    sb.AppendLine("<Dzien>" + dt.ToString("yyyyMMdd") + "</Dzien>");
                }
            }

            sb.AppendLine("</Dni>");

            return sb.ToString();
        }

        /// <summary>
        /// Validates the form, then sends every field with the given operation code ("UPDATE",
        /// "AKC" or "ODR") to the batch procedure. It returns true only when the command reports no
        /// error. With redirect set, success goes back to the list page.
        /// </summary>
        private bool Zapisz(string operacja, bool redirect = true)
        {
            if (Session["WOPZ_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak WOPZ_ROW podczas zapisu wniosku.");
                return false;
            }

            if (!PoprawneDane(operacja))
            {
                return false;
            }

            try
            {
                // The request and employee IDs come from the session row, not from the form, so
                // edits cannot change which request is written.
                Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow row = (Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow)Session["WOPZ_ROW"];

                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo.WNIOSKI_O_PRACE_ZDALNA_BATCH";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());

                cmd.Parameters.Add("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier);
                cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
                cmd.Parameters.Add("@P_DATY_XML", SqlDbType.Xml);
                cmd.Parameters.Add("@P_ADRES_ZGODNY_Z_ZAMIESZKANIA", SqlDbType.VarChar, 1);
                cmd.Parameters.Add("@P_ADRES_WYKONYWANIA_PRACY", SqlDbType.VarChar, 1000);
                cmd.Parameters.Add("@P_RODZAJ", SqlDbType.VarChar, 12);
                cmd.Parameters.Add("@P_DATA_OD", SqlDbType.DateTime);
                cmd.Parameters.Add("@P_DATA_DO", SqlDbType.DateTime);
                cmd.Parameters.Add("@P_DNI_STR", SqlDbType.VarChar, 1990);
                cmd.Parameters.Add("@P_LICZBA_DNI", SqlDbType.Int);
                cmd.Parameters.Add("@P_IT", SqlDbType.VarChar, 6);
                cmd.Parameters.Add("@P_UPRAWNIENIE", SqlDbType.VarChar, 8);
                cmd.Parameters.Add("@P_POWOD_ODRZUCENIA", SqlDbType.VarChar, 256);
                cmd.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 10);

                cmd.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;
                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = row.ID_PRACOWNIKA;
                cmd.Parameters["@P_OPERACJA"].Value = operacja;
                cmd.Parameters["@P_RODZAJ"].Value = ddlRodzajWniosku.SelectedValue.TrimEnd();
                cmd.Parameters["@P_ADRES_ZGODNY_Z_ZAMIESZKANIA"].Value = cbAdresZamieszkania.Checked ? "T" : "N";
                cmd.Parameters["@P_ADRES_WYKONYWANIA_PRACY"].Value = tbAdres.Text;
                // Optional values start as DBNull and are filled only when their radio button is
                // checked and a non-empty choice is selected.
                cmd.Parameters["@P_UPRAWNIENIE"].Value = DBNull.Value;

                if (rbUprawniona.Checked && !string.IsNullOrWhiteSpace(ddlRodzajeUprawnien.SelectedValue))
                    cmd.Parameters["@P_UPRAWNIENIE"].Value = ddlRodzajeUprawnien.SelectedValue;

                cmd.Parameters["@P_IT"].Value = DBNull.Value;

                if (rbZgloszenieIT.Checked && !string.IsNullOrWhiteSpace(ddlRodzajeZgloszenIT.SelectedValue))
                    cmd.Parameters["@P_IT"].Value = ddlRodzajeZgloszenIT.SelectedValue;

                // The reason is sent as its display text, not its ID, so the "Bez podania
                // przyczyny" placeholder reaches the database as a reason.
                if (operacja == "ODR")
                    cmd.Parameters["@P_POWOD_ODRZUCENIA"].Value = ddlPowodOdrzucenia.SelectedItem.Text;
                else
                    cmd.Parameters["@P_POWOD_ODRZUCENIA"].Value = DBNull.Value;

                cmd.Parameters["@P_LICZBA_DNI"].Value = DBNull.Value;
                // This is parsed for every type, including "HYBRYD_DATY". If parsing throws, the
                // catch below shows the error and nothing is saved.
                cmd.Parameters["@P_DATA_OD"].Value = Convert.ToDateTime(tbDataOd.Text);
                cmd.Parameters["@P_DATA_DO"].Value = Convert.ToDateTime(tbDataDo.Text);
                cmd.Parameters["@P_DATY_XML"].Value = DBNull.Value;
                cmd.Parameters["@P_DNI_STR"].Value = DBNull.Value;

                if (ddlRodzajWniosku.SelectedValue.StartsWith("HYBRYD_DNI_"))
                {
                    cmd.Parameters["@P_LICZBA_DNI"].Value = tbLiczbaDni.Text;
                }
                else if (ddlRodzajWniosku.SelectedValue.TrimEnd() == "HYBRYD_DATY")
                {
                    cmd.Parameters["@P_DATY_XML"].Value = DniXml();
                    cmd.Parameters["@P_DNI_STR"].Value = tbDni.Text.TrimEnd();

                    string kom = "";
                    List<DateTime> ldt = new List<DateTime>();

                    // For a date-list request the period sent is the earliest and latest listed
                    // day, whatever order they were typed in. For example, a list with the later
                    // date first still sends the earlier date as "@P_DATA_OD".
                    if (PoprawneDni(ref kom, ref ldt))
                    {
                        cmd.Parameters["@P_DATA_OD"].Value = ldt.Min();
                        cmd.Parameters["@P_DATA_DO"].Value = ldt.Max();
                    }
                    else
                    {
                        cmd.Parameters["@P_DATA_OD"].Value = DBNull.Value;
                        cmd.Parameters["@P_DATA_DO"].Value = DBNull.Value;
                    }
                }

                string err = "";
                // Failures are reported through err instead of an exception, so both the err check
                // and the catch below are needed.
                Data.WykonajCommand(cmd, ref err);

                if (err != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu (" + (string.IsNullOrEmpty(operacja) ? "BRAK operacji" : operacja) + "): " + err);
                    return false;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przygotowywania do zapisu: " + ex.Message);
                return false;
            }

            // Redirect is skipped only when btnDoOpinii_Click chains two saves, so the page stays
            // alive for the second call.
            if (redirect)
            {
                Response.Redirect("WnioskiOPraceZdalna.aspx");
            }

            return true;
        }

        /// <summary>
        /// These handlers only refresh the parts of the page affected by the changed control. They
        /// do not call UstawPrzyciski again.
        /// </summary>
        protected void ddlRodzajWniosku_SelectedIndexChanged(object sender, EventArgs e)
        {
            UstawPoZmianieRodzaju();
        }

        protected void cbAdresZamieszkania_CheckedChanged(object sender, EventArgs e)
        {
            UstawAdresZamieszkania();
        }

        protected void rbUprawniona_CheckedChanged(object sender, EventArgs e)
        {
            OdswiezRodzajeUprawnien();
        }

        protected void rbZgloszenieIT_CheckedChanged(object sender, EventArgs e)
        {
            OdswiezRodzajeZgloszenIT();
        }
    }
}
