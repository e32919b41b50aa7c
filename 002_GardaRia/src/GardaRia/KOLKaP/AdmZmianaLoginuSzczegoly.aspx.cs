/*
 * Shows and processes one request to change an employee's login and email address. On first load
 * it reads the action from the AKCJA request value, builds or reuses the request row kept in
 * Session["ZL_ROW"], copies that row into the form and decides which buttons to offer from the
 * request status and the user's role flags. Each button handler first validates the form with
 * PoprawneDane and then saves through the dbo.AK_ZMIANA_LOGINU_BATCH stored procedure. The send
 * and realize buttons follow with a second call to the same procedure that moves the request to
 * its next status. Realizing also updates the directory over LDAP, when the OBSLUGA_LDAP option is
 * "T", and the employee record fetched through SYNORIXMetody. Session["ZL_ROW"] and
 * Session["ZL_AKCJA"] are shared by every page of the session, while ViewState["ID_WNIOSKU"] ties
 * one rendered page to the request it was opened for.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Web Forms page. The protected control fields are bound to the markup. Between requests the
    /// page keeps its state in Session and ViewState, not in its own fields.
    /// </summary>
    public class AdmZmianaLoginuSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// A new connection is created for every request in InitializeComponent. Page_Load gives it
        /// the connection string from the session. Every stored procedure command built on this
        /// page runs on it.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.Label lblKomunikat;
        protected System.Web.UI.WebControls.Button btnDoAkcKJ;
        protected System.Web.UI.WebControls.Button btnDoAkcAK;
        protected System.Web.UI.WebControls.Button btnZrealizuj;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.Button btnZapisz;
        protected System.Web.UI.WebControls.Label lblPracownik;
        protected System.Web.UI.WebControls.Label lblStatus;
        /// <summary>
        /// Shows the login from the session row. It is filled only on the first load, so on
        /// postbacks its text comes back from the control's view state. PoprawneDane and
        /// ZmienLoginEmail both read the old login from here.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblLoginOld;
        /// <summary>
        /// The editable new login. Validation, saving and the directory update all read this
        /// control's text, not the value in the session row.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox tbLoginNew;
        /// <summary>
        /// Shows the old email, filled the same way as lblLoginOld. PoprawneDane compares the new
        /// email against it to decide whether an availability check is needed.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblEmailOld;
        protected System.Web.UI.WebControls.TextBox tbEmailNew;

        /// <summary>
        /// InitializeComponent runs before base.OnInit, so conn already exists by the time
        /// Page_Load assigns its connection string.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            conn = new System.Data.SqlClient.SqlConnection();
        }
        /// <summary>
        /// On every request it checks for a session connection string. Only on the first load does
        /// it run the chosen action, fill the form from the session row and set up the buttons.
        /// Postbacks skip all of this and go straight to the button handlers.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string in the session the page writes the no-session text and
            // stops. The form is then left unfilled and the buttons keep their markup defaults.
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession);
                return;
            }

            // Request[...] searches query string, form, cookies and server variables. When AKCJA
            // is absent the value is null, which passes the != "" test, and switch on null lands
            // in the default branch.
            string akcja = Request["AKCJA"];
            if (!IsPostBack)
            {
                if (akcja != ""){
                    switch (akcja)
                    {
                        // DODAJ builds a fresh request row from request values and stores it in
                        // the session, replacing any row that was already there.
                        case "DODAJ":
                            Guid id_pracownika;
                            try
                            {
                                // new Guid(null) throws ArgumentNullException and a badly
                                // formatted value throws FormatException. Either exception is
                                // caught below, shown in lblError, and ends Page_Load before the
                                // row or the buttons are set up.
                                id_pracownika = new Guid(Request["ID_PRACOWNIKA"]);
                            }
                            catch (Exception ex){
                                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błędne ID_PRACOWNIKA: " + ex.Message);
                                return;
                            }
                            Guid id_kth_alt;
                            try
                            {
                                id_kth_alt = new Guid(Request["ID_KTH_ALT"]);
                            }
                            catch(Exception ex){
                                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błędne ID_KTH_ALT: " + ex.Message);
                                return;
                            }
                            // Each load with DODAJ generates a new request ID. Reloading the page
                            // therefore starts a different request, and any earlier row left in
                            // the session is overwritten.
                            ViewState["ID_WNIOSKU"] = System.Guid.NewGuid();
                            ViewState["ID_PRACOWNIKA"] = id_pracownika;
                            // ID_KONTRAHENTA is kept as a plain string and is not parsed like the
                            // two Guid values.
                            ViewState["ID_KONTRAHENTA"] = Request["ID_KONTRAHENTA"];
                            ViewState["ID_KTH_ALT"] = id_kth_alt;
                            GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow wierszZmianaLoginu = new KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow();
                            wierszZmianaLoginu.ID_WNIOSKU = (Guid)ViewState["ID_WNIOSKU"];
                            wierszZmianaLoginu.ID_PRACOWNIKA = (Guid)ViewState["ID_PRACOWNIKA"];
                            wierszZmianaLoginu.ID_KONTRAHENTA = ViewState["ID_KONTRAHENTA"].ToString();
                            wierszZmianaLoginu.ID_KTH_ALT = (Guid)ViewState["ID_KTH_ALT"];
                            if (Request["NAZWISKO"] != null)
                            {
                                wierszZmianaLoginu.NAZWISKO = Convert.ToString(Request["NAZWISKO"]);
                            }
                            if (Request["IMIE"] != null)
                            {
                                wierszZmianaLoginu.IMIE = Convert.ToString(Request["IMIE"]);
                            }
                            // The old and new login start equal to the current login from the
                            // request. The user edits only the new one, and PoprawneDane rejects a
                            // save where both login and email are still the old values. The email
                            // below follows the same pattern.
                            if (Request["LOGIN"] != null)
                            {
                                wierszZmianaLoginu.LOGIN_NEW = Convert.ToString(Request["LOGIN"]);
                                wierszZmianaLoginu.LOGIN_OLD = Convert.ToString(Request["LOGIN"]);
                            }
                            if (Request["EMAIL"] != null)
                            {
                                wierszZmianaLoginu.EMAIL_NEW = Convert.ToString(Request["EMAIL"]);
                                wierszZmianaLoginu.EMAIL_OLD = Convert.ToString(Request["EMAIL"]);
                            }
                            // A new request always starts in status WPR. UstawPrzyciski uses this
                            // status to allow saving and sending.
                            wierszZmianaLoginu.STATUS = "WPR";
                            wierszZmianaLoginu.STATUS_NAZWA = "Wprowadzanie";

                            string errMsgOdsw = "";
                            // Loads the current user's function list. A non-empty errMsgOdsw is
                            // treated as failure and stops Page_Load before the row is stored in
                            // the session.
                            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable funkcjeUz = GardaRia.DataMod.Data.OdswiezFunkcjeUzytkownika(ref errMsgOdsw);
                            if(errMsgOdsw != "")
                            {
                                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(errMsgOdsw);
                                return;
                            }
                            // The three flags default to "N". Each becomes "T" only if the user's
                            // function list has at least one row with the matching KOD. For
                            // example, a list with KOD values PAK and AK gives PAK="T", KJ="N",
                            // AK="T". A null or empty list leaves all three at "N".
                            wierszZmianaLoginu.PAK = "N";
                            wierszZmianaLoginu.KJ = "N";
                            wierszZmianaLoginu.AK = "N";
                            if(funkcjeUz != null && funkcjeUz.Rows.Count > 0){
                                System.Data.DataRow[] dr = funkcjeUz.Select("KOD = 'PAK'");
                                if( dr != null && dr.Length > 0)
                                {
                                    wierszZmianaLoginu.PAK = "T";
                                }
                                dr = funkcjeUz.Select("KOD = 'KJ'");
                                if( dr != null && dr.Length > 0)
                                {
                                    wierszZmianaLoginu.KJ = "T";
                                }
                                dr = funkcjeUz.Select("KOD = 'AK'");
                                if( dr != null && dr.Length > 0)
                                {
                                    wierszZmianaLoginu.AK = "T";
                                }

                            }
                            // The session holds the row that later postbacks validate and save.
                            // EDYTUJ, ODSWIEZ, USUN and PRZEGLADAJ build no row here, so they work
                            // on whatever ZL_ROW the session already holds.
                            Session["ZL_ROW"] = wierszZmianaLoginu;
                            btnZapisz.Text = "Zapisz";
                            // The browser runs this handler before submitting. If the user cancels
                            // the confirm, it returns false and no postback happens.
                            btnZapisz.Attributes.Add("OnClick","javascript: return confirm('Zapisać zmiany? Wniosek nie zostanie wysłany.');");
                            // Zapisz maps ZL_AKCJA to the procedure operation: DODAJ gives INSERT,
                            // EDYTUJ gives UPDATE, USUN gives DELETE.
                            Session["ZL_AKCJA"] = akcja;
                            break;
                        case "EDYTUJ":
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick","javascript: return confirm('Zapisać zmiany? Wniosek nie zostanie wysłany.');");
                            Session["ZL_AKCJA"] = akcja;
                            break;
                            
                        // ODSWIEZ does not set ZL_AKCJA, so a later save uses the action value
                        // left in the session by an earlier load.
                        case "ODSWIEZ":
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick","javascript: return confirm('Zapisać zmiany?');");
                            break;
                            
                        // For USUN the Zapisz button is relabelled to delete and the text boxes
                        // are locked, because the request is removed rather than edited.
                        case "USUN":
                            btnZapisz.Text = "Usuń";
                            btnZapisz.Attributes.Add("OnClick","javascript: return confirm('Usunąć wniosek?');");
                            Session["ZL_AKCJA"] = akcja;
                            UstawDoPrzegladaj();
                            break;
                        // UstawPrzyciski runs after this switch. It first hides btnZapisz and then
                        // shows it again whenever the status and role flags allow saving.
                        case "PRZEGLADAJ":
                            btnZapisz.Visible = false;
                            UstawDoPrzegladaj();
                            break;
                        default:
                            break;
                    }
                }
                // Fills the labels and text boxes from the session row for every action, including
                // the default branch. If there is no row, it only reports the missing row.
                PrzepiszZSesji();
                // The send and realize buttons get their confirm prompts on every first load.
                // UstawPrzyciski decides afterwards whether they are visible at all.
                btnDoAkcKJ.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji KJ?');");
                btnDoAkcAK.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji AK?');");
                btnZrealizuj.Attributes.Add("OnClick", "javascript: return confirm('Zrealizować wniosek? Po wciśnięciu ok proszę czekać na odświeżenie strony, nie wciskać ponownie.');");
                // This must come after the switch and after PrzepiszZSesji, because it resets the
                // visibility and enabled state of every action button.
                UstawPrzyciski();
            }
        }
        /// <summary>
        /// Copies the session row into the form and stores its request ID in ViewState. That stored
        /// ID is what lets PoprawneDane notice when another tab has since put a different row into
        /// the shared session.
        /// </summary>
        private void PrzepiszZSesji()
        {
            if(Session["ZL_ROW"] == null){
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Brak wiersza ZL_ROW");
                return;
            }
            GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow wierszZmianaLoginu = (GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow)Session["ZL_ROW"];
            // Only the employee name is HTML-encoded. The other labels and text boxes take the row
            // values as they are.
            lblPracownik.Text = HttpUtility.HtmlEncode(wierszZmianaLoginu.NAZWISKO.Trim() + " " + wierszZmianaLoginu.IMIE.Trim());
            lblStatus.Text = wierszZmianaLoginu.STATUS_NAZWA;
            lblLoginOld.Text = wierszZmianaLoginu.LOGIN_OLD;
            lblEmailOld.Text = wierszZmianaLoginu.EMAIL_OLD;
            tbLoginNew.Text = wierszZmianaLoginu.LOGIN_NEW;
            tbEmailNew.Text = wierszZmianaLoginu.EMAIL_NEW;
            this.ViewState["ID_WNIOSKU"] = wierszZmianaLoginu.ID_WNIOSKU;
        }
        /// <summary>
        /// Runs every check and does not stop at the first failure. The messages are joined with
        /// commas and shown together in lblError. It returns true only when no check failed. For
        /// example, an empty login and an empty email give " Brak nowego loginu, Brak nowego adresu
        /// email" and a result of false.
        /// </summary>
        private bool PoprawneDane(){
            bool err = true;
            string errMsg = "";
            if(this.tbLoginNew.Text.Trim() == ""){
                if(errMsg != ""){
                    errMsg += ",";
                }
                errMsg += " Brak nowego loginu";
                err = false;
            }
            else if(lblLoginOld.Text.ToLower().Trim() != tbLoginNew.Text.ToLower().Trim()){
                string errMsgSprawdz = "";
                // sprawdz czy login jest wolny
                if(!SprawdzLogin(ref errMsgSprawdz)){
                    if(errMsg != "")
                    {
                        errMsg += ",";
                    }
                    // SprawdzLogin returns false with an empty message when the login is already
                    // taken. That case gets the generic "cannot use this login" text.
                    if(errMsgSprawdz != ""){
                        errMsg += errMsgSprawdz;
                    }else{
                        errMsg += " Nie można wykorzystać podanego loginu";
                    }
                    err = false;
                }
            }
            // The email checks follow the same pattern as the login: empty is rejected, and format
            // and availability are checked only when the value differs from the old one.
            if(this.tbEmailNew.Text.Trim() == ""){
                if(errMsg != ""){
                    errMsg += ",";
                }
                errMsg += " Brak nowego adresu email";
                err = false;
            }
            else if(lblEmailOld.Text.ToLower().Trim() != tbEmailNew.Text.ToLower().Trim())
            {
                // sprawdz poprawnosc adresu
                if(tbEmailNew.Text.IndexOf("@") <= 0)
                {
                    if(errMsg != "")
                    {
                        errMsg += ",";
                    }
                    errMsg += " Adres email jest niepoprawny (@)";
                    err = false;
                }
                // sprawdz czy email jest wolny
                string errMsgSprawdz = "";
                if(!SprawdzEmail(ref errMsgSprawdz)){
                    if(errMsg != "")
                    {
                        errMsg += ",";
                    }
                    if(errMsgSprawdz != ""){
                        errMsg += errMsgSprawdz;
                    }else{
                        errMsg += " Nie można wykorzystać podanego adresu email";
                    }
                    err = false;
                }
            }
            // The checks below need the session row. Without it, saving cannot work, so the
            // missing row is reported as a validation error.
            if(Session["ZL_ROW"] == null){
                if(errMsg != ""){
                    errMsg += ",";
                }
                errMsg += "Brak parametru ZL_ROW zapis nie będzie możliwy";
                err = false;
            }else{
                GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow wierszZmianaLoignu = (GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow)Session["ZL_ROW"];
                if(wierszZmianaLoignu.ID_WNIOSKU == Guid.Empty)
                {
                    if(errMsg != "")
                    {
                        errMsg += ",";
                    }
                    errMsg += " Brak ID_WNIOSKU";
                    err = false;
                }
                if(wierszZmianaLoignu.ID_PRACOWNIKA == Guid.Empty)
                {
                    if(errMsg != "")
                    {
                        errMsg += ",";
                    }
                    errMsg += " Brak ID_PRACOWNIKA";
                    err = false;
                }
                // Rejects a request where both the login and the email equal the old values from
                // the session row, compared without regard to case. Changing only one of them is
                // accepted.
                if(tbEmailNew.Text.Trim() != "" && tbLoginNew.Text.Trim() != "" && wierszZmianaLoignu.EMAIL_OLD != null && wierszZmianaLoignu.LOGIN_OLD != null && tbEmailNew.Text.ToLower().Trim() == wierszZmianaLoignu.EMAIL_OLD.ToLower() && tbLoginNew.Text.ToLower() == wierszZmianaLoignu.LOGIN_OLD.ToLower()){
                    if(errMsg != "")
                    {
                        errMsg += ",";
                    }
                    errMsg += " Login/email nie został zmieniony";
                    err = false;
                }
                // ViewState keeps the request ID this page was rendered with, while the session
                // row may have been replaced by another tab of the same session. Different IDs
                // block the save, so one request's form cannot be written over another.
                if(ViewState["ID_WNIOSKU"].ToString().ToUpper().Trim() != wierszZmianaLoignu.ID_WNIOSKU.ToString().ToUpper().Trim())
                {
                    if(errMsg != "")
                    {
                        errMsg += ",";
                    }
                    errMsg += " Nie zgodność ID_WNIOSKU (proszę pracować tylko w jednym okienku/zakładce)";
                    err = false;
                }
            }
            // lblError is set only when there is a message. The return value alone tells the
            // caller whether to continue.
            if(errMsg != "")
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(errMsg);
            }
            return err;
        }
        /// <summary>
        /// Returns true when the new login may be used. If OBSLUGA_LDAP is not "T", istnieje stays
        /// false and the method returns true without any lookup. Otherwise it reads the connection
        /// options in order, and the first read that fails ends the method with false.
        /// </summary>
        private bool SprawdzLogin(ref string errMsg){
            string errMsgOp = "";
            string obslugaLDAP = "";
            bool istnieje = false;
            if(this.tbLoginNew.Text.Trim() == "")
            {
                errMsg = "Login nie może być pusty";
                return false;
            }
            
            // sprawdz czy uzywana jest obsluga ldapa 
            if(!GardaRia.DataMod.Data.OdczytajOpcje("OBSLUGA_LDAP", ref errMsgOp, ref obslugaLDAP)){
                errMsg = "Błąd podczas odczytu parametru OBSLUGA_LDAP: " +errMsgOp;
                return false;
            }
            
            if(obslugaLDAP != null && obslugaLDAP.ToUpper() == "T")
            {
                string ldap_server = "";
                string ldap_kat_glowny = "";
                string ldap_user_name = "";
                string ldap_user_passw_base64 = "";
                string ldap_user_passw = "";

                // pobierz parametry potrzebne do połączenia z ldapem
                // LDAP_SERWER
                if(!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_SERWER", ref errMsgOp, ref ldap_server)){
                    errMsg = "Błąd podczas odczytu parametru LDAP_SERWER: " +errMsgOp;
                    return false;
                }
                // LDAP_KATALOG_GLOWNY
                if(!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_KATALOG_GLOWNY", ref errMsgOp, ref ldap_kat_glowny)){
                    errMsg = "Błąd podczas odczytu parametru LDAP_KATALOG_GLOWNY: " +errMsgOp;
                    return false;
                }
                // LDAP_USER
                if(!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_USER", ref errMsgOp, ref ldap_user_name)){
                    // The LDAP_USER and LDAP_HASLO read failures write to lblError instead of
                    // errMsg, so the caller receives false with an empty message.
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu parametru LDAP_USER: " +errMsgOp);
                    return false;
                }
                // LDAP_HASLO
                if(!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_HASLO", ref errMsgOp, ref ldap_user_passw_base64)){
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu parametru LDAP_HASLO: " +errMsgOp);
                    return false;
                }

                // The option holds base64 text. It is decoded to bytes and then decrypted to a
                // string. An empty option leaves the password empty, and a decode or decrypt
                // exception is reported in lblError.
                if(ldap_user_passw_base64.Trim() != ""){
                    try{
                        ldap_user_passw = GalleLio.Szyfrowanie.OdszyfrujByteToUnicode(Convert.FromBase64String(ldap_user_passw_base64));
                    }catch(Exception ex){
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu hasła LDAP: " + ex.ToString());
                    }
                }
                LDAP.LDAPMetody ldapM = new LDAP.LDAPMetody();
                ldapM.LoginZalogowanegoUzytkownika = ldap_user_name;
                ldapM.Haslo = ldap_user_passw;
                ldapM.Server = ldap_server;
                ldapM.SciezkaKataloguGlownego = ldap_kat_glowny;
                
                string LoginDoSprawdzenia = tbLoginNew.Text.Trim();

                // Any error text from the lookup makes the result false, whatever istnieje holds,
                // so a failed lookup is treated like a login that cannot be used.
                istnieje = ldapM.CzyIstniejeLogin(LoginDoSprawdzenia, ref errMsgOp);
                if(errMsgOp != ""){
                    errMsg = errMsgOp;
                    return false;
                }
            }
            // The method answers "is the login free", which is the opposite of "does the login
            // exist".
            return !istnieje;
        }
        /// <summary>
        /// Mirrors SprawdzLogin for the email address. It reads the same options in the same order
        /// and likewise returns true without a lookup when LDAP handling is off.
        /// </summary>
        private bool SprawdzEmail(ref string errMsg)
        {
            string errMsgOp = "";
            string obslugaLDAP = "";
            bool istnieje = false;
            if(this.tbEmailNew.Text.Trim() == "")
            {
                errMsg = "Email nie może być pusty";
                return false;
            }
            
            // sprawdz czy uzywana jest obsluga ldapa 
            if(!GardaRia.DataMod.Data.OdczytajOpcje("OBSLUGA_LDAP", ref errMsgOp, ref obslugaLDAP)){
                errMsg = "Błąd podczas odczytu parametru OBSLUGA_LDAP: " +errMsgOp;
                return false;
            }
            
            if(obslugaLDAP != null && obslugaLDAP.ToUpper() == "T")
            {
                string ldap_server = "";
                string ldap_kat_glowny = "";
                string ldap_user_name = "";
                string ldap_user_passw_base64 = "";
                string ldap_user_passw = "";

                // pobierz parametry potrzebne do połączenia z ldapem
                // LDAP_SERWER
                if(!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_SERWER", ref errMsgOp, ref ldap_server)){
                    errMsg = "Błąd podczas odczytu parametru LDAP_SERWER: " +errMsgOp;
                    return false;
                }
                // LDAP_KATALOG_GLOWNY
                if(!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_KATALOG_GLOWNY", ref errMsgOp, ref ldap_kat_glowny)){
                    errMsg = "Błąd podczas odczytu parametru LDAP_KATALOG_GLOWNY: " +errMsgOp;
                    return false;
                }
                // LDAP_USER
                if(!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_USER", ref errMsgOp, ref ldap_user_name)){
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu parametru LDAP_USER: " +errMsgOp);
                    return false;
                }
                // LDAP_HASLO
                if(!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_HASLO", ref errMsgOp, ref ldap_user_passw_base64)){
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu parametru LDAP_HASLO: " +errMsgOp);
                    return false;
                }

                if(ldap_user_passw_base64.Trim() != ""){
                    try{
                        ldap_user_passw = GalleLio.Szyfrowanie.OdszyfrujByteToUnicode(Convert.FromBase64String(ldap_user_passw_base64));
                    }catch(Exception ex){
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu hasła LDAP: " + ex.ToString());
                    }
                }

                // The directory client is configured in an object initializer and used once for
                // the email lookup. Its error text is checked below before the result is trusted.
                istnieje = new LDAP.LDAPMetody
                    {
                        LoginZalogowanegoUzytkownika = ldap_user_name,
                        Haslo = ldap_user_passw,
                        Server = ldap_server,
                        SciezkaKataloguGlownego = ldap_kat_glowny
                    }.CzyIstniejeEmail(tbEmailNew.Text.Trim(), ref errMsgOp);
                if(errMsgOp != ""){
                    errMsg = errMsgOp;
                    return false;
                }
            }
            // Like SprawdzLogin, true means the address does not yet exist in the directory.
            return !istnieje;
        }
        /// <summary>
        /// Writes the new login and email to the directory. When OBSLUGA_LDAP is not "T", it
        /// returns true and changes nothing. Besides the lookup options, it also needs the admin
        /// directory path, the mail host and the message store, each read in order and each
        /// stopping the method on failure.
        /// </summary>
        private bool ZmienLoginEmail(ref string errMsg){
            
            string errMsgOp = "";
            string obslugaLDAP = "";

            // sprawdz czy uzywana jest obsluga ldapa 
            if(!GardaRia.DataMod.Data.OdczytajOpcje("OBSLUGA_LDAP", ref errMsgOp, ref obslugaLDAP)){
                errMsg = "Błąd podczas odczytu parametru OBSLUGA_LDAP: " +errMsgOp;
                return false;
            }
            
            if(obslugaLDAP != null && obslugaLDAP.ToUpper() == "T")
            {
                string ldapUserName = "";
                string ldapUserPassw = "";

                // pobierz parametry potrzebne do połączenia z ldapem
                string ldapServer = "";
                if (!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_SERWER", ref errMsgOp, ref ldapServer))
                {
                    errMsg = "Błąd podczas odczytu parametru LDAP_SERWER: " + errMsgOp;
                    return false;
                }
                string ldapKatGlowny = "";
                if (!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_KATALOG_GLOWNY", ref errMsgOp, ref ldapKatGlowny))
                {
                    errMsg = "Błąd podczas odczytu parametru LDAP_KATALOG_GLOWNY: " + errMsgOp;
                    return false;
                }
                string ldapKatAdmin = "";
                if (!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_KATALOG_ADMINOW", ref errMsgOp, ref ldapKatAdmin))
                {
                    errMsg = "Błąd podczas odczytu parametru LDAP_KATALOG_ADMINOW: " + errMsgOp;
                    return false;
                }
                string ldapMail = "";
                if (!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_MAILHOST", ref errMsgOp, ref ldapMail))
                {
                    errMsg = "Błąd podczas odczytu parametru LDAP_MAILHOST: " + errMsgOp;
                    return false;
                }
                string ldapMailStore = "";
                if (!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_MAILMESSAGESTORE", ref errMsgOp, ref ldapMailStore))
                {
                    errMsg = "Błąd podczas odczytu parametru LDAP_MAILMESSAGESTORE: " + errMsgOp;
                    return false;
                }
                // LDAP_USER
                if (!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_USER", ref errMsgOp, ref ldapUserName))
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu parametru LDAP_USER: " + errMsgOp);
                    return false;
                }
                // LDAP_HASLO
                string ldapUserPasswBase64 = "";
                if (!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_HASLO", ref errMsgOp, ref ldapUserPasswBase64))
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu parametru LDAP_HASLO: " + errMsgOp);
                    return false;
                }
                if (ldapUserPasswBase64.Trim() != "")
                {
                    try
                    {
                        ldapUserPassw = GalleLio.Szyfrowanie.OdszyfrujByteToUnicode(Convert.FromBase64String(ldapUserPasswBase64));
                    }
                    catch (Exception ex)
                    {
                        // A decrypt failure is only reported in lblError. The code continues with
                        // the password it has at that point.
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu hasła LDAP: " + ex);
                    }
                }

                // The session row supplies ID_KONTRAHENTA and the first and last name passed to
                // the directory update. Without it, nothing is changed.
                if(Session["ZL_ROW"] == null){
                    errMsg = "Brak ZL_ROW";
                    return false;
                }
                GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow wierszZmianaLoignu = (GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow)Session["ZL_ROW"];


                // The old login is taken from lblLoginOld and the new values from the trimmed text
                // boxes. The directory entry is therefore located by the login shown on the page.
                bool edycjaOK = new LDAP.LDAPMetody
                    {
                        LoginZalogowanegoUzytkownika = ldapUserName,
                        Haslo = ldapUserPassw,
                        Server = ldapServer,
                        SciezkaKataloguGlownego = ldapKatGlowny,
                        SciezkaKataloguAdministratorow = ldapKatAdmin
                    }.EdytujDanePracownika(lblLoginOld.Text.Trim(), tbLoginNew.Text.Trim(), wierszZmianaLoignu.ID_KONTRAHENTA, wierszZmianaLoignu.IMIE, wierszZmianaLoignu.NAZWISKO, tbEmailNew.Text.Trim(), ldapMail, ldapMailStore, ref errMsgOp);
                // An error message takes precedence over the boolean result. A false result
                // without a message gets its own generic text.
                if(errMsgOp != ""){
                    errMsg = errMsgOp;
                    return false;
                }
                if(!edycjaOK){
                    errMsg = "Edycja pracownika nie powiodła się (brak komunikatu)";
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Sends the request row and the form values to dbo.AK_ZMIANA_LOGINU_BATCH. The operation
        /// comes from ZL_AKCJA. The request and employee IDs and the old values come from the
        /// session row, and the new login and email come from the trimmed text boxes. It returns
        /// false, with the reason in lblError, when the session values are missing or the command
        /// fails.
        /// </summary>
        private bool Zapisz(){
            if(Session["ZL_AKCJA"] != null && Session["ZL_ROW"] != null)
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                cmd.CommandText = "dbo.AK_ZMIANA_LOGINU_BATCH";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Connection = conn;
                cmd.Parameters.Add("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier);
                cmd.Parameters.Add("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier);
                // Logins are sent as VarChar(30) and emails as VarChar(256). The old values use
                // the same sizes, so old and new are stored with matching types.
                cmd.Parameters.Add("@P_LOGIN_NEW", System.Data.SqlDbType.VarChar, 30);
                cmd.Parameters.Add("@P_EMAIL_NEW", System.Data.SqlDbType.VarChar, 256);
                cmd.Parameters.Add("@P_LOGIN_OLD", System.Data.SqlDbType.VarChar, 30);
                cmd.Parameters.Add("@P_EMAIL_OLD", System.Data.SqlDbType.VarChar, 256);
                cmd.Parameters.Add("@P_OPERACJA", System.Data.SqlDbType.Char, 12);
                GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow wierszZmianaLoignu = (GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow)Session["ZL_ROW"];
                if(Session["ZL_AKCJA"].ToString() == "DODAJ")
                {
                    cmd.Parameters["@P_OPERACJA"].Value = "INSERT";
                }else if(Session["ZL_AKCJA"].ToString() == "EDYTUJ"){
                    cmd.Parameters["@P_OPERACJA"].Value = "UPDATE";
                }else if(Session["ZL_AKCJA"].ToString() == "USUN"){
                    cmd.Parameters["@P_OPERACJA"].Value = "DELETE";
                }

                // Only the parameter assignments are inside the try. Execution errors come back
                // through WykonajCommand's return value and message instead of an exception.
                try{
                    cmd.Parameters["@P_ID_WNIOSKU"].Value = wierszZmianaLoignu.ID_WNIOSKU;
                    cmd.Parameters["@P_ID_PRACOWNIKA"].Value = wierszZmianaLoignu.ID_PRACOWNIKA;
                    cmd.Parameters["@P_LOGIN_NEW"].Value = tbLoginNew.Text.Trim();
                    cmd.Parameters["@P_EMAIL_NEW"].Value = tbEmailNew.Text.Trim();
                    cmd.Parameters["@P_LOGIN_OLD"].Value = wierszZmianaLoignu.LOGIN_OLD;
                    cmd.Parameters["@P_EMAIL_OLD"].Value = wierszZmianaLoignu.EMAIL_OLD;
                }catch(Exception ex){
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas przypisywania parametrów: " + ex.Message);
                    return false;
                }
                string errMsg = "";
                // WykonajCommand returns false and fills errMsg when the command fails. The
                // message is shown as-is and the caller stops.
                if(!GardaRia.DataMod.Data.WykonajCommand(cmd, ref errMsg)){
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(errMsg);
                    return false;
                }
                return true;
            }
            else
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Brak parametru AKCJA ");
                return false;
            }
        }
        /// <summary>
        /// Moves the saved request to the KJ acceptance step. It sends only the request ID and the
        /// DO_AKC_KJ operation. If the session lost its action or row, it returns false without a
        /// message.
        /// </summary>
        private bool DoAkceptacjiKJ(){
            if(Session["ZL_AKCJA"] == null || Session["ZL_ROW"] == null)
            {
                return false;
            }
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.CommandText = "dbo.AK_ZMIANA_LOGINU_BATCH";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection = conn;
            cmd.Parameters.Add("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_OPERACJA", System.Data.SqlDbType.Char, 12);
            GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow wierszZmianaLoignu = (GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow)Session["ZL_ROW"];
            cmd.Parameters["@P_ID_WNIOSKU"].Value = wierszZmianaLoignu.ID_WNIOSKU;
            cmd.Parameters["@P_OPERACJA"].Value = "DO_AKC_KJ";
            string errMsg = "";
            if(!GardaRia.DataMod.Data.WykonajCommand(cmd, ref errMsg)){
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(errMsg);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same as DoAkceptacjiKJ but with the DO_AKC_AK operation. UstawPrzyciski offers this from
        /// status WPR to a user with the KJ flag, and from DO_AKC_KJ.
        /// </summary>
        private bool DoAkceptacjiAK(){
            if(Session["ZL_AKCJA"] == null || Session["ZL_ROW"] == null)
            {
                return false;
            }
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.CommandText = "dbo.AK_ZMIANA_LOGINU_BATCH";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection = conn;
            cmd.Parameters.Add("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_OPERACJA", System.Data.SqlDbType.Char, 12);
            GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow wierszZmianaLoignu = (GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow)Session["ZL_ROW"];
            cmd.Parameters["@P_ID_WNIOSKU"].Value = wierszZmianaLoignu.ID_WNIOSKU;
            cmd.Parameters["@P_OPERACJA"].Value = "DO_AKC_AK";
            string errMsg = "";
            if(!GardaRia.DataMod.Data.WykonajCommand(cmd, ref errMsg)){
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(errMsg);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Carries out an accepted request in a fixed order: fetch the employee record, change the
        /// directory entry, read the version option, edit the employee record, then mark the
        /// request ZREALIZ in the database. Each step stops on the first error, and nothing here
        /// reverses steps that already ran. For example, a failure in the employee edit leaves the
        /// directory change in place while the request keeps its status.
        /// </summary>
        private bool Zrealizuj(){
            if(Session["ZL_AKCJA"] == null || Session["ZL_ROW"] == null)
            {
                return false;
            }
            
            string errMsgPobierz = "";
            GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow wierszZmianaLoginu = (GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow)Session["ZL_ROW"];
            object pracownikSYNORIX = null;
            pracownikSYNORIX = GardaRia.KOLKaP.Class.SYNORIXMetody.PracownikPobierzDoEdycji(wierszZmianaLoginu.ID_KTH_ALT.ToString(), ref errMsgPobierz);
            if(errMsgPobierz != ""){
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd pobierania pracownika z synorix: " + errMsgPobierz);
                return false;
            }
            if(pracownikSYNORIX == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Nie pobrano pracownika z synorix.");
                return false;
            }
            // errMsgPobierz is known to be empty at this point, because any error from the fetch
            // already returned. A non-empty value here therefore comes only from ZmienLoginEmail.
            bool zmLoginbOK = ZmienLoginEmail(ref errMsgPobierz);
            if(errMsgPobierz != ""){
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas zmiany loginu/emaila: " + errMsgPobierz);
                return false;
            }
            if(!zmLoginbOK){
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas zmiany loginu/emaila (brak komunikatu) ");
                return false;
            }
            string opVal = "";
            string opId = "";
            // OdczytajOpcje returns the error text in its second argument and the option value in
            // its third. Here opVal receives the error and opId the version value, and opVal is
            // reused later for the command's error.
            if(!GardaRia.DataMod.Data.OdczytajOpcje("SYNORIX_WERSJA", ref opVal, ref opId)){
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu wersji SYNORIX: " + opVal);
                return false;
            }
            ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)pracownikSYNORIX).Login = tbLoginNew.Text;
            ((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)pracownikSYNORIX).Email = tbEmailNew.Text;
            // A version value of exactly "2" casts the fetched employee to the Prac_v2 type. Any
            // other value, including empty, uses the Prac type. The cast matches the version the
            // fetch returned.
            if(opId == "2"){
                pracownikSYNORIX = GardaRia.KOLKaP.Class.SYNORIXMetody.PracownikEdytuj((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)pracownikSYNORIX, null, false, null, ref errMsgPobierz);
            }else{
                pracownikSYNORIX = GardaRia.KOLKaP.Class.SYNORIXMetody.PracownikEdytuj((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik)pracownikSYNORIX, null, false, null, ref errMsgPobierz);
            }
            // Both an error message and a null result from the edit count as failure. The status
            // change below runs only when the employee record was updated.
            if(errMsgPobierz != ""){
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas edycji pracownika w synorix: " + errMsgPobierz);
                return false;
            }
            if(pracownikSYNORIX == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas edycji pracownika w synorix (brak pracownika jako wynik) ");
                return false;
            }
            // The last step marks the request realized in the database. It runs only after both
            // the directory and the employee record changes succeeded.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.CommandText = "dbo.AK_ZMIANA_LOGINU_BATCH";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection = conn;
            cmd.Parameters.Add("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_OPERACJA", System.Data.SqlDbType.Char, 12);
            cmd.Parameters["@P_ID_WNIOSKU"].Value = wierszZmianaLoginu.ID_WNIOSKU;
            cmd.Parameters["@P_OPERACJA"].Value = "ZREALIZ";
            if(!GardaRia.DataMod.Data.WykonajCommand(cmd, ref opVal)){
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(opVal);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Locks only the two text boxes. Button visibility is decided separately in
        /// UstawPrzyciski.
        /// </summary>
        private void UstawDoPrzegladaj(){
            this.tbEmailNew.Enabled = false;
            this.tbLoginNew.Enabled = false;
        }
        /// <summary>
        /// Starts with every action button hidden and disabled, then reopens buttons according to
        /// the status and role flags. Status WPR with KJ="T" shows save, send to KJ and send to AK.
        /// WPR with only PAK="T" shows save and send to KJ. DO_AKC_KJ with KJ="T" shows save and
        /// send to AK. DO_AKC_AK with AK="T" shows only realize. Every other combination leaves the
        /// request read-only.
        /// </summary>
        private void UstawPrzyciski(){
            // domyslnie tak jakby przegladanie
            btnZapisz.Visible = false;
            btnDoAkcKJ.Visible = false;
            btnDoAkcKJ.Enabled = false;
            btnDoAkcAK.Visible = false;
            btnDoAkcAK.Enabled = false;
            btnZrealizuj.Visible = false;
            btnZrealizuj.Enabled = false;

            // Without a session row the buttons stay hidden, so a page opened without a valid
            // request offers no actions.
            if(Session["ZL_ROW"] == null){
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Brak wiersza ZL_ROW w UstawPrzyciski");
                return;
            }
            GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow wierszZmianaLoignu = (GardaRia.KOLKaP.Class.ZmianaLoginu.ZmianaLoginuRow)Session["ZL_ROW"];
            bool mojWniosek_KJ = wierszZmianaLoignu.KJ == "T"; // na wniosku jestem w roli KJ
            bool mojWniosek_PAK = wierszZmianaLoignu.PAK == "T"; // na wniosku jestem w roli PAK
            bool mojWniosek_AK = wierszZmianaLoignu.AK == "T"; // na wniosku jestem w roli AK
            if (wierszZmianaLoignu.STATUS == "WPR" && (mojWniosek_KJ || mojWniosek_PAK))
            {
                btnZapisz.Visible = true;
                btnDoAkcKJ.Visible = true;
                btnDoAkcKJ.Enabled = true;
                if (mojWniosek_KJ) // jezeli mam prawo jednoczesnie akceptowac
                {
                    btnDoAkcAK.Visible = true;
                    btnDoAkcAK.Enabled = true;
                }
            }else if(wierszZmianaLoignu.STATUS == "DO_AKC_KJ" && mojWniosek_KJ)
            {
                btnZapisz.Visible = true;
                btnDoAkcAK.Visible = true;
                btnDoAkcAK.Enabled = true;
            }else if(wierszZmianaLoignu.STATUS == "DO_AKC_AK" && mojWniosek_AK)
            {
                btnZrealizuj.Visible = true;
                btnZrealizuj.Enabled = true;
            }else
            {
                UstawDoPrzegladaj();
            }
        }
        /// <summary>
        /// Returns to the request list without saving. Session values stay as they are.
        /// </summary>
        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            Response.Redirect("AdmZmianaLoginuLista.aspx");
        }

        /// <summary>
        /// Validates, saves and returns to the list. After DODAJ or USUN the session action and row
        /// are cleared, because the request now exists in, or has been removed from, the database.
        /// After EDYTUJ they are kept. If saving fails, the page stays with the error shown.
        /// </summary>
        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            if(!PoprawneDane()){
                return;
            }
            if(Zapisz()){
                // ZL_AKCJA is non-null here, because Zapisz returns true only when both session
                // values are present.
                if(Session["ZL_AKCJA"].ToString() == "DODAJ" || Session["ZL_AKCJA"].ToString() == "USUN")
                {
                    Session["ZL_AKCJA"] = null;
                    Session["ZL_ROW"] = null;
                }
                // Passing true ends the response, so nothing after the redirect runs.
                Response.Redirect("AdmZmianaLoginuLista.aspx", true);
            }
        }

        /// <summary>
        /// Saves the current form first so the request sent for acceptance holds the edited values.
        /// The session is cleared only after the status change succeeds.
        /// </summary>
        protected void btnDoAkcKJ_Click(object sender, EventArgs e)
        {
            if(!PoprawneDane()){
                return;
            }
            if(!Zapisz()){
                return;
            }
            if(DoAkceptacjiKJ()){
                Session["ZL_AKCJA"] = null;
                Session["ZL_ROW"] = null;
                Response.Redirect("AdmZmianaLoginuLista.aspx", true);
            }
        }

        /// <summary>
        /// Same save-then-send sequence as btnDoAkcKJ_Click, moving the request to the AK
        /// acceptance step.
        /// </summary>
        protected void btnDoAkcAK_Click(object sender, EventArgs e)
        {
            if(!PoprawneDane()){
                return;
            }
            if(!Zapisz()){
                return;
            }
            if(DoAkceptacjiAK()){
                Session["ZL_AKCJA"] = null;
                Session["ZL_ROW"] = null;
                Response.Redirect("AdmZmianaLoginuLista.aspx", true);
            }
        }

        /// <summary>
        /// Saves, then realizes. Because Zapisz runs first, the values written to the database
        /// match the ones Zrealizuj pushes to the directory and the employee record.
        /// </summary>
        protected void btnZrealizuj_Click(object sender, EventArgs e)
        {
            if(!PoprawneDane()){
                return;
            }
            if(!Zapisz()){
                return;
            }
            if(Zrealizuj()){
                Session["ZL_AKCJA"] = null;
                Session["ZL_ROW"] = null;
                Response.Redirect("AdmZmianaLoginuLista.aspx", true);
            }
        }
    }
}
