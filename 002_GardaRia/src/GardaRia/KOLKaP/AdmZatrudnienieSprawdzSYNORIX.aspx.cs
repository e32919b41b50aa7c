/*
 * Checks whether the person in the session employment row already exists, first in the local
 * database for the session's ID_FIRMY and then in the SYNORIX register, and lets the user copy a
 * match into that row. On first load SprawdzFirme runs PRACOWNIK_WYSZUKAJ. Local matches go to
 * dgPracownicy; with none, SprawdzSYNORIX queries the register and binds dg. Selecting a row in
 * either grid overwrites fields of the session row. If ID_UMOWY_SLOWNIK is set, PrzepiszAdres
 * fills empty addresses before the redirect. The ItemCreated handlers give each row's select
 * button a confirmation prompt whose text follows the same condition.
 */
namespace GardaRia.KOLKaP
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Data.SqlClient;
    using GardaRia.DataMod;
    using GardaRia.KOLKaP.Class;

    public class AdmZatrudnienieSprawdzSYNORIX : System.Web.UI.Page
    {
        public AdmZatrudnienieSprawdzSYNORIX()
        {
        }

        protected HtmlForm Form1;

        protected Button btnPowrot;
        protected Button btnPowrot2;
        protected Label lblError;
        protected Label lblInfo;
        /// <summary>
        /// Grid for register results, bound by SprawdzSYNORIX.
        /// </summary>
        protected DataGrid dg;
        protected Label lblInfo2;
        /// <summary>
        /// Grid for local matches; SprawdzFirme makes it visible only when it finds rows.
        /// </summary>
        protected DataGrid dgPracownicy;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Every later step reads the session connection string, so without it the page writes
            // the no-session text and stops.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            if (!IsPostBack)
            {
                // The whole check runs on first load only; postbacks serve just the grid and
                // button events.
                this.SprawdzFirme();
            }
        }

        /// <summary>
        /// Queries the register in two steps: a search, and if that finds nothing, a pre-insert
        /// check that also uses role, citizenship type, login and email. The result may be either
        /// of two Pracownicy types, so each test handles both.
        /// </summary>
        private void SprawdzSYNORIX()
        {
            if (Session["ZATRUDNIENIE_ROW"] == null)
            {
                this.lblError.Text = Wspolne.FormatError("Brak pracownika do sprawdzenia");
                return;
            }

            Zatrudnienie.ZatrudnienieRow zatrudnieniew_row = (Zatrudnienie.ZatrudnienieRow)this.Session["ZATRUDNIENIE_ROW"];

            string blad = "";
            string imie = "";
            string nazwisko = "";
            // Only PESEL and NIP come from the row for the search; the name, login and email
            // fields passed to it stay empty.
            string pesel = zatrudnieniew_row.PESEL;
            string nip = zatrudnieniew_row.NIP;
            string regon = "";
            string login = "";
            string email = "";


            string typ_obywatelstwa = "";

            // Spaces are removed from the citizenship type before it goes to the pre-insert check.
            typ_obywatelstwa = zatrudnieniew_row.TYP_OBYWATELSTWA.Replace(" ", "");

            string rola = "";

            // Role is WSP when FAKTURA is T and MENADZERSKA is not, or whenever
            // MENADZERSKA_DZIALALNOSC is T; every other row gets PRAC. Example: FAKTURA T,
            // MENADZERSKA T and MENADZERSKA_DZIALALNOSC N give PRAC.
            if ((zatrudnieniew_row.FAKTURA == "T" && zatrudnieniew_row.MENADZERSKA != "T") || zatrudnieniew_row.MENADZERSKA_DZIALALNOSC == "T")
            {
                rola = "WSP";
            }
            else
            {
                rola = "PRAC";
            }

            object pracownicy = null;

            pracownicy = SYNORIXMetody.PracownikWyszukaj("", nazwisko, pesel, nip, login, email, ref blad);
            // The error is shown but the method goes on, so the fallback check below still runs.
            if (blad != "")
            {
                this.lblError.Text = Wspolne.FormatError(blad);
            }

            // A null result or an empty list of either type counts as no match.
            if ((pracownicy == null) ||
                (pracownicy is SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy && ((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)pracownicy).Count == 0) ||
                (pracownicy is SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy && ((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)pracownicy).Count == 0))
            {
                bool no_contractor = true;

                // Unlike the search, this check takes the row's own LOGIN and EMAIL.
                pracownicy = SYNORIXMetody.PracownikSprawdzPrzedDodaniem(rola, typ_obywatelstwa, pesel, nip, zatrudnieniew_row.LOGIN, zatrudnieniew_row.EMAIL, ref no_contractor, ref blad);
                if (blad != "")
                {
                    this.lblError.Text = Wspolne.FormatError(blad);
                }
            }

            // The same no-match test after the fallback ends with a message and leaves dg unbound.
            if ((pracownicy == null) ||
                (pracownicy is SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy && ((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)pracownicy).Count == 0) ||
                (pracownicy is SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy && ((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)pracownicy).Count == 0))
            {
                this.lblInfo.Text = Wspolne.FormatKomunikat("W SYNORIX nie odnaleziono pracowników spełniających zadane kryteria.");
                return;
            }
            else if (pracownicy is SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)
            {
                // Only the Prac_v2 result is filtered, and the count shown is taken after
                // filtering.
                pracownicy = this.UsunFilie((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)pracownicy);

                this.lblInfo.Text = Wspolne.FormatKomunikat("W SYNORIX odnaleziono " + ((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)pracownicy).Count.ToString() + " pracowników spełniających zadane kryteria.");
                this.dg.DataSource = (SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)pracownicy;
            }
            else
            {
                this.lblInfo.Text = Wspolne.FormatKomunikat("W SYNORIX odnaleziono " + ((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)pracownicy).Count.ToString() + " pracowników spełniających zadane kryteria.");
                // The older type binds through its PracownikCollection, not the object itself.
                this.dg.DataSource = ((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)pracownicy).PracownikCollection;
            }

            this.dg.DataBind();
        }

        /// <summary>
        /// Drops each entry whose IdKontrahenta does not end in 000000 when the list also holds the
        /// id made of its first six characters plus 000000. Example: with 123456000001 and
        /// 123456000000 present, only the latter remains; 123456000001 alone stays. Ids without the
        /// suffix need at least six characters for Substring. The passed object is changed in place
        /// and returned.
        /// </summary>
        private SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy UsunFilie(SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy pracownicy)
        {
            System.Collections.Generic.List<string> ToDel = new System.Collections.Generic.List<string>();

            foreach (SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik pr in pracownicy.Lista)
            {
                if (!pr.IdKontrahenta.EndsWith("000000"))
                {
                    if (pracownicy.Lista.Where(x => x.IdKontrahenta == pr.IdKontrahenta.Substring(0, 6) + "000000").ToList().Count > 0)
                    {
                        ToDel.Add(pr.IdKontrahenta);
                    }
                }
            }

            // Removal happens after the scan because the list cannot change while it is being
            // enumerated.
            foreach (string synorix in ToDel)
            {
                // An id collected twice, from two entries that share it, removes one entry per
                // pass, so both go.
                SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik toDel = pracownicy.Lista.Where(x => x.IdKontrahenta == synorix).First();

                pracownicy.Lista.Remove(toDel);
            }

            return pracownicy;
        }

        /// <summary>
        /// Searches the local database within the session's ID_FIRMY by the row's first name,
        /// surname, PESEL, NIP, short name and first full name. Any match is shown for selection,
        /// and an empty result falls through to the register check. Without an employment row in
        /// session nothing happens.
        /// </summary>
        private void SprawdzFirme()
        {
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                Zatrudnienie.ZatrudnienieRow zatrudnieniew_row = (Zatrudnienie.ZatrudnienieRow)this.Session["ZATRUDNIENIE_ROW"];

                String blad = "";

                string imie = zatrudnieniew_row.IMIE;
                string nazwisko = zatrudnieniew_row.NAZWISKO;
                string pesel = zatrudnieniew_row.PESEL;
                string nip = zatrudnieniew_row.NIP;
                string skrot = zatrudnieniew_row.NAZWA_SKR;
                string nazwa_pelna = zatrudnieniew_row.NAZWA_PELNA_1;

                // Each call builds its own connection from the session connection string.
                SqlConnection conn = new SqlConnection(Session["CONNECTION_STRING"].ToString());

                SqlCommand cmd = new SqlCommand
                {
                    Connection = conn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "dbo.[PRACOWNIK_WYSZUKAJ]",
                    Parameters = {
						{ "@P_ID_FIRMY", SqlDbType.UniqueIdentifier }, { "@P_IMIE", SqlDbType.VarChar }, { "@P_NAZWISKO", SqlDbType.VarChar }, 
						{ "@P_PESEL", SqlDbType.VarChar }, { "@P_NIP", SqlDbType.VarChar }, { "@P_NAZWA_SKR", SqlDbType.VarChar }, { "@P_NAZWA_PELNA", SqlDbType.VarChar }}
                };

                // The session value is passed as it is, into a parameter typed UniqueIdentifier.
                cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                cmd.Parameters["@P_IMIE"].Value = imie;
                cmd.Parameters["@P_NAZWISKO"].Value = nazwisko;
                cmd.Parameters["@P_PESEL"].Value = pesel;
                cmd.Parameters["@P_NIP"].Value = nip;
                cmd.Parameters["@P_NAZWA_SKR"].Value = skrot;
                cmd.Parameters["@P_NAZWA_PELNA"].Value = nazwa_pelna;

                DataTable tabela_pasujacych = new DataTable();
                // A failed query shows the error and skips the register check entirely.
                if (!Data.GetTable(cmd, tabela_pasujacych, ref blad))
                {
                    this.lblError.Text = Wspolne.FormatError(blad);
                    return;
                }

                // Local matches take precedence, so the register is queried only when none are
                // found.
                if (tabela_pasujacych.Rows.Count > 0)
                {
                    this.lblInfo2.Text = Wspolne.FormatKomunikat("W firmie odnaleziono " + tabela_pasujacych.Rows.Count.ToString() + " pracowników spełniających zadane kryteria.");
                    this.dgPracownicy.Visible = true;
                    this.dgPracownicy.DataSource = tabela_pasujacych;
                    this.dgPracownicy.DataBind();
                }
                else
                {
                    this.SprawdzSYNORIX();
                }
            }
        }

        /// <summary>
        /// Always returns to the details page with AKCJA=ODSWIEZ.
        /// </summary>
        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ");
        }

        /// <summary>
        /// Handles WYBIERZ on a local match. Cell 0 must hold a non-empty GUID, compared to
        /// Guid.Empty ignoring case, and it becomes ID_KTH_ALT. Cells 2 to 22 map to row fields by
        /// position, so the grid's column order must match these indexes.
        /// </summary>
        private void dgPracownicy_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.CommandName == "WYBIERZ")
            {
                if (Session["ZATRUDNIENIE_ROW"] != null)
                {
                    if (e.Item.Cells[0] != null)
                    {
                        if (e.Item.Cells[0].Text != "&nbsp;")
                        {
                            if (e.Item.Cells[0].Text.ToUpper() != Guid.Empty.ToString().ToUpper())
                            {
                                Zatrudnienie.ZatrudnienieRow zatrudnieniew_row = (Zatrudnienie.ZatrudnienieRow)this.Session["ZATRUDNIENIE_ROW"];

                                // Set before anything else because PrzepiszAdres uses it to fetch
                                // the addresses to copy.
                                zatrudnieniew_row.ID_KTH_ALT = new Guid(e.Item.Cells[0].Text);

                                // A cell left as "&nbsp;" keeps the value already in the form.
                                // Only filled columns overwrite it. Cells 15, 16 and 20 must hold
                                // GUIDs and cell 22 a date, or the conversion throws.
                                if (e.Item.Cells[2].Text != "&nbsp;")
                                    zatrudnieniew_row.NAZWISKO = e.Item.Cells[2].Text;
                                if (e.Item.Cells[3].Text != "&nbsp;")
                                    zatrudnieniew_row.IMIE = e.Item.Cells[3].Text;

                                if (e.Item.Cells[4].Text != "&nbsp;")
                                    zatrudnieniew_row.NAZWA_SKR = e.Item.Cells[4].Text;
                                if (e.Item.Cells[5].Text != "&nbsp;")
                                    zatrudnieniew_row.NAZWA_PELNA_1 = e.Item.Cells[5].Text;
                                if (e.Item.Cells[6].Text != "&nbsp;")
                                    zatrudnieniew_row.NAZWA_PELNA_2 = e.Item.Cells[6].Text;

                                if (e.Item.Cells[7].Text != "&nbsp;")
                                    zatrudnieniew_row.PESEL = e.Item.Cells[7].Text;
                                if (e.Item.Cells[8].Text != "&nbsp;")
                                    zatrudnieniew_row.NIP = e.Item.Cells[8].Text;
                                if (e.Item.Cells[9].Text != "&nbsp;")
                                    zatrudnieniew_row.REGON = e.Item.Cells[9].Text;

                                if (e.Item.Cells[10].Text != "&nbsp;")
                                    zatrudnieniew_row.ID_KONTRAHENTA = e.Item.Cells[10].Text;

                                if (e.Item.Cells[11].Text != "&nbsp;")
                                    zatrudnieniew_row.LOGIN = e.Item.Cells[11].Text;

                                if (e.Item.Cells[12].Text != "&nbsp;")
                                    zatrudnieniew_row.EMAIL = e.Item.Cells[12].Text;
                                if (e.Item.Cells[13].Text != "&nbsp;")
                                    zatrudnieniew_row.OBYWATELSTWO = e.Item.Cells[13].Text;
                                if (e.Item.Cells[14].Text != "&nbsp;")
                                    zatrudnieniew_row.PLEC = e.Item.Cells[14].Text;
                                
                                if (e.Item.Cells[15].Text != "&nbsp;")
                                    zatrudnieniew_row.ID_PRACOWNIKA = new Guid(e.Item.Cells[15].Text);

                                if (e.Item.Cells[16].Text != "&nbsp;")
                                    zatrudnieniew_row.ID_URZEDU_SKARBOWEGO = new Guid(e.Item.Cells[16].Text);
                                if (e.Item.Cells[17].Text != "&nbsp;")
                                    zatrudnieniew_row.NAZWA_URZEDU_SKARBOWEGO = e.Item.Cells[17].Text;
                                if (e.Item.Cells[18].Text != "&nbsp;")
                                    zatrudnieniew_row.NR_ZASW_DZIAL_GOSP = e.Item.Cells[18].Text;
                                if (e.Item.Cells[19].Text != "&nbsp;")
                                    zatrudnieniew_row.WYDAJACY_ZASW_DZIAL_GOSP = e.Item.Cells[19].Text;

                                if (e.Item.Cells[20].Text != "&nbsp;")
                                    zatrudnieniew_row.ID_DOKUMENTU_VAT = new Guid(e.Item.Cells[20].Text);

                                if (e.Item.Cells[21].Text != "&nbsp;")
                                    zatrudnieniew_row.NR_ZASWIADCZENIA_NIP = e.Item.Cells[21].Text;
                                if (e.Item.Cells[22].Text != "&nbsp;")
                                    zatrudnieniew_row.DATA_ZASWIADCZENIA_NIP = Convert.ToDateTime(e.Item.Cells[22].Text);

                                // With ID_UMOWY_SLOWNIK set, addresses are filled and the user
                                // returns to details; otherwise the user goes to
                                // AdmZatrudnienieUmowy.aspx and no addresses are copied.
                                if (zatrudnieniew_row.ID_UMOWY_SLOWNIK != Guid.Empty)
                                {
                                    this.PrzepiszAdres();

                                    Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ");
                                }
                                else
                                {
                                    Response.Redirect("AdmZatrudnienieUmowy.aspx");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow for a register match, with the register grid's layout: ID_KONTRAHENTA is cell
        /// 11, login cell 12 and email cell 13. Only name, identity, login and email fields are
        /// copied; tax office, document and date fields are untouched.
        /// </summary>
        private void dg_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.CommandName == "WYBIERZ")
            {
                if (Session["ZATRUDNIENIE_ROW"] != null)
                {
                    if (e.Item.Cells[0] != null)
                    {
                        if (e.Item.Cells[0].Text != "&nbsp;")
                        {
                            if (e.Item.Cells[0].Text.ToUpper() != Guid.Empty.ToString().ToUpper())
                            {
                                Zatrudnienie.ZatrudnienieRow zatrudnieniew_row = (Zatrudnienie.ZatrudnienieRow)this.Session["ZATRUDNIENIE_ROW"];

                                zatrudnieniew_row.ID_KTH_ALT = new Guid(e.Item.Cells[0].Text);

                                if (e.Item.Cells[2].Text != "&nbsp;")
                                    zatrudnieniew_row.NAZWISKO = e.Item.Cells[2].Text;
                                if (e.Item.Cells[3].Text != "&nbsp;")
                                    zatrudnieniew_row.IMIE = e.Item.Cells[3].Text;

                                if (e.Item.Cells[4].Text != "&nbsp;")
                                    zatrudnieniew_row.NAZWA_SKR = e.Item.Cells[4].Text;
                                if (e.Item.Cells[5].Text != "&nbsp;")
                                    zatrudnieniew_row.NAZWA_PELNA_1 = e.Item.Cells[5].Text;
                                if (e.Item.Cells[6].Text != "&nbsp;")
                                    zatrudnieniew_row.NAZWA_PELNA_2 = e.Item.Cells[6].Text;

                                if (e.Item.Cells[7].Text != "&nbsp;")
                                    zatrudnieniew_row.PESEL = e.Item.Cells[7].Text;
                                if (e.Item.Cells[8].Text != "&nbsp;")
                                    zatrudnieniew_row.NIP = e.Item.Cells[8].Text;
                                if (e.Item.Cells[9].Text != "&nbsp;")
                                    zatrudnieniew_row.REGON = e.Item.Cells[9].Text;

                                if (e.Item.Cells[11].Text != "&nbsp;")
                                    zatrudnieniew_row.ID_KONTRAHENTA = e.Item.Cells[11].Text;

                                // Stays empty when the register has no login. In that case a
                                // present register email is kept as it is.
                                string mail_z_loginu = "";
                                if (e.Item.Cells[12].Text != "&nbsp;")//login w SYNORIX
                                {
                                    // Builds the address as FormatMailLogin of the login, then
                                    // "@", then Session DOMENA; a missing DOMENA makes ToString
                                    // throw.
                                    mail_z_loginu = Wspolne.FormatMailLogin(e.Item.Cells[12].Text) + "@" + Session["DOMENA"].ToString();

                                    zatrudnieniew_row.LOGIN = e.Item.Cells[12].Text;
                                }

                                if (e.Item.Cells[13].Text != "&nbsp;")//email w SYNORIX
                                {
                                    // The register email is kept in its own spelling only when
                                    // there is no login or it equals the login-derived address,
                                    // ignoring case and surrounding spaces. Otherwise the
                                    // login-derived address is stored in lower case.
                                    if (mail_z_loginu == "" || e.Item.Cells[13].Text.ToLower().Trim() == mail_z_loginu.ToLower().Trim())
                                    {
                                        zatrudnieniew_row.EMAIL = e.Item.Cells[13].Text;
                                    }
                                    else
                                        zatrudnieniew_row.EMAIL = mail_z_loginu.ToLower().Trim();
                                }

                                // Same branch as in the local grid, so both selection paths end on
                                // the same pages.
                                if (zatrudnieniew_row.ID_UMOWY_SLOWNIK != Guid.Empty)
                                {
                                    this.PrzepiszAdres();

                                    Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ");
                                }
                                else
                                {
                                    Response.Redirect("AdmZatrudnienieUmowy.aspx");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills each session address whose postal code is null, or blank after removing spaces and
        /// hyphens. It uses the first PRACOWNICY_ADRESY_LIST row of the same address type that has
        /// a non-blank postal code. Addresses with a code are left alone. It runs only when both
        /// session entries exist, and queries only when ID_KTH_ALT is not empty; otherwise the
        /// empty table leaves every address unchanged.
        /// </summary>
        private void PrzepiszAdres()
        {
            if ((Session["ZATRUDNIENIE_ROW"] != null) && (Session["ZATRUDNIENIE_ADRESY_ROW"] != null))
            {
                Zatrudnienie.ZatrudnienieRow zatrudnieniew_row = (Zatrudnienie.ZatrudnienieRow)this.Session["ZATRUDNIENIE_ROW"];
                Zatrudnienie.Adresy adresy = (Zatrudnienie.Adresy)this.Session["ZATRUDNIENIE_ADRESY_ROW"];

                DataTable tabela_adresow = new DataTable();
                if (zatrudnieniew_row.ID_KTH_ALT.ToString().ToUpper() != Guid.Empty.ToString().ToUpper())
                {
                    String blad = "";

                    SqlConnection conn = new SqlConnection(Session["CONNECTION_STRING"].ToString());

                    SqlCommand cmd = new SqlCommand
                    {
                        Connection = conn,
                        CommandType = CommandType.StoredProcedure,
                        CommandText = "dbo.[PRACOWNICY_ADRESY_LIST]",
                        Parameters = {
						{ "@P_ID_KTH_ALT", SqlDbType.UniqueIdentifier }}
                    };
                    cmd.Parameters["@P_ID_KTH_ALT"].Value = zatrudnieniew_row.ID_KTH_ALT;

                    if (!Data.GetTable(cmd, tabela_adresow, ref blad))
                    {
                        this.lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }
                }

                // An empty result, whether from no rows or no query, skips the loop.
                if (tabela_adresow.Rows.Count > 0)
                {
                    for (int i = 0; i < adresy.Count; i++)
                    {
                        Zatrudnienie.AdresyRow adresy_row = adresy[i];

                        if (zatrudnieniew_row.ID_KTH_ALT.ToString().ToUpper() != Guid.Empty.ToString().ToUpper())
                        {
                            // Example: " - " reduces to an empty string, so it counts as a missing
                            // code.
                            if (adresy_row.KOD_POCZTOWY == null || adresy_row.KOD_POCZTOWY.Replace(" ", "").Replace("-","") == "")
                            {
                                for (int j = 0; j < tabela_adresow.Rows.Count; j++)
                                {
                                    // Type identifiers are compared as upper-case strings, so the
                                    // GUID's letter case does not matter.
                                    if (tabela_adresow.Rows[j]["ID_TYPU_ADRESU_PERSONEL"].ToString().ToUpper() == adresy_row.ID_TYPU_ADRESU_PERSONEL.ToString().ToUpper() &&
                                        (tabela_adresow.Rows[j]["KOD_POCZTOWY"].ToString().Replace(" ", "").Replace("-", "") != ""))
                                    {
                                        // GMINA keeps its old value when the source reads <BRAK>
                                        // in any case; every other field is overwritten, blank
                                        // values included.
                                        if (tabela_adresow.Rows[j]["GMINA"].ToString().ToUpper() != "<BRAK>")
                                        {
                                            adresy_row.GMINA = tabela_adresow.Rows[j]["GMINA"].ToString();
                                        }

                                        adresy_row.ID_TYPU_ADRESU_PERSONEL = new Guid(tabela_adresow.Rows[j]["ID_TYPU_ADRESU_PERSONEL"].ToString());
                                        adresy_row.KOD_POCZTOWY = tabela_adresow.Rows[j]["KOD_POCZTOWY"].ToString();
                                        adresy_row.KRAJ = tabela_adresow.Rows[j]["KRAJ"].ToString();
                                        adresy_row.MIEJSCOWOSC = tabela_adresow.Rows[j]["MIEJSCOWOSC"].ToString();
                                        adresy_row.NR_DOMU = tabela_adresow.Rows[j]["NR_DOMU"].ToString();
                                        adresy_row.NR_FAKSU = tabela_adresow.Rows[j]["NR_FAKSU"].ToString();
                                        adresy_row.NR_LOKALU = tabela_adresow.Rows[j]["NR_LOKALU"].ToString();
                                        adresy_row.NR_TELEFONU = tabela_adresow.Rows[j]["NR_TELEFONU"].ToString();
                                        adresy_row.POCZTA = tabela_adresow.Rows[j]["POCZTA"].ToString();
                                        adresy_row.POWIAT = tabela_adresow.Rows[j]["POWIAT"].ToString();
                                        adresy_row.SKRYTKA_POCZTOWA = tabela_adresow.Rows[j]["SKRYTKA_POCZTOWA"].ToString();
                                        adresy_row.ULICA = tabela_adresow.Rows[j]["ULICA"].ToString();
                                        adresy_row.WOJEWODZTWO = tabela_adresow.Rows[j]["WOJEWODZTWO"].ToString();
                                        // Stops at the first usable row, so later rows of the same
                                        // type are ignored.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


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
            this.dg.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dg_ItemCreated);
            this.dg.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dg_ItemCommand);
            this.dgPracownicy.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgPracownicy_ItemCreated);
            this.dgPracownicy.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgPracownicy_ItemCommand);
        }
        #endregion

        /// <summary>
        /// Both grids share the same prompt logic.
        /// </summary>
        private void dg_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            this.PodepnijKomunikat(e);
        }

        private void dgPracownicy_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            this.PodepnijKomunikat(e);
        }

        private void PodepnijKomunikat(DataGridItemEventArgs e)
        {
            // Only data rows get the prompt, and only when cell 1's first control is a Button.
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                if (e.Item.Cells[1] != null)
                {
                    if (e.Item.Cells[1].Controls[0] != null)
                    {
                        if (e.Item.Cells[1].Controls[0] is System.Web.UI.WebControls.Button)
                        {
                            if (Session["ZATRUDNIENIE_ROW"] != null)
                            {
                                // The prompt text follows the same ID_UMOWY_SLOWNIK test as the
                                // redirect in the item commands. Cancelling the confirm returns
                                // false, which stops the postback.
                                if (((Zatrudnienie.ZatrudnienieRow)this.Session["ZATRUDNIENIE_ROW"]).ID_UMOWY_SLOWNIK != Guid.Empty)
                                {
                                    ((System.Web.UI.WebControls.Button)e.Item.Cells[1].Controls[0]).Attributes.Add("OnClick", "javascript: return confirm('Dane pracownika zostaną przepisane do formularza.');");
                                }
                                else
                                {
                                    ((System.Web.UI.WebControls.Button)e.Item.Cells[1].Controls[0]).Attributes.Add("OnClick", "javascript: return confirm('Dane pracownika zostaną przepisane do formularza. Wybierz rodzaj umowy aby przepisać prawidłowy adres.');");
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
