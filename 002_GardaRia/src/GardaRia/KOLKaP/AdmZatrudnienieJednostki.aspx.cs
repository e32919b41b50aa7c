/*
 * Builds a client-side tree of organisational units for the current user and company, where each
 * clickable unit links back to the page that opened this one. Page_Load picks a mode for the
 * stored procedure from the calling page and the record that page left in session, then loads the
 * units into dtJednostki. It then emits one JavaScript call per unit into the shared text field.
 * DodajPodrzedne and DodajBezNadrzednych share three pieces of state: the counter ii that names
 * the nodes, the strona and akcja values used in the links, and a SortedList of units not yet
 * drawn, which shrinks as nodes are emitted. The finished script is registered as a startup
 * function, BudujDrzewo.
 */
using System;
using System.Web;
using System.Web.UI;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Formularz ustalania
    /// </summary>
    public class AdmZatrudnienieJednostki : System.Web.UI.Page
    {
        /// <summary>
        /// Its connection string is replaced from session on every request before any command runs.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdMpzDrzewo;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.Label lblError;

        protected System.Data.DataTable dtJednostki = new System.Data.DataTable();
        /// <summary>
        /// Running counter that gives the JavaScript node variables their names (d0, d1, ...),
        /// shared by the root step and both recursive methods; it starts at 0 on each request.
        /// </summary>
        private int ii;
        /// <summary>
        /// Accumulates the generated JavaScript statements until Page_Load wraps them in
        /// BudujDrzewo.
        /// </summary>
        private string text = "";
        /// <summary>
        /// Target page for unit links; blanked when it fails AdresLokalny, which leaves links with
        /// only a query string.
        /// </summary>
        private string strona = "";
        private string stronaPowrot = "";
        /// <summary>
        /// Passed on unchanged in every unit link as the AKCJA parameter; it stays ODSWIEZ unless
        /// the request supplies a non-empty value.
        /// </summary>
        private string akcja = "ODSWIEZ";


        /// <summary>
        /// The tree is built only on the first load; a postback leaves the startup script out, and
        /// only the back button does work then.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Ustawienie srting connection z sesji
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                // With no session connection string, nothing else runs and no tree is produced.
                Response.Write(Wspolne.noSession);
                return;
            }

            // Formularz ładowany pierwszy raz
            if (!IsPostBack)
            {
                // Inicjuje wartoœci zmiennych przegl¹darki
                string strBladSql = "";

                // Odczytanie przekazanych zmiennych
                strona = Request["STRONA"];
                // Only a relative, scheme-less address is kept, so generated links cannot point to
                // another host.
                if (!AdresLokalny(strona))
                    strona = "";
                if (Request["STRONA_POWROT"] != null && Request["STRONA_POWROT"] != "")
                    stronaPowrot = Request["STRONA_POWROT"];

                // Jeœli 'STRONA_POWROT' nie istnieje, to jej wartoœci¹ jest 'STRONA'
                if (stronaPowrot == null || stronaPowrot.Trim() == "")
                    stronaPowrot = strona;

                // Read before the tree is built because DodajPodrzedne embeds it in every link.
                if (Request["AKCJA"] != null && Request["AKCJA"] != "")
                    akcja = Request["AKCJA"];


                // Odczyt jednostek
                this.cmdMpzDrzewo.Parameters["@P_ID_FIRMY"].Value = new System.Guid(Session["ID_FIRMY"].ToString());
                // Both GUIDs come from session; a missing or malformed value throws here.
                this.cmdMpzDrzewo.Parameters["@P_ID_UZYTKOWNIKA"].Value = new System.Guid(Session["ID_UZYTKOWNIKA"].ToString());
                this.cmdMpzDrzewo.Parameters["@P_AKTYWNE"].Value = "T";
                // Stays DBNull when no calling page or session row matches below, so the procedure
                // runs without a function filter.
                this.cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = System.DBNull.Value;
                this.cmdMpzDrzewo.Parameters["@P_WSZYSTKIE"].Value = "N";

                // Compared against the raw request value, so the match is exact and
                // case-sensitive.
                if (Request["STRONA"] != null && Request["STRONA"].ToString() == "AdmZatrudnienieSzczegoly.aspx")
                {
                    if (Session["ZATRUDNIENIE_ROW"] != null)
                    {
                        Zatrudnienie.ZatrudnienieRow row = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                        if (row.DATA_WYPELNIENIA == System.DateTime.MinValue && row.DATA_AKCEPTACJI == System.DateTime.MinValue && row.DATA_AKCEPTACJI_OSTAT == System.DateTime.MinValue)
                            cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "PAK_KJ";
                        if (row.DATA_WYPELNIENIA != System.DateTime.MinValue && row.DATA_AKCEPTACJI_KJ == System.DateTime.MinValue && row.DATA_AKCEPTACJI_OSTAT == System.DateTime.MinValue)
                            cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "KJ";
                        // The else below pairs only with this condition, so the second ZA test
                        // runs only when this one fails.
                        if (row.DATA_WYPELNIENIA != System.DateTime.MinValue && row.DATA_AKCEPTACJI_KJ != System.DateTime.MinValue && row.DATA_AKCEPTACJI_OSTAT == System.DateTime.MinValue && (row.DATA_AKCEPTACJI != System.DateTime.MinValue || row.DO_OPINII_PRAWNIKA_WWW == "N"))
                            cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "ZA";
                        else
                            if ((row.DATA_AKCEPTACJI != System.DateTime.MinValue && row.DATA_AKCEPTACJI_OSTAT == System.DateTime.MinValue && row.DATA_REALIZACJI == System.DateTime.MinValue && row.DO_PZ_ZA == "ZA"))
                                cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "ZA";
                        if (row.DATA_WYPELNIENIA != System.DateTime.MinValue && row.DATA_AKCEPTACJI <= System.DateTime.MinValue && row.DATA_AKCEPTACJI_OSTAT <= System.DateTime.MinValue && row.PRAWNIK == "T" && row.DO_OPINII_PRAWNIKA_WWW == "T"
                            && row.DATA_AKCEPTACJI_KJ > System.DateTime.MinValue && row.BLOKADA == "N")
                            cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "PRW";
                    }
                }
                else if (Request["STRONA"] != null && Request["STRONA"].ToString() == "AdmWspPrzedluzenieSzczegoly.aspx")
                {
                    if (Session["WSP_PU_ROW"] != null)
                    {
                        Class.Wspolpraca.PrzedluzenieRow row = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];

                        if (row.DATA_WYPELNIENIA == System.DateTime.MinValue && row.DATA_AKCEPTACJI_OSTAT == System.DateTime.MinValue)
                            cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "PAK_KJ";
                        if (row.DATA_WYPELNIENIA != System.DateTime.MinValue && row.DATA_ANULOWANIA == System.DateTime.MinValue && row.DATA_AKCEPTACJI_OSTAT == System.DateTime.MinValue)
                            cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "KJ";
                        if (row.DATA_ANULOWANIA == System.DateTime.MinValue && row.DATA_AKCEPTACJI_OSTAT != System.DateTime.MinValue && row.DATA_AKCEPTACJI_ZA == System.DateTime.MinValue && row.DATA_ODRZUCENIA_ZA == System.DateTime.MinValue)
                            cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "ZA";
                    }
                }
                else if (Request["STRONA"] != null && Request["STRONA"].ToString() == "AdmWspSzczegoly.aspx")
                {
                    if (Session["WSP_ROW"] != null)
                    {
                        Class.Wspolpraca.WspolpracaRow row = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];

                        if (row.STATUS_KOD == "WPR")
                            cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "PAK_KJ";
                        if (row.STATUS_KOD == "DO_KJ")
                            cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "KJ";
                        if (row.STATUS_KOD == "DO_ZA")
                            cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "ZA";
                    }
                    // Set even when the session row is absent, so this caller always requests the
                    // full unit list.
                    cmdMpzDrzewo.Parameters["@P_WSZYSTKIE"].Value = "T";
                }
                else if (Request["STRONA"] != null && Request["STRONA"].ToString() == "AdmWspCPSzczegoly.aspx")
                {
                    if (Session["WSP_CP_ROW"] != null)
                    {
                        Class.Wspolpraca.WspolpracaCPRow row = (Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];

                        if (row.STATUS_KOD == "WPR")
                            cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "PAK_KJ";
                        if (row.STATUS_KOD == "DO_KJ")
                            cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "KJ";
                        if (row.STATUS_KOD == "DO_ZA")
                            cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "ZA";
                    }
                    cmdMpzDrzewo.Parameters["@P_WSZYSTKIE"].Value = "T";
                }
                else if (Request["STRONA"] != null && Request["STRONA"].ToString() == "AdmStanowiskaSzczegoly.aspx")
                {
                    if (Session["ZATR_STANOWISKA_ROW"] != null)
                    {
                        Zatrudnienie.ZatrudnienieStanowiskaRow row = (Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"];
                        if (row.STATUS_KOD == "WPR")
                            cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "PAK_KJ";
                        if (row.STATUS_KOD == "DO_AP")
                            cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "AP";
                        if (row.STATUS_KOD == "DO_ZA")
                            cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "ZA";
                    }
                }
                else if (Request["STRONA"] != null && Request["STRONA"].ToString() == "AdmZmianaStanowiskPrzelozonychSzczegoly.aspx")
                {
                    // This caller always uses PAK_KJ without looking at any session row.
                    cmdMpzDrzewo.Parameters["@P_FUNKCJA"].Value = "PAK_KJ";
                }

                // On failure the error is shown and no tree script is registered.
                if (!DataMod.Data.GetTable(cmdMpzDrzewo, dtJednostki, ref strBladSql))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu jednostek: " + strBladSql);
                    return;
                }
                // Tworzenie índeksu
                System.Collections.SortedList jednostki = new System.Collections.SortedList();
                // Index of units not yet drawn, mapping ID_MPZ to ID_MPZ_PRZODKA; a duplicate
                // ID_MPZ makes SortedList.Add throw.
                for (int i = 0; i < dtJednostki.Rows.Count; i++)
                    jednostki.Add(dtJednostki.Rows[i]["ID_MPZ"], dtJednostki.Rows[i]["ID_MPZ_PRZODKA"]);


                // Initialise
                text += "Initialise();";

                // Wêz³y bez nadrzêdnych
                System.Data.DataRow[] children = dtJednostki.Select("ID_MPZ_PRZODKA IS NULL");
                // Only the first parentless row becomes the visible root d0 (ii is still 0 here)
                // and gets no link. Any other parentless rows stay in the index.
                if (children.Length != 0)
                {
                    // Usuniêcie rodzica
                    jednostki.Remove(children[ii]["ID_MPZ"]);

                    // Dodanie rodzica
                    text += "d" + ii.ToString() + " = CreateTreeItem( rootCell, \"../img/folder_closed.gif\", \"../img/folder_open.gif\",\" " + HttpUtility.JavaScriptStringEncode(children[ii]["NAZWA"].ToString()) + " \", null , null, true );";
                    // Must advance past 0 before children are numbered, or the first child would
                    // reuse the name d0.
                    ii++;

                    // Dodanie potomków
                    DodajPodrzedne(children[0]["ID_MPZ"], "d0", ref jednostki);
                }

                // Draws the units still in the index after the first root's subtree, attaching
                // them under d0.
                this.DodajBezNadrzednych(ref jednostki);

                // The script refers to Initialise, CreateTreeItem and rootCell, which it expects
                // the page's client script to define. It is registered once under the key Startup.
                text = "<script language=JavaScript> function BudujDrzewo() {" + text + "}</script>";
                Type cstype = this.GetType();
                if (!ClientScript.IsStartupScriptRegistered("Startup"))
                    ClientScript.RegisterStartupScript(cstype, "Startup", text);
            }
        }


        /// <summary>
        /// Finds the first remaining unit whose ancestor ID is not itself a remaining key. It draws
        /// all children of that ancestor under d0, then recurses while undrawn units remain.
        /// Because DodajPodrzedne removes each unit it draws, every pass shrinks the index.
        /// </summary>
        private void DodajBezNadrzednych(ref System.Collections.SortedList jednostki)
        {
            if (jednostki.Count > 0)
            {
                // Znalezienie nowego potomka
                for (int i = 0; i < jednostki.Count; i++)
                {
                    // True when the ancestor is already drawn or absent from the table, so that
                    // ancestor's children are the next top-level group.
                    if (!jednostki.ContainsKey(jednostki.GetByIndex(i)))
                    {
                        DodajPodrzedne(jednostki.GetByIndex(i), "d0", ref jednostki);
                        // Stops after one group because drawing it changes the index while it is
                        // being iterated by position.
                        break;
                    }
                }

                // Ponowne przeszukiwanie bez np
                if (jednostki.Count > 0)
                    this.DodajBezNadrzednych(ref jednostki);
            }
        }


        /// <summary>
        /// Draws the children of id depth-first, sorted by NAZWA. ii advances before each recursive
        /// call, so a parent is numbered before its descendants. Example: d0 has children A (with
        /// one child) and B. A becomes d1, A's child d2, and B d3.
        /// </summary>
        private void DodajPodrzedne(object id, string parentNode, ref System.Collections.SortedList jednostki)
        {
            // The ID is quoted into a DataTable filter expression, which matches the GUID or text
            // form of ID_MPZ_PRZODKA.
            System.Data.DataRow[] children = dtJednostki.Select("ID_MPZ_PRZODKA = '" + id.ToString() + "'", "NAZWA");

            for (int i = 0; i < children.Length; i++)
            {
                // Removing the unit before recursion keeps it from being drawn again by
                // DodajBezNadrzednych.
                jednostki.Remove(children[i]["ID_MPZ"]);

                // Sprawdzenie czy wêze³ ma potomków
                System.Data.DataRow[] grandChildren = dtJednostki.Select("ID_MPZ_PRZODKA = '" + children[i]["ID_MPZ"].ToString() + "'");
                string newNode = "d" + ii.ToString();
                bool hasChildren = false;
                // Passed as the last CreateTreeItem argument so the client can mark expandable
                // nodes.
                if (grandChildren.Length != 0)
                    hasChildren = true;
                else
                    hasChildren = false;

                // Dodanie potomka
                if (children[i]["STATUS"].ToString() == "T")
                {
                    // Each query value is URL-encoded, and the whole address is then
                    // JavaScript-encoded for the string literal.
                    string adres = strona + "?ID_MPZ=" + HttpUtility.UrlEncode(children[i]["ID_MPZ"].ToString()) + "&NAZWA=" + HttpUtility.UrlEncode(children[i]["NAZWA"].ToString()) + "&AKCJA=" + HttpUtility.UrlEncode(akcja);
                    text += newNode + " = CreateTreeItem( " + parentNode + ", \"../img/Home.gif\", \"../img/Home.gif\",\" " + HttpUtility.JavaScriptStringEncode(children[i]["NAZWA"].ToString()) + " \", \"" + HttpUtility.JavaScriptStringEncode(adres) + "\", \"_self\"," + hasChildren.ToString().ToLower() + " );";
                }
                else
                {
                    text += newNode + " = CreateTreeItem( " + parentNode + ", \"../img/Home.gif\", \"../img/Home.gif\",\" " + HttpUtility.JavaScriptStringEncode(children[i]["NAZWA"].ToString()) + " \", null, \"_self\"," + hasChildren.ToString().ToLower() + " );";
                }
                ii++;

                // Powtórz proces
                DodajPodrzedne(children[i]["ID_MPZ"], newNode, ref jednostki);
            }
        }


        /// <summary>
        /// Fields are not kept between requests, so the addresses are read from the request again
        /// on each click.
        /// </summary>
        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            strona = Request["STRONA"];
            stronaPowrot = Request["STRONA_POWROT"];

            // Jeœli 'STRONA_POWROT' nie istnieje, to jej wartoœci¹ jest 'STRONA'
            if (stronaPowrot == null || stronaPowrot.Trim() == "")
                stronaPowrot = strona;

            // A non-local or missing address makes the click do nothing, with no message.
            if (!AdresLokalny(stronaPowrot))
                return;

            Response.Redirect(stronaPowrot + "?AKCJA=ODSWIEZ");
        }


        /// <summary>
        /// Accepts only relative addresses. It rejects empty values, values starting with // or a
        /// backslash, and any colon before the first ? or #. Example: "Strona.aspx?x=a:b" passes,
        /// because the colon is after the ?, while "x:Strona.aspx" is rejected.
        /// </summary>
        private static bool AdresLokalny(string url)
        {
            if (string.IsNullOrEmpty(url))
                return false;
            if (url.StartsWith("//") || url.StartsWith("\\") || url.StartsWith("/\\"))
                return false;
            int koniec = url.IndexOfAny(new char[] { '?', '#' });
            string sciezka = koniec >= 0 ? url.Substring(0, koniec) : url;
            return sciezka.IndexOf(':') < 0;
        }

        #region Web Form Designer generated code

        /// <summary>
        /// Components are created before base.OnInit, so conn and cmdMpzDrzewo exist when Page_Load
        /// runs.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Declares the stored procedure and its parameters. Page_Load fills every input parameter
        /// and replaces the connection string from session before the command runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdMpzDrzewo = new System.Data.SqlClient.SqlCommand();
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=\"app.user\";data source=\"203.0.113.10\";persist security info=True;initial catalog=kolkap_test;password=";
            // 
            // cmdMpzDrzewo
            // 
            this.cmdMpzDrzewo.CommandText = "dbo.[MPZ_DRZEWO_FUNKCJE_WYBIERZ]";
            this.cmdMpzDrzewo.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdMpzDrzewo.Connection = this.conn;
            this.cmdMpzDrzewo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdMpzDrzewo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdMpzDrzewo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdMpzDrzewo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.VarChar, 1));
            this.cmdMpzDrzewo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSZYSTKIE", System.Data.SqlDbType.Char, 1));
            this.cmdMpzDrzewo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_FUNKCJA", System.Data.SqlDbType.VarChar, 20));
        }

        #endregion
    }
}
