/*
 * Lets the user search a register for towns (and, when the "SYNORIX_WERSJA" option is "2",
 * streets) from the values in tbKod, tbMiejscowosc, tbWojewodztwo, tbGmina, tbPowiat and tbUlica,
 * then copies the chosen entry into one address of the employment record kept in session.
 * Page_Load seeds the search boxes from the request on the first load and runs Odswiez, which
 * either binds dgMiastaUlice (version "2") or binds dgMiasta and hides the street, commune and
 * district boxes. Selecting a row in either grid picks the address slot from the ADRES request
 * value and the flags of ZATRUDNIENIE_ROW, fills that slot, and redirects back to the source page
 * with AKCJA=ODSWIEZ.
 */
namespace GardaRia.KOLKaP
{
    using System;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using GardaRia.DataMod;
    using GardaRia.KOLKaP.Class;
    using SYNORIX.Klient.WebService.ObiektyXml;

    /// <summary>
    /// Ujednolicenie celem weryfikacji poprawnosci.
    /// Strona służy do wyszukania miasta w KSS SYNORIX.
    /// Dodatkowo moze zmodyfikować dane adresowe umowy.
    /// </summary>
    public class AdmZatrudnienieMiasta : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.TextBox tbKod;
        protected System.Web.UI.WebControls.TextBox tbMiejscowosc;
        protected System.Web.UI.WebControls.TextBox tbWojewodztwo;
        protected System.Web.UI.WebControls.Button btnOdswiez;
        protected System.Web.UI.WebControls.TextBox tbGmina;
        protected System.Web.UI.WebControls.TextBox tbPowiat;
        protected System.Web.UI.WebControls.TextBox tbUlica;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.DataGrid dgMiasta;
        protected System.Web.UI.WebControls.DataGrid dgMiastaUlice;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Every request, postbacks included, stops here with the no-session message when no
            // connection string is stored in session, so nothing else on the page runs.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // The search boxes are seeded from the request only on the first load; on postbacks
            // they keep what the user typed, and the search runs again only through btnOdswiez.
            if (!IsPostBack)
            {
                tbKod.Text = Request["KOD"];
                tbMiejscowosc.Text = Request["MIASTO"];

                // ULICA, GMINA and POWIAT are copied only when present in the request, while KOD,
                // MIASTO and WOJEWODZTWO are assigned as they come.
                if (Request["ULICA"] != null)
                    tbUlica.Text = Request["ULICA"];

                if (Request["GMINA"] != null)
                    tbGmina.Text = Request["GMINA"];

                if (Request["POWIAT"] != null)
                    tbPowiat.Text = Request["POWIAT"];

                tbWojewodztwo.Text = Request["WOJEWODZTWO"];

                // Runs the search with the seeded values so a grid is already filled on first
                // display.
                Odswiez();
            }
        }

        /// <summary>
        /// Runs the search in whichever register version the "SYNORIX_WERSJA" option names and binds
        /// the matching grid. Any error goes to lblError and leaves the grids as they were.
        /// </summary>
        private void Odswiez()
        {
            //Odczyt wersji SYNORIX
            string blad = "";
            string wersjaSYNORIX = "";
            // OdczytajOpcje reports failure through its return value and the message in blad, and
            // returns the version text in wersjaSYNORIX; any value other than "2", empty included,
            // takes the older search path below.
            if (!GardaRia.DataMod.Data.OdczytajOpcje("SYNORIX_WERSJA", ref blad, ref wersjaSYNORIX))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu wersji SYNORIX: " + blad);
                return;
            }

            SYNORIX.Klient.WebService.ObiektyXml.MiastaUliceWyszukaj.MiastaLista miasta;
      
            //Wyszukanie
            if (wersjaSYNORIX == "2")
            {//WERSJA_SYNORIX_2

                miasta = null;
                // This call signals failure only by leaving text in blad, unlike
                // WyszukajMiastaPoczty below, which also returns false; so the check is on the
                // text, and miasta is not used when it is set.
                miasta = SYNORIXMetody.WyszukajMiastaPocztyUlice(tbKod.Text, tbMiejscowosc.Text,
                    tbWojewodztwo.Text, tbGmina.Text, tbPowiat.Text, tbUlica.Text, ref blad);
                if (blad != "")
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatError(blad);
                    return;
                }

                // Only dgMiastaUlice is bound in this branch; dgMiasta keeps whatever it showed
                // before.
                dgMiastaUlice.DataSource = miasta.MiastoUlica;
                dgMiastaUlice.DataBind();
            }
            else
            {
                // The older search takes only the code, town and WOJEWODZTWO values, so the
                // street, GMINA and POWIAT boxes are hidden and any text in them is not sent.
                tbUlica.Visible = false;
                tbGmina.Visible = false;
                tbPowiat.Visible = false;

                SYNORIX.Klient.WebService.ObiektyXml.MiastaWyszukaj.Miasta mc = null;
                if (!SYNORIXMetody.WyszukajMiastaPoczty(tbKod.Text, tbMiejscowosc.Text, tbWojewodztwo.Text, ref mc, ref blad))
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatError(blad);
                    return;
                }
                // Only dgMiasta is bound here. Its rows are handled by dgMiasta_ItemCommand, which
                // never writes ULICA.
                dgMiasta.DataSource = mc.MiastoCollection;
                dgMiasta.DataBind();
            }
        }

        protected void btnOdswiez_Click(object sender, System.EventArgs e)
        {
            Odswiez();
        }

        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            // The return target must be non-empty and pass JestAdresemLokalnym; otherwise the
            // click does nothing beyond the postback. The redirect uses the untrimmed request
            // value.
            if ((Request["ZRODLO"] != null) && (Request["ZRODLO"] != "") && JestAdresemLokalnym(Request["ZRODLO"]))
                Response.Redirect(Request["ZRODLO"] + "?AKCJA=ODSWIEZ");
        }

        private static bool JestAdresemLokalnym(string url)
        {
            if (string.IsNullOrEmpty(url))
                return false;
            string u = url.Trim();
            if (u.StartsWith("//") || u.StartsWith("/\\") || u.StartsWith("\\"))
                return false;
            Uri uri;
            return Uri.TryCreate(u, UriKind.Relative, out uri);
        }

        #region Web Form Designer generated code

        /// <summary>
        /// InitializeComponent attaches the dgMiasta handler before base.OnInit raises the Init
        /// event.
        /// </summary>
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
            this.dgMiasta.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgMiasta_ItemCommand);
        }
        #endregion

        /// <summary>
        /// Acts only on a Select command and only when ZRODLO is exactly
        /// "AdmZatrudnienieSzczegoly.aspx", so the final redirect always goes to that page. The
        /// row's values are read from the clicked grid cells through MiastaRow.
        /// </summary>
        private void dgMiasta_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.CommandName== "Select" && Request["ZRODLO"] == "AdmZatrudnienieSzczegoly.aspx")
            {
                //Odszukanie pozycji
                Zatrudnienie.MiastaRow row = (new Zatrudnienie.MiastaRow(e.Item.Cells));

                // Without an address collection in session, no address changes, but the redirect
                // below still happens. ZATRUDNIENIE_ADRESY_ROW holds the Adresy collection, and
                // ZATRUDNIENIE_ROW holds the employment row whose flags and ID_WNIOSKU are read
                // below.
                if (Session["ZATRUDNIENIE_ADRESY_ROW"] != null)
                {
                    //Odszukanie pozycji
                    Zatrudnienie.ZatrudnienieRow dsZatrudnienieRow = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                    Zatrudnienie.Adresy dsAdresy = (Zatrudnienie.Adresy)Session["ZATRUDNIENIE_ADRESY_ROW"];

                    Zatrudnienie.AdresyRow rowAdr;

                    // Slot choice: ADRES "2" targets AdresZamieszkania, ADRES "DoDoreczen" targets
                    // AdresDoDoreczen, and otherwise the flags decide. Example: FAKTURA "t" with
                    // MENADZERSKA "N" picks AdresDrukowanyNaFakturze, since ToUpper makes the
                    // tests case-insensitive, while FAKTURA "T", MENADZERSKA "T" and
                    // MENADZERSKA_DZIALALNOSC "N" fall through to AdresZamieszkania.
                    if (Request["ADRES"] != null && Request["ADRES"].ToString() == "2")
                    {
                        //Odszukanie adresu zamieszkaia
                        if (dsAdresy.AdresZamieszkania == null)
                        {
                            //Adres nowy - dodanie
                            Zatrudnienie.AdresyRow rowAdrNew = new Zatrudnienie.AdresyRow();
                            // A missing slot is created with a new key, the slot's type Guid and
                            // the employment row's ID_WNIOSKU, then added, so the property read
                            // after the if returns it.
                            rowAdrNew.ID_ADRESU = Guid.NewGuid(); ;
                            rowAdrNew.ID_TYPU_ADRESU_PERSONEL = Zatrudnienie.Adresy.AdresZamieszkaniaGuid;
                            rowAdrNew.ID_WNIOSKU = dsZatrudnienieRow.ID_WNIOSKU;
                            dsAdresy.Add(rowAdrNew);
                        }
                        rowAdr = dsAdresy.AdresZamieszkania;
                    }
                    else if (Request["ADRES"] != null && Request["ADRES"].ToString() == "DoDoreczen")
                    {
                        if (dsAdresy.AdresDoDoreczen == null)
                        {
                            //Adres nowy - dodanie
                            Zatrudnienie.AdresyRow rowAdrNew = new Zatrudnienie.AdresyRow();
                            rowAdrNew.ID_ADRESU = Guid.NewGuid(); ;
                            rowAdrNew.ID_TYPU_ADRESU_PERSONEL = Zatrudnienie.Adresy.AdresDoDoreczenGuid;
                            rowAdrNew.ID_WNIOSKU = dsZatrudnienieRow.ID_WNIOSKU;
                            dsAdresy.Add(rowAdrNew);
                        }
                        rowAdr = dsAdresy.AdresDoDoreczen;
                    }
                    else if ((dsZatrudnienieRow.FAKTURA.ToUpper() == "T" && dsZatrudnienieRow.MENADZERSKA.ToUpper() != "T") || dsZatrudnienieRow.MENADZERSKA_DZIALALNOSC.ToUpper() == "T")
                    {
                        //Zatrudnienie dzialalnosc, ale bez dzialalnosci menadzerskiej lub ma dzialalnosc menadzerska
                        //Dodanie adresu na fakture
                        //Odszukanie adresu na fakturze
                        if (dsAdresy.AdresDrukowanyNaFakturze == null)
                        {
                            //Adres nowy - dodanie
                            Zatrudnienie.AdresyRow rowAdrNew = new Zatrudnienie.AdresyRow();
                            rowAdrNew.ID_ADRESU = Guid.NewGuid(); ;
                            rowAdrNew.ID_TYPU_ADRESU_PERSONEL = Zatrudnienie.Adresy.AdresDrukowanyNaFakturzeGuid;
                            rowAdrNew.ID_WNIOSKU = dsZatrudnienieRow.ID_WNIOSKU;
                            dsAdresy.Add(rowAdrNew);
                        }
                        rowAdr = dsAdresy.AdresDrukowanyNaFakturze;
                    }
                    else	//Zatrudnienie
                    {
                        //Dodanie adresu do wyplaty
                        //Odszukanie adresu do wyplaty
                        if (dsAdresy.AdresZamieszkania == null)
                        {
                            //Adres nowy - dodanie
                            Zatrudnienie.AdresyRow rowAdrNew = new Zatrudnienie.AdresyRow();
                            rowAdrNew.ID_ADRESU = Guid.NewGuid(); ;
                            rowAdrNew.ID_TYPU_ADRESU_PERSONEL = Zatrudnienie.Adresy.AdresZamieszkaniaGuid;
                            rowAdrNew.ID_WNIOSKU = dsZatrudnienieRow.ID_WNIOSKU;
                            dsAdresy.Add(rowAdrNew);
                        }
                        rowAdr = dsAdresy.AdresZamieszkania;
                    }

                    // All town fields are overwritten from the chosen row, whether the slot was
                    // just created or already existed; ULICA is left as it was in this handler.
                    rowAdr.MIEJSCOWOSC = row.NazwaMiasta;
                    rowAdr.KOD_POCZTOWY = row.KodPocztowy;
                    rowAdr.POCZTA = row.NazwaPoczty;
                    rowAdr.WOJEWODZTWO = row.NazwaWojewodztwa;
                    rowAdr.POWIAT = row.NazwaPowiatu;
                    rowAdr.GMINA = row.NazwaGminy;
                    // KRAJ is filled only when it is null or blank, so a country already set is
                    // kept.
                    if (rowAdr.KRAJ == null || rowAdr.KRAJ.Trim()=="")
                        rowAdr.KRAJ = "Polska";
                }
                // The changes are made only on the session objects, with no database write in this
                // handler. The source page is then reopened with AKCJA=ODSWIEZ; passing true ends
                // the current response at once.
                Response.Redirect(Request["ZRODLO"] +"?AKCJA=ODSWIEZ", true);
            }
        }


        /// <summary>
        /// Same flow as dgMiasta_ItemCommand, but for the grid bound by the version "2" search, and
        /// with one extra field: the street from the chosen row is written to ULICA.
        /// </summary>
        protected void dgMiastaUlice_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Select" && Request["ZRODLO"] == "AdmZatrudnienieSzczegoly.aspx")
            {
                //Odszukanie pozycji
                Zatrudnienie.MiastaRow row =(new Zatrudnienie.MiastaRow(e.Item.Cells));

                if (Session["ZATRUDNIENIE_ADRESY_ROW"] != null)
                {
                    //Odszukanie pozycji
                    Zatrudnienie.ZatrudnienieRow dsZatrudnienieRow = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                    Zatrudnienie.Adresy dsAdresy = (Zatrudnienie.Adresy)Session["ZATRUDNIENIE_ADRESY_ROW"];

                    Zatrudnienie.AdresyRow rowAdr;

                    // The slot choice repeats dgMiasta_ItemCommand case for case, so a change to
                    // one needs the same change in the other to keep both grids writing the same
                    // slot.
                    if (Request["ADRES"] != null && Request["ADRES"].ToString() == "2")
                    {
                        //Odszukanie adresu zamieszkaia
                        if (dsAdresy.AdresZamieszkania == null)
                        {
                            //Adres nowy - dodanie
                            Zatrudnienie.AdresyRow rowAdrNew = new Zatrudnienie.AdresyRow();
                            rowAdrNew.ID_ADRESU = Guid.NewGuid(); ;
                            rowAdrNew.ID_TYPU_ADRESU_PERSONEL = Zatrudnienie.Adresy.AdresZamieszkaniaGuid;
                            rowAdrNew.ID_WNIOSKU = dsZatrudnienieRow.ID_WNIOSKU;
                            dsAdresy.Add(rowAdrNew);
                        }
                        rowAdr = dsAdresy.AdresZamieszkania;
                    }
                    else if (Request["ADRES"] != null && Request["ADRES"].ToString() == "DoDoreczen")
                    {
                        if (dsAdresy.AdresDoDoreczen == null)
                        {
                            //Adres nowy - dodanie
                            Zatrudnienie.AdresyRow rowAdrNew = new Zatrudnienie.AdresyRow();
                            rowAdrNew.ID_ADRESU = Guid.NewGuid(); ;
                            rowAdrNew.ID_TYPU_ADRESU_PERSONEL = Zatrudnienie.Adresy.AdresDoDoreczenGuid;
                            rowAdrNew.ID_WNIOSKU = dsZatrudnienieRow.ID_WNIOSKU;
                            dsAdresy.Add(rowAdrNew);
                        }
                        rowAdr = dsAdresy.AdresDoDoreczen;
                    }
                    else if ((dsZatrudnienieRow.FAKTURA.ToUpper() == "T" && dsZatrudnienieRow.MENADZERSKA.ToUpper() != "T") || dsZatrudnienieRow.MENADZERSKA_DZIALALNOSC.ToUpper() == "T")
                    {
                        //Zatrudnienie dzialalnosc, ale bez dzialalnosci menadzerskiej lub ma dzialalnosc menadzerska
                        //Dodanie adresu na fakture
                        //Odszukanie adresu na fakturze
                        if (dsAdresy.AdresDrukowanyNaFakturze == null)
                        {
                            //Adres nowy - dodanie
                            Zatrudnienie.AdresyRow rowAdrNew = new Zatrudnienie.AdresyRow();
                            rowAdrNew.ID_ADRESU = Guid.NewGuid(); ;
                            rowAdrNew.ID_TYPU_ADRESU_PERSONEL = Zatrudnienie.Adresy.AdresDrukowanyNaFakturzeGuid;
                            rowAdrNew.ID_WNIOSKU = dsZatrudnienieRow.ID_WNIOSKU;
                            dsAdresy.Add(rowAdrNew);
                        }
                        rowAdr = dsAdresy.AdresDrukowanyNaFakturze;
                    }
                    else	//Zatrudnienie
                    {
                        //Dodanie adresu do wyplaty
                        //Odszukanie adresu do wyplaty
                        if (dsAdresy.AdresZamieszkania == null)
                        {
                            //Adres nowy - dodanie
                            Zatrudnienie.AdresyRow rowAdrNew = new Zatrudnienie.AdresyRow();
                            rowAdrNew.ID_ADRESU = Guid.NewGuid(); ;
                            rowAdrNew.ID_TYPU_ADRESU_PERSONEL = Zatrudnienie.Adresy.AdresZamieszkaniaGuid;
                            rowAdrNew.ID_WNIOSKU = dsZatrudnienieRow.ID_WNIOSKU;
                            dsAdresy.Add(rowAdrNew);
                        }
                        rowAdr = dsAdresy.AdresZamieszkania;
                    }

                    rowAdr.MIEJSCOWOSC = row.NazwaMiasta;
                    rowAdr.KOD_POCZTOWY = row.KodPocztowy;
                    rowAdr.POCZTA = row.NazwaPoczty;
                    rowAdr.WOJEWODZTWO = row.NazwaWojewodztwa;
                    rowAdr.POWIAT = row.NazwaPowiatu;
                    rowAdr.GMINA = row.NazwaGminy;
                    // Only this handler sets ULICA, because only dgMiastaUlice rows come from a
                    // street search; it overwrites any street already stored.
                    rowAdr.ULICA = row.NazwaUlicy;
                    if (rowAdr.KRAJ == null || rowAdr.KRAJ.Trim() == "")
                        rowAdr.KRAJ = "Polska";
                }
                Response.Redirect(Request["ZRODLO"] + "?AKCJA=ODSWIEZ", true);
            }
        }

    }
}
