/*
 * Declares, inside a region, the fields through which the AdmZatrudnienieSzczegoly page reaches
 * its data objects and server controls: one SqlConnection, one DsZatrudnienie object from
 * GalleLio.KOLKaP.Kadry.Forms, fifteen SqlCommand objects, and a long set of Web Forms and HTML
 * controls. No method, constructor or initializer appears, so no call order or shared logic is
 * defined by these lines. Each field starts out null and holds an object only once something
 * assigns it. Web Forms assigns a server control to a non-private field whose name and type match
 * the control's ID, which is why the control fields are protected and must keep their exact names.
 */
namespace GardaRia.KOLKaP
{
    using System.Web;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI;
    using System.Web.UI.WebControls.WebParts;
    using System.Data.SqlClient;
    using GalleLio.KOLKaP;
    using GalleLio.KOLKaP.Kadry;

    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {
        #region controls
        /// <summary>
        /// This is the only connection field. An SqlCommand runs against the SqlConnection in its
        /// Connection property, and that connection must be open before ExecuteReader,
        /// ExecuteNonQuery or ExecuteScalar is called, otherwise those calls throw
        /// InvalidOperationException.
        /// </summary>
        protected global::System.Data.SqlClient.SqlConnection conn;
        
        /// <summary>
        /// The global:: prefix makes the compiler resolve GalleLio from the root namespace, so a
        /// namespace or type of the same name nested under GardaRia or GardaRia.KOLKaP cannot
        /// capture the reference. The control fields lack this prefix, so they resolve System by
        /// the normal outward search from GardaRia.KOLKaP.
        /// </summary>
        protected global::GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
        
        /// <summary>
        /// The SqlCommand fields are not controls, so binding by control ID does not set them, and
        /// each stays null until code assigns it. Calling a member on one before then throws
        /// NullReferenceException. Three pairs differ only by the Batch suffix:
        /// cmdPracownicyAdresy, cmdPrawa and cmdAkZatrudnienieAdresy each have a Batch form. Each
        /// field of a pair is a separate object that can carry its own CommandText and parameters.
        /// </summary>
        protected global::System.Data.SqlClient.SqlCommand cmdZatrudnienieBatch;
        
        protected global::System.Data.SqlClient.SqlCommand cmdPracownicyAdresyBatch;
        
        protected global::System.Data.SqlClient.SqlCommand cmdPracownicyAdresy;
        
        protected global::System.Data.SqlClient.SqlCommand cmdPracownicyBatch;
        
        protected global::System.Data.SqlClient.SqlCommand cmdPrawaBatch;
        
        protected global::System.Data.SqlClient.SqlCommand cmdPrawa;
        
        protected global::System.Data.SqlClient.SqlCommand cmdGrupyZaszeregowaniaStanowiskaKwoty;
        
        protected global::System.Data.SqlClient.SqlCommand cmdAkCzasyUmow;
        
        protected global::System.Data.SqlClient.SqlCommand cmdAkOkresyUmow;
        
        protected global::System.Data.SqlClient.SqlCommand cmdDaneZgloszeniowe;
        
        protected global::System.Data.SqlClient.SqlCommand cmdKontrachenciDaneDodatkoweBatch;
        
        protected global::System.Data.SqlClient.SqlCommand cmdAkZatrudnienieZleceniaBatch;
        
        protected global::System.Data.SqlClient.SqlCommand cmdAkZatrudnienieStazBatch;
        
        protected global::System.Data.SqlClient.SqlCommand cmdAkZatrudnienieAdresyBatch;
        
        protected global::System.Data.SqlClient.SqlCommand cmdAkZatrudnienieAdresy;
        
        /// <summary>
        /// HtmlGenericControl stands for any HTML element that has no dedicated server class.
        /// Through this field, code can set attributes, style or InnerHtml on the element bound to
        /// it. The tag name comes from that element, not from this field's type.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl body;
        
        /// <summary>
        /// An ASP.NET Button, LinkButton or other postback control throws at render time unless it
        /// sits inside a server-side form. The controls declared below therefore only post their
        /// values back through this form.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        /// An HtmlInputHidden writes its Value into the rendered page and reads it back from the
        /// posted form. A value set here therefore survives a postback without relying on view
        /// state, and it arrives exactly as the browser sent it.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden PRACA;
        
        /// <summary>
        /// A Button renders as a submit input and raises Click on the server after postback.
        /// CausesValidation defaults to true, so a click also runs any validators on the page
        /// before Click is handled.
        /// </summary>
        protected System.Web.UI.WebControls.Button Button1;
        
        protected System.Web.UI.WebControls.Button btnPrawa;
        
        protected System.Web.UI.WebControls.Button btnZalaczniki;
        
        /// <summary>
        /// Checked is restored from the posted form. An unchecked box sends no value, which ASP.NET
        /// reads as false. With AutoPostBack set, CheckedChanged is raised at once instead of on
        /// the next submit.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox cbNieZmieniajPraw;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl textAreaPopUp;
        
        /// <summary>
        /// A LinkButton renders an anchor that posts back through client script, so its Click event
        /// cannot fire when the browser runs no script. The other LinkButton fields below behave
        /// the same way.
        /// </summary>
        protected System.Web.UI.WebControls.LinkButton btnAkceptuj;
        
        /// <summary>
        /// Unlike the LinkButton fields, an HtmlAnchor has no Click event. Its server event is
        /// ServerClick, and the anchor posts back only when a handler is attached; without one it
        /// just follows its HRef. The same holds for btnPZOdrzucPopUp and btnDodajPochodne.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlAnchor btnZarzOdrzucPopUp;

        protected System.Web.UI.HtmlControls.HtmlAnchor btnPZOdrzucPopUp;
        
        protected System.Web.UI.WebControls.LinkButton btnZmianaStruktury;
        
        protected System.Web.UI.WebControls.LinkButton btnDrukuj;
        
        protected System.Web.UI.WebControls.LinkButton btnWydrukowana;
        
        protected System.Web.UI.WebControls.LinkButton btnPodpisana;
        
        protected System.Web.UI.WebControls.LinkButton btnAnulowana;
        
        protected System.Web.UI.WebControls.LinkButton btnWarunkiUmowy;
        
        protected System.Web.UI.WebControls.LinkButton btnSprawdzSYNORIX;
        
        protected System.Web.UI.WebControls.Button btnOdrzucOstatecznie;
        
        protected System.Web.UI.WebControls.LinkButton btnPowrot;
        
        protected System.Web.UI.WebControls.LinkButton btnZapisz;
        
        protected System.Web.UI.WebControls.LinkButton btnUsun;
        
        /// <summary>
        /// Label.Text is rendered without HTML encoding, so any markup placed in Text reaches the
        /// browser as markup. The same applies to every Label field declared here.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblError;

        protected System.Web.UI.WebControls.Label lblInfo;

        protected System.Web.UI.WebControls.Label lblInfo2;

        protected System.Web.UI.WebControls.Label lblAdresaciZA;
        
        protected System.Web.UI.WebControls.Label lblAdresaciPZ;

        /// <summary>
        /// A CheckBoxList allows several items to be selected at once. SelectedValue and
        /// SelectedIndex report only the first selected item, so reading every choice means walking
        /// Items and testing each item's Selected flag. The same holds for cblPZ.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBoxList cblZarz;

        protected System.Web.UI.WebControls.CheckBoxList cblPZ;
        
        protected System.Web.UI.WebControls.TextBox tbImie;

        protected System.Web.UI.WebControls.TextBox tbNazwisko;

        protected System.Web.UI.WebControls.Label lblStatus;
        
        protected System.Web.UI.WebControls.TextBox tbNip;

        protected System.Web.UI.WebControls.Button btnNip;
        
        protected System.Web.UI.WebControls.TextBox tbPesel;
        
        protected System.Web.UI.WebControls.Button btnPesel;
        
        /// <summary>
        /// A DropDownList with items always has exactly one of them selected, defaulting to the
        /// first. When Items is empty, SelectedIndex is -1. The same applies to ddlPlec,
        /// ddlOkresyUmow, ddlOkresy and the other DropDownList fields.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlObywatelstwo;

        protected System.Web.UI.WebControls.DropDownList ddlPlec;

        protected System.Web.UI.WebControls.Label lblUrzadSkarbowy;

        protected System.Web.UI.WebControls.TextBox tbUrzadSkarbowy;

        protected System.Web.UI.WebControls.Button btnUrzadSkarbowy;

        protected System.Web.UI.WebControls.Label lblRachunek;

        protected System.Web.UI.WebControls.Label lblRachunekIstnieje;

        protected System.Web.UI.WebControls.TextBox tbRachunek;

        protected System.Web.UI.WebControls.Label lblLogin;

        protected System.Web.UI.WebControls.TextBox tbLogin;

        protected System.Web.UI.WebControls.Label lblEmail;
        
        protected System.Web.UI.WebControls.TextBox tbEmail;

        protected System.Web.UI.WebControls.Label lblTymczasoweHaslo;

        protected System.Web.UI.WebControls.TextBox tbTymczasoweHaslo;
        
        protected System.Web.UI.WebControls.TextBox tbUmowa;
        
        protected System.Web.UI.WebControls.Button btnUmowa;

        protected System.Web.UI.WebControls.Label lblOkresUmowy;
        
        protected System.Web.UI.WebControls.DropDownList ddlOkresyUmow;

        protected System.Web.UI.WebControls.TextBox tbDataOd;

        protected System.Web.UI.WebControls.Label lblOkres;

        protected System.Web.UI.WebControls.DropDownList ddlOkresy;

        protected System.Web.UI.WebControls.TextBox tbDataDo;

        /// <summary>
        /// Binding matches the control ID character for character, so this field must keep its
        /// exact spelling. Renaming it without renaming the control leaves it null at run time.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox tbJednoskta;

        protected System.Web.UI.WebControls.Button btnJednostka;

        protected System.Web.UI.WebControls.TextBox tbStanowisko;

        protected System.Web.UI.WebControls.Button btnStanowisko;

        protected System.Web.UI.WebControls.Label lblDataZatrudnienia;

        protected System.Web.UI.WebControls.TextBox tbDataZatrudnienia;

        protected System.Web.UI.WebControls.TextBox tbMiejscePrzechow;

        protected System.Web.UI.WebControls.Button btnMiejscePrzechow;
        
        protected System.Web.UI.WebControls.Label lblWynagrodzenie;
        
        protected System.Web.UI.WebControls.TextBox tbWynagrodzenie;
        
        protected System.Web.UI.WebControls.Label lblDataPodpisania;
        
        protected System.Web.UI.WebControls.TextBox tbDataPodpisania;
       
        /// <summary>
        /// Setting Visible to false on a server-side container such as this one drops it and all
        /// its children from the rendered HTML. Unlike a CSS display rule, this also means the
        /// children post no values on the next submit. The same holds for the other div fields.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl divNormaGodzin;

        protected System.Web.UI.WebControls.Label lblNormaGodzin;

        protected System.Web.UI.WebControls.Label lblNazwaSkr;

        protected System.Web.UI.WebControls.TextBox tbNazwaSkr;

        protected System.Web.UI.WebControls.Label lblNazwaPelna1;

        protected System.Web.UI.WebControls.TextBox tbNazwaPelna1;

        protected System.Web.UI.WebControls.TextBox tbNazwaPelna2;

        protected System.Web.UI.WebControls.Label lblNazwaDokOdprVat;

        protected System.Web.UI.WebControls.DropDownList ddlNazwaDokOdprVat;

        protected System.Web.UI.WebControls.Label lblDataZaswiadczeniaNip;

        protected System.Web.UI.WebControls.TextBox tbDataZaswiadczeniaNip;

        protected System.Web.UI.WebControls.Label lblRegon;
        
        protected System.Web.UI.WebControls.TextBox tbRegon;
        
        protected System.Web.UI.WebControls.Label lblOkresWypowiedzenia;

        protected System.Web.UI.WebControls.TextBox tbOkresWypowiedzenia;

        protected System.Web.UI.WebControls.Button btnOkresWypowiedzenia;

        protected System.Web.UI.WebControls.Label lblDataRozpoczeciaDzialalnosci;

        /// <summary>
        /// This name is spelled differently from lblDataRozpoczeciaDzialalnosci. Because binding
        /// goes by exact ID, the field keeps this spelling and must not be aligned with the label's
        /// name alone.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox tbDataRozpoczeciaDzialanosci;

        protected System.Web.UI.WebControls.Label lblEtat;

        protected System.Web.UI.WebControls.TextBox tbEtat;

        protected System.Web.UI.WebControls.Button btnEtat;

        protected System.Web.UI.WebControls.Label lblZakresPrac;

        protected System.Web.UI.WebControls.TextBox tbZakresPrac;

        protected System.Web.UI.WebControls.Button btnZakresPrac;

        protected System.Web.UI.WebControls.Label lblInnePostanowienia;

        protected System.Web.UI.WebControls.TextBox tbInnePostanowienia;

        protected System.Web.UI.WebControls.Button btnInnePostanowienia;

        protected System.Web.UI.WebControls.Label lblInnePostanowieniaObowiazkowe;
        
        protected System.Web.UI.WebControls.TextBox tbInnePostanowieniaObowiazkowe;

        protected System.Web.UI.WebControls.Label lblKwotaWydruk;

        protected System.Web.UI.WebControls.TextBox tbKwotaWydruk;

        protected System.Web.UI.WebControls.Button btnKwotaWydruk;

        protected System.Web.UI.WebControls.Label lblOpiekun;

        protected System.Web.UI.WebControls.TextBox tbOpiekun;

        protected System.Web.UI.WebControls.Button btnOpiekun;

        protected System.Web.UI.WebControls.Label lblNrSkierowania;

        protected System.Web.UI.WebControls.TextBox tbNrSkierowania;

        protected System.Web.UI.HtmlControls.HtmlGenericControl divOcenaOd;

        protected System.Web.UI.WebControls.CheckBox cbOcenaOd;

        protected System.Web.UI.WebControls.DropDownList ddlOcenaMiesiacOd;

        protected System.Web.UI.WebControls.TextBox tbOcenaRokOd;

        protected System.Web.UI.WebControls.Label lblAdres;
        
        protected System.Web.UI.WebControls.TextBox tbUlica;

        protected System.Web.UI.WebControls.Button btnUlica;

        protected System.Web.UI.WebControls.TextBox tbNrDomu;

        protected System.Web.UI.WebControls.TextBox tbNrLokalu;

        protected System.Web.UI.WebControls.TextBox tbKodPocztowy;

        protected System.Web.UI.WebControls.Button btnKodPocztowy;

        protected System.Web.UI.WebControls.TextBox tbMiejscowosc;

        protected System.Web.UI.WebControls.Button btnMiejscowosc;

        protected System.Web.UI.WebControls.TextBox tbPoczta;

        protected System.Web.UI.WebControls.Button btnPoczta;

        protected System.Web.UI.WebControls.TextBox tbSkrytkaPocztowa;

        protected System.Web.UI.WebControls.TextBox tbPowiat;

        protected System.Web.UI.WebControls.TextBox tbGmina;

        protected System.Web.UI.WebControls.TextBox tbWojewodztwo;

        protected System.Web.UI.WebControls.Button btnWojewodztwo;

        protected System.Web.UI.WebControls.Label lblKraj;

        protected System.Web.UI.WebControls.TextBox tbKraj;

        protected System.Web.UI.WebControls.Label lblTelefon;
        
        protected System.Web.UI.WebControls.TextBox tbTelefon;
        
        protected System.Web.UI.WebControls.Label lblFax;

        protected System.Web.UI.WebControls.TextBox tbFax;

        /// <summary>
        /// A CheckBox only changes the server's view on postback, unless AutoPostBack is set. Code
        /// that reads Checked during the first request sees the initial value, not anything the
        /// user has toggled since.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox cbAdresInny;

        protected System.Web.UI.HtmlControls.HtmlGenericControl divAdres2;
        
        protected System.Web.UI.WebControls.Label Label1;
        
        /// <summary>
        /// The fields from tbUlica2 through tbFax2 repeat the tbUlica to tbFax set with a 2 suffix.
        /// Each one is a separate control with its own posted value, so handling written for one
        /// set does not carry over to the other.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox tbUlica2;

        protected System.Web.UI.WebControls.Button btnUlica2;

        protected System.Web.UI.WebControls.TextBox tbNrDomu2;

        protected System.Web.UI.WebControls.TextBox tbNrLokalu2;

        protected System.Web.UI.WebControls.TextBox tbKodPocztowy2;

        protected System.Web.UI.WebControls.Button btnKodPocztowy2;

        protected System.Web.UI.WebControls.TextBox tbMiejscowosc2;

        protected System.Web.UI.WebControls.Button btnMiejscowosc2;

        protected System.Web.UI.WebControls.TextBox tbPoczta2;

        protected System.Web.UI.WebControls.Button btnPoczta2;

        protected System.Web.UI.WebControls.TextBox tbSkrytkaPocztowa2;

        protected System.Web.UI.WebControls.TextBox tbPowiat2;

        protected System.Web.UI.WebControls.TextBox tbGmina2;

        protected System.Web.UI.WebControls.TextBox tbWojewodztwo2;

        protected System.Web.UI.WebControls.Button btnWojewodztwo2;

        protected System.Web.UI.WebControls.TextBox tbKraj2;

        protected System.Web.UI.WebControls.Label lblTelefon2;

        protected System.Web.UI.WebControls.TextBox tbTelefon2;

        protected System.Web.UI.WebControls.Label lblFax2;

        protected System.Web.UI.WebControls.TextBox tbFax2;
        
        protected System.Web.UI.WebControls.CheckBox cbAdresDoDoreczenInny;

        protected System.Web.UI.HtmlControls.HtmlGenericControl divAdresDoDoreczen;
        
        protected System.Web.UI.WebControls.Label Label2;
        
        /// <summary>
        /// The DoDoreczen fields form a third parallel set alongside the plain and 2-suffixed ones.
        /// The same rule applies: every field reads and writes only its own control.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox tbUlicaDoDoreczen;

        protected System.Web.UI.WebControls.Button btnUlicaDoDoreczen;

        protected System.Web.UI.WebControls.TextBox tbNrDomuDoDoreczen;

        protected System.Web.UI.WebControls.TextBox tbNrLokaluDoDoreczen;

        protected System.Web.UI.WebControls.TextBox tbKodPocztowyDoDoreczen;

        protected System.Web.UI.WebControls.Button btnKodPocztowyDoDoreczen;

        protected System.Web.UI.WebControls.TextBox tbMiejscowoscDoDoreczen;

        protected System.Web.UI.WebControls.Button btnMiejscowoscDoDoreczen;

        protected System.Web.UI.WebControls.TextBox tbPocztaDoDoreczen;

        protected System.Web.UI.WebControls.Button btnPocztaDoDoreczen;

        protected System.Web.UI.WebControls.TextBox tbSkrytkaPocztowaDoDoreczen;

        protected System.Web.UI.WebControls.TextBox tbPowiatDoDoreczen;

        protected System.Web.UI.WebControls.TextBox tbGminaDoDoreczen;

        protected System.Web.UI.WebControls.TextBox tbWojewodztwoDoDoreczen;

        protected System.Web.UI.WebControls.Button btnWojewodztwoDoDoreczen;

        protected System.Web.UI.WebControls.TextBox tbKrajDoDoreczen;

        protected System.Web.UI.WebControls.Label lblTelefonDoDoreczen;
        
        protected System.Web.UI.WebControls.TextBox tbTelefonDoDoreczen;
        
        protected System.Web.UI.WebControls.Label lblFaxDoDoreczen;

        protected System.Web.UI.WebControls.TextBox tbFaxDoDoreczen;

        protected System.Web.UI.HtmlControls.HtmlGenericControl divLimitTelefon;

        protected System.Web.UI.WebControls.Label lblLimitTelefonNew;

        protected System.Web.UI.WebControls.TextBox tbLimitTelefonNew;

        protected System.Web.UI.HtmlControls.HtmlGenericControl divLimitTelefonModem;
        
        protected System.Web.UI.WebControls.Label lblLimitTelefonModemNew;

        protected System.Web.UI.WebControls.TextBox tbLimitTelefonModemNew;

        protected System.Web.UI.HtmlControls.HtmlGenericControl divLimitKilometrow;
        
        protected System.Web.UI.WebControls.Label lblLimitKilometrowNew;

        protected System.Web.UI.WebControls.TextBox tbLimitKilometrowNew;

        protected System.Web.UI.HtmlControls.HtmlGenericControl divLimityInfo;
        
        protected System.Web.UI.WebControls.Label lblLimityInfo;

        protected System.Web.UI.HtmlControls.HtmlGenericControl divUzasadnienie;

        protected System.Web.UI.WebControls.Label lblUzasadnienie;

        protected System.Web.UI.WebControls.TextBox tbUzasadnienie;

        protected System.Web.UI.HtmlControls.HtmlGenericControl divOpiniaAP;

        protected System.Web.UI.WebControls.Label lblOpiniaAP;

        protected System.Web.UI.WebControls.TextBox tbOpiniaAP;

        protected System.Web.UI.HtmlControls.HtmlGenericControl divOpiniaPRW;
        
        protected System.Web.UI.WebControls.Label lblOpinia;
        
        protected System.Web.UI.WebControls.TextBox tbOpinia;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl divOpiniaPZ;
        
        protected System.Web.UI.WebControls.Label lblOpiniaPZ;
        
        protected System.Web.UI.WebControls.TextBox tbOpiniaPZ;

        protected System.Web.UI.HtmlControls.HtmlGenericControl divOpiniaZA;

        protected System.Web.UI.WebControls.Label lblOpiniaZA;

        protected System.Web.UI.WebControls.TextBox tbOpiniaZA;

        protected System.Web.UI.HtmlControls.HtmlGenericControl divPochodnePlacy;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divPochodneLista;
        protected System.Web.UI.WebControls.Label Label3;
        /// <summary>
        /// Named as written with this spelling. Binding by ID requires the control to carry the
        /// identical name for this field to be set.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblPochdnaError;
        protected System.Web.UI.HtmlControls.HtmlAnchor btnDodajPochodne;
        /// <summary>
        /// A GridView shows only what its DataSource held at the last DataBind. On postback its
        /// rows are rebuilt from view state, so DataBind must run again after the underlying data
        /// changes for those changes to appear.
        /// </summary>
        protected System.Web.UI.WebControls.GridView gvPochodnePlacy;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divPochodnePlacySzczegoly;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divPochodnePlacySlownik;
        protected System.Web.UI.WebControls.DropDownList ddlPochodnePlacy;
        protected System.Web.UI.WebControls.TextBox tbPochodneWartosc;
        /// <summary>
        /// LinkButton Click events are raised after Load and after change events such as
        /// CheckedChanged or SelectedIndexChanged. Any state those handlers set up is therefore
        /// already in place when this handler runs.
        /// </summary>
        protected System.Web.UI.WebControls.LinkButton btnDodajPochodneSzczegoly;

        protected System.Web.UI.WebControls.LinkButton btnAnulujPochodneSzczegoly;
        
        /// <summary>
        /// HtmlTable and HtmlTableCell fields expose a table or cell element as a server object, so
        /// its Visible flag, attributes and content can be set from code. A cell field only renders
        /// where its enclosing row and table render.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTable tableMenuPraca1;
        
        protected System.Web.UI.HtmlControls.HtmlTable tableMenuKonsulting1;

        protected System.Web.UI.HtmlControls.HtmlTableCell menukonsulting_v2;

        protected System.Web.UI.HtmlControls.HtmlTableCell menukonsulting_v3;

        protected System.Web.UI.HtmlControls.HtmlTable tableMenuzlecenie1;
        
        protected System.Web.UI.HtmlControls.HtmlTable tableMenudzielo1;

        protected System.Web.UI.HtmlControls.HtmlTableCell menudzielo1;
        
        protected System.Web.UI.HtmlControls.HtmlTable tableMenudzielo1Webservice;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell menudzielo1webservice;
        
        protected System.Web.UI.HtmlControls.HtmlTable tableMenuStaz1;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell menustaz1;

        /// <summary>
        /// Each Button in the form posts back under its own name, so of btnCzyPrawaTak and
        /// btnCzyPrawaNie only the clicked one raises Click on that request.
        /// </summary>
        protected System.Web.UI.WebControls.Button btnCzyPrawaTak;

        protected System.Web.UI.WebControls.Button btnCzyPrawaNie;

        /// <summary>
        /// TextBox.Text is always a string, so any date or amount typed into a TextBox field, this
        /// one included, has to be parsed by the code that reads it.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox tbDzieloDataWyplaty;

        protected System.Web.UI.WebControls.CheckBox cbDzieloUmowa;

        protected System.Web.UI.WebControls.CheckBox cbDzieloRachunek;

        protected System.Web.UI.WebControls.Button btnDzieloDrukuj;

        protected System.Web.UI.WebControls.Button btnDzieloZamknij;
        #endregion
    }
}
