/*
 * Declares the fields of a DevExpress XtraReport that also implements IRaportPodraport: the bands,
 * labels, lines and picture boxes that make up its layout, a typed DsPity dataset, and a few
 * values kept per report. None of the control fields has an initializer, so each one stays null
 * until the constructor's InitializeComponent call assigns it, and code that reads them must run
 * after construction. The Rodzic property stores another XtraReport in the rodzic field and
 * returns that same reference, linking this report to a parent report. The other instance fields
 * start at fixed defaults: a flag set to true, Guid.Empty, a list of fifteen numbers and an empty
 * string.
 */
namespace GalleLio.KOLKaP.Place.FormsUzytkowe
{
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;
using DevExpress.XtraPrinting;
using System.ComponentModel;

#endregion

  public partial class RptPit11_29 : DevExpress.XtraReports.UI.XtraReport, IRaportPodraport
  {
    #region Private Members

    /// <summary>
    /// Backing field for Rodzic. It has no initializer, so a new report holds null here until the
    /// setter runs, and any code that reads Rodzic must allow for that.
    /// </summary>
    private DevExpress.XtraReports.UI.XtraReport rodzic;
    /// <summary>
    /// Component container in the usual designer layout. Like every control field, it is null until
    /// something assigns it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Detail and GroupHeader, together with the two margin bands declared near the end, are the
    /// only band fields. Every label, line and picture box below is a separate control field and
    /// not a band.
    /// </summary>
    private DevExpress.XtraReports.UI.DetailBand Detail;
    private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader;
    private DevExpress.XtraReports.UI.XRPictureBox pbPit11_18_2;
    private DevExpress.XtraReports.UI.XRPictureBox pbPit11_18;
    /// <summary>
    /// Each of these option pairs is declared as two separate labels, for example
    /// lblObowiazekPodatkowyNieograniczony and lblObowiazekPodatkowyOgraniczony here, or
    /// lblZlozenieInformacji and lblKorektaInformacji further on. Each option is therefore its own
    /// control and can be set apart from its partner.
    /// </summary>
    private DevExpress.XtraReports.UI.XRLabel lblObowiazekPodatkowyNieograniczony;
    private DevExpress.XtraReports.UI.XRLabel lblObowiazekPodatkowyOgraniczony;
    private DevExpress.XtraReports.UI.XRLabel lbl13;
    private DevExpress.XtraReports.UI.XRLabel lbl14;
    private DevExpress.XtraReports.UI.XRLabel lbl15;
    private DevExpress.XtraReports.UI.XRLabel lbl4;
    private DevExpress.XtraReports.UI.XRLabel lbl20;
    /// <summary>
    /// Four separate labels share the lblKosztyOd prefix: one and many, each with a Podwyzszone
    /// variant. All four are distinct fields, so setting one does not change the others.
    /// </summary>
    private DevExpress.XtraReports.UI.XRLabel lblKosztyOdJednego;
    private DevExpress.XtraReports.UI.XRLabel lblKosztyOdWielu;
    private DevExpress.XtraReports.UI.XRLabel lblKosztyOdWieluPodwyzszone;
    private DevExpress.XtraReports.UI.XRLabel lblKosztyOdJednegoPodwyzszone;
    private DevExpress.XtraReports.UI.XRLabel lbl21;
    private DevExpress.XtraReports.UI.XRLabel lbl22;
    private DevExpress.XtraReports.UI.XRLabel lbl23;
    private DevExpress.XtraReports.UI.XRLabel lbl10;
    /// <summary>
    /// lineNip, linePesel, linePeselPlatnik and lineNipPlatnik are XRLine controls and not labels,
    /// so they carry no text of their own.
    /// </summary>
    private DevExpress.XtraReports.UI.XRLine lineNip;
    private DevExpress.XtraReports.UI.XRLabel lbl24;
    private DevExpress.XtraReports.UI.XRLabel lbl25;
    private DevExpress.XtraReports.UI.XRLabel lbl26;
    private DevExpress.XtraReports.UI.XRLabel lbl27;
    private DevExpress.XtraReports.UI.XRLabel lbl16;
    private DevExpress.XtraReports.UI.XRLabel lbl17;
    private DevExpress.XtraReports.UI.XRLabel lbl18_1;
    private DevExpress.XtraReports.UI.XRLabel lbl19;
    private DevExpress.XtraReports.UI.XRLabel lbl18_2;
    private DevExpress.XtraReports.UI.XRLine linePesel;
    private DevExpress.XtraReports.UI.XRLabel lbl12;
    private DevExpress.XtraReports.UI.XRLabel lbl6;
    private DevExpress.XtraReports.UI.XRLabel lblZlozenieInformacji;
    private DevExpress.XtraReports.UI.XRLabel lblKorektaInformacji;
    private DevExpress.XtraReports.UI.XRLabel lblNieFizyczna;
    private DevExpress.XtraReports.UI.XRLabel lblFizyczna;
    private DevExpress.XtraReports.UI.XRLabel lbl9;
    private DevExpress.XtraReports.UI.XRLabel lbl18_3;
    private DevExpress.XtraReports.UI.XRLabel lbl5;
    private DevExpress.XtraReports.UI.XRLabel lblKto1;
    private DevExpress.XtraReports.UI.XRLabel lbl2;
    private DevExpress.XtraReports.UI.XRLabel lbl1;
    private DevExpress.XtraReports.UI.XRLine linePeselPlatnik;
    private DevExpress.XtraReports.UI.XRLine lineNipPlatnik;
    /// <summary>
    /// Most numbered labels come in pairs that share a number and end in g or z, for example lbl58g
    /// and lbl58z. A number with a single unsuffixed label, such as lbl57 or lbl65, has no such
    /// pair.
    /// </summary>
    private DevExpress.XtraReports.UI.XRLabel lbl58g;
    private DevExpress.XtraReports.UI.XRLabel lbl65;
    private DevExpress.XtraReports.UI.XRLabel lbl41z;
    private DevExpress.XtraReports.UI.XRLabel lbl63z;
    private DevExpress.XtraReports.UI.XRLabel lbl63g;
    private DevExpress.XtraReports.UI.XRLabel lbl56z;
    private DevExpress.XtraReports.UI.XRLabel lbl58z;
    private DevExpress.XtraReports.UI.XRLabel lbl62z;
    private DevExpress.XtraReports.UI.XRLabel lbl74z;
    private DevExpress.XtraReports.UI.XRLabel lbl74g;
    private DevExpress.XtraReports.UI.XRLabel lbl64z;
    private DevExpress.XtraReports.UI.XRLabel lbl64g;
    private DevExpress.XtraReports.UI.XRLabel lbl55g;
    private DevExpress.XtraReports.UI.XRLabel lbl57;
    private DevExpress.XtraReports.UI.XRLabel lbl73g;
    private DevExpress.XtraReports.UI.XRLabel lbl48g;
    private DevExpress.XtraReports.UI.XRLabel lbl67z;
    private DevExpress.XtraReports.UI.XRLabel lbl62g;
    private DevExpress.XtraReports.UI.XRLabel lbl55z;
    private DevExpress.XtraReports.UI.XRLabel lbl54g;
    private DevExpress.XtraReports.UI.XRLabel lbl44z;
    private DevExpress.XtraReports.UI.XRLabel lbl54z;
    private DevExpress.XtraReports.UI.XRLabel lbl71g;
    private DevExpress.XtraReports.UI.XRLabel lbl39z;
    private DevExpress.XtraReports.UI.XRLabel lbl39g;
    private DevExpress.XtraReports.UI.XRLabel lbl43z;
    private DevExpress.XtraReports.UI.XRLabel lbl41g;
    private DevExpress.XtraReports.UI.XRLabel lbl48z;
    private DevExpress.XtraReports.UI.XRLabel lbl71z;
    private DevExpress.XtraReports.UI.XRLabel lbl44g;
    private DevExpress.XtraReports.UI.XRLabel lbl46z;
    private DevExpress.XtraReports.UI.XRLabel lbl46g;
    private DevExpress.XtraReports.UI.XRLabel lbl53;
    private DevExpress.XtraReports.UI.XRLabel lbl50z;
    private DevExpress.XtraReports.UI.XRLabel lbl47;
    private DevExpress.XtraReports.UI.XRLabel lbl50g;
    private DevExpress.XtraReports.UI.XRLabel lbl43g;
    private DevExpress.XtraReports.UI.XRLabel lbl51g;
    private DevExpress.XtraReports.UI.XRLabel lbl52g;
    private DevExpress.XtraReports.UI.XRLabel lbl61;
    private DevExpress.XtraReports.UI.XRLabel lbl67g;
    private DevExpress.XtraReports.UI.XRLabel lbl72;
    private DevExpress.XtraReports.UI.XRLabel lbl51z;
    private DevExpress.XtraReports.UI.XRLabel lbl73z;
    private DevExpress.XtraReports.UI.XRLabel lbl52z;
    private DevExpress.XtraReports.UI.XRLabel lbl56g;
    private DevExpress.XtraReports.UI.XRLabel lbl36g;
    private DevExpress.XtraReports.UI.XRLabel lbl36z;
    private DevExpress.XtraReports.UI.XRLabel lbl33;
    private DevExpress.XtraReports.UI.XRLabel lbl32g;
    private DevExpress.XtraReports.UI.XRLabel lbl32z;
    private DevExpress.XtraReports.UI.XRLabel lbl31g;
    private DevExpress.XtraReports.UI.XRLabel lbl31z;
    private DevExpress.XtraReports.UI.XRLabel lbl35g;
    private DevExpress.XtraReports.UI.XRLabel lbl35z;
    private DevExpress.XtraReports.UI.XRLabel lbl34g;
    private DevExpress.XtraReports.UI.XRLabel lbl34z;
    private DevExpress.XtraReports.UI.XRLabel lbl30g;
    private DevExpress.XtraReports.UI.XRLabel lbl29g;
    private DevExpress.XtraReports.UI.XRLabel lbl30z;
    private DevExpress.XtraReports.UI.XRLabel lbl38g;
    private DevExpress.XtraReports.UI.XRLabel lbl40;
    private DevExpress.XtraReports.UI.XRLabel lbl29z;
    private DevExpress.XtraReports.UI.XRLabel lbl38z;
    private DevExpress.XtraReports.UI.XRLabel lbl49g;
    private DevExpress.XtraReports.UI.XRLabel lbl49z;
    private DevExpress.XtraReports.UI.XRLabel lbl42g;
    private DevExpress.XtraReports.UI.XRLabel lbl42z;
    private DevExpress.XtraReports.UI.XRLabel lbl37g;
    private DevExpress.XtraReports.UI.XRLabel lbl37z;
    private DevExpress.XtraReports.UI.XRLabel lbl45g;
    private DevExpress.XtraReports.UI.XRLabel lbl45z;
    private DevExpress.XtraReports.UI.XRLabel lbl59g;
    private DevExpress.XtraReports.UI.XRLabel lbl59z;
    private DevExpress.XtraReports.UI.XRLabel lbl70g;
    private DevExpress.XtraReports.UI.XRLabel lbl70z;
    private DevExpress.XtraReports.UI.XRLabel lbl69;
    private DevExpress.XtraReports.UI.XRLabel lbl68g;
    private DevExpress.XtraReports.UI.XRLabel lbl68z;
    private DevExpress.XtraReports.UI.XRLabel lbl66g;
    private DevExpress.XtraReports.UI.XRLabel lbl66z;
    private DevExpress.XtraReports.UI.XRLabel lbl99;
    private DevExpress.XtraReports.UI.XRLabel lbl100g;
    private DevExpress.XtraReports.UI.XRLabel lbl100z;
    private DevExpress.XtraReports.UI.XRLabel lbl98g;
    private DevExpress.XtraReports.UI.XRLabel lbl98z;
    private DevExpress.XtraReports.UI.XRLabel lblKto2;
    /// <summary>
    /// xrPictureBox1 and xrPictureBox2 keep default designer names, unlike pbPit11_18 and
    /// pbPit11_18_2 declared near the top. All four are XRPictureBox fields.
    /// </summary>
    private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox2;
    private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox1;
    private DevExpress.XtraReports.UI.XRLabel lbl107z;
    private DevExpress.XtraReports.UI.XRLabel lbl107g;
    private DevExpress.XtraReports.UI.XRLabel lbl108z;
    private DevExpress.XtraReports.UI.XRLabel lbl109z;
    private DevExpress.XtraReports.UI.XRLabel lblPitRTak;
    private DevExpress.XtraReports.UI.XRLabel lblPitRNie;
    private DevExpress.XtraReports.UI.XRLabel lbl124;
    private DevExpress.XtraReports.UI.XRLabel lbl125;
    private DevExpress.XtraReports.UI.XRLabel lbl108g;
    private DevExpress.XtraReports.UI.XRLabel lbl109g;
    private DevExpress.XtraReports.UI.XRLabel lbl112g;
    private DevExpress.XtraReports.UI.XRLabel lbl112z;
    private DevExpress.XtraReports.UI.XRLabel lbl111g;
    private DevExpress.XtraReports.UI.XRLabel lbl111z;
    private DevExpress.XtraReports.UI.XRLabel lbl110g;
    private DevExpress.XtraReports.UI.XRLabel lbl110z;
    private DevExpress.XtraReports.UI.XRLabel lblKto3;
    private DevExpress.XtraReports.UI.XRLabel lbl102g;
    private DevExpress.XtraReports.UI.XRLabel lbl102z;
    private DevExpress.XtraReports.UI.XRLabel lbl106g;
    private DevExpress.XtraReports.UI.XRLabel lbl106z;
    private DevExpress.XtraReports.UI.XRLabel lbl101;
    private DevExpress.XtraReports.UI.XRLabel lbl103;
    private DevExpress.XtraReports.UI.XRLabel lbl104g;
    private DevExpress.XtraReports.UI.XRLabel lbl104z;
    private DevExpress.XtraReports.UI.XRLabel lbl105g;
    private DevExpress.XtraReports.UI.XRLabel lbl105z;
    private DevExpress.XtraReports.UI.XRLabel lblKto4;
    /// <summary>
    /// Typed dataset whose class lives in the Forms namespace, not in this FormsUzytkowe namespace.
    /// Like the controls, it has no initializer and is null until assigned.
    /// </summary>
    private GalleLio.KOLKaP.Place.Forms.DsPity dsPity;
    private DevExpress.XtraReports.UI.XRLabel lbl60z;
    private DevExpress.XtraReports.UI.XRLabel lbl60g;
    private DevExpress.XtraReports.UI.XRLabel lbl120;
    private DevExpress.XtraReports.UI.XRLabel lbl118;
    private DevExpress.XtraReports.UI.XRLabel lbl119;
    private DevExpress.XtraReports.UI.XRLabel lbl115z;
    private DevExpress.XtraReports.UI.XRLabel lbl115g;
    private DevExpress.XtraReports.UI.XRLabel lbl116z;
    private DevExpress.XtraReports.UI.XRLabel lbl116g;
    private DevExpress.XtraReports.UI.XRLabel lbl117z;
    private DevExpress.XtraReports.UI.XRLabel lbl117g;
    private DevExpress.XtraReports.UI.XRLabel lbl114g;
    private DevExpress.XtraReports.UI.XRLabel lbl113g;
    private DevExpress.XtraReports.UI.XRLabel lbl114z;
    private DevExpress.XtraReports.UI.XRLabel lbl113z;
    private DevExpress.XtraReports.UI.XRLabel lbl122z;
    private DevExpress.XtraReports.UI.XRLabel lbl122g;
    private DevExpress.XtraReports.UI.XRLabel lbl123z;
    private DevExpress.XtraReports.UI.XRLabel lbl123g;
    private DevExpress.XtraReports.UI.XRLabel lbl95z;
    private DevExpress.XtraReports.UI.XRLabel lbl95g;
    private DevExpress.XtraReports.UI.XRLabel lbl96z;
    private DevExpress.XtraReports.UI.XRLabel lbl96g;
    private DevExpress.XtraReports.UI.XRLabel lbl97z;
    private DevExpress.XtraReports.UI.XRLabel lbl97g;
    private DevExpress.XtraReports.UI.XRLabel lbl84z;
    private DevExpress.XtraReports.UI.XRLabel lbl84g;
    private DevExpress.XtraReports.UI.XRLabel lbl85z;
    private DevExpress.XtraReports.UI.XRLabel lbl85g;
    private DevExpress.XtraReports.UI.XRLabel lbl86;
    private DevExpress.XtraReports.UI.XRLabel lbl76g;
    private DevExpress.XtraReports.UI.XRLabel lbl80;
    private DevExpress.XtraReports.UI.XRLabel lbl75z;
    private DevExpress.XtraReports.UI.XRLabel lbl75g;
    private DevExpress.XtraReports.UI.XRLabel lbl81g;
    private DevExpress.XtraReports.UI.XRLabel lbl77;
    private DevExpress.XtraReports.UI.XRLabel lbl82g;
    private DevExpress.XtraReports.UI.XRLabel lbl82z;
    private DevExpress.XtraReports.UI.XRLabel lbl81z;
    private DevExpress.XtraReports.UI.XRLabel lbl78z;
    private DevExpress.XtraReports.UI.XRLabel lbl76z;
    private DevExpress.XtraReports.UI.XRLabel lbl83;
    private DevExpress.XtraReports.UI.XRLabel lbl78g;
    private DevExpress.XtraReports.UI.XRLabel lbl79g;
    private DevExpress.XtraReports.UI.XRLabel lbl79z;
    private DevExpress.XtraReports.UI.XRLabel lbl91z;
    private DevExpress.XtraReports.UI.XRLabel lbl91g;
    private DevExpress.XtraReports.UI.XRLabel lbl92z;
    private DevExpress.XtraReports.UI.XRLabel lbl94;
    private DevExpress.XtraReports.UI.XRLabel lbl92g;
    private DevExpress.XtraReports.UI.XRLabel lbl90g;
    private DevExpress.XtraReports.UI.XRLabel lbl93g;
    private DevExpress.XtraReports.UI.XRLabel lbl93z;
    private DevExpress.XtraReports.UI.XRLabel lbl90z;
    private DevExpress.XtraReports.UI.XRLabel lbl87z;
    private DevExpress.XtraReports.UI.XRLabel lbl87g;
    private DevExpress.XtraReports.UI.XRLabel lbl88z;
    private DevExpress.XtraReports.UI.XRLabel lbl88g;
    private DevExpress.XtraReports.UI.XRLabel lbl89;
    /// <summary>
    /// Top and bottom margin bands. Together with Detail and GroupHeader, they make up the four
    /// band fields of the report.
    /// </summary>
    private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
    private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;
    /// <summary>
    /// Starts true for every new report. The field is not static, so each report instance keeps its
    /// own copy, and changing it on one report does not affect another.
    /// </summary>
    private bool niePobralemDanych = true;
    /// <summary>
    /// Instance field that starts at Guid.Empty. Like the flag above, it is per report and not
    /// shared between instances.
    /// </summary>
    private Guid idDeklaracji = Guid.Empty;

