/*
 * Shows and saves one web user's account settings. These are an active flag, a
 * password-must-change flag, a password expiry date and a pair of blocking dates held in the
 * database. When the page is not a postback, Page_Load sets up the columns of a snapshot table and
 * Odswiez fills the controls. Odswiez reads the user from LDAP and the blocking dates through a
 * stored procedure, then stores a one-row snapshot in the session under DANE_PRZED_EDYCJA_BLOKADA.
 * The save button runs Zapisz, which restores that snapshot and checks the query-string parameters
 * and typed dates. It then sends only the values that differ from the snapshot to LDAP or the
 * database and writes before/after history rows. Zapisz finally calls Odswiez, so the controls and
 * the session snapshot match what was just saved.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public class LdapBlokada : System.Web.UI.Page
    {
        #region Component Designer generated code

        /// <summary>
        /// Only its STATUS_KONTA table is touched here, cleared at the start of each Odswiez; its
        /// locale is set to en-US in InitializeComponent.
        /// </summary>
        protected DsLDAP dsLDAP;
        /// <summary>
        /// Runs LDAP_HISTORIA_OGOLNE_BATCH; Zapisz uses this one command for both the PRZED and the
        /// PO history rows, setting the parameters again between the two calls.
        /// </summary>
        protected SqlCommand cmdLdapHistoriaOgolneBatch;
        /// <summary>
        /// Runs KONTRAHENCI_BLOKADY_WWW_BATCH with the ID_KTH_ALT key and the from/to dates, where
        /// DBNull is sent for an empty date box.
        /// </summary>
        protected SqlCommand cmdKontrahenciBlokadyWWWBatch;
        /// <summary>
        /// Runs KONTRAHENCI_BLOKADY_WWW_LIST for one ID_KTH_ALT; Odswiez reads only the first row
        /// it returns.
        /// </summary>
        protected SqlCommand cmdKontrahenciBlokadyWWWList;
        /// <summary>
        /// Shared by all three commands; its connection string is taken from the session in
        /// Page_Load, so no command can run before that assignment.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Button btnZapisz;
        /// <summary>
        /// Receives both error text and the success message, each formatted through Wspolne.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.CheckBox cbKontoAktywne;
        protected System.Web.UI.WebControls.Label lblUwaga;
        protected TextBox tbBlokadaOd;
        protected TextBox tbBlokadaDo;
        protected System.Web.UI.WebControls.CheckBox cbHasloTymczasowe;
        protected System.Web.UI.WebControls.TextBox tbDataWaznosciHasla;
        /// <summary>
        /// One-row snapshot of the values as they were when loaded. Each request starts with a new
        /// empty instance. Odswiez fills it and puts it in the session, and Zapisz swaps in the
        /// session copy when this one has no rows, so comparisons run against the values seen at
        /// load time.
        /// </summary>
        private DataTable danePrzedEdycja = new DataTable("DANE_PRZED");

        #endregion Component Designer generated code

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without a connection string in the session, the page writes the no-session message
            // and returns here. The snapshot columns, the initial load and the confirm dialog are
            // then never set up.
            if (Session["CONNECTION_STRING"] != null)
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            //ustawienie danych przed edycja
            danePrzedEdycja.Columns.Add(new DataColumn("CN"));
            danePrzedEdycja.Columns.Add(new DataColumn("MAIL"));
            // Columns created without a type hold strings, so the bool assigned here in Odswiez is
            // stored as "True" or "False"; Zapisz upper-cases it to TRUE/FALSE before comparing.
            danePrzedEdycja.Columns.Add(new DataColumn("KOL_ACCOUNT_DISABLED"));
            danePrzedEdycja.Columns.Add(new DataColumn("KOL_SYNORIX"));
            danePrzedEdycja.Columns.Add(new DataColumn("KOL_PASSWORD_EXPIRATION_EPOCH"));
            // Typed DateTime columns let Zapisz cast the stored values straight back to DateTime;
            // where Odswiez assigns yyyy-MM-dd strings, the column converts them on assignment.
            danePrzedEdycja.Columns.Add(new DataColumn("KOL_PASSWORD_EXPIRATION_TIME", typeof(DateTime)));
            danePrzedEdycja.Columns.Add(new DataColumn("KOL_PWD_MUST_CHANGE"));
            danePrzedEdycja.Columns.Add(new DataColumn("VACATION_TEXT"));
            danePrzedEdycja.Columns.Add(new DataColumn("VACATION_START", typeof(DateTime)));
            danePrzedEdycja.Columns.Add(new DataColumn("VACATION_STOP", typeof(DateTime)));
            danePrzedEdycja.Columns.Add(new DataColumn("VACATION_REPEAT"));
            danePrzedEdycja.Columns.Add(new DataColumn("ID_KONTRAHENTA"));
            danePrzedEdycja.Columns.Add(new DataColumn("DATA_BLOKADY_OD", typeof(DateTime)));
            danePrzedEdycja.Columns.Add(new DataColumn("DATA_BLOKADY_DO", typeof(DateTime)));

            // Controls and snapshot are loaded only once; on a postback the typed values stay in
            // the controls and Zapisz takes the snapshot from the session.
            if (!IsPostBack) 
                Odswiez();

            // The browser confirm returns false on cancel, which stops the postback so Zapisz
            // never runs.
            btnZapisz.Attributes.Add("onclick", "return(confirm('Czy zapisać dane na zakładce Status Konta?'));");
        }
        
        /// <summary>
        /// Metoda włąćzająca/wyłączająca kontrolki do widoku
        /// </summary>
        /// <param name="enabled">Określa czy kontrolki będą enable</param>
        private void UstawPrzyciskiStatusKonta(bool enabled)
        {
            // Only the save button and the two blocking-date boxes are switched; the two
            // checkboxes and the password expiry box keep their state.
            btnZapisz.Enabled = enabled;
            tbBlokadaOd.Enabled = enabled;
            tbBlokadaDo.Enabled = enabled;
        }

        /// <summary>
        ///  Metoda odświeżająca widok kontrolek
        /// </summary>
        private void Odswiez()
        {
            // Cleared at the start of every refresh.
            dsLDAP.STATUS_KONTA.Clear();

            // Each query-string value falls back to Guid.Empty or an empty string when missing or
            // empty; a non-empty value that is not a valid GUID makes the Guid constructor throw a
            // FormatException.
            Guid idPracownika = Guid.Empty;
            if (Request.Params["ID_PRACOWNIKA"] != null && Request.Params["ID_PRACOWNIKA"].ToString() != "")
                idPracownika = new Guid(Request.Params["ID_PRACOWNIKA"].ToString());

            Guid idKthAlt = Guid.Empty;
            if (Request.Params["ID_KTH_ALT"] != null && Request.Params["ID_KTH_ALT"].ToString() != "")
                idKthAlt = new Guid(Request.Params["ID_KTH_ALT"].ToString());

            string kod = "";
            if (Request.Params["ID_KONTRAHENTA"] != null && Request.Params["ID_KONTRAHENTA"].ToString() != "")
                kod = Request.Params["ID_KONTRAHENTA"].ToString();

            string login = "";
            if (Request.Params["WWW_LOGIN"] != null && Request.Params["WWW_LOGIN"].ToString() != "")
                login = Request.Params["WWW_LOGIN"].ToString();

            // Parameters are checked in a fixed order and only the first missing one is reported;
            // each such exit disables editing and returns before the session snapshot is written.
            if (idPracownika == Guid.Empty)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru: ID_PRACOWNIKA");
                UstawPrzyciskiStatusKonta(false);
                return;
            }
            if (idKthAlt == Guid.Empty)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru: ID_KTH_ALT");
                UstawPrzyciskiStatusKonta(false);
                return;
            }
            if (kod == "")
            {
                lblError.Text = Wspolne.FormatError("Brak parametru: ID_KONTRAHENTA");
                UstawPrzyciskiStatusKonta(false);
                return;
            }
            if (login == "")
            {
                lblError.Text = Wspolne.FormatError("Brak parametru: WWW_LOGIN");
                UstawPrzyciskiStatusKonta(false);
                return;
            }

            var err = "";
            LDAP.LDAPMetody wsLdap = new LDAP.LDAPMetody();

            string wynik = "";
            // When no LDAP connection can be made, the method returns with any text from wynik. It
            // does not disable the controls or touch the session snapshot.
            if (!Ldap.PolaczenieLdap(ref wsLdap, ref wynik))
            {
                if (wynik != "")
                   lblError.Text = Wspolne.FormatError(wynik);
                return;
            }
            // Failures come back as text in err rather than as exceptions; an empty err with a
            // null result means the login was not found.
            LDAP.LDAPPracownik pracownik = wsLdap.PobierzPracownika(login, ref err);

            if (err == "")
            {
                if (pracownik != null)
                {
                    // The LDAP entry must carry the contractor from the query string or no
                    // contractor at all. For example, ID_KONTRAHENTA=ABC passes for an entry
                    // holding ABC or an empty value, and fails for XYZ.
                    if (kod == pracownik.IdKontrahenta || pracownik.IdKontrahenta == "")
                    {
                        UstawPrzyciskiStatusKonta(true);
                        // Cleared so the snapshot holds exactly one row even when Zapisz has made
                        // this field the session table and calls Odswiez again.
                        danePrzedEdycja.Clear();
                        DataRow newEl = danePrzedEdycja.NewRow();

                        newEl["CN"] = pracownik.Login;
                        newEl["MAIL"] = pracownik.Email;
                        // The snapshot keeps the inverse of KontoAktywne: an active account gives
                        // a checked box and "False" in KOL_ACCOUNT_DISABLED.
                        newEl["KOL_ACCOUNT_DISABLED"] = !pracownik.KontoAktywne; 
                        cbKontoAktywne.Checked = pracownik.KontoAktywne;
                        newEl["KOL_SYNORIX"] = pracownik.IdKontrahenta;

                        // DateTime.MinValue from LDAP means no expiry date. It is stored as DBNull
                        // and shown as an empty box; otherwise the box shows only the date part.
                        if (pracownik.DataWaznosciHasla != DateTime.MinValue)
                        {
                            newEl["KOL_PASSWORD_EXPIRATION_TIME"] = pracownik.DataWaznosciHasla;
                            tbDataWaznosciHasla.Text = pracownik.DataWaznosciHasla.Date.ToString("yyyy-MM-dd");
                        }
                        else
                        {
                            newEl["KOL_PASSWORD_EXPIRATION_TIME"] = DBNull.Value;
                            tbDataWaznosciHasla.Text = "";
                        }
                        newEl["KOL_PWD_MUST_CHANGE"] = pracownik.HasloDoZmiany;
                        cbHasloTymczasowe.Checked = pracownik.HasloDoZmiany; 
                        newEl["VACATION_TEXT"] = pracownik.TrescAutoodpowiedzi;
                        // Vacation values go only into the snapshot for the history rows; no
                        // control on this page shows or edits them.
                        if (pracownik.DataOdAutoodpowiedz != DateTime.MinValue)
                            newEl["VACATION_START"] = pracownik.DataOdAutoodpowiedz.Date.ToString("yyyy-MM-dd");
                        else
                            newEl["VACATION_START"] = DBNull.Value;
                        if (pracownik.DataDoAutoodpowiedz != DateTime.MinValue)
                            newEl["VACATION_STOP"] = pracownik.DataDoAutoodpowiedz.Date.ToString("yyyy-MM-dd");
                        else
                            newEl["VACATION_STOP"] = DBNull.Value;
                        // A VacationRepeat of -1 or lower is stored as DBNull.
                        if (pracownik.VacationRepeat > -1)
                            newEl["VACATION_REPEAT"] = pracownik.VacationRepeat.ToString();
                        else
                            newEl["VACATION_REPEAT"] = DBNull.Value;
                        
                        //Blokady w WWW
                        var tab = new DataTable();
                        // Blocking dates are looked up by ID_KTH_ALT, not by the login.
                        cmdKontrahenciBlokadyWWWList.Parameters["@P_ID_KTH_ALT"].Value = idKthAlt;
                        Data.GetTable(cmdKontrahenciBlokadyWWWList, tab, ref err);
                        // A database error disables editing and returns before the row is added
                        // and before the session snapshot is written.
                        if (err != "")
                        {
                            lblError.Text = Wspolne.FormatError(err);
                            UstawPrzyciskiStatusKonta(false);
                            return;
                        }
                        // With no row returned, the snapshot dates stay DBNull and the boxes keep
                        // whatever text they had.
                        if(tab.Rows.Count > 0)
                        {
                            if (tab.Rows[0]["DATA_BLOKADY_OD"] != DBNull.Value)
                            {
                                newEl["DATA_BLOKADY_OD"] = Convert.ToDateTime(tab.Rows[0]["DATA_BLOKADY_OD"]).Date.ToString("yyyy-MM-dd");
                                tbBlokadaOd.Text = Convert.ToDateTime(tab.Rows[0]["DATA_BLOKADY_OD"]).Date.ToString("yyyy-MM-dd");
                            }
                            else
                                tbBlokadaOd.Text = "";

                            if (tab.Rows[0]["DATA_BLOKADY_DO"] != DBNull.Value)
                            {
                                newEl["DATA_BLOKADY_DO"] = Convert.ToDateTime(tab.Rows[0]["DATA_BLOKADY_DO"]).Date.ToString("yyyy-MM-dd");
                                tbBlokadaDo.Text = Convert.ToDateTime(tab.Rows[0]["DATA_BLOKADY_DO"]).Date.ToString("yyyy-MM-dd");
                            }
                            else
                                tbBlokadaDo.Text = "";
                        }

                        // The row is added only on this success path, so after an LDAP lookup
                        // error the snapshot stored below has no rows.
                        danePrzedEdycja.Rows.Add(newEl);
                    }
                    else
                    {
                        lblError.Text = Wspolne.FormatError("Niezgodne ID_KONTRAHENTA.");
                        UstawPrzyciskiStatusKonta(false);
                    }
                }
                else
                {
                    lblError.Text = Wspolne.FormatError("Brak użytkownika w bazie LDAP.");
                    UstawPrzyciskiStatusKonta(false);
                }
            }
            else
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przeszukiwania bazy LDAP. " + err);
                UstawPrzyciskiStatusKonta(false);
            }

            // Reached on the success path and after the LDAP lookup errors, so the session always
            // gets this request's table, empty or with one row.
            if (Session["DANE_PRZED_EDYCJA_BLOKADA"] != null)
                Session["DANE_PRZED_EDYCJA_BLOKADA"] = danePrzedEdycja;
            else
                Session.Add("DANE_PRZED_EDYCJA_BLOKADA", danePrzedEdycja);
        }

        /// <summary>
        /// Zapisanie zmian dokonanych w kontrolkach
        /// </summary>
        private bool Zapisz()
        {
            // On a postback this field is the new empty table from Page_Load, so the snapshot
            // saved by Odswiez is taken from the session instead.
            if (danePrzedEdycja.Rows.Count == 0 && Session["DANE_PRZED_EDYCJA_BLOKADA"] != null)
                danePrzedEdycja = (DataTable)Session["DANE_PRZED_EDYCJA_BLOKADA"];

            // History rows are written only when this is true; it is set by successful LDAP
            // changes, and changing only the blocking dates leaves it false.
            var zapisano = false;
            
            //sprawdzenie czy istnieje parametr WWW_LOGIN i pobranie jego wartosci
            string WWW_LOGIN = "";
            if (Request.Params["WWW_LOGIN"] != null && Request.Params["WWW_LOGIN"].ToString() != "")
                WWW_LOGIN = Request.Params["WWW_LOGIN"].ToString();
            //sprawdzenie czy istnieje parametr ID_KTH_ALT i pobranie jego wartosci
            Guid ID_KTH_ALT = Guid.Empty;
            if (Request.Params["ID_KTH_ALT"] != null && Request.Params["ID_KTH_ALT"].ToString() != "")
                ID_KTH_ALT = new Guid(Request.Params["ID_KTH_ALT"].ToString());
            //sprawdzenie czy istnieje parametr ID_PRACOWNIKA i pobranie jego wartosci
            Guid ID_PRACOWNIKA = Guid.Empty;
            if (Request.Params["ID_PRACOWNIKA"] != null && Request.Params["ID_PRACOWNIKA"].ToString() != "")
                ID_PRACOWNIKA = new Guid(Request.Params["ID_PRACOWNIKA"].ToString());
            //sprawdzenie czy istnieje parametr ID_KONTRAHENTA i pobranie jego wartosci
            string ID_KONTRAHENTA = "";
            if (Request.Params["ID_KONTRAHENTA"] != null && Request.Params["ID_KONTRAHENTA"].ToString() != "")
                ID_KONTRAHENTA = Request.Params["ID_KONTRAHENTA"].ToString();

            // Same parameter checks as in Odswiez but in a different order; each failure disables
            // editing and returns false.
            if (WWW_LOGIN == "")
            {
                lblError.Text = Wspolne.FormatError("Brak parametru: WWW_LOGIN");
                UstawPrzyciskiStatusKonta(false);
                return false;
            }
            if (ID_KONTRAHENTA == "")
            {
                lblError.Text = Wspolne.FormatError("Brak parametru: ID_KONTRAHENTA");
                UstawPrzyciskiStatusKonta(false);
                return false;
            }
            if (ID_KTH_ALT == Guid.Empty)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru: ID_KTH_ALT");
                UstawPrzyciskiStatusKonta(false);
                return false;
            }
            if (ID_PRACOWNIKA == Guid.Empty)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru: ID_PRACOWNIKA");
                UstawPrzyciskiStatusKonta(false);
                return false;
            }

            // Each non-empty date box is test-parsed with Convert.ToDateTime under the current
            // culture before anything is sent, so the later conversions of the same text cannot
            // throw.
            if (tbDataWaznosciHasla.Text != "")
            {
                try
                {
                    Convert.ToDateTime(tbDataWaznosciHasla.Text);
                }
                catch
                {
                    lblError.Text = Wspolne.FormatError("Zły format daty ważności hasła.");
                    return false;
                }
            }
            if (tbBlokadaOd.Text != "")
            {
                try
                {
                    Convert.ToDateTime(tbBlokadaOd.Text);
                }
                catch
                {
                    lblError.Text = Wspolne.FormatError("Zły format daty 'od' blokady.");
                    return false;
                }
            }
            if (tbBlokadaDo.Text != "")
            {
                try
                {
                    Convert.ToDateTime(tbBlokadaDo.Text);
                }
                catch
                {
                    lblError.Text = Wspolne.FormatError("Zły format daty 'do' blokady.");
                    return false;
                }
            }

            var err = "";

            string KOL_ACCOUNT_DISABLED = "";
            string DATA_BLOKADY_OD = "";
            string DATA_BLOKADY_DO = "";
            string KOL_PWD_MUST_CHANGE = "";
            string KOL_PASSWORD_EXPIRATION_TIME = "";

            // Snapshot values become upper-case strings and yyyy-MM-dd dates to compare directly
            // with the controls formatted the same way. With an empty snapshot they stay empty, so
            // both flags count as changed and empty date boxes count as unchanged.
            if (danePrzedEdycja.Rows.Count > 0)
            {
                KOL_ACCOUNT_DISABLED = danePrzedEdycja.Rows[0]["KOL_ACCOUNT_DISABLED"].ToString().ToUpper();
                if (danePrzedEdycja.Rows[0]["DATA_BLOKADY_OD"] != DBNull.Value)
                    DATA_BLOKADY_OD = ((DateTime)danePrzedEdycja.Rows[0]["DATA_BLOKADY_OD"]).Date.ToString("yyyy-MM-dd");
                if (danePrzedEdycja.Rows[0]["DATA_BLOKADY_DO"] != DBNull.Value)
                    DATA_BLOKADY_DO = ((DateTime)danePrzedEdycja.Rows[0]["DATA_BLOKADY_DO"]).Date.ToString("yyyy-MM-dd");
                KOL_PWD_MUST_CHANGE = danePrzedEdycja.Rows[0]["KOL_PWD_MUST_CHANGE"].ToString().ToUpper();
                if (danePrzedEdycja.Rows[0]["KOL_PASSWORD_EXPIRATION_TIME"] != DBNull.Value)
                    KOL_PASSWORD_EXPIRATION_TIME = ((DateTime)danePrzedEdycja.Rows[0]["KOL_PASSWORD_EXPIRATION_TIME"]).Date.ToString("yyyy-MM-dd");
            }

            // The LDAP entry is read again and the contractor rule is checked again, so a save is
            // refused if the entry now names another contractor.
            LDAP.LDAPMetody wsLdap = new LDAP.LDAPMetody();

            string wynik = "";
            if (!Ldap.PolaczenieLdap(ref wsLdap, ref wynik))
            {
                if (wynik != "")
                   lblError.Text = Wspolne.FormatError(wynik);
                return false;
            }

            LDAP.LDAPPracownik pracownik = wsLdap.PobierzPracownika(WWW_LOGIN, ref err);
            if (err != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przeszukiwania bazy LDAP. " + err);
                UstawPrzyciskiStatusKonta(false);
                return false;
            }
            if (pracownik == null)
            {
                lblError.Text = Wspolne.FormatError("Brak użytkownika w bazie LDAP.");
                UstawPrzyciskiStatusKonta(false);
                return false;
            }
            // Same rule as in Odswiez: the entry's contractor must match the query string or be
            // empty.
            if (ID_KONTRAHENTA != pracownik.IdKontrahenta && pracownik.IdKontrahenta != "")
            {
                lblError.Text = Wspolne.FormatError("Niezgodne ID_KONTRAHENTA.");
                UstawPrzyciskiStatusKonta(false);
                return false;
            }

            //ZABLOKOWANIE/ODBLOKOWANIE KONTA
            if ((!cbKontoAktywne.Checked).ToString().ToUpper() != KOL_ACCOUNT_DISABLED)
            {
                // The checkbox is turned into the snapshot's TRUE/FALSE form. For example, an
                // account loaded as active (FALSE) with the box cleared gives TRUE, so
                // ZablokujKontoMailowe runs; leaving the box checked makes no LDAP call.
                if (cbKontoAktywne.Checked)
                    wsLdap.OdblokujKontoMailowe(WWW_LOGIN, ref err);
                else
                    wsLdap.ZablokujKontoMailowe(WWW_LOGIN, ref err);

                // Any LDAP error ends the save at once; changes already sent stay applied and no
                // history is written.
                if (err != "")
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odblokowywania/blokowania konta użytkownika w LDAP" + err);
                    return false;
                }
                else
                {
                    if (!zapisano)
                        zapisano = true;
                }
            }
            
            //DATA BLOKADY
            var newDataBlokadyOd = DateTime.MinValue;
            // An empty box leaves DateTime.MinValue and an empty string; the string form is
            // compared with the snapshot and the DateTime form is what gets sent.
            string strnewDataBlokadyOd = "";
            if (tbBlokadaOd.Text != "")
            {
                newDataBlokadyOd = Convert.ToDateTime(tbBlokadaOd.Text);
                strnewDataBlokadyOd = newDataBlokadyOd.Date.ToString("yyyy-MM-dd");
            }
            var newDataBlokadyDo = DateTime.MinValue;
            string strnewDataBlokadyDo = "";
            if (tbBlokadaDo.Text != "")
            {
                newDataBlokadyDo = Convert.ToDateTime(tbBlokadaDo.Text);
                strnewDataBlokadyDo = newDataBlokadyDo.Date.ToString("yyyy-MM-dd");
            }

            // The order check applies only when both dates are given, and equal dates pass.
            if (strnewDataBlokadyDo != "" && strnewDataBlokadyOd != "" && newDataBlokadyOd > newDataBlokadyDo)
            {
                lblError.Text = Wspolne.FormatError("Data od blokady nie może być większa od daty do blokady.");
                return false;
            }

            // The procedure runs only when either date differs from the snapshot as a yyyy-MM-dd
            // string, so a time typed within the same day counts as no change.
            if (DATA_BLOKADY_DO != strnewDataBlokadyDo || DATA_BLOKADY_OD != strnewDataBlokadyOd)
            {
                cmdKontrahenciBlokadyWWWBatch.Parameters["@P_ID_KTH_ALT"].Value = ID_KTH_ALT;
                // MinValue marks an empty box and is sent as DBNull.
                if (newDataBlokadyOd != DateTime.MinValue)
                    cmdKontrahenciBlokadyWWWBatch.Parameters["@P_DATA_OD"].Value = newDataBlokadyOd;
                else
                    cmdKontrahenciBlokadyWWWBatch.Parameters["@P_DATA_OD"].Value = DBNull.Value;
                if (newDataBlokadyDo != DateTime.MinValue)
                    cmdKontrahenciBlokadyWWWBatch.Parameters["@P_DATA_DO"].Value = newDataBlokadyDo;
                else
                    cmdKontrahenciBlokadyWWWBatch.Parameters["@P_DATA_DO"].Value = DBNull.Value;

                // An error here returns false after any account change already made in LDAP and
                // before the password settings are sent.
                Data.WykonajCommand(cmdKontrahenciBlokadyWWWBatch, ref err);

                if (err != "")
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas zmiany dat blokady konta: " + err);
                    return false;
                }
            }

            //HASLO DO ZMIANY
            if (cbHasloTymczasowe.Checked.ToString().ToUpper() != KOL_PWD_MUST_CHANGE)
            {
                // Sent only when the checkbox differs from the snapshot flag in its TRUE/FALSE
                // form; the new checked state is passed as it is.
                wsLdap.HasloMusiZostacZmienione(WWW_LOGIN, cbHasloTymczasowe.Checked, ref err);
                if (err != "")
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas zmiany flagi 'hasło musi zostać zmienione'. " + err);
                    return false;
                }
                else
                {
                    if (!zapisano)
                        zapisano = true;
                }
            }

            //DATA WAZNOSCI HASLA
            string strnewDataWaznosciHasla = "";
            // When the box is cleared but the snapshot had a date, DateTime.MinValue is what
            // ZmienDateWaznosciHasla receives.
            DateTime dateTimenewWaznoscHasla = DateTime.MinValue;
            if (tbDataWaznosciHasla.Text != "")
            {
                strnewDataWaznosciHasla = Convert.ToDateTime(tbDataWaznosciHasla.Text).Date.ToString("yyyy-MM-dd");
                dateTimenewWaznoscHasla = Convert.ToDateTime(tbDataWaznosciHasla.Text).Date;
            }
            // Compared as yyyy-MM-dd strings: both empty means no change, while any difference,
            // including clearing the box, triggers the LDAP update.
            if (strnewDataWaznosciHasla != KOL_PASSWORD_EXPIRATION_TIME)
            {
                wsLdap.ZmienDateWaznosciHasla(WWW_LOGIN, Convert.ToDateTime(dateTimenewWaznoscHasla), ref err);
                if (err != "")
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas zmiany daty ważności hasła. " + err);
                    return false;
                }
                else
                {
                    if (!zapisano)
                        zapisano = true;
                }
            }

            //Jeżeli cokolwiek zostało zmienione, to zapisuje w historii
			if (zapisano) 
			{
			    var vac_rep =  "";
                // Without a snapshot row, a detached new row is used whose fields are all DBNull,
                // so the PO row gets an empty MAIL and null vacation values.
                DataRow przed = danePrzedEdycja.Rows.Count > 0 ? danePrzedEdycja.Rows[0] : danePrzedEdycja.NewRow();
                
                // The PRZED row is written only when a snapshot exists. All its values come from
                // the snapshot except CN and KOL_SYNORIX, which come from the query string.
                if (danePrzedEdycja.Rows.Count > 0)
                {
                    //PRZED EDYCJĄ
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_ID_KTH_ALT"].Value = ID_KTH_ALT;
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_ID_PRACOWNIKA"].Value = ID_PRACOWNIKA;
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_CN"].Value = WWW_LOGIN;
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_MAIL"].Value = danePrzedEdycja.Rows[0]["MAIL"].ToString();
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_ACCOUNT_DISABLED"].Value = danePrzedEdycja.Rows[0]["KOL_ACCOUNT_DISABLED"].ToString().ToUpper();
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_SYNORIX"].Value = ID_KONTRAHENTA;

                    if (danePrzedEdycja.Rows[0]["KOL_PASSWORD_EXPIRATION_TIME"] != DBNull.Value)
                    {
                        cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PASSWORD_EXPIRATION_TIME"].Value = ((DateTime)danePrzedEdycja.Rows[0]["KOL_PASSWORD_EXPIRATION_TIME"]).Date.ToString("yyyy-MM-dd HH:mm:ss");
                        // The expiry is also sent as a number from ZamienDateNaInt of the full
                        // stored DateTime; a conversion error stops the save before any history
                        // row is written.
                        cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PASSWORD_EXPIRATION_EPOCH"].Value = wsLdap.ZamienDateNaInt((DateTime)danePrzedEdycja.Rows[0]["KOL_PASSWORD_EXPIRATION_TIME"], ref err);
                        if (err != "")
                        {
                            lblError.Text = Wspolne.FormatError("Błąd podczas zamiany daty ważności hasła na wartość liczbową. \r\n " + err);
                            return false;
                        }
                    }
                    else
                        cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PASSWORD_EXPIRATION_TIME"].Value = DBNull.Value;
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PWD_MUST_CHANGE"].Value = danePrzedEdycja.Rows[0]["KOL_PWD_MUST_CHANGE"].ToString().ToUpper();
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_TEXT"].Value = danePrzedEdycja.Rows[0]["VACATION_TEXT"].ToString();
                    if (danePrzedEdycja.Rows[0]["VACATION_START"] != DBNull.Value)
                        cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_START"].Value = danePrzedEdycja.Rows[0]["VACATION_START"].ToString();
                    else
                        cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_START"].Value = DBNull.Value;
                    if (danePrzedEdycja.Rows[0]["VACATION_STOP"] != DBNull.Value)
                        cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_STOP"].Value = danePrzedEdycja.Rows[0]["VACATION_STOP"].ToString();
                    else
                        cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_STOP"].Value = DBNull.Value;
                    if (danePrzedEdycja.Rows[0]["VACATION_REPEAT"] != DBNull.Value)
					{
						vac_rep = danePrzedEdycja.Rows[0]["VACATION_REPEAT"].ToString();
                        cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_REPEAT"].Value = vac_rep;
					}
                    else
                        cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_REPEAT"].Value = DBNull.Value;
                    // P_KOD tells the procedure which row this is; when PRZED is written, it goes
                    // before PO.
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_KOD"].Value = "PRZED";

                    // If the PRZED insert fails, the PO row is not written and the page is not
                    // refreshed.
                    if (!Data.WykonajCommand(cmdLdapHistoriaOgolneBatch, ref err))
                    {
                        lblError.Text = Wspolne.FormatError(err);
                        return false;
                    }
                }

				//PO EDYCJI
                cmdLdapHistoriaOgolneBatch.Parameters["@P_ID_KTH_ALT"].Value = ID_KTH_ALT;
				// The PO row takes the account flag, password flag and expiry from the controls.
				// The other fields come from the snapshot because this page does not edit them.
				cmdLdapHistoriaOgolneBatch.Parameters["@P_ID_PRACOWNIKA"].Value = ID_PRACOWNIKA;
				cmdLdapHistoriaOgolneBatch.Parameters["@P_CN"].Value = WWW_LOGIN;
                cmdLdapHistoriaOgolneBatch.Parameters["@P_MAIL"].Value = przed["MAIL"].ToString();
                // Written as literal TRUE/FALSE to match the upper-cased bool strings in the PRZED
                // row.
                if (!cbKontoAktywne.Checked)
					cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_ACCOUNT_DISABLED"].Value = "TRUE";
				else
					cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_ACCOUNT_DISABLED"].Value = "FALSE";
				cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_SYNORIX"].Value = ID_KONTRAHENTA;

                if (tbDataWaznosciHasla.Text != "")
                {
                    // Sent as the typed day at 00:00:00, with the numeric form from
                    // ZamienDateNaInt of the same typed date.
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PASSWORD_EXPIRATION_TIME"].Value = Convert.ToDateTime(tbDataWaznosciHasla.Text).Date.ToString("yyyy-MM-dd HH:mm:ss");
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PASSWORD_EXPIRATION_EPOCH"].Value = wsLdap.ZamienDateNaInt(Convert.ToDateTime(tbDataWaznosciHasla.Text), ref err);
                    if (err != "")
                    {
                        lblError.Text = Wspolne.FormatError("Błąd podczas zamiany daty ważności hasła na wartość liczbową. \r\n " + err);
                        return false;
                    }
                }
                else
                {
                    // A cleared box sends DBNull for both the time and the numeric form.
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PASSWORD_EXPIRATION_TIME"].Value = DBNull.Value;
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PASSWORD_EXPIRATION_EPOCH"].Value = DBNull.Value;
                }
                cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PWD_MUST_CHANGE"].Value = cbHasloTymczasowe.Checked.ToString().ToUpper();
                cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_TEXT"].Value = przed["VACATION_TEXT"].ToString();
                if (przed["VACATION_START"] != DBNull.Value)
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_START"].Value = przed["VACATION_START"].ToString();
                else
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_START"].Value = DBNull.Value;
                if (przed["VACATION_STOP"] != DBNull.Value)
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_STOP"].Value = przed["VACATION_STOP"].ToString();
                else
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_STOP"].Value = DBNull.Value;
                if (przed["VACATION_REPEAT"] != DBNull.Value)
                {
                    vac_rep = przed["VACATION_REPEAT"].ToString();
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_REPEAT"].Value = vac_rep;
                }
                else
                    cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_REPEAT"].Value = DBNull.Value;
                cmdLdapHistoriaOgolneBatch.Parameters["@P_KOD"].Value = "PO";

				// If the PO insert fails, a PRZED row already written stays, and the method
				// returns without refreshing.
				if (!Data.WykonajCommand(cmdLdapHistoriaOgolneBatch, ref err)) 
				{ 
					lblError.Text = Wspolne.FormatError(err);
					return false;
				}
			}

			// wyswietlenie danych z bazy
			Odswiez();
			// Set after Odswiez has reloaded the controls and the session snapshot, so the next
			// save compares against the values just saved.
			lblError.Text = Wspolne.FormatKomunikat("Dane zostały zapisane");
            return true;
		}

        protected void sbZapisz_Click(object sender, System.EventArgs e)
        {
            // The bool result is not used; the outcome is shown only through lblError.
            Zapisz();
        }

        #region Web Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // InitializeComponent runs before base.OnInit so the commands and connection exist
            // before Page_Load assigns the connection string.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dsLDAP = new GardaRia.KOLKaP.DsLDAP();
            this.cmdLdapHistoriaOgolneBatch = new System.Data.SqlClient.SqlCommand();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdKontrahenciBlokadyWWWBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdKontrahenciBlokadyWWWList = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).BeginInit();
            // 
            // dsLDAP
            // 
            this.dsLDAP.DataSetName = "DsLDAP";
            this.dsLDAP.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // cmdLdapHistoriaOgolneBatch
            // 
            this.cmdLdapHistoriaOgolneBatch.CommandText = "dbo.[LDAP_HISTORIA_OGOLNE_BATCH]";
            this.cmdLdapHistoriaOgolneBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdLdapHistoriaOgolneBatch.Connection = this.conn;
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_CN", System.Data.SqlDbType.VarChar, 50));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MAIL", System.Data.SqlDbType.VarChar, 256));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOL_ACCOUNT_DISABLED", System.Data.SqlDbType.VarChar, 6));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOL_SYNORIX", System.Data.SqlDbType.VarChar, 20));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOL_PASSWORD_EXPIRATION_EPOCH", System.Data.SqlDbType.VarChar, 20));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOL_PASSWORD_EXPIRATION_TIME", System.Data.SqlDbType.VarChar, 20));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOL_PWD_MUST_CHANGE", System.Data.SqlDbType.VarChar, 6));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_VACATION_TEXT", System.Data.SqlDbType.NText));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_VACATION_START", System.Data.SqlDbType.VarChar, 20));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_VACATION_STOP", System.Data.SqlDbType.VarChar, 20));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_VACATION_REPEAT", System.Data.SqlDbType.VarChar, 3));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOD", System.Data.SqlDbType.VarChar, 20));
            // 
            // cmdKontrahenciBlokadyWWWBatch
            // 
            this.cmdKontrahenciBlokadyWWWBatch.CommandText = "KONTRAHENCI_BLOKADY_WWW_BATCH";
            this.cmdKontrahenciBlokadyWWWBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdKontrahenciBlokadyWWWBatch.Connection = this.conn;
            this.cmdKontrahenciBlokadyWWWBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdKontrahenciBlokadyWWWBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdKontrahenciBlokadyWWWBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime));
            this.cmdKontrahenciBlokadyWWWBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime));
            // 
            // cmdKontrahenciBlokadyWWWList
            // 
            this.cmdKontrahenciBlokadyWWWList.CommandText = "KONTRAHENCI_BLOKADY_WWW_LIST";
            this.cmdKontrahenciBlokadyWWWList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdKontrahenciBlokadyWWWList.Connection = this.conn;
            this.cmdKontrahenciBlokadyWWWList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdKontrahenciBlokadyWWWList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier, 16));
            ((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).EndInit();

        }
        #endregion Web Form Designer generated code
    }
}
