/*
 * Web page that shows one agency worker for adding, editing or viewing, and saves the worker
 * through one stored-procedure command. On first load it fills three drop-down lists from stored
 * procedures, then either creates new IDs or copies the session row into the fields. It keeps the
 * action and IDs in ViewState for the save postback. Saving validates the fields, fills the
 * command's parameters from ViewState, the session and the form, runs the command and returns to
 * the list. OnInit builds the connection and command that Page_Load and Zapisz use.
 */
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Szczegóły pracownika agencyjnego, do których prowadzą Edytuj (AKCJA=EDYTUJ), Podgląd (AKCJA=PRZEGLADAJ) i
    /// Dodaj (AKCJA=DODAJ) listy PracownicyAgencyjniLista; wybrany wiersz listy przychodzi w sesji
    /// (PRACOWNICY_AGENCYJNI_ROW), zapis idzie przez PRACOWNICY_AGENCYJNI_BATCH.
    /// </summary>
    public partial class PracownicyAgencyjniSzczegoly : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] != null)
            {
                // conn is created empty in InitializeComponent, so every request must set its
                // string here before Pobierz or Zapisz uses it.
                this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            if (!IsPostBack)
            {
                string akcja = Convert.ToString(Request["AKCJA"]);
                // The action is kept in ViewState so that the save postback follows the first
                // request's action, not the query string.
                this.ViewState["AKCJA"] = akcja;

                // The lists are filled before any value is selected, because Wybierz can only
                // select an item that already exists.
                if (!WypelnijListy())
                {
                    btnZapisz.Visible = false;
                    return;
                }

                switch (akcja)
                {
                    case "DODAJ":
                        // Nowy pracownik dostaje swoje ID i ID kontrahenta tu, zapisuje go INSERT.
                        this.ViewState["ID_PRACOWNIKA"] = Guid.NewGuid();
                        // Both Guids are made on first load and kept in ViewState, so repeated
                        // save postbacks send the same IDs.
                        this.ViewState["ID_KTH_ALT"] = Guid.NewGuid();
                        // A new worker's ID_KONTRAHENTA is an empty string, and Zapisz sends it
                        // unchanged.
                        this.ViewState["ID_KONTRAHENTA"] = "";
                        cbAktywny.Checked = true;
                        // If the browser dialog returns false, the click does not post back and
                        // nothing is saved.
                        btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                        break;
                    case "EDYTUJ":
                    case "PRZEGLADAJ":
                        // Without the session row, the save button is hidden and the fields stay
                        // empty.
                        if (!PrzepiszZSesji())
                        {
                            btnZapisz.Visible = false;
                            return;
                        }
                        // Viewing hides save and disables every input, so the only way on is back
                        // to the list.
                        if (akcja == "PRZEGLADAJ")
                        {
                            btnZapisz.Visible = false;
                            UstawDoPrzegladaj();
                        }
                        else
                        {
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                        }
                        break;
                    // An absent or unknown AKCJA hides save; Zapisz also refuses anything but
                    // DODAJ and EDYTUJ.
                    default:
                        lblError.Text = Wspolne.FormatJQueryError("Brak parametru AKCJA.");
                        btnZapisz.Visible = false;
                        return;
                }
                // Runs after the agency is selected so its NIP shows on first load. For a new
                // worker the agency is blank and the label stays empty.
                UstawNipAgencji();
            }
        }

        /// <summary>
        /// Typy dokumentów, agencje i schematy uprawnień firmy do list wyboru.
        /// </summary>
        private bool WypelnijListy()
        {
            // Only the identifier types are not filtered by firm. All three queries run even if
            // one fails, and each failure overwrites lblError, so the message shown is the last
            // failure's.
            DataTable typy = Pobierz("dbo.S_TYPOW_IDENTYFIKATOROW_LIST", false);
            DataTable agencje = Pobierz("dbo.AGENCJE_PRACY_LIST", true);
            DataTable schematy = Pobierz("dbo.SCHEMATY_UPRAWNIEN_LIST", true);
            if (typy == null || agencje == null || schematy == null)
            {
                return false;
            }

            Wypelnij(ddlTypIdentyfikatora, typy, "ID_TYPU_IDENTYFIKATORA");
            Wypelnij(ddlAgencja, agencje, "ID_AGENCJI");
            Wypelnij(ddlSchemat, schematy, "ID_SCHEMATU");
            return true;
        }

        /// <summary>
        /// The blank first item, with value "", is what PoprawneDane reads as no choice. Keys are
        /// lower-cased so that Wybierz and UstawNipAgencji, which also lower-case, can find them.
        /// Each table must have a NAZWA column and the key column.
        /// </summary>
        private void Wypelnij(DropDownList lista, DataTable tabela, string klucz)
        {
            lista.Items.Clear();
            lista.Items.Add(new ListItem("", ""));
            foreach (DataRow wiersz in tabela.Rows)
            {
                lista.Items.Add(new ListItem(wiersz["NAZWA"].ToString(), wiersz[klucz].ToString().ToLower()));
            }
        }

        private DataTable Pobierz(string procedura, bool firmy)
        {
            SqlCommand cmd = new SqlCommand(procedura, this.conn);
            cmd.CommandType = CommandType.StoredProcedure;
            if (firmy)
            {
                cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier)).Value = Session["ID_FIRMY"];
            }

            DataTable tabela = new DataTable();
            string err = "";
            if (!Data.GetTable(cmd, tabela, ref err) || err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania danych (" + procedura + "): " + err);
                return null;
            }
            return tabela;
        }

        /// <summary>
        /// Queries the agency list again on every call and compares lower-cased IDs, so an ID
        /// stored upper-case still matches the lower-case list value. If several rows match, the
        /// last one's NIP is kept.
        /// </summary>
        private void UstawNipAgencji()
        {
            lblNipAgencji.Text = "";
            if (ddlAgencja.SelectedValue == "")
            {
                return;
            }

            DataTable agencje = Pobierz("dbo.AGENCJE_PRACY_LIST", true);
            if (agencje == null)
            {
                return;
            }

            foreach (DataRow wiersz in agencje.Rows)
            {
                if (wiersz["ID_AGENCJI"].ToString().ToLower() == ddlAgencja.SelectedValue)
                {
                    lblNipAgencji.Text = wiersz["NIP"].ToString();
                }
            }
        }

        /// <summary>
        /// Guid.ToString() gives the lower-case form used as list values. If no item matches, the
        /// current selection, normally the blank item, is kept and no error is shown.
        /// </summary>
        private void Wybierz(DropDownList lista, Guid id)
        {
            ListItem pozycja = lista.Items.FindByValue(id.ToString().ToLower());
            if (pozycja != null)
            {
                lista.ClearSelection();
                pozycja.Selected = true;
            }
        }

        /// <summary>
        /// Wypełnia pola wierszem listy z sesji; bez wiersza strona pokazuje błąd.
        /// </summary>
        private bool PrzepiszZSesji()
        {
            // The as-cast gives null both when the key is empty and when it holds another type.
            PracownicyAgencyjniRow wiersz = Session["PRACOWNICY_AGENCYJNI_ROW"] as PracownicyAgencyjniRow;
            if (wiersz == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak pracownika agencyjnego.");
                return false;
            }

            // The IDs go to ViewState so that the save postback updates the same record without
            // needing the session row.
            this.ViewState["ID_PRACOWNIKA"] = wiersz.ID_PRACOWNIKA;
            this.ViewState["ID_KTH_ALT"] = wiersz.ID_KTH_ALT;
            this.ViewState["ID_KONTRAHENTA"] = wiersz.ID_KONTRAHENTA;

            tbNazwisko.Text = wiersz.NAZWISKO;
            tbImie.Text = wiersz.IMIE;
            Wybierz(ddlTypIdentyfikatora, wiersz.ID_TYPU_IDENTYFIKATORA);
            tbNrDokTozsamosci.Text = wiersz.NR_DOK_TOZSAMOSCI;
            tbLogin.Text = wiersz.LOGIN;
            tbEmail.Text = wiersz.EMAIL;
            Wybierz(ddlAgencja, wiersz.ID_AGENCJI);
            Wybierz(ddlSchemat, wiersz.ID_SCHEMATU);
            // Only "T" ticks the box; any other value, including an empty one, leaves it unticked.
            cbAktywny.Checked = wiersz.AKTYWNY == "T";
            return true;
        }

        /// <summary>
        /// Disables every input; Page_Load hides the save button, not this method.
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            tbNazwisko.Enabled = false;
            tbImie.Enabled = false;
            ddlTypIdentyfikatora.Enabled = false;
            tbNrDokTozsamosci.Enabled = false;
            tbLogin.Enabled = false;
            tbEmail.Enabled = false;
            ddlAgencja.Enabled = false;
            ddlSchemat.Enabled = false;
            cbAktywny.Enabled = false;
        }

        /// <summary>
        /// The checks run in order and stop at the first failure, so only one message is shown. For
        /// example, an empty surname and an empty first name report only the surname. Login and
        /// e-mail are not required.
        /// </summary>
        private bool PoprawneDane()
        {
            string blad = "";
            if (tbNazwisko.Text.Trim() == "")
                blad = "Nazwisko nie może być puste.";
            else if (tbImie.Text.Trim() == "")
                blad = "Imię nie może być puste.";
            else if (ddlTypIdentyfikatora.SelectedValue == "")
                blad = "Nie wybrano rodzaju dokumentu tożsamości.";
            else if (tbNrDokTozsamosci.Text.Trim() == "")
                blad = "Numer dokumentu tożsamości nie może być pusty.";
            else if (ddlAgencja.SelectedValue == "")
                blad = "Nie wybrano agencji.";
            else if (ddlSchemat.SelectedValue == "")
                blad = "Nie wybrano schematu uprawnień.";

            if (blad != "")
            {
                lblError.Text = Wspolne.FormatJQueryError(blad);
                return false;
            }
            return true;
        }

        private bool Zapisz()
        {
            string akcja = Convert.ToString(this.ViewState["AKCJA"]);
            SqlParameterCollection p = cmdPracownicyAgencyjniBatch.Parameters;
            // Only DODAJ and EDYTUJ map to an operation; PRZEGLADAJ or anything else is refused
            // before any parameter is set.
            if (akcja == "DODAJ")
            {
                p["@P_OPERACJA"].Value = "INSERT";
            }
            else if (akcja == "EDYTUJ")
            {
                p["@P_OPERACJA"].Value = "UPDATE";
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru AKCJA.");
                return false;
            }

            // new Guid throws on text that is not a Guid, such as an empty list value.
            // PoprawneDane runs first, so the lists are not blank here, and the catch turns any
            // other failure into a message.
            try
            {
                // ViewState holds a Guid here, so it is turned into text and parsed back.
                p["@P_ID_PRACOWNIKA"].Value = new Guid(this.ViewState["ID_PRACOWNIKA"].ToString());
                p["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                p["@P_ID_KTH_ALT"].Value = new Guid(this.ViewState["ID_KTH_ALT"].ToString());
                p["@P_ID_KONTRAHENTA"].Value = Convert.ToString(this.ViewState["ID_KONTRAHENTA"]);
                p["@P_NAZWISKO"].Value = tbNazwisko.Text.Trim();
                p["@P_IMIE"].Value = tbImie.Text.Trim();
                p["@P_ID_TYPU_IDENTYFIKATORA"].Value = new Guid(ddlTypIdentyfikatora.SelectedValue);
                p["@P_NR_DOK_TOZSAMOSCI"].Value = tbNrDokTozsamosci.Text.Trim();
                p["@P_LOGIN"].Value = tbLogin.Text.Trim();
                p["@P_EMAIL"].Value = tbEmail.Text.Trim();
                p["@P_ID_AGENCJI"].Value = new Guid(ddlAgencja.SelectedValue);
                p["@P_ID_SCHEMATU"].Value = new Guid(ddlSchemat.SelectedValue);
                p["@P_AKTYWNY"].Value = cbAktywny.Checked ? "T" : "N";
                // Without a user in the session, the creator is sent as DBNull.
                p["@P_ID_UTWORZYL"].Value = Session["ID_UZYTKOWNIKA"] ?? (object)DBNull.Value;
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + ex.Message);
                return false;
            }

            string strError = "";
            // Failure comes back as the return value plus error text, and the page stays open
            // showing the message.
            if (!Data.WykonajCommand(cmdPracownicyAgencyjniBatch, ref strError))
            {
                lblError.Text = Wspolne.FormatJQueryError(strError);
                return false;
            }
            return true;
        }

        protected void ddlAgencja_SelectedIndexChanged(object sender, EventArgs e)
        {
            UstawNipAgencji();
        }

        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            // Because of &&, Zapisz runs only after validation passes.
            if (PoprawneDane() && Zapisz())
            {
                // The session row is cleared only after a successful save; on failure the form
                // keeps its values for another try.
                Session["PRACOWNICY_AGENCYJNI_ROW"] = null;
                Response.Redirect("PracownicyAgencyjniLista.aspx");
            }
        }

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            // Going back without saving leaves the session row in place.
            Response.Redirect("PracownicyAgencyjniLista.aspx");
        }

        protected override void OnInit(EventArgs e)
        {
            // InitializeComponent runs before base.OnInit, so conn and the command exist before
            // Page_Load and the click handlers use them.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Zapisz looks parameters up by name, so every name it assigns must be added here, or the
        /// lookup throws IndexOutOfRangeException. For VarChar parameters the size caps what is
        /// sent; for example, a surname longer than 100 characters is cut to 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new SqlConnection();
            this.cmdPracownicyAgencyjniBatch = new SqlCommand();

            this.cmdPracownicyAgencyjniBatch.CommandText = "dbo.[PRACOWNICY_AGENCYJNI_BATCH]";
            this.cmdPracownicyAgencyjniBatch.CommandType = CommandType.StoredProcedure;
            this.cmdPracownicyAgencyjniBatch.Connection = this.conn;

            SqlParameterCollection parametry = this.cmdPracownicyAgencyjniBatch.Parameters;
            parametry.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 6));
            parametry.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
            parametry.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            parametry.Add(new SqlParameter("@P_ID_KTH_ALT", SqlDbType.UniqueIdentifier, 16));
            parametry.Add(new SqlParameter("@P_ID_KONTRAHENTA", SqlDbType.VarChar, 20));
            parametry.Add(new SqlParameter("@P_NAZWISKO", SqlDbType.VarChar, 100));
            parametry.Add(new SqlParameter("@P_IMIE", SqlDbType.VarChar, 100));
            parametry.Add(new SqlParameter("@P_ID_TYPU_IDENTYFIKATORA", SqlDbType.UniqueIdentifier, 16));
            parametry.Add(new SqlParameter("@P_NR_DOK_TOZSAMOSCI", SqlDbType.VarChar, 30));
            parametry.Add(new SqlParameter("@P_LOGIN", SqlDbType.VarChar, 256));
            parametry.Add(new SqlParameter("@P_EMAIL", SqlDbType.VarChar, 256));
            parametry.Add(new SqlParameter("@P_ID_AGENCJI", SqlDbType.UniqueIdentifier, 16));
            parametry.Add(new SqlParameter("@P_ID_SCHEMATU", SqlDbType.UniqueIdentifier, 16));
            parametry.Add(new SqlParameter("@P_AKTYWNY", SqlDbType.Char, 1));
            parametry.Add(new SqlParameter("@P_ID_UTWORZYL", SqlDbType.UniqueIdentifier, 16));
        }
    }
}