    /// <summary>
    /// Fifteen numbers in ascending order, with no duplicates, from 33 to 94. Each one matches a
    /// label declared without a g or z suffix: 33 matches lbl33, 40 matches lbl40, and so on up to
    /// 94, which matches lbl94. Not every unsuffixed label is listed, though: lbl99 and lbl124 are
    /// unsuffixed but absent. Each report builds its own List, so adding to or removing from it on
    /// one instance leaves the others unchanged.
    /// </summary>
    private List<int> polaPelneZlote = new List<int>()
      { 33, 40, 47, 53, 57, 61, 65, 69, 72, 77, 80, 83, 86, 89, 94 };

    /// <summary>
    /// Per-report string that starts empty rather than null, so string methods called on it before
    /// assignment do not throw a null reference error.
    /// </summary>
    private string connString = "";
#endregion

    #region IRaportPodraport Members

    /// <summary>
    /// Implements IRaportPodraport.Rodzic as a plain store. The setter keeps whatever reference it
    /// is given, including null, without any check. The getter returns that same reference and not
    /// a copy, so changes made through it reach the parent report itself.
    /// </summary>
    public DevExpress.XtraReports.UI.XtraReport Rodzic
    {
      set
      {
        this.rodzic = value;
      }
      get
      {
        return this.rodzic;
      }
    }
    #endregion

    /// <summary>
    /// The only step is InitializeComponent. Every control, band and dataset field above is null
    /// until that call assigns it, so nothing should touch them before this constructor finishes.
    /// </summary>
    public RptPit11_29()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }
  }
}
