/*
 * Runs the month's schedule realization for the employee held in session under H_HARM_PRACOWNIK,
 * for the year and month given by the ROK and MIESIAC request parameters. Page_Load sets the
 * shared conn field from the session connection string, then on first load shows the period and
 * the employee, with a note when OKRES_WYCZEKIWANIA_SPRAWDZ returns rows. btnRealizuj_Click writes
 * an HR_START log row and runs the schedule, absence, hours and remote-work steps in that order.
 * It then runs two recalculations and writes an HR_END log row that records their outcomes. Each
 * step adds HTML to lblWynik, and errors go to lblError. The previous and next buttons reload the
 * page for a shifted month, and btnDrukuj_Click returns the error report as a PDF.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GardaRia.KOLKaP.Class;
using SYNORIX.Klient.WebService;

namespace GardaRia.KOLKaP
{
  public class HarmRealizuj : Page
  {
    /// <summary>
    /// Created without a connection string in InitializeComponent during OnInit, and given the
    /// session connection string in every Page_Load. All stored-procedure helpers use it, but the
    /// HR_START and HR_END log writes in btnRealizuj_Click build their own SqlConnection.
    /// </summary>
    protected SqlConnection conn;
    protected HtmlForm Form1;
    /// <summary>
    /// Each failing step assigns this label rather than appending to it, so only the last error
    /// text set during a request is shown.
    /// </summary>
    protected Label lblError;
    protected Button btnPoprzedni;
    protected Label lblPrzedzialy;
    protected Button btnNastepny;
    protected Label lblPracownik;
    protected HtmlGenericControl divCheckboxy;
    protected CheckBox cbKartoteka;
    protected CheckBox cbCzasPracy;
    protected Button btnPowrot;
    protected Button btnDrukuj;
    protected Button btnRealizuj;
    /// <summary>
    /// HarmonogramRealizuj assigns this label and every later step appends to it, so after a run it
    /// holds the whole report in step order.
    /// </summary>
    protected Label lblWynik;

    /// <summary>
    /// Runs on every request, postbacks included. The session and employee checks repeat each time,
    /// while the header and checkboxes are set up only on the first load.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
      // Without a connection string in session, the no-session text is written to the response and
      // Page_Load stops. conn then keeps no connection string.
      if (Session["CONNECTION_STRING"] != null)
      {
        conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
      }
      else
      {
        Response.Write(Wspolne.noSession);
        return;
      }

      // A return here only ends Page_Load, and the page lifecycle continues. For that reason
      // btnRealizuj_Click and btnDrukuj_Click check the session employee again on their own.
      if (Session["H_HARM_PRACOWNIK"] == null)
      {
        lblError.Text = Wspolne.FormatError("Brak pracownika.");

        return;
      }

      if (!IsPostBack)
      {
        // Both stay -1 when either parameter is missing or empty. If ROK converts but MIESIAC does
        // not, rok keeps its parsed value. A conversion error is shown, but loading continues with
        // whatever values were set.
        int rok = -1;
        int miesiac = -1;

        HarmPracownik prac = (HarmPracownik)Session["H_HARM_PRACOWNIK"];

        // Request.Params looks up the name in the query string, form, cookies and server variables
        // together, so a posted field with the same name would also match.
        if (Request.Params["ROK"] != null && Request.Params["ROK"] != "" && Request.Params["MIESIAC"] != null && Request.Params["MIESIAC"] != "")
        {
          try
          {
            rok = Convert.ToInt32(Request.Params["ROK"]);
            miesiac = Convert.ToInt32(Request.Params["MIESIAC"]);
          }
          catch (Exception ex)
          {
            lblError.Text = Wspolne.FormatError("Błąd odczytu roku/miesiąca: " + ex.ToString());
          }
          
          // With no ZENDERIO_URL setting, the print button opens the error printout in a new window on
          // the client. With the setting present, no handler is added, so the button posts back to
          // btnDrukuj_Click, which builds the PDF.
          if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            btnDrukuj.Attributes.Add("onClick", "window.open('HarmBledyWydruk.aspx?ROK=" + Uri.EscapeDataString(Request.Params["ROK"]) + "&MIESIAC=" + Uri.EscapeDataString(Request.Params["MIESIAC"]) + "',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');");
          
        }

        cbCzasPracy.Checked = true;
        cbKartoteka.Checked = true;
        divCheckboxy.Visible = true;

        // Pads a single-digit month for display: rok 2024 and miesiac 3 give "2024.03", while
        // miesiac 11 gives "2024.11".
        string zero = "";
        if (miesiac < 10)
          zero = "0";

        // The procedure takes an XML list of employees; here the list holds one ID_PRACOWNIKA
        // element for the session employee.
        string pracXml = "<Pracownicy><ID_PRACOWNIKA>" + prac.ID_PRACOWNIKA.ToString() + "</ID_PRACOWNIKA></Pracownicy>";

        List<string> lista = OkresWyczekiwaniaSprawdz(pracXml, rok, miesiac);

        lblPrzedzialy.Text = "<span class='daty'>" + rok.ToString() + "." + zero + miesiac.ToString() + "</span><span class='daty'>";
        // Only the count of the returned list is used. Any returned row shows the red
        // waiting-period note next to the employee's name.
        lblPracownik.Text = "<span class='normalny'> dla pracownika </span><span class='duzyPogrubiony'>" + prac.NAZWISKO + " " + prac.IMIE + "</span>" + (lista.Count > 0 ? " <span style=\"color:Red; padding-left:265px; font-weight:bold;\">okres wyczekiwania</span>" : "");
      }

      // Added on every request. The script calls $.blockUI, so the client needs jQuery with the
      // BlockUI plugin to show the wait overlay while the realization postback runs.
      btnRealizuj.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
    }

    /// <summary>
    /// Calls OKRES_WYCZEKIWANIA_SPRAWDZ for the company in session and the given month, and returns
    /// the distinct upper-cased employee IDs from the result rows. On a database error it sets
    /// lblError and returns an empty list, so the header then shows no note.
    /// </summary>
    private List<string> OkresWyczekiwaniaSprawdz(string pracXml, int rok, int miesiac)
    {
      List<string> lista = new List<string>();

      SqlCommand komm = new SqlCommand()
      {
        Connection = conn,
        CommandType = CommandType.StoredProcedure,
        CommandText = "dbo.[OKRES_WYCZEKIWANIA_SPRAWDZ]",
        Parameters =
					{
						{"@P_PRACOWNICY_XML", SqlDbType.Xml},
						{"@P_ID_FIRMY",SqlDbType.UniqueIdentifier},
						{"@P_ROK",SqlDbType.Int},
						{"@P_MIESIAC",SqlDbType.Int}
					}
      };

      komm.Parameters["@P_PRACOWNICY_XML"].Value = pracXml;
      komm.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
      komm.Parameters["@P_ROK"].Value = rok;
      komm.Parameters["@P_MIESIAC"].Value = miesiac;

      string blad = "";

      DataTable dt = new DataTable();
      DataColumn dc = new DataColumn("ID_PRACOWNKA");

      dt.Columns.Add(dc);

      DataMod.Data.GetTableTransaction(komm, dt, ref blad);

      if (blad != "")
      {
        lblError.Text = Wspolne.FormatError("Błąd podczas sprawdzania okresu wyczekiwania: " + blad);

        return lista;
      }

      if (dt.Rows.Count > 0)
      {
        foreach (DataRow dr in dt.Rows)
        {
          // Upper-casing before Contains merges IDs that differ only in letter case: "ab" and "AB"
          // are stored once, as "AB".
          if (!lista.Contains(dr["ID_PRACOWNIKA"].ToString().ToUpper()))
          {
            lista.Add(dr["ID_PRACOWNIKA"].ToString().ToUpper());
          }
        }
      }

      return lista;
    }

    protected void btnPowrot_Click(object sender, EventArgs e)
    {
      Response.Redirect("HarmHarmonogram.aspx");
    }

    /// <summary>
    /// Performs the realization. Log start, four realization steps, two recalculations, log end. A
    /// failed log write stops the sequence, but a failed step does not stop the steps after it.
    /// </summary>
    protected void btnRealizuj_Click(object sender, EventArgs e)
    {
      if (Session["H_HARM_PRACOWNIK"] == null)
      {
        lblError.Text = Wspolne.FormatError("Brak pracownika podczas zapisu.");

        return;
      }

      int rok = -1;
      int miesiac = -1;

      HarmPracownik prac = (HarmPracownik)Session["H_HARM_PRACOWNIK"];

      if (Request.Params["ROK"] != null && Request.Params["ROK"] != "" && Request.Params["MIESIAC"] != null && Request.Params["MIESIAC"] != "")
      {
        // Unlike Page_Load, a conversion error here aborts before the HR_START row is written, so
        // no step runs.
        try
        {
          rok = Convert.ToInt32(Request.Params["ROK"]);
          miesiac = Convert.ToInt32(Request.Params["MIESIAC"]);
        }
        catch (Exception ex)
        {
          lblError.Text = Wspolne.FormatError("Błąd odczytu roku/miesiąca: " + ex.ToString());

          return;
        }
      }
      
      // One command object serves both log rows. Parameters are declared once, and only their
      // values change before the HR_END call.
      SqlCommand komm = new SqlCommand();
      komm.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
      komm.CommandType = CommandType.StoredProcedure;
      komm.CommandText = "dbo.[ZWOLNIENIA_LEK_WYPLATY_LOG_BATCH]";

      komm.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
      komm.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
      komm.Parameters.Add(new SqlParameter("@P_MIESIAC", SqlDbType.Int));
      komm.Parameters.Add(new SqlParameter("@P_ROK", SqlDbType.Int));
      komm.Parameters.Add(new SqlParameter("@P_PARAMETRY", SqlDbType.VarChar));
      komm.Parameters.Add(new SqlParameter("@P_RODZAJ", SqlDbType.VarChar));

      komm.Parameters["@P_ID_PRACOWNIKA"].Value = prac.ID_PRACOWNIKA;
      komm.Parameters["@P_MIESIAC"].Value = miesiac;
      komm.Parameters["@P_ROK"].Value = rok;
      // A free-text summary: rok 2024 and miesiac 3 give "ROK:2024, MIESIAC:3".
      komm.Parameters["@P_PARAMETRY"].Value = "ROK:" + rok.ToString() + ", MIESIAC:" + miesiac.ToString();
      komm.Parameters["@P_RODZAJ"].Value = "HR_START";

      string blad = "";

      // blad is filled with error text when the call fails. An HR_START failure returns before any
      // realization step runs.
      DataMod.Data.WykonajCommand(komm, ref blad);

      if (!String.IsNullOrEmpty(blad))
      {
        lblError.Text = Wspolne.FormatError("Błąd podczas zapisu logu: " + blad);

        return;
      }

      // Each helper resets its flag to false when it gets that far, then sets it to true when any
      // returned row is marked as an error.
      bool bladHarmonograf = false;
      bool bladAbsencje = false;
      bool bladGodziny = false;
      bool bladZdalne = false;
      
      // HarmonogramRealizuj assigns lblWynik.Text while the later steps append, so it must stay
      // first or it would erase their output. The boolean results are not checked, so each step
      // runs even if the one before it failed.
      HarmonogramRealizuj(prac, rok, miesiac, ref bladHarmonograf);

      AbsencjeRealizuj(prac, rok, miesiac, ref bladAbsencje);

      GodzinyRealizuj(prac, rok, miesiac, ref bladGodziny);

      ZdalnePrzepiszZListyObecnosci(prac, rok, miesiac, ref bladZdalne);

      lblWynik.Text += "<div class='duzy'>Przeliczanie:</div>";

      // Both recalculations run whatever the earlier flags say. Their results only go into the
      // HR_END parameters text.
      bool wynikKartSwPrzerw = KartotekaSwiadczenPrzerwPrzelicz(prac, rok, miesiac);
      bool wynikCzasuPracy = CzasPracyPrzelicz(prac, rok, miesiac);

      komm.Parameters["@P_ID_PRACOWNIKA"].Value = prac.ID_PRACOWNIKA;
      komm.Parameters["@P_MIESIAC"].Value = miesiac;
      komm.Parameters["@P_ROK"].Value = rok;
      // bool.ToString gives "True" or "False", for example "ROK:2024, MIESIAC:3,
      // bladAbsencje:False, bladGodziny:True, bladZdalne:False, kartotekaWynik:True,
      // czasPracyWynik:True".
      komm.Parameters["@P_PARAMETRY"].Value = "ROK:" + rok.ToString() + ", MIESIAC:" + miesiac.ToString() + ", bladAbsencje:" + bladAbsencje.ToString() + ", bladGodziny:" + bladGodziny.ToString() + ", bladZdalne:" + bladZdalne.ToString()
        + ", kartotekaWynik:" + wynikKartSwPrzerw.ToString() + ", czasPracyWynik:" + wynikCzasuPracy.ToString();
      komm.Parameters["@P_RODZAJ"].Value = "HR_END";

      // blad is still empty here because the HR_START branch returned on any error.
      DataMod.Data.WykonajCommand(komm, ref blad);

      if (!String.IsNullOrEmpty(blad))
      {
        lblError.Text = Wspolne.FormatError("Błąd podczas zapisu logu: " + blad);

        return;
      }
    }

    /// <summary>
    /// Reloads the page for the following month, starting from today's date when either parameter
    /// is missing. ROK=2024 and MIESIAC=12 redirect to ROK=2025&amp;MIESIAC=1, with no zero
    /// padding. MIESIAC=13 makes the DateTime constructor throw, so an error is shown and no
    /// redirect happens.
    /// </summary>
    protected void btnNastepny_Click(object sender, EventArgs e)
    {
      int rok = -1;
      int miesiac = -1;

      DateTime data = DateTime.Now.Date;

      if (Request.Params["ROK"] != null && Request.Params["ROK"] != "" && Request.Params["MIESIAC"] != null && Request.Params["MIESIAC"] != "")
      {
        try
        {
          rok = Convert.ToInt32(Request.Params["ROK"]);
          miesiac = Convert.ToInt32(Request.Params["MIESIAC"]);

          data = new DateTime(rok, miesiac, 1);
        }
        catch (Exception ex)
        {
          lblError.Text = Wspolne.FormatError("Błąd odczytu roku/miesiąca: " + ex.ToString());

          return;
        }
      }

      data = data.AddMonths(1);

      Response.Redirect("HarmRealizuj.aspx?ROK=" + data.Year.ToString() + "&MIESIAC=" + data.Month.ToString());
    }

    /// <summary>
    /// Mirror of btnNastepny_Click with a one-month step back: ROK=2024 and MIESIAC=1 redirect to
    /// ROK=2023&amp;MIESIAC=12.
    /// </summary>
    protected void btnPoprzedni_Click(object sender, EventArgs e)
    {
      int rok = -1;
      int miesiac = -1;

      DateTime data = DateTime.Now.Date;

      if (Request.Params["ROK"] != null && Request.Params["ROK"] != "" && Request.Params["MIESIAC"] != null && Request.Params["MIESIAC"] != "")
      {
        try
        {
          rok = Convert.ToInt32(Request.Params["ROK"]);
          miesiac = Convert.ToInt32(Request.Params["MIESIAC"]);

          data = new DateTime(rok, miesiac, 1);
        }
        catch (Exception ex)
        {
          lblError.Text = Wspolne.FormatError("Błąd odczytu roku/miesiąca: " + ex.ToString());

          return;
        }
      }

      data = data.AddMonths(-1);

      Response.Redirect("HarmRealizuj.aspx?ROK=" + data.Year.ToString() + "&MIESIAC=" + data.Month.ToString());
    }

    /// <summary>
    /// Calls HARM_HARMONOGRAM_REALIZUJ for the employee over the whole month and turns its
    /// BLAD/KOMUNIKAT rows into HTML. On a database error it sets lblError and returns false
    /// without touching blad or lblWynik.
    /// </summary>
    private bool HarmonogramRealizuj(HarmPracownik prac, int rok, int miesiac, ref bool blad)
    {
      SqlCommand komm = new SqlCommand()
      {
        Connection = conn,
        CommandType = CommandType.StoredProcedure,
        CommandText = "dbo.[HARM_HARMONOGRAM_REALIZUJ]",
        Parameters =
				{
					new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
					{"@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier,16},
					{"@P_DATA_OD", SqlDbType.DateTime, 8},
					{"@P_DATA_DO", SqlDbType.DateTime, 8}
				}
      };

      string bladSql = "";

      DateTime data0 = new DateTime(rok, miesiac, 1);

      komm.Parameters["@P_ID_PRACOWNIKA"].Value = prac.ID_PRACOWNIKA;
      komm.Parameters["@P_DATA_OD"].Value = data0;
      // Last day of the month: for 2024-02, AddMonths(1) gives 2024-03-01 and AddDays(-1) gives
      // 2024-02-29, so leap years come out right.
      komm.Parameters["@P_DATA_DO"].Value = data0.AddMonths(1).AddDays(-1);

      DataTable dt = new DataTable();

      DataMod.Data.GetTableTransaction(komm, dt, ref bladSql);

      if (bladSql != "")
      {
        lblError.Text = Wspolne.FormatError("Błąd podczas dodawania harmonogramu: " + bladSql);

        return false;
      }

      // Info messages go into a ramkaKomunikatu div, and error messages are collected separately
      // in a ramkaBledu div.
      string wynik = "";
      string wynikBledy = "";

      string bladReal = "";

      blad = false;

      if (dt.Rows.Count > 0)
      {
        wynik = wynik + "<div class='duzy'>Exportowanie harmonogramu - komunikaty:</div>";
        wynik = wynik + "<div class='ramkaKomunikatu'>";
        wynikBledy = wynikBledy + "<div class='ramkaBledu'>";

        for (int i = 0; i < dt.Rows.Count; i++)
        {
          // The comparison ignores case, and any other value counts as info, including a DBNull,
          // whose ToString is empty.
          if (dt.Rows[i]["BLAD"].ToString().ToUpper() == "T")
          {
            blad = true;

            wynikBledy = wynikBledy + "<span>" + dt.Rows[i]["KOMUNIKAT"].ToString() + "</span><br />";
            // The same message is kept as newline-separated plain text for the error log, apart
            // from the HTML version.
            bladReal = bladReal + dt.Rows[i]["KOMUNIKAT"].ToString() + "\n";
          }
          else
          {
            wynik = wynik + "<span>" + dt.Rows[i]["KOMUNIKAT"].ToString() + "</span><br />";
          }
        }

        // The info div is closed and the error div appended only when errors exist. The closing
        // tag below then ends whichever div is open last. Rows (N,"a") and (T,"b") give the info
        // div with "a" followed by the error div with "b". With no error rows, wynikBledy is
        // dropped.
        if (blad)
        {
          wynik = wynik + "</div>";
          wynik = wynik + wynikBledy;
          // Written only when at least one row is an error, under the code "H_H" with the employee
          // and period.
          DataMod.Data.ZapiszBladHarmonogramu("H_H", "HarmRealizuj.HarmonogramRealizuj()", bladReal, prac.ID_PRACOWNIKA, rok, miesiac);
        }

        wynik = wynik + "</div>";
      }

      // Assignment rather than append clears any earlier report text, which is why this step runs
      // first.
      lblWynik.Text = wynik;

      return true;
    }

    /// <summary>
    /// Same procedure call and HTML pattern as HarmonogramRealizuj, for HARM_ABSENCJE_REALIZUJ. It
    /// appends to lblWynik and logs errors under "H_A".
    /// </summary>
    private bool AbsencjeRealizuj(HarmPracownik prac, int rok, int miesiac, ref bool blad)
    {
      SqlCommand komm = new SqlCommand()
      {
        Connection = conn,
        CommandType = CommandType.StoredProcedure,
        CommandText = "dbo.[HARM_ABSENCJE_REALIZUJ]",
        Parameters =
				{
					new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
					{"@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier,16},
					{"@P_DATA_OD", SqlDbType.DateTime, 8},
					{"@P_DATA_DO", SqlDbType.DateTime, 8}
				}
      };

      string bladSql = "";

      DateTime data0 = new DateTime(rok, miesiac, 1);

      komm.Parameters["@P_ID_PRACOWNIKA"].Value = prac.ID_PRACOWNIKA;
      komm.Parameters["@P_DATA_OD"].Value = data0;
      komm.Parameters["@P_DATA_DO"].Value = data0.AddMonths(1).AddDays(-1);

      DataTable dt = new DataTable();

      DataMod.Data.GetTableTransaction(komm, dt, ref bladSql);

      if (bladSql != "")
      {
        lblError.Text = Wspolne.FormatError("Błąd podczas dodawania absencji: " + bladSql);

        return false;
      }

      string wynik = "";
      string wynikBledy = "";

      string bladReal = "";

      blad = false;

      if (dt.Rows.Count > 0)
      {
        wynik = wynik + "<div class='duzy'>Exportowanie absencji - komunikaty:</div>";
        wynik = wynik + "<div class='ramkaKomunikatu'>";
        wynikBledy = wynikBledy + "<div class='ramkaBledu'>";

        for (int i = 0; i < dt.Rows.Count; i++)
        {
          if (dt.Rows[i]["BLAD"].ToString().ToUpper() == "T")
          {
            blad = true;

            wynikBledy = wynikBledy + "<span>" + dt.Rows[i]["KOMUNIKAT"].ToString() + "</span><br />";
            bladReal = bladReal + dt.Rows[i]["KOMUNIKAT"].ToString() + "\n";
          }
          else
          {
            wynik = wynik + "<span>" + dt.Rows[i]["KOMUNIKAT"].ToString() + "</span><br />";
          }
        }

        if (blad)
        {
          wynik = wynik + "</div>";
          wynik = wynik + wynikBledy;
          DataMod.Data.ZapiszBladHarmonogramu("H_A", "HarmRealizuj.AbsencjeRealizuj()", bladReal, prac.ID_PRACOWNIKA, rok, miesiac);
        }

        wynik = wynik + "</div>";
      }

      lblWynik.Text += wynik;

      return true;
    }

    /// <summary>
    /// Same pattern again for HARM_GODZINY_REALIZUJ. It appends to lblWynik and logs errors under
    /// "H_G".
    /// </summary>
    private bool GodzinyRealizuj(HarmPracownik prac, int rok, int miesiac, ref bool blad)
    {
      SqlCommand komm = new SqlCommand()
      {
        Connection = conn,
        CommandType = CommandType.StoredProcedure,
        CommandText = "dbo.[HARM_GODZINY_REALIZUJ]",
        Parameters =
				{
					new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
					{"@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier,16},
					{"@P_DATA_OD", SqlDbType.DateTime, 8},
					{"@P_DATA_DO", SqlDbType.DateTime, 8}
				}
      };

      string bladSql = "";

      DateTime data0 = new DateTime(rok, miesiac, 1);

      komm.Parameters["@P_ID_PRACOWNIKA"].Value = prac.ID_PRACOWNIKA;
      komm.Parameters["@P_DATA_OD"].Value = data0;
      komm.Parameters["@P_DATA_DO"].Value = data0.AddMonths(1).AddDays(-1);

      DataTable dt = new DataTable();

      DataMod.Data.GetTableTransaction(komm, dt, ref bladSql);

      if (bladSql != "")
      {
        lblError.Text = Wspolne.FormatError("Błąd podczas dodawania godzin: " + bladSql);

        return false;
      }

      string wynik = "";
      string wynikBledy = "";

      string bladReal = "";

      blad = false;

      if (dt.Rows.Count > 0)
      {
        wynik = wynik + "<div class='duzy'>Exportowanie godzin - komunikaty:</div>";
        wynik = wynik + "<div class='ramkaKomunikatu'>";
        wynikBledy = wynikBledy + "<div class='ramkaBledu'>";

        for (int i = 0; i < dt.Rows.Count; i++)
        {
          if (dt.Rows[i]["BLAD"].ToString().ToUpper() == "T")
          {
            blad = true;

            wynikBledy = wynikBledy + "<span>" + dt.Rows[i]["KOMUNIKAT"].ToString() + "</span><br />";
            bladReal = bladReal + dt.Rows[i]["KOMUNIKAT"].ToString() + "\n";
          }
          else
          {
            wynik = wynik + "<span>" + dt.Rows[i]["KOMUNIKAT"].ToString() + "</span><br />";
          }
        }

        if (blad)
        {
          wynik = wynik + "</div>";
          wynik = wynik + wynikBledy;
          DataMod.Data.ZapiszBladHarmonogramu("H_G", "HarmRealizuj.GodzinyRealizuj()", bladReal, prac.ID_PRACOWNIKA, rok, miesiac);
        }

        wynik = wynik + "</div>";
      }

      lblWynik.Text += wynik;

      return true;
    }

    /// <summary>
    /// Runs ZWOLNIENIA_LEK_WYPLATY_GENERUJ for the employee, the company in session and the month,
    /// reading no result rows. Success or failure each append a one-line div to lblWynik, and the
    /// boolean result only goes into the HR_END log text.
    /// </summary>
    private bool KartotekaSwiadczenPrzerwPrzelicz(HarmPracownik prac, int rok, int miesiac)
    {
      SqlCommand komm = new SqlCommand()
      {
        Connection = conn,
        CommandType = CommandType.StoredProcedure,
        CommandText = "dbo.[ZWOLNIENIA_LEK_WYPLATY_GENERUJ]",
        Parameters =
				{
					new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null), 
					{"@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier,16},
					{"@P_ID_FIRMY", SqlDbType.UniqueIdentifier,16},
					{"@P_ROK", SqlDbType.Int},
					{"@P_MIESIAC", SqlDbType.Int}
				}
      };

      komm.Parameters["@P_ID_PRACOWNIKA"].Value = prac.ID_PRACOWNIKA;
      // The session value is passed as stored, without conversion.
      komm.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
      komm.Parameters["@P_ROK"].Value = rok;
      komm.Parameters["@P_MIESIAC"].Value = miesiac;

      string blad = "";

      DataMod.Data.WykonajCommand(komm, ref blad);

      if (blad != "")
      {
        string wynikBledy = "";

        wynikBledy = wynikBledy + "<div class='ramkaBledu'>Błąd podczas przelicznia kartoteki świadczeń / przerw: " + blad + "</div>";

        lblWynik.Text += wynikBledy;

        DataMod.Data.ZapiszBladHarmonogramu("H_C", "HarmRealizuj.CzasPracyPrzelicz()", blad, prac.ID_PRACOWNIKA, rok, miesiac);

        return false;
      }

      string wynik = "";

      wynik += "<div class='ramkaKomunikatu'>Przeliczono kartotekę świadczeń / przerw</div>";

      lblWynik.Text += wynik;

      return true;
    }

    /// <summary>
    /// Runs CZAS_PRACY_OBLICZ with the same parameters and the same report shape as
    /// KartotekaSwiadczenPrzerwPrzelicz. Failures are logged under "H_C".
    /// </summary>
    private bool CzasPracyPrzelicz(HarmPracownik prac, int rok, int miesiac)
    {
      SqlCommand komm = new SqlCommand()
      {
        Connection = conn,
        CommandType = CommandType.StoredProcedure,
        CommandText = "dbo.[CZAS_PRACY_OBLICZ]",
        Parameters =
				{
					new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null), 
					{"@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier,16},
					{"@P_ID_FIRMY", SqlDbType.UniqueIdentifier,16},
					{"@P_ROK", SqlDbType.Int},
					{"@P_MIESIAC", SqlDbType.Int}
				}
      };

      komm.Parameters["@P_ID_PRACOWNIKA"].Value = prac.ID_PRACOWNIKA;
      komm.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
      komm.Parameters["@P_ROK"].Value = rok;
      komm.Parameters["@P_MIESIAC"].Value = miesiac;

      string blad = "";

      DataMod.Data.WykonajCommand(komm, ref blad);

      if (blad != "")
      {
        string wynikBledy = "";

        wynikBledy = wynikBledy + "<div class='ramkaBledu'>Błąd podczas przelicznia czasu pracy / przerw: " + blad + "</div>";

        lblWynik.Text += wynikBledy;

        DataMod.Data.ZapiszBladHarmonogramu("H_C", "HarmRealizuj.CzasPracyPrzelicz()", blad, prac.ID_PRACOWNIKA, rok, miesiac);

        return false;
      }

      string wynik = "";

      wynik += "<div class='ramkaKomunikatu'>Przeliczono czas pracy</div>";

      lblWynik.Text += wynik;

      return true;
    }

    /// <summary>
    /// Copies remote-work entries from the attendance list for one employee and month, unless the
    /// LISTA_OBECNOSCI_WWW option is switched off.
    /// </summary>
    private bool ZdalnePrzepiszZListyObecnosci(HarmPracownik prac, int rok, int miesiac, ref bool blad)
    {
      string blad_reg = "";
      string wartoscParametru = "";

      // When the option cannot be read, the error goes to lblError and false is returned with
      // nothing added to the report.
      if (!DataMod.Data.OdczytajOpcje("LISTA_OBECNOSCI_WWW", ref blad_reg, ref wartoscParametru))
      {
        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru LISTA_OBECNOSCI_WWW: " + blad_reg);

        return false;
      }
      
      // Only the exact value "N" skips the step, with blad left as the caller passed it. Any other
      // value, including "n" or an empty string, runs the copy.
      if (wartoscParametru == "N")
      {
        return true;
      }

      SqlCommand komm = new SqlCommand()
      {
        Connection = conn,
        CommandType = CommandType.StoredProcedure,
        CommandText = "dbo.[LISTA_OBECNOSCI_PRZEPISZ_ZDALNE]",
        Parameters =
					{
						new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
						{"@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16},
						{"@P_DATA_OD", SqlDbType.DateTime, 8},
						{"@P_DATA_DO", SqlDbType.DateTime, 8},
						{"@P_PODGLAD", SqlDbType.VarChar, 1},
						{"@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16},
						{"@P_KOMUNIKAT", SqlDbType.VarChar, -1}
					}
      };

      // Size -1 declares the output parameter as varchar(max).
      komm.Parameters["@P_KOMUNIKAT"].Direction = ParameterDirection.Output;

      DateTime data0 = new DateTime(rok, miesiac, 1);

      komm.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
      komm.Parameters["@P_DATA_OD"].Value = data0;
      komm.Parameters["@P_DATA_DO"].Value = data0.AddMonths(1).AddDays(-1);
      komm.Parameters["@P_PODGLAD"].Value = "N";
      komm.Parameters["@P_ID_PRACOWNIKA"].Value = prac.ID_PRACOWNIKA;

      string wynik = "";
      string wynikBledy = "";

      blad = false;

      // The heading and both divs are opened before the call, so the section appears in the report
      // even when the procedure fails.
      wynik += "<div class='duzy'>Przepisywanie zdalnej - komunikaty:</div>";
      wynik = wynik + "<div class='ramkaKomunikatu'>";
      wynikBledy = wynikBledy + "<div class='ramkaBledu'>";
      
      DataTable dt = new DataTable();

      // blad_reg, used earlier for the option read, now receives the procedure's error text. Any
      // non-empty value is treated as failure.
      DataMod.Data.GetTableTransaction(komm, dt, ref blad_reg);

      if (blad_reg != "")
      {
        blad = true;

        wynikBledy = wynikBledy + "<span>" + blad_reg + "</span><br />";
      }
      else
      {                
        // The number of returned rows is reported as the count of copied entries; the rows
        // themselves are not shown.
        int licznikRekordow = 0;
        
        if (dt.Rows != null)
          licznikRekordow = dt.Rows.Count;

        wynik = wynik + "<span>Przepisane zdalne: " + licznikRekordow.ToString() + "</span><br />";
      }
      
      // On error the info div is closed and the error div appended, the same closing pattern as
      // the other steps. The method still returns true, and failure is reported only through blad.
      if (blad)
      {
        wynik = wynik + "</div>";
        wynik = wynik + wynikBledy;
      }

      wynik = wynik + "</div>";

      lblWynik.Text += wynik;

      return true;
    }

    /// <summary>
    /// Builds the error report on the server through the report web service and sends it as a file
    /// download. It only runs when ZENDERIO_URL is configured; otherwise the client-side window opened
    /// in Page_Load handles printing.
    /// </summary>
    protected void btnDrukuj_Click(object sender, EventArgs e)
    {
      // The client onClick added in Page_Load does not cancel the submit, so the button still
      // posts back. Without ZENDERIO_URL, this check makes that postback do nothing.
      if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
        return;

      if (Session["H_HARM_PRACOWNIK"] == null)
      {
        lblError.Text = Wspolne.FormatJQueryError("Brak parametru H_HARM_PRACOWNIK");

        return;
      }

      HarmPracownik prac = (HarmPracownik)Session["H_HARM_PRACOWNIK"];
      
      int rok;
      int miesiac;

      string dataXML;

      // Convert.ToInt32 turns a missing parameter (null) into 0 rather than throwing. Only text
      // that is not a number reaches the catch.
      try
      {
        rok = Convert.ToInt32(Request.Params["ROK"]);
        miesiac = Convert.ToInt32(Request.Params["MIESIAC"]);

        brineBex.HarmBledyParametry harmParametry = new brineBex.HarmBledyParametry();
        harmParametry.IdPracownika = prac.ID_PRACOWNIKA;
        harmParametry.Rok = rok;
        harmParametry.Miesiac = miesiac;
        
        // The type and the filled parameter object go to Uzytki.ObiektDoXml, and its string result
        // is what the report service receives.
        dataXML = Uzytki.ObiektDoXml(typeof(brineBex.HarmBledyParametry), harmParametry);        

      }
      catch (Exception ex)
      {
        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());

        return;
      }      

      string stringPDF = "";

      try
      {
        // The result is later decoded with FromBase64String, so the service is expected to return
        // the PDF as Base64 text.
        stringPDF = brineBex.Pobierz.PobierzPdfWs(dataXML, "HarmBledyPobierzPdf", "www");
      }
      catch (Exception ex)
      {
        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());

        return;
      }

      // A null or blank result ends the method silently, with no download and no message.
      if (stringPDF != null && stringPDF.Trim() != "")
      {
        try
        {
          byte[] pdfBytes = Convert.FromBase64String(stringPDF);

          // Clearing content and headers first means only the PDF bytes and the headers below
          // reach the client.
          Response.ClearContent();
          Response.ClearHeaders();
          // For example, rok 2024 and miesiac 3 give HarmBledy_<surname>_<first name>_2024_3.pdf,
          // with the month not zero-padded.
          Response.AppendHeader("Content-Disposition", "attachment;filename=HarmBledy_" + prac.NAZWISKO + "_" + prac.IMIE + "_" + rok.ToString() + "_" + miesiac.ToString() + ".pdf");
          Response.AppendHeader("Content-Length", pdfBytes.Length.ToString());
          Response.ContentType = "application/pdf";
          Response.BinaryWrite(pdfBytes);
          // Ends the response right after the bytes, so no page markup is added to the file.
          Response.End();

        }
        catch (Exception ex)
        {
          lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());

          return;
        }
      }
    }

    /// <summary>
    /// InitializeComponent runs before base.OnInit, so conn exists before Page_Load assigns its
    /// connection string.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
      InitializeComponent();
      base.OnInit(e);
    }

    private void InitializeComponent()
    {
      conn = new SqlConnection();
    }
  }
}
