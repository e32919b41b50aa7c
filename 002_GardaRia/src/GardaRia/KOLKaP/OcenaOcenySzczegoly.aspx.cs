namespace GardaRia.KOLKaP
{
    using DevExpress.Web;
    using DevExpress.Data;
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Data.SqlClient;
    using System.Text;
    using SYNORIX.Klient.WebService;
    using GardaRia.KOLKaP.Class;

    public partial class OcenaOcenySzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Typed dataset that lives for one request. Buduj creates it just before the first Odswiez
        /// call, and every Odswiez method and section builder fills or reads its tables, so none of
        /// them may run before that assignment.
        /// </summary>
        private DsOcena dsOcena;
        /// <summary>
        /// Mode for the current request. Page_Load resets it to browsing and Buduj replaces it
        /// based on the sheet's rights, so the event handlers, which run after Load, branch on the
        /// value Buduj chose. If Buduj returns before choosing, handlers see browsing.
        /// </summary>
        private TrybOceny trybOceny;

        // tryb pracy arkusza oceny
        enum TrybOceny {
            /// <summary>
            /// Chosen when PRAWO_OCENY is "T" and PRAWO_SAMOOCENY is not. Only in this mode are the
            /// evaluator dropdowns, the evaluator justification, the remarks and the competence
            /// textboxes editable, and only here do the Save and Approve buttons appear.
            /// </summary>
            Ocena,
            /// <summary>
            /// Chosen whenever PRAWO_SAMOOCENY is "T", even if evaluation rights are also granted.
            /// The self-assessment dropdowns and justification textboxes are editable, while the
            /// evaluator column, remarks, competences and KKW sections are left out.
            /// </summary>
            Samoocena,
            /// <summary>
            /// Fallback when neither right is granted: everything on the sheet is read-only and no
            /// save buttons are added. Task edits are offered only on a sheet that is neither ZAK
            /// nor ANU and whose WLASNA is not "T".
            /// </summary>
            Przegladanie
        }

        /// <summary>
        /// Runs on every request, including postbacks. The sheet must be rebuilt each time because
        /// its controls exist only once Buduj creates them, and the click handlers of those
        /// controls fire only after this method has re-added them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string the page writes the no-session text and builds nothing,
            // so no dynamic controls are created and their handlers cannot fire.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // Default before Buduj inspects the sheet; it stays in force when Buduj returns before
            // choosing a mode.
            trybOceny = TrybOceny.Przegladanie;

            Buduj();

            // Client-side click handler that shows a jQuery blockUI wait overlay while the
            // postback and its redirect are in progress.
            btnPowrot.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");

            // Asks for confirmation before a task from the dialog is saved. Returning false from
            // onclick cancels the postback; otherwise the wait overlay stays until the server
            // answers.
            btnZadanieZapisz.Attributes.Add("OnClick", "javascript:if (confirm('Zapisać zmiany?')) {" +
                "$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' });} else {return false;} ");
        }

        /// <summary>
        /// Fills dsOcena's criteria table for the sheet ID and assessment ID from the session row.
        /// On a missing session row, a reported database error or an empty result it returns false
        /// with the message in lblError, so a sheet without criteria is never drawn.
        /// </summary>
        private bool OdswiezKryteria()
        {
            if (Session["OCENA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametrów oceny.");
                return false;
            }

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.OCENA_OCENY_ARKUSZE_KRYTERIA_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            // Each loader hands a new SqlConnection and the target table to DataMod.Data; any
            // non-empty err that comes back is treated as failure and shown in lblError.
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_ARKUSZA", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_ID_OCENY", SqlDbType.UniqueIdentifier);
            // Buduj calls this only after checking ID_ARKUSZA.HasValue, so a real sheet ID is
            // passed here.
            cmd.Parameters["@P_ID_ARKUSZA"].Value = ((Class.Ocena.OcenaRow)Session["OCENA_ROW"]).ID_ARKUSZA;
            cmd.Parameters["@P_ID_OCENY"].Value = ((Class.Ocena.OcenaRow)Session["OCENA_ROW"]).ID_OCENY;

            string err = "";

            DataMod.Data.GetTable(cmd, dsOcena.OCENA_OCENY_ARKUSZE_KRYTERIA_LIST, ref err);

            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu sekcji: " + err);
                return false;
            }

            // At least one criterion is required. Buduj builds one section per row of this table
            // and stops at this false return.
            if (dsOcena.OCENA_OCENY_ARKUSZE_KRYTERIA_LIST.Rows.Count <= 0)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie pobrano sekcji");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads every weight option of the sheet, across all criteria, into
        /// OCENA_ARKUSZE_WAGI_LIST. UtworzDdl later picks out the rows belonging to one criterion.
        /// </summary>
        private bool OdswiezWagi()
        {
            if (Session["OCENA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametrów oceny.");
                return false;
            }

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.OCENA_ARKUSZE_WAGI_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_ARKUSZA", SqlDbType.UniqueIdentifier);
            cmd.Parameters["@P_ID_ARKUSZA"].Value = ((Class.Ocena.OcenaRow)Session["OCENA_ROW"]).ID_ARKUSZA;

            string err = "";

            DataMod.Data.GetTable(cmd, dsOcena.OCENA_ARKUSZE_WAGI_LIST, ref err);

            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu ocen (wag) dla arkusza: " + err);
                return false;
            }

            // An empty weight list fails the whole build, since no criterion could get a dropdown.
            if (dsOcena.OCENA_ARKUSZE_WAGI_LIST.Rows.Count <= 0)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie odczytano wag");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the achievements, errors and notes text for this assessment. Buduj calls it only
        /// outside self-assessment and when STATUS is not NRO, and later reads row 0 under the same
        /// condition. That later read is why an empty result is treated as an error here.
        /// </summary>
        private bool OdswiezUwagi()
        {
            if (Session["OCENA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametrów oceny.");
                return false;
            }

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.OCENA_OCENY_UWAGI_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_OCENY", SqlDbType.UniqueIdentifier);
            cmd.Parameters["@P_ID_OCENY"].Value = ((Class.Ocena.OcenaRow)Session["OCENA_ROW"]).ID_OCENY;

            string err = "";

            DataMod.Data.GetTable(cmd, dsOcena.OCENA_OCENY_UWAGI_LIST, ref err);

            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu uwag dla arkusza: " + err);
                return false;
            }

            if (dsOcena.OCENA_OCENY_UWAGI_LIST.Rows.Count <= 0)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie odczytano uwag");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the development competences for the employee's position and this assessment.
        /// Unlike the other loaders it accepts zero rows; DodajSekcjeKompetencji then draws nothing
        /// and stores an empty ID list.
        /// </summary>
        private bool OdswiezKompetencje()
        {
            if (Session["OCENA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametrów oceny.");
                return false;
            }
            
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.OCENA_OCENY_KOMPETENCJE_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_ID_OCENY", SqlDbType.UniqueIdentifier);
            // Competences are selected by the position from the session row, not by the sheet.
            cmd.Parameters["@P_ID_STANOWISKA"].Value = ((Class.Ocena.OcenaRow)Session["OCENA_ROW"]).ID_STANOWISKA;
            cmd.Parameters["@P_ID_OCENY"].Value = ((Class.Ocena.OcenaRow)Session["OCENA_ROW"]).ID_OCENY;

            string err = "";

            DataMod.Data.GetTable(cmd, dsOcena.OCENA_OCENY_KOMPETENCJE_LIST, ref err);

            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu kompetencji/zadań dla arkusza: " + err);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the employee's tasks for the sheet's year and month, filtered by the three-letter
        /// status from the task filter. Parameter assignment sits inside the try, so a failed
        /// session cast or any other exception becomes an lblError message that includes the stack
        /// trace from ex.ToString().
        /// </summary>
        private bool OdswiezZadania()
        {
            if (Session["OCENA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametrów oceny.");
                return false;
            }

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo.OCENA_ZADANIA_PRACOWNIKA_LIST";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
                cmd.Parameters.Add("@P_ROK", SqlDbType.Int);
                cmd.Parameters.Add("@P_MIESIAC", SqlDbType.Int);
                cmd.Parameters.Add("@P_STATUS", SqlDbType.VarChar, 3);
                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = ((Class.Ocena.OcenaRow)Session["OCENA_ROW"]).ID_PRACOWNIKA;
                cmd.Parameters["@P_ROK"].Value = ((Class.Ocena.OcenaRow)Session["OCENA_ROW"]).ROK;
                cmd.Parameters["@P_MIESIAC"].Value = ((Class.Ocena.OcenaRow)Session["OCENA_ROW"]).MIESIAC;
                // The filter value comes from the session key set by ddl_SelectedIndexChanged. A
                // missing or blank value falls back to OBO, the same default the filter dropdown
                // selects in DodajSekcjeZadan, so the list and the dropdown agree on a first
                // visit.
                if (Session["OCENA_ZADANIA_STATUS"] != null && !string.IsNullOrWhiteSpace(Session["OCENA_ZADANIA_STATUS"].ToString()))
                {
                    cmd.Parameters["@P_STATUS"].Value = Session["OCENA_ZADANIA_STATUS"].ToString();
                }
                else
                {
                    cmd.Parameters["@P_STATUS"].Value = "OBO";
                }               

                string err = "";

                DataMod.Data.GetTable(cmd, dsOcena.OCENA_ZADANIA_LIST, ref err);

                if (err != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu zadań: " + err);
                    return false;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odświeżania zadań: " + ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads KKW bonus data for ID_STANOWISKA, ID_MPZ, the session's ID_FIRMY and the sheet's
        /// period. DodajSekcjeKKW calls it once per KKW criterion, so the tables are refilled each
        /// time.
        /// </summary>
        private bool OdswiezPremieKKW()
        {
            if (Session["OCENA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametrów oceny.");
                return false;
            }
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo.PREMIE_KKW_LIST";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters.Add("@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier);
                cmd.Parameters.Add("@P_ROK", SqlDbType.Int);
                cmd.Parameters.Add("@P_MIESIAC", SqlDbType.Int);
                cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
                cmd.Parameters.Add("@P_ID_MPZ", SqlDbType.UniqueIdentifier);
                cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                cmd.Parameters["@P_ID_STANOWISKA"].Value = ((Class.Ocena.OcenaRow)Session["OCENA_ROW"]).ID_STANOWISKA;
                cmd.Parameters["@P_ID_MPZ"].Value = ((Class.Ocena.OcenaRow)Session["OCENA_ROW"]).ID_MPZ;
                cmd.Parameters["@P_ROK"].Value = ((Class.Ocena.OcenaRow)Session["OCENA_ROW"]).ROK;
                cmd.Parameters["@P_MIESIAC"].Value = ((Class.Ocena.OcenaRow)Session["OCENA_ROW"]).MIESIAC;

                string err = "";

                // One call fills two tables; only PREMIE_KKW_LIST is read below, by
                // DodajSekcjeKKW.
                DataMod.Data.Get2Table(cmd, dsOcena.PREMIE_KKW_LIST, dsOcena.PREMIE_KKW_MPZ_LIST, ref err);

                if (err != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu premii KKW: " + err);
                    return false;
                }

            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odświeżania premii KKW: " + ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the whole sheet in a fixed order: header labels, mode, print button, data loads,
        /// column header, one section per criterion, scripts, remarks, competences, tasks and
        /// finally the buttons. Each early return leaves the page partly built with a message in
        /// lblError. Exceptions inside the try are caught and shown the same way.
        /// </summary>
        private void Buduj()
        {
            if (Session["OCENA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak OCENA_ROW podczas budowania arkusza oceny.");
                return;
            }

            try
            {
                Class.Ocena.OcenaRow arkusz = (Class.Ocena.OcenaRow)Session["OCENA_ROW"];

                // The default due month is set only on the first GET. On postbacks the value typed
                // in the task dialog survives and is the one PoprawneDaneZadanie and DodajZadanie
                // parse.
                if (!IsPostBack)
                {
                    // Uses the month after the assessed one, so month 12 rolls over through
                    // AddMonths to month 01 of the next year. The month is padded to two digits to
                    // fit the yyyy-MM text that the task dialog expects.
                    DateTime next = new DateTime(arkusz.ROK, arkusz.MIESIAC, 1).AddMonths(1);
                    tbZadaniePrzewidywanaDataRealizacji.Text = next.Year.ToString() + "-" + next.Month.ToString("00"); // "2014-04"
                }

                lblOcenaOkres.Text = arkusz.OKRES;
                lblPracownik.Text = arkusz.NAZWISKO + " " + arkusz.IMIE;
                lblArkusz.Text = arkusz.NAZWA_ARKUSZA;
                lblJednostka.Text = arkusz.JEDNOSTKA;
                lblStatus.Text = arkusz.STATUS_NAZWA;
                if (string.IsNullOrEmpty(arkusz.STANOWISKO))
                {
                    lblStanowisko.Text = "&nbsp;";
                }
                else
                {
                    lblStanowisko.Text = arkusz.STANOWISKO;
                }
                
                // Each stored result is copied only when it has a value; null leaves that label's
                // markup text unchanged.
                if (arkusz.OCENA != null )
                {
                    lblWynikOceny.Text = arkusz.OCENA.ToString();
                }
                
                if (arkusz.OCENA_NIEPOMNIEJSZONA != null) 
                {
                    lblWynikOcenyNiepomniejszanej.Text = arkusz.OCENA_NIEPOMNIEJSZONA.ToString();
                }

                if (arkusz.SAMOOCENA != null)
                {
                    lblWynikSamooceny.Text = arkusz.SAMOOCENA.ToString();
                }

                if (arkusz.SAMOOCENA_NIEPOMNIEJSZONA != null)
                {
                    lblWynikSamoocenyNiepomniejszanej.Text = arkusz.SAMOOCENA_NIEPOMNIEJSZONA.ToString();
                }

                // Self-assessment rights take precedence, so a row with both PRAWO_SAMOOCENY and
                // PRAWO_OCENY set to "T" is opened in self-assessment mode.
                if (arkusz.PRAWO_SAMOOCENY == "T") 
                {
                    trybOceny = TrybOceny.Samoocena;
                }
                else if (arkusz.PRAWO_OCENY == "T") 
                {
                    trybOceny = TrybOceny.Ocena;            
                }
                else 
                {
                    trybOceny = TrybOceny.Przegladanie;
                }

                // Only the evaluator gets onclick handlers on the two result boxes; each handler
                // calls the client kliKli function with the box's own id.
                if (trybOceny == TrybOceny.Ocena) 
                {
                    divOcenaWynikOcena.Attributes.Add("onclick", "kliKli('divOcenaWynikOcena')");
                    divOcenaWynikSamoocena.Attributes.Add("onclick", "kliKli('divOcenaWynikSamoocena')");
                }

                // The print button is shown to an evaluator, or in browsing mode when WLASNA is
                // "N". When the ZENDERIO_URL app setting is absent, the button opens
                // OcenaWydruk.aspx in a new window and returns false, which cancels the postback
                // to btnDrukuj_Click.
                if (trybOceny == TrybOceny.Ocena || (trybOceny == TrybOceny.Przegladanie && arkusz.WLASNA == "N"))
                {
                    btnDrukuj.Visible = true;
                    if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                    {
                        btnDrukuj.Attributes.Add("onclick", "window.open('OcenaWydruk.aspx',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');return false;");
                    }
                }

                // Without a configured sheet the page shows an informational message naming the
                // position, or a fallback text when there is none, and stops before creating any
                // section or button.
                if (!arkusz.ID_ARKUSZA.HasValue)
                {
                    lblError.Text = Wspolne.FormatJQueryKomunikat("Brak skonfigurowanego arkusza dla stanowiska " + (string.IsNullOrEmpty(arkusz.STANOWISKO) ? "Brak stanowiska w umowie" : arkusz.STANOWISKO));
                    return;
                }

                // Fresh dataset for this request. The loaders below must run in this order because
                // UtworzDdl reads the weights and DodajSekcje reads the criteria filled here.
                dsOcena = new DsOcena();

                if (!OdswiezKryteria())
                {
                    return;
                }

                if (!OdswiezWagi())
                {
                    return;
                }

                // Remarks are loaded only outside self-assessment and not for status NRO; the
                // remarks block further down repeats exactly this condition before reading row 0.
                if (trybOceny != TrybOceny.Samoocena)
                {
                    if (arkusz.STATUS != "NRO")
                    {
                        if (!OdswiezUwagi())
                        {
                            return;
                        }
                    }
                }

                // odswiezenie opcji
                string error = "";
                string optValue = "";

                // czytanie parametru dla rozwiniecia opcji z zadaniami
                if (!DataMod.Data.OdczytajOpcje("OCENA_ZADANIA", ref error, ref optValue))
                {
                    lblError.Text = Wspolne.FormatJQueryError(error);
                    return;
                }
                if (string.IsNullOrEmpty(optValue))
                {
                    optValue = "N";
                }

                // czytanie parametru czy POKAZYWAC WAGE oceny czy samooceny dla pracownika i przelożonego
                string optValueWaga = "";
                // OCENA_POKAZ_WAGE decides in UtworzDdl whether option texts carry the numeric
                // weight: a value containing S shows it in self-assessment mode, one containing O
                // in evaluation mode. Null defaults to SO, which shows it in both.
                if (!DataMod.Data.OdczytajOpcje("OCENA_POKAZ_WAGE", ref error, ref optValueWaga))
                {
                    lblError.Text = Wspolne.FormatJQueryError(error);
                    return;
                }
                if (optValueWaga == null)
                {
                    optValueWaga = "SO";                    // default samoocena i ocena
                }

                // sekcja z kmpetencjami
                if ((trybOceny != TrybOceny.Samoocena) && (!OdswiezKompetencje()))
                {
                    return;
                }

                StringBuilder sb = new StringBuilder();

                // The column header table goes into its own placeholder, separate from the
                // per-criterion tables in placeHolder.
                DodajNaglowekSekcji(sb);                
                
                // dodanie naglowka tabeli
                Literal literalNaglowek = new Literal();
                literalNaglowek.Text = sb.ToString();
                placeHolderNaglowek.Controls.Add(literalNaglowek);
                sb.Clear();

                // Cleared before the criteria loop. If a section then fails and Buduj returns,
                // Zapisz finds null and refuses to save rather than use weights stored by an
                // earlier request.
                Session["OCENA_KRYTERIA_WAGI"] = null;
                // Two parallel lists. kryWagi collects the self-assessment side of each criterion
                // and is stored in session for Zapisz; kryWagiOceniajacy collects the evaluator
                // side and only feeds the client scripts. KKW criteria put the same object into
                // both.
                Class.Ocena.OcenaKryteriaWagi kryWagi = new Class.Ocena.OcenaKryteriaWagi();
                Class.Ocena.OcenaKryteriaWagi kryWagiOceniajacy = new Class.Ocena.OcenaKryteriaWagi();
               
                // Criteria are drawn in the order the procedure returned them. KKW criteria are
                // skipped entirely in self-assessment mode, so in that mode they never reach
                // kryWagi.
                for (int i = 0; i < dsOcena.OCENA_OCENY_ARKUSZE_KRYTERIA_LIST.Rows.Count; i++ )
                {
                    // KKW
                    if (dsOcena.OCENA_OCENY_ARKUSZE_KRYTERIA_LIST.Rows[i]["PREMIA_KKW"].ToString().ToUpper() == "T")
                    {
                        if (trybOceny != TrybOceny.Samoocena)
                        {
                            // The i == 0 test gives the divNaglowekSekcji id only to the table of
                            // the first row. If that first row is KKW in self-assessment mode it
                            // is skipped, and then no table gets the id.
                            if (!DodajSekcjeKKW((Guid)dsOcena.OCENA_OCENY_ARKUSZE_KRYTERIA_LIST.Rows[i]["ID_KRYTERIUM"], ref kryWagi, ref kryWagiOceniajacy, i == 0 ? true : false))
                            {
                                return;
                            }                            
                        }
                    }
                    else
                    {
                        // Ordinary criteria are drawn in every mode; optValueWaga passes the
                        // OCENA_POKAZ_WAGE setting on to UtworzDdl.
                        if (!DodajSekcje((Guid)dsOcena.OCENA_OCENY_ARKUSZE_KRYTERIA_LIST.Rows[i]["ID_KRYTERIUM"], ref kryWagi, ref kryWagiOceniajacy, i == 0 ? true : false, optValueWaga))
                        {
                            return;
                        }                     
                    }
                }

                // Stored only after every section succeeded. Zapisz walks this list to decide
                // which dropdowns, textboxes and premium fields to read.
                Session["OCENA_KRYTERIA_WAGI"] = kryWagi;

                // dodawanie skryptów wyliczania oceny na podstawie wag
                string czyPokazacOcene = "";
                // OCENA_WYNIK_DLA_OCENIANEGO, which defaults to "N" when empty, controls whether a
                // self-assessing employee gets the computed result.
                if (!DataMod.Data.OdczytajOpcje("OCENA_WYNIK_DLA_OCENIANEGO", ref error, ref czyPokazacOcene))
                {
                    lblError.Text = Wspolne.FormatJQueryError(error);
                    return;
                }
                if (string.IsNullOrEmpty(czyPokazacOcene)) 
                {
                    czyPokazacOcene = "N";
                }

                bool ukryjOcenyNiepomniejszane = false;
                bool ukryjOceny = false;
               
                // The two flags describe the mix of criteria. Any criterion with Niepomniejszane
                // set makes divOcenaNiepomniejszana visible, and any without it makes divOcena
                // visible, so a sheet with both kinds shows both boxes.
                if (kryWagi.Where(x => x.Niepomniejszane).ToList().Count > 0)
                {
                    ukryjOcenyNiepomniejszane = true;
                }

                if (kryWagi.Where(x => x.Niepomniejszane == false).ToList().Count > 0)
                {
                    ukryjOceny = true;
                }

                if (ukryjOcenyNiepomniejszane) 
                {
                    divOcenaNiepomniejszana.Style["display"] = "block";
                }

                if (ukryjOceny) 
                {
                    divOcena.Style["display"] = "block";
                }

                // In self-assessment mode the calculator is built from kryWagi and reads the
                // ddlSamoocena lists, but only when the option is "T"; otherwise both result boxes
                // are hidden again. divOcenaOcena and divOcenaOcenaNiepomniejszana are hidden in
                // this mode either way.
                if (trybOceny == TrybOceny.Samoocena)
                {
                    if (czyPokazacOcene == "T")
                    {
                        DodajSkryptWyliczniaOceny(kryWagi, "ddlSamoocena");
                    }
                    else
                    {
                        divOcenaNiepomniejszana.Style["display"] = "none";
                        divOcena.Style["display"] = "none";
                    }
                    
                    // ShowWagaInfo is registered in both cases. The last argument decides whether
                    // each dropdown change also calls WyliczOcene, which in this mode is
                    // registered only when the option is "T".
                    DodajSkryptWagi(kryWagi, "ddlSamoocena", czyPokazacOcene == "T");
                    divOcenaOcena.Style["display"] = "none";
                    divOcenaOcenaNiepomniejszana.Style["display"] = "none";
                }
                else
                {
                    // Outside self-assessment (evaluation and browsing) the evaluator lists drive
                    // both scripts, and the recalculation is always wired in.
                    DodajSkryptWyliczniaOceny(kryWagiOceniajacy, "ddlOcena");
                    DodajSkryptWagi(kryWagiOceniajacy, "ddlOcena", true);
                }

                // The startup recalculation is enabled for status OCN or for evaluation mode. A
                // null status is compared as an empty string, so it never matches OCN.
                DodajSkryptWyliczaniaOcenyNaStarcie((string.IsNullOrEmpty(arkusz.STATUS) ? "" : arkusz.STATUS) == "OCN" || trybOceny == TrybOceny.Ocena);

                // dodanie uwag
                sb = new StringBuilder();

                // Row 0 is read only here, under the same condition that made OdswiezUwagi demand
                // at least one row. For status NRO the evaluator gets empty editable fields
                // instead. A browsing user sees nothing there, because DodajPoleUwag skips blank
                // text outside evaluation mode.
                if (trybOceny != TrybOceny.Samoocena && arkusz.STATUS != "NRO")
                {
                    if (!DodajPoleUwag("Osiagniecia", "Osiągnięcia", dsOcena.OCENA_OCENY_UWAGI_LIST[0]["OSIAGNIECIA"].ToString()))
                    {
                        return;
                    }

                    if (!DodajPoleUwag("Bledy", "Błędy", dsOcena.OCENA_OCENY_UWAGI_LIST[0]["BLEDY"].ToString()))
                    {
                        return;
                    }

                    // The Uwagi field exists only when the task module is off, matching the check
                    // in Zapisz that looks for tbUwagi only under the same option value.
                    if (optValue == "N" && !DodajPoleUwag("Uwagi", "Wyznaczone zadania", (dsOcena.OCENA_OCENY_UWAGI_LIST[0]["UWAGI"].ToString())))
                    {
                        return;
                    }
                }
                else if (trybOceny != TrybOceny.Samoocena)
                {
                    if (!DodajPoleUwag("Osiagniecia", "Osiągnięcia", string.Empty))
                    {
                        return;
                    }

                    if (!DodajPoleUwag("Bledy", "Błędy", string.Empty))
                    {
                        return;
                    }

                    if (optValue == "N" && !DodajPoleUwag("Uwagi", "Wyznaczone zadania", string.Empty))
                    {
                        return;
                    }
                }
                
                // dodanie sekcji ocen poszczegolnych kompetencji
                if (trybOceny != TrybOceny.Samoocena)
                {
                    // DodajSekcjeKompetencji also writes OCENA_KOMPETENCJE, which the UP_OCN and
                    // UP_ZAT saves require.
                    if (!DodajSekcjeKompetencji())
                    {
                        return;
                    }
                }

                // moduł z zadaniami
                if (!DodajSekcjeZadan())
                {
                    return;
                }

                // przyciski
                sb.AppendLine("  <div id=\"divZapisz\">");

                Literal literalGuzikZapisz = new Literal();
                literalGuzikZapisz.Text = sb.ToString();
                placeHolder.Controls.Add(literalGuzikZapisz);

                sb.Clear();

                // przycisk nie podlega ocenie
                if (arkusz.STATUS != "ZAK" && arkusz.STATUS != "ANU" && arkusz.WLASNA != "T")
                {
                    LinkButton buttonNPO = new LinkButton();
                    buttonNPO.Text = "Nie podlega ocenie";
                    buttonNPO.ID = "btnNiePodlegaOcenie";
                    buttonNPO.Click += new EventHandler(btnNiePodlegaOcenie_Click);
                    buttonNPO.Attributes.Add("OnClick", "javascript:if (confirm('Zablokować ocenę pracownika?')) {$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' });} else {return false;} ");
                    placeHolder.Controls.Add(buttonNPO);
                }

                // Buttons get fixed IDs and are recreated on every request, which lets ASP.NET
                // route their postback to the Click handlers wired here; browsing mode gets no
                // save buttons.
                if (trybOceny != TrybOceny.Przegladanie)
                {
                    if (trybOceny == TrybOceny.Samoocena)
                    {
                        LinkButton buttonZapisz = new LinkButton();
                        buttonZapisz.Text = "Zapisz";
                        buttonZapisz.ID = "btnZapiszSamoocene";
                        buttonZapisz.Click += new EventHandler(btnZapiszSamoocene_Click);
                        buttonZapisz.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
                        placeHolder.Controls.Add(buttonZapisz);
                    }
                    else if (trybOceny == TrybOceny.Ocena)
                    {
                        LinkButton buttonZapisz = new LinkButton();
                        buttonZapisz.Text = "Zapisz";
                        buttonZapisz.ID = "btnZapiszOcene";
                        buttonZapisz.Click += new EventHandler(btnZapiszOcene_Click);
                        buttonZapisz.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
                        placeHolder.Controls.Add(buttonZapisz);

                        LinkButton buttonZatwierdz = new LinkButton();
                        buttonZatwierdz.Text = "Zatwierdź";
                        buttonZatwierdz.ID = "btnZatwierdzOcene";
                        buttonZatwierdz.Click += new EventHandler(btnZatwierdzOcene_Click);
                        buttonZatwierdz.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
                        placeHolder.Controls.Add(buttonZatwierdz);
                    }                    
                }

                sb.AppendLine("  </div>");

                Literal literalGuzikZapiszKoniec = new Literal();
                literalGuzikZapiszKoniec.Text = sb.ToString();
                placeHolder.Controls.Add(literalGuzikZapiszKoniec);
                sb.Clear();
            }
            catch (Exception ex)
            {
                // Only the exception message, without a stack trace, reaches the page here.
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas budowania arkusza: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Adds one remarks block to placeHolder. In evaluation mode it always adds a multi-line
        /// textbox with ID "tb" + pole, which Zapisz finds by that name. In other modes it adds
        /// read-only text only when tekst is not blank, so empty remarks disappear. It always
        /// returns true.
        /// </summary>
        private bool DodajPoleUwag(string pole, string label, string tekst)
        {         
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(tekst) || trybOceny == TrybOceny.Ocena)
            {
                Literal literal;

                sb.AppendLine("       <div class=\"divUzasadnienie\">");
                sb.AppendLine("         <div class=\"divUzasadnienieHeader\">" + label + "</div>");
                sb.AppendLine("       </div>");
                sb.AppendLine("       <div class=\"divTresc\">");

                // The open header markup is flushed to a Literal first, so the textbox renders
                // inside the divTresc element rather than before it.
                if (trybOceny == TrybOceny.Ocena)
                {
                    // część do zatwierdzania edytowana w arkuszu z tytułu akceptacji oceny
                    literal = new Literal();
                    literal.Text = sb.ToString();
                    placeHolder.Controls.Add(literal);

                    sb.Clear();

                    TextBox tb = new TextBox();
                    tb.Rows = 5;
                    tb.TextMode = TextBoxMode.MultiLine;                                        
                    tb.ID = "tb" + pole;
                    tb.CssClass = "textareaStyle";
                    tb.Text = tekst;

                    placeHolder.Controls.Add(tb);
                }
                else
                {
                    // Encoding comes before the line-break replacement, so the inserted <br />
                    // tags remain markup while angle brackets in the stored text appear literally.
                    // CRLF is replaced before lone LF, so a Windows line end yields a single
                    // break: "a\r\nb" becomes "a<br />b".
                    sb.AppendLine(HttpUtility.HtmlEncode(tekst).Replace("\r\n", "<br />").Replace("\n", "<br />"));
                }

                sb.AppendLine("       </div>");

                literal = new Literal();
                literal.Text = sb.ToString();
                placeHolder.Controls.Add(literal);

                sb.Clear();
            }

            return true;
        }

        /// <summary>
        /// Writes the column header table into sb. It has 40% for the criterion name, then either
        /// one self-assessment column spanning two cells at 60% or two 30% columns for
        /// self-assessment and evaluation. The widths add to 100% in both modes and line up with
        /// the tables DodajSekcje writes.
        /// </summary>
        private void DodajNaglowekSekcji(StringBuilder sb)
        {
            sb.AppendLine("<table class=\"tableObiegowka\" cellspacing=\"0\" cellpadding=\"0\">");
            sb.AppendLine("  <tr class=\"tableHeaderRow\">");
            sb.AppendLine("      <th class=\"tableHeaderL\" style=\"width:40%;\" >Kryterium</th>");
            sb.AppendLine("      <th" + (trybOceny == TrybOceny.Samoocena ? " class=\"tableHeaderP\" style=\"width:60%;font-weight:bold;\" colspan=\"2\"" : " class=\"tableHeader\" style=\"width:30%;font-weight:bold;\"") + ">");
            sb.AppendLine("Samoocena"); 
            sb.AppendLine("      </th>");

            if (trybOceny != TrybOceny.Samoocena)
            {
                sb.AppendLine("      <th class=\"tableHeaderP\" style=\"width:30%;font-weight:bold;\">");
                sb.AppendLine("Ocena");
                sb.AppendLine("      </th>");
            }

            sb.AppendLine("  </tr>");
            sb.AppendLine("</table>"); 
        }

        /// <summary>
        /// Renders one ordinary criterion as a table: name and self-assessment dropdown, then the
        /// evaluator dropdown outside self-assessment, the description with a weight description
        /// label, the self-assessment justification and, outside self-assessment, the evaluator
        /// justification. It registers the weight options in wagi and wagiOceniajacy for the
        /// scripts and for Zapisz. It returns false only when UtworzDdl finds no weights, leaving
        /// lblError set and the table partly written.
        /// </summary>
        private bool DodajSekcje(Guid idKryterium, ref Class.Ocena.OcenaKryteriaWagi wagi, ref Class.Ocena.OcenaKryteriaWagi wagiOceniajacy, bool dodajNaglowek, string pokazWagi)
        {
            Class.Ocena.OcenaRow arkusz = (Class.Ocena.OcenaRow)Session["OCENA_ROW"];

            // First() needs a match. Buduj passes IDs taken from this same table, so one exists.
            DsOcena.OCENA_OCENY_ARKUSZE_KRYTERIA_LISTRow row = dsOcena.OCENA_OCENY_ARKUSZE_KRYTERIA_LIST.Where(x => x.ID_KRYTERIUM == idKryterium).First();
            // Naglowek tabeli
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<div style=\"padding-left:5px; padding-right:5px;\">");

            // The id is written only for the first criterion. The flag is then cleared, so every
            // class choice below takes its non-header branch for all criteria, the first included.
            sb.AppendLine("<table " + (dodajNaglowek ? "id=\"divNaglowekSekcji\"" : "") + " class=\"tableObiegowka\" cellspacing=\"0\" cellpadding=\"0\">");

            dodajNaglowek = false;

            sb.AppendLine("  <tr class=\"tableHeaderRow\">");
            sb.AppendLine("      <td " + (dodajNaglowek ? "class=\"tableHeader\"" : "class=\"tableHeaderL\"") + " style=\"width:40%;\" >" + row["NAZWA"].ToString() + "</td>");
            sb.AppendLine("      <td" + (trybOceny == TrybOceny.Samoocena ? (dodajNaglowek ? " class=\"tableHeader\"" : " class=\"tableHeaderP\"") + " style=\"width:60%;font-weight:bold;\" colspan=\"2\"" : " class=\"tableHeader\" style=\"width:30%;font-weight:bold;\"") + ">");

            // Dodanie naglowek
            Literal literal = new Literal();
            literal.Text = sb.ToString();
            placeHolder.Controls.Add(literal);
            sb.Clear();
            
            // Dodanie DropDown z wagami
            Class.Ocena.OcenaKryteriumWagi okw = new Class.Ocena.OcenaKryteriumWagi(idKryterium.ToString().ToUpper(), row["POMNIEJSZENIE"].ToString().ToUpper() == "T");
            Class.Ocena.OcenaKryteriumWagi okwo = new Class.Ocena.OcenaKryteriumWagi(idKryterium.ToString().ToUpper(), row["POMNIEJSZENIE"].ToString().ToUpper() == "T");

            // Self-assessment list with ID "ddlSamoocena" + uppercase criterion ID, preselected to
            // the stored ID_WAGI_SAMOOCENY. A null database value becomes an empty string and
            // selects the leading "Wybierz" item.
            DropDownList ddlSamoocena = UtworzDdl(idKryterium, row["ID_WAGI_SAMOOCENY"].ToString().ToUpper(), ref okw, false, pokazWagi);

            if (ddlSamoocena == null)
            {
                return false;
            }

            // On change, the client ShowWagaInfo runs this criterion's block and writes the chosen
            // option's description into lblWagaOpis with the same ID.
            ddlSamoocena.Attributes.Add("onchange", "ShowWagaInfo(\"" + idKryterium.ToString().ToUpper() + "\")");
            ddlSamoocena.CssClass = "ddl";
             
            // Disabled outside self-assessment. Disabled lists are not posted, but the only save
            // that reads ddlSamoocena is Zapisz("UP_SAM"), and every call to it is made in
            // self-assessment mode.
            if (trybOceny != TrybOceny.Samoocena)
            {
                ddlSamoocena.Enabled = false;
            }
            
            placeHolder.Controls.Add(ddlSamoocena);            

            // Added only after the dropdown exists, so every entry Zapisz walks has a matching
            // control on this request.
            wagi.Add(okw);

            sb.AppendLine("      </td>");

            DropDownList ddlOcena = null;
            if (trybOceny != TrybOceny.Samoocena)
            {
                sb.AppendLine("      <td " + (dodajNaglowek ? " class=\"tableHeader\"" : " class=\"tableHeaderP\"") + " style=\"width:30%;font-weight:bold;\">");

                literal = new Literal();
                literal.Text = sb.ToString();
                placeHolder.Controls.Add(literal);
                sb.Clear();

                // Evaluator list preselected to ID_WAGI_OCENY. It is enabled only in evaluation
                // mode, which is where Zapisz reads the ddlOcena lists for UP_OCN and UP_ZAT.
                ddlOcena = UtworzDdl(idKryterium, row["ID_WAGI_OCENY"].ToString().ToUpper(), ref okwo, true, pokazWagi);

                if (ddlOcena == null)
                {
                    return false;
                }

                ddlOcena.Attributes.Add("onchange", "ShowWagaInfo(\"" + idKryterium.ToString().ToUpper() + "\")");
                ddlOcena.CssClass = "ddl";

                if (trybOceny != TrybOceny.Ocena)
                {
                    ddlOcena.Enabled = false;
                }
                
                placeHolder.Controls.Add(ddlOcena);

                wagiOceniajacy.Add(okwo);

                sb.AppendLine("      </td>");
            }

            sb.AppendLine("  </tr>");

            sb.AppendLine("  <tr>");

            sb.AppendLine("    <td class=\"tdOpisKryterium\" style=\"border-left-style: solid;\">");
            sb.AppendLine(row["OPIS"].ToString().Replace("\r\n", "<br />").Replace("\n", "<br />"));
            sb.AppendLine("    </td>");
            sb.AppendLine("    <td colspan=\"2\" style=\"border-right-style: solid;\">");

            literal = new Literal();
            literal.Text = sb.ToString();
            placeHolder.Controls.Add(literal);

            sb.Clear();

            // The label starts with the description of the selected self-assessment option and,
            // when an evaluator choice exists, shows that one instead. Its ID "lblWagaOpis" +
            // criterion ID is the target ShowWagaInfo writes to on the client.
            Label lblOpisKryterium = new Label();
            lblOpisKryterium.ID = "lblWagaOpis" + idKryterium.ToString().ToUpper();
                
            if (!string.IsNullOrEmpty(ddlSamoocena.SelectedValue)) 
            {
                // Descriptions are matched by the uppercase weight ID, the form UtworzDdl stored
                // in okw.Wagi and used as the option value.
                var selectedRow = okw.Wagi.Where(x => x.IdWagi == ddlSamoocena.SelectedValue);
                if (selectedRow != null && selectedRow.ToList().Count > 0)
                {
                    lblOpisKryterium.Text = selectedRow.First().Opis;
                }
            }

            if (ddlOcena != null && !string.IsNullOrEmpty(ddlOcena.SelectedValue)) 
            {
                var selectedRow = okwo.Wagi.Where(x => x.IdWagi == ddlOcena.SelectedValue);
                if (selectedRow != null && selectedRow.ToList().Count > 0)
                {
                    lblOpisKryterium.Text = selectedRow.First().Opis;
                }
            }

            placeHolder.Controls.Add(lblOpisKryterium);
                
                
            sb.AppendLine("    </td>");
            
            sb.AppendLine("  </tr>");

            sb.AppendLine("  <tr>");
            sb.AppendLine("    <td" + (trybOceny == TrybOceny.Samoocena ? " class=\"tdUzasadnienieLRB\"" : " class=\"tdUzasadnienieLR\"") + " colspan=\"" + (trybOceny != TrybOceny.Samoocena ? "3" : "3") +  "\">");
            sb.AppendLine("       <div class=\"divUzasadnienie\">");
            sb.AppendLine("         <div class=\"divUzasadnienieHeader\">Uzasadnienie</div>");
            sb.AppendLine("       </div>");
            sb.AppendLine("       <div class=\"divTresc\">");

            literal = new Literal();
            literal.Text = sb.ToString();
            placeHolder.Controls.Add(literal);

            sb.Clear();

            // Justification textboxes get the ID "tbKomentarz" + criterion ID in self-assessment
            // mode and "tbKomentarzOceniajacy" + ID in evaluation mode, the names Zapisz builds
            // from its tbName argument. The justification that is not editable is encoded and
            // shown as text.
            if (trybOceny == TrybOceny.Samoocena)
            {
                TextBox tb = new TextBox();
                tb.Rows = 5;
                tb.TextMode = TextBoxMode.MultiLine;
                tb.ID = "tbKomentarz" + idKryterium.ToString().ToUpper();
                tb.CssClass = "textareaStyle";
                tb.Text = row["UZASADNIENIE"].ToString();

                placeHolder.Controls.Add(tb);            
            }
            else
            {             
                sb.AppendLine(HttpUtility.HtmlEncode(row["UZASADNIENIE"].ToString()).Replace("\r\n", "<br />").Replace("\n", "<br />"));
            }

            sb.AppendLine("       </div>");
            sb.AppendLine("    </td>");
            sb.AppendLine("  </tr>");

            if (trybOceny != TrybOceny.Samoocena) 
            {
                sb.AppendLine("  <tr>");
                sb.AppendLine("    <td colspan=\"" + (trybOceny != TrybOceny.Samoocena ? "3" : "3") + "\" class=\"tdUzasadnienieLRB\">");
                sb.AppendLine("       <div class=\"divUzasadnienie\">");
                sb.AppendLine("         <div class=\"divUzasadnieniePrzelozonegoHeader\">Uzasadnienie oceniającego</div>");
                sb.AppendLine("       </div>");
                sb.AppendLine("       <div class=\"divTresc\">");

                literal = new Literal();
                literal.Text = sb.ToString();
                placeHolder.Controls.Add(literal);

                sb.Clear();

                // Only the evaluator edits this justification; in browsing mode both
                // justifications are read-only text.
                if (trybOceny == TrybOceny.Ocena)
                {
                    TextBox tb = new TextBox();
                    tb.Rows = 5;
                    tb.TextMode = TextBoxMode.MultiLine;
                    tb.ID = "tbKomentarzOceniajacy" + idKryterium.ToString().ToUpper();
                    tb.CssClass = "textareaStyle";
                    tb.Text = row["UZASADNIENIE_OCENIAJACEGO"].ToString();

                    placeHolder.Controls.Add(tb);
                }
                else
                {             
                    sb.AppendLine(HttpUtility.HtmlEncode(row["UZASADNIENIE_OCENIAJACEGO"].ToString()).Replace("\r\n", "<br />").Replace("\n", "<br />"));
                }

                sb.AppendLine("       </div>");
                sb.AppendLine("    </td>");
                sb.AppendLine("  </tr>");
            }

            sb.AppendLine("</table>");
            sb.AppendLine("</div>");

            Literal literalGuzikZapisz = new Literal();
            literalGuzikZapisz.Text = sb.ToString();
            placeHolder.Controls.Add(literalGuzikZapisz);
            sb.Clear();

            return true;
        }

        /// <summary>
        /// Renders a KKW bonus criterion. Instead of dropdowns it shows a disabled textbox
        /// "tbPremiaProcent" + criterion ID that holds the bonus percentage. Buduj calls it only
        /// outside self-assessment. One weight object goes into both lists and carries
        /// PremiaProcent, which WyliczOcene adds straight to the sum and Zapisz sends as
        /// PREMIA_PROCENT.
        /// </summary>
        private bool DodajSekcjeKKW(Guid idKryterium, ref Class.Ocena.OcenaKryteriaWagi wagi, ref Class.Ocena.OcenaKryteriaWagi wagiOceniajacy, bool dodajNaglowek)
        {
            // KKW data is reloaded for each KKW criterion; a load failure makes Buduj stop the
            // whole build.
            if (!OdswiezPremieKKW())
            {
                return false;
            }
            
            Class.Ocena.OcenaRow arkusz = (Class.Ocena.OcenaRow)Session["OCENA_ROW"];

            DsOcena.OCENA_OCENY_ARKUSZE_KRYTERIA_LISTRow row = dsOcena.OCENA_OCENY_ARKUSZE_KRYTERIA_LIST.Where(x => x.ID_KRYTERIUM == idKryterium).First();
            // Naglowek tabeli
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<div style=\"padding-left:5px; padding-right:5px;\">");

            sb.AppendLine("<table " + (dodajNaglowek ? "id=\"divNaglowekSekcji\"" : "") + " class=\"tableObiegowka\" cellspacing=\"0\" cellpadding=\"0\">");

            dodajNaglowek = false;

            sb.AppendLine("  <tr class=\"tableHeaderRow\">");
            sb.AppendLine("      <td " + (dodajNaglowek ? "class=\"tableHeader\"" : "class=\"tableHeaderL\"") + " style=\"width:40%;\" >" + row["NAZWA"].ToString() + "</td>");
            sb.AppendLine("      <td" + (trybOceny == TrybOceny.Samoocena ? (dodajNaglowek ? " class=\"tableHeader\"" : " class=\"tableHeaderP\"") + " style=\"width:60%;font-weight:bold;\" colspan=\"2\"" : " class=\"tableHeader\" style=\"width:30%;font-weight:bold;\"") + ">");

            // Dodanie naglowek
            Literal literal = new Literal();
            literal.Text = sb.ToString();
            placeHolder.Controls.Add(literal);
            sb.Clear();

            Class.Ocena.OcenaKryteriumWagi okw = new Class.Ocena.OcenaKryteriumWagi(idKryterium.ToString().ToUpper(), row["POMNIEJSZENIE"].ToString().ToUpper() == "T");
            
            // Dodanie naglowka
            sb.AppendLine("      <td " + (dodajNaglowek ? " class=\"tableHeader\"" : " class=\"tableHeaderP\"") + " style=\"width:30%;font-weight:bold;\">");
            literal = new Literal();
            literal.Text = sb.ToString();
            placeHolder.Controls.Add(literal);
            sb.Clear();

            // Dodanie textboxa z wartosci procentowa
            TextBox tbOcena = new TextBox();
            tbOcena.ID = "tbPremiaProcent" + idKryterium.ToString().ToUpper();
            
            // sprawdzenie czy dla oceny i pracownika (ID_PRACOWNIKA, ROK, DATA_OD i DATA_DO) w tabelce OCENA_OCENY_ARKUSZE_KRYTERIA istnieje wpis
            if (!string.IsNullOrWhiteSpace(row["PREMIA_PROCENT"].ToString()))
            {
                tbOcena.Text = row["PREMIA_PROCENT"].ToString();
                if (row["PREMIA_PROCENT"] is decimal)
                {
                    okw.PremiaProcent = (decimal)row["PREMIA_PROCENT"];
                }
            }
            else if (dsOcena.PREMIE_KKW_LIST.Rows.Count > 0) //w innym przypadku pobranie wartosci ze stanowiska i wpisanie do textboxa
            {
                tbOcena.Text = dsOcena.PREMIE_KKW_LIST.Rows[0]["PREMIA"].ToString();
                
                if (dsOcena.PREMIE_KKW_LIST.Rows[0]["PREMIA"] is decimal)
                {
                    okw.PremiaProcent = (decimal)dsOcena.PREMIE_KKW_LIST.Rows[0]["PREMIA"];
                }
            }

            // Because the box is disabled, browsers do not post it. Zapisz therefore sees the Text
            // set here during the same request, and a blank value makes Zapisz leave this
            // criterion out of the XML.
            tbOcena.Enabled = false;
            tbOcena.CssClass = "ddl";

            placeHolder.Controls.Add(tbOcena);            

            wagiOceniajacy.Add(okw);
            wagi.Add(okw);

            sb.AppendLine("      </td>");
            sb.AppendLine("  </tr>");
            sb.AppendLine("  <tr>");
            sb.AppendLine("    <td class=\"tdOpisKryterium\" style=\"border-left-style: solid;\">");
            sb.AppendLine(row["OPIS"].ToString().Replace("\r\n", "<br />").Replace("\n", "<br />"));
            sb.AppendLine("    </td>");
            sb.AppendLine("    <td colspan=\"2\" style=\"border-right-style: solid;\">");
            // When no percentage was found the sheet shows a warning in the description row; on
            // the server side Zapisz omits this criterion.
            if (string.IsNullOrWhiteSpace(tbOcena.Text))
            {
                sb.AppendLine("      <span class=\"spanBrak\">Brak premii KKW, akceptacja oceny nie będzie możliwa.</span>");
            }
            sb.AppendLine("    </td>");
            sb.AppendLine("  </tr>");

            sb.AppendLine("  <tr>");
            sb.AppendLine("    <td colspan=\"3\" class=\"tdUzasadnienieLRB\">"); 
            sb.AppendLine("    </td>");
            sb.AppendLine("  </tr>");
            sb.AppendLine("</table>");
            sb.AppendLine("</div>");

            Literal literalGuzikZapisz = new Literal();
            literalGuzikZapisz.Text = sb.ToString();
            placeHolder.Controls.Add(literalGuzikZapisz);
            sb.Clear();

            return true;
        }

        /// <summary>
        /// Adds the development-tasks block with one field per competence and stores the uppercase
        /// competence IDs in Session["OCENA_KOMPETENCJE"]. Zapisz uses that list to find the
        /// "tbKompetencja" + ID textboxes. With no rows it adds no markup but still stores an empty
        /// list, so an evaluator save sends an empty Kompetencje element.
        /// </summary>
        private bool DodajSekcjeKompetencji()
        {
            List<string> kompetencje = new List<string>();

            if (dsOcena.OCENA_OCENY_KOMPETENCJE_LIST.Rows.Count > 0)
            {
                // Naglowek sekcji
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("       <div class=\"divUzasadnienie\">");
                sb.AppendLine("         <div class=\"divUzasadnienieHeader\">Zadania rozwojowe</div>");
                sb.AppendLine("       </div>");
                sb.AppendLine("       <div class=\"divTresc\">");

                Literal literal = new Literal();
                literal.Text = sb.ToString();
                placeHolder.Controls.Add(literal);

                sb.Clear();

                for (int i = 0; i < dsOcena.OCENA_OCENY_KOMPETENCJE_LIST.Rows.Count; i++)
                {
                    // pole is "Kompetencja" + uppercase ID, so the textbox ID becomes
                    // "tbKompetencja" + ID, the name Zapisz builds.
                    if (!DodajPoleKompetencji("Kompetencja" + dsOcena.OCENA_OCENY_KOMPETENCJE_LIST.Rows[i]["ID_KOMPETENCJI"].ToString().ToUpper(), dsOcena.OCENA_OCENY_KOMPETENCJE_LIST.Rows[i]["NAZWA_KOMPETENCJI"].ToString(), dsOcena.OCENA_OCENY_KOMPETENCJE_LIST.Rows[i]["OPIS"].ToString()))
                    {
                        return false;
                    }

                    kompetencje.Add(dsOcena.OCENA_OCENY_KOMPETENCJE_LIST.Rows[i]["ID_KOMPETENCJI"].ToString().ToUpper());
                }
                
                sb.AppendLine("       </div>");

                Literal literalGuzikZapisz = new Literal();
                literalGuzikZapisz.Text = sb.ToString();
                placeHolder.Controls.Add(literalGuzikZapisz);
                sb.Clear();
            }

            Session["OCENA_KOMPETENCJE"] = kompetencje;

            return true;
        }

        /// <summary>
        /// Evaluation mode gets the competence name followed by an editable textbox with ID "tb" +
        /// pole. Other modes get one read-only line, "name - description", or just the name when
        /// the description is blank. It always returns true.
        /// </summary>
        private bool DodajPoleKompetencji(string pole, string kompetencjaNazwa, string tekst)
        {
            StringBuilder sb = new StringBuilder();

            Literal literal;

            if (trybOceny == TrybOceny.Ocena)
            {
                sb.AppendLine("       " + kompetencjaNazwa + ": <br />");

                literal = new Literal();
                literal.Text = sb.ToString();
                placeHolder.Controls.Add(literal);

                sb.Clear();

                TextBox tb = new TextBox();
                tb.Rows = 5;
                tb.TextMode = TextBoxMode.MultiLine;
                tb.ID = "tb" + pole;
                tb.CssClass = "textareaStyle";
                tb.Text = tekst;

                placeHolder.Controls.Add(tb);
            }
            else
            {
                sb.AppendLine(kompetencjaNazwa + (string.IsNullOrWhiteSpace(tekst) ? "<br />" : " - " + HttpUtility.HtmlEncode(tekst).Replace("\r\n", "<br />").Replace("\n","<br />") + "<br />"));
            }

            literal = new Literal();
            literal.Text = sb.ToString();
            placeHolder.Controls.Add(literal);

            sb.Clear();

            return true;
        }

        /// <summary>
        /// Builds the task table when the OCENA_ZADANIA option is anything but "N" (empty counts as
        /// "N"): a header row with the status filter dropdown, one pair of rows per task via
        /// DodajPoleZadan, and the add-task link. It records the IDs of tasks not in status ZAK in
        /// Session["OCENA_ZADANIA_LISTA"], the list ZapiszZadania saves and ZapiszZadanie checks
        /// against.
        /// </summary>
        private bool DodajSekcjeZadan() 
        {
            string optError = "";
            string optValue = "";
            if (!DataMod.Data.OdczytajOpcje("OCENA_ZADANIA", ref optError, ref optValue))
            {
                lblError.Text = Wspolne.FormatJQueryError(optError);
                return false;
            }
            if (string.IsNullOrEmpty(optValue))
            {
                optValue = "N";
            }
            if (optValue == "N")
            {
                return true;
            }

            Class.Ocena.OcenaRow arkusz = (Class.Ocena.OcenaRow)Session["OCENA_ROW"];

            // On failure lblError keeps the loader's message, and the table below is drawn from
            // whatever rows OCENA_ZADANIA_LIST holds in this request's dataset.
            OdswiezZadania();

            // naglowek sekcji z zadaniami z mozliwoscia ustawienia filtru na stan zadan
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<div id=\"divZadania\" class=\"divUzasadnienie\">");
            sb.AppendLine("<div class=\"divUzasadnienieHeader\">Zadania</div>");
            sb.AppendLine("</div>");
            sb.AppendLine("<div class=\"divTresc\">");
            sb.AppendLine("<table class=\"tableObiegowka\" cellspacing=\"0\" cellpadding=\"0\">");
            sb.AppendLine("  <tr>");
            sb.AppendLine("      <th class=\"tableHeader\">Nazwa zadania</th>");
            sb.AppendLine("      <th class=\"tableHeader\"></th>");
            sb.AppendLine("      <th class=\"tableHeader\">Priorytet</th>");
            sb.AppendLine("      <th class=\"tableHeader\">Data dodania</th>");
            sb.AppendLine("      <th class=\"tableHeader\">Przewidywana <br />data realizacji</th>");
            sb.AppendLine("      <th class=\"tableHeader\">");
            sb.AppendLine("      Status");
                        
            // The filter values OBO, NZA, WPR, REA and ZAK are passed unchanged to
            // OCENA_ZADANIA_PRACOWNIKA_LIST. The selection comes from the session, so the filter
            // survives the redirect made after a change.
            DropDownList ddlStatus = new DropDownList();
            ddlStatus.Items.Add(new ListItem("Obowiazujące", "OBO"));
            ddlStatus.Items.Add(new ListItem("Niezakończone", "NZA"));
            ddlStatus.Items.Add(new ListItem("Wprowadzone", "WPR"));
            ddlStatus.Items.Add(new ListItem("Realizowane", "REA"));
            ddlStatus.Items.Add(new ListItem("Zakończone", "ZAK"));            
            if (Session["OCENA_ZADANIA_STATUS"] != null && !string.IsNullOrWhiteSpace(Session["OCENA_ZADANIA_STATUS"].ToString()))
            {
                ddlStatus.SelectedValue = Session["OCENA_ZADANIA_STATUS"].ToString();
            }
            else
            {
                ddlStatus.SelectedValue = "OBO";
            }            
            ddlStatus.ID = "ddlStatusFiltr";
            ddlStatus.SelectedIndexChanged += new EventHandler(ddl_SelectedIndexChanged);
            // AutoPostBack makes a change submit the form at once. The handler is wired here on
            // every build, so the postback finds ddl_SelectedIndexChanged attached.
            ddlStatus.AutoPostBack = true;

            // The header markup is flushed before the dropdown is added, so the dropdown renders
            // inside the Status header cell.
            Literal literalGuzikZapisz = new Literal();
            literalGuzikZapisz.Text = sb.ToString();
            placeHolder.Controls.Add(literalGuzikZapisz);
            placeHolder.Controls.Add(ddlStatus);                                    

            sb.Clear();
            sb.AppendLine("      </th>");
            sb.AppendLine("      <th class=\"tableHeader\">Utworzył</th>");
            sb.AppendLine("      <th class=\"tableHeader\">Data zakończenia</th>");
            sb.AppendLine("      <th class=\"tableHeader\"></th>");
            sb.AppendLine("      <th class=\"tableHeader\"></th>");
            sb.AppendLine("  </tr>");

            Literal literal = new Literal();
            literal.Text = sb.ToString();
            placeHolder.Controls.Add(literal);

            sb.Clear();

            List<string> zadaniaId = new List<string>();

            if (dsOcena.OCENA_ZADANIA_LIST.Rows.Count > 0) 
            {
                for (int i = 0; i < dsOcena.OCENA_ZADANIA_LIST.Rows.Count; i++)
                {
                    // Rows alternate CSS suffixes: rows 0 and 2 use tableRow, rows 1 and 3 use
                    // tableRowAlt.
                    if (!DodajPoleZadan((DsOcena.OCENA_ZADANIA_LISTRow)dsOcena.OCENA_ZADANIA_LIST.Rows[i], (i % 2 == 0 ? "" : "Alt")))
                    {
                        return false;
                    }

                    // Completed tasks are shown but left out of the ID list, matching
                    // DodajPoleZadan, which disables their dropdowns. ZapiszZadania therefore
                    // reads controls only for tasks not in ZAK.
                    if (dsOcena.OCENA_ZADANIA_LIST.Rows[i]["STATUS"].ToString().ToUpper() != "ZAK") 
                    {
                        zadaniaId.Add(dsOcena.OCENA_ZADANIA_LIST.Rows[i]["ID_ZADANIA"].ToString().ToUpper());
                    }
                }
            }

            // The list is written even when empty; ZapiszZadania treats an empty list as nothing
            // to save.
            Session["OCENA_ZADANIA_LISTA"] = zadaniaId;

            sb.AppendLine("</table>");
            // && binds tighter than ||, so the link appears in self-assessment and evaluation
            // modes, and in browsing mode only for a sheet not in ZAK or ANU whose WLASNA is not
            // "T".
            if (trybOceny != TrybOceny.Przegladanie || !(arkusz.STATUS == "ZAK" || arkusz.STATUS == "ANU") && arkusz.WLASNA != "T")
            {  
                sb.AppendLine("<a id=\"buttonDodajZadanie\" href=\"javascript:showZadanieDialog();\">Dodaj zadanie</a>");
            }
            sb.AppendLine("       </div>");

            literal = new Literal();
            literal.Text = sb.ToString();
            placeHolder.Controls.Add(literal);

            sb.Clear();

            return true;
        }

        /// <summary>
        /// Zmiana filtra statusu zadań - zapis zmian i odswiezenie okna zadan.
        /// </summary>
        private void ddl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs after Buduj has rebuilt the page, so trybOceny and the dynamic controls already
            // reflect this request.
            if (Session["OCENA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak OCENA_ROW podczas zmiany filtra statusu.");
                return;
            }
            if (sender == null || !(sender is DropDownList))
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono ddl statusu zadania podczas zmiany filtru zadań.");
                return;
            }
            if (string.IsNullOrEmpty(((DropDownList)sender).SelectedValue))
            {
                lblError.Text = Wspolne.FormatJQueryError("Status zadania nie może być pusty podczas zmiany filtru zadań.");
                return;
            }

            // The new filter is stored first; after the redirect, OdswiezZadania and
            // DodajSekcjeZadan read it from the session.
            Session["OCENA_ZADANIA_STATUS"] = ((DropDownList)sender).SelectedValue;

            Class.Ocena.OcenaRow arkusz = (Class.Ocena.OcenaRow)Session["OCENA_ROW"];

            //nie zapisuje zmi w trybie przeglądania, 
            //zapis tylko w trybie oceny pracownika lub jego samooceny, 
            //w innych przypadkach tylko zapis priorytetów i statusow zadan w zakresie zadan jeszcze nie zakonczonych
                        
            bool czyReload = false;

            // Browsing mode only reloads with the new filter. The editing modes save the open
            // tasks and then the sheet first, because the redirect makes the next request a GET
            // that drops every posted value. If either save fails there is no redirect, and
            // lblError shows why.
            if (trybOceny == TrybOceny.Przegladanie)
            {
                czyReload = true;
            }
            else if (trybOceny == TrybOceny.Samoocena)
            {
                if (ZapiszZadania())
                {
                    if (Zapisz("UP_SAM", "ddlSamoocena", "tbKomentarz"))
                    {
                        czyReload = true;
                    }
                }
            }
            else if (trybOceny == TrybOceny.Ocena)
            {
                if (ZapiszZadania())
                {
                    if (Zapisz("UP_OCN", "ddlOcena", "tbKomentarzOceniajacy"))
                    {
                        czyReload = true;
                    }
                }
            }
            else if(arkusz.STATUS != "ZAK" && arkusz.STATUS != "ANU" && arkusz.WLASNA != "T")
            {
                if (ZapiszZadania())
                {
                    czyReload = true;
                }
            }

            if (czyReload) 
            {
                // The redirect reloads the page with a fresh GET; IDZDO carries divZadania, the id
                // of the task section div.
                Response.Redirect("OcenaOcenySzczegoly.aspx?IDZDO=divZadania");  
            }
        }

        /// <summary>
        /// Renders two table rows for one task. The first holds the name, the description toggle,
        /// the priority and status dropdowns, the dates, the author and the edit and delete
        /// actions; the second is a hidden row with the description that the Opis link toggles
        /// through ZwinRozwinOpis.
        /// </summary>
        private bool DodajPoleZadan(DsOcena.OCENA_ZADANIA_LISTRow row, string alt)
        {
            Class.Ocena.OcenaRow arkusz = (Class.Ocena.OcenaRow)Session["OCENA_ROW"];

            StringBuilder sb = new StringBuilder();

            sb.AppendLine(" <tr>");
            sb.AppendLine("   <td class=\"tableRow" + alt + "\">");
            sb.AppendLine(       HttpUtility.HtmlEncode(row["NAZWA"].ToString()).Replace("\r\n", "<br />").Replace("\n", "<br />"));
            sb.AppendLine("   </td>");
            sb.AppendLine("   <td class=\"tableRow" + alt + "\">");

            if (!string.IsNullOrWhiteSpace(row["OPIS"].ToString()))
            {
                sb.AppendLine("     <a class=\"buttonOpis\" href=\"javascript:ZwinRozwinOpis('divOpis" + row["ID_ZADANIA"].ToString().ToUpper() + "');\">Opis</a>");
            }

            sb.AppendLine("   </td>");
            sb.AppendLine("   <td class=\"tableRow" + alt + "\">");

            Literal literal = new Literal();
            literal.Text = sb.ToString();
            placeHolder.Controls.Add(literal);
            sb.Clear();

            // Priority options have the values 10, 20 and 30, and the stored PRIORYTET is expected
            // to be one of them so it can be preselected.
            DropDownList ddlPriorytet = new DropDownList();
            ddlPriorytet.Items.Add(new ListItem("Niski", "10"));
            ddlPriorytet.Items.Add(new ListItem("Średni", "20"));
            ddlPriorytet.Items.Add(new ListItem("Wysoki", "30"));
            ddlPriorytet.SelectedValue = row["PRIORYTET"].ToString();
            ddlPriorytet.CssClass = "ddlPriorytet";
            // IDs use the uppercase task ID, so ZapiszZadania can rebuild them from the IDs in
            // OCENA_ZADANIA_LISTA.
            ddlPriorytet.ID = "ddlPriorytet" + row["ID_ZADANIA"].ToString().ToUpper();
            // Priority is editable for tasks not in ZAK when the user evaluates, or when the sheet
            // is neither ZAK nor ANU and WLASNA is not "T". On such an open sheet, browsing and
            // self-assessment therefore allow it too.
            ddlPriorytet.Enabled = 
                row["STATUS"].ToString().ToUpper() != "ZAK" &&
                (trybOceny == TrybOceny.Ocena || 
                    (arkusz.STATUS != "ZAK" && arkusz.STATUS != "ANU" && arkusz.WLASNA != "T"));
            
            placeHolder.Controls.Add(ddlPriorytet);

            sb.AppendLine("   </td>");
            sb.AppendLine("   <td class=\"tableRow" + alt + "\">");
            sb.AppendLine(row["OKRES_OCENY"].ToString());
            sb.AppendLine("   </td>");
            sb.AppendLine("   <td class=\"tableRow" + alt + "\">");
            // The due date is shown as the year and a two-digit month separated by a dot. The edit
            // dialog below gets the same date as yyyy-MM, the form PoprawneDaneZadanie parses.
            sb.AppendLine(((DateTime)row["PRZEWIDYWANA_DATA_REALIZACJI"]).Year.ToString() + "." + ((DateTime)row["PRZEWIDYWANA_DATA_REALIZACJI"]).Month.ToString("00"));
            sb.AppendLine("   </td>");
            sb.AppendLine("   <td class=\"tableRow" + alt + "\">");

            literal = new Literal();
            literal.Text = sb.ToString();
            placeHolder.Controls.Add(literal);
            sb.Clear();

            DropDownList ddlStatusZadania = new DropDownList();
            ddlStatusZadania.Items.Add(new ListItem("Wprowadzone", "WPR"));
            ddlStatusZadania.Items.Add(new ListItem("Realizowane", "REA"));
            ddlStatusZadania.Items.Add(new ListItem("Zakończone", "ZAK"));
            ddlStatusZadania.SelectedValue = row["STATUS"].ToString();
            ddlStatusZadania.CssClass = "ddlStatus";
            ddlStatusZadania.ID = "ddlStatus" + row["ID_ZADANIA"].ToString().ToUpper();
            // Status uses a looser rule than priority: any editing mode enables it for tasks not
            // in ZAK, while browsing mode enables it only on an open sheet whose WLASNA is not
            // "T".
            ddlStatusZadania.Enabled = 
                row["STATUS"].ToString().ToUpper() != "ZAK" && 
                (trybOceny != TrybOceny.Przegladanie || (!(arkusz.STATUS == "ZAK" || arkusz.STATUS == "ANU") && arkusz.WLASNA != "T"));
            
            placeHolder.Controls.Add(ddlStatusZadania);

            sb.AppendLine("   </td>");
            sb.AppendLine("   <td class=\"tableRow" + alt + "\">");
            sb.AppendLine(HttpUtility.HtmlEncode(row["UTWORZYL"].ToString()));
            sb.AppendLine("   </td>");
            sb.AppendLine("   <td class=\"tableRow" + alt + "\">");
            sb.AppendLine(row["OKRES_ZAKONCZENIA"].ToString());
            sb.AppendLine("   </td>");
            sb.AppendLine("   <td class=\"tableRow" + alt + "\">");

            if (row["STATUS"].ToString().ToUpper() != "ZAK")
            {
                // Edit is offered only for tasks not in ZAK. It goes to the evaluator; to a
                // self-assessing user only for tasks whose ROK_OCENY and MIESIAC_OCENY equal the
                // sheet's period; and to anyone on a sheet not in ZAK or ANU whose WLASNA is not
                // "T".
                if (trybOceny == TrybOceny.Ocena || 
                    (trybOceny == TrybOceny.Samoocena && row["ROK_OCENY"].ToString() == arkusz.ROK.ToString() && row["MIESIAC_OCENY"].ToString() == arkusz.MIESIAC.ToString())
                    || (!(arkusz.STATUS == "ZAK" || arkusz.STATUS == "ANU") && arkusz.WLASNA != "T"))
                {
                    // Name and description go through ArgumentSkryptu because they become
                    // JavaScript string arguments inside an href. The ID, priority, yyyy-MM date
                    // and status are inserted as they are.
                    sb.AppendLine("<a class=\"buttonZadanieEdytuj\" href=\"javascript:" +
                        "showZadanieEdycjaDialog('" + row["ID_ZADANIA"].ToString().ToUpper() + "','" + ArgumentSkryptu(row["NAZWA"].ToString()) + "','" + ArgumentSkryptu(row["OPIS"].ToString()) + "',"+
                        "'" + row["PRIORYTET"].ToString() + "','" + ((DateTime)row["PRZEWIDYWANA_DATA_REALIZACJI"]).ToString("yyyy-MM") + "','" + row["STATUS"].ToString() + "'" +
                        ");\">Edytuj</a>");
                }                
            }

            sb.AppendLine("   </td>");
            sb.AppendLine("   <td class=\"tableRow" + alt + "\">");

            // Delete uses the same rule as edit without the task-status check, so under those
            // conditions completed tasks get a delete button too.
            if(trybOceny == TrybOceny.Ocena || 
                    (trybOceny == TrybOceny.Samoocena && row["ROK_OCENY"].ToString() == arkusz.ROK.ToString() && row["MIESIAC_OCENY"].ToString() == arkusz.MIESIAC.ToString()) 
                    || (!(arkusz.STATUS == "ZAK" || arkusz.STATUS == "ANU") && arkusz.WLASNA != "T"))
            {
                // Server LinkButton with ID "btnZadanieUsun" + task ID; lbUsun_Click recovers the
                // task ID by removing that prefix. The markup before it is flushed first so the
                // button lands in its cell.
                LinkButton buttonUsun = new LinkButton();
                buttonUsun.Text = "Usuń";
                buttonUsun.ID = "btnZadanieUsun" + row["ID_ZADANIA"].ToString().ToUpper();
                buttonUsun.CssClass = "buttonZadanieUsun";
                buttonUsun.Click += new EventHandler(lbUsun_Click);
                buttonUsun.Attributes.Add("OnClick", "javascript:if (confirm('Usunąć zadanie?')) {$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' });} else {return false;} ");

                literal = new Literal();
                literal.Text = sb.ToString();
                placeHolder.Controls.Add(literal);
                placeHolder.Controls.Add(buttonUsun);
                sb.Clear();
            }

            sb.AppendLine("   </td>");
            sb.AppendLine(" </tr>");
            sb.AppendLine(" <tr>");
            sb.AppendLine("   <td colspan=\"10\" class=\"tableRow" + alt + "\" >");
            // Hidden description container whose id "divOpis" + task ID is what the Opis link
            // passes to ZwinRozwinOpis.
            sb.AppendLine("     <div id=\"divOpis" + row["ID_ZADANIA"].ToString().ToUpper() + "\" class=\"divKomentarz\" style=\"display: none;\">");
            sb.AppendLine(HttpUtility.HtmlEncode(row["OPIS"].ToString()).Replace("\r\n", "<br />").Replace("\n", "<br />"));
            sb.AppendLine("     </div>");
            sb.AppendLine("   </td>");
            sb.AppendLine(" </tr>");

            literal = new Literal();
            literal.Text = sb.ToString();
            placeHolder.Controls.Add(literal);
            sb.Clear();

            return true;
        }

        /// <summary>
        /// Tekst jako argument funkcji javascript w atrybucie href.
        /// </summary>
        private static string ArgumentSkryptu(string tekst)
        {
            return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(tekst).Replace("%", "\\u0025"));
        }

        /// <summary>
        /// Klikniecie 'usun' w zadaniach
        /// </summary>
        private void lbUsun_Click(object sender, EventArgs e)
        {
            // Runs after Buduj has rebuilt the page, so the sender is the recreated delete button
            // of the clicked row.
            if (Session["OCENA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak OCENA_ROW podczas usuwania zadania.");
                return;
            }
            if (sender == null || !(sender is LinkButton))
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak informacji o kontrolce podczas usuwania.");
                return;
            }

            // The ID prefix check together with the length check below makes sure only a button
            // built by DodajPoleZadan is accepted.
            if (!((LinkButton)sender).ID.Contains("btnZadanieUsun"))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błędna nazwa przycisku usuń.");
                return;
            }

            // After the prefix is removed, a task ID in the 36-character hyphenated GUID form
            // should remain; any other length is rejected before UsunZadanie tries new Guid.
            string idZadania = ((LinkButton)sender).ID.Replace("btnZadanieUsun", "");
            if (idZadania.Length != 36)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błędna długość identyfikatora zadania podczas usuwania.");
                return;
            }

            Class.Ocena.OcenaRow arkusz = (Class.Ocena.OcenaRow)Session["OCENA_ROW"];

            //nie zapisuje zmi w trybie przeglądania, 
            //zapis tylko w trybie oceny pracownika lub jego samooceny, 
            //w innych przypadkach tylko zapis priorytetów i statusow zadan w zakresie zadan jeszcze nie zakonczonych
                        
            bool czyReload = false;

            // An editing user's sheet is saved first so the redirect does not lose unsaved
            // entries. A browsing user may delete only on a sheet not in ZAK or ANU whose WLASNA
            // is not "T". The delete runs only after that, and the redirect only after the delete
            // succeeds.
            if (trybOceny == TrybOceny.Samoocena)
            {
                if (Zapisz("UP_SAM", "ddlSamoocena", "tbKomentarz"))
                {
                    czyReload = true;
                }
            }
            else if (trybOceny == TrybOceny.Ocena)
            {
                if (Zapisz("UP_OCN", "ddlOcena", "tbKomentarzOceniajacy"))
                {
                    czyReload = true;
                }
            }
            else if(arkusz.STATUS != "ZAK" && arkusz.STATUS != "ANU" && arkusz.WLASNA != "T")
            {
                czyReload = true;
            }

            if (czyReload && UsunZadanie(idZadania))
            {
                Response.Redirect("OcenaOcenySzczegoly.aspx?IDZDO=divZadania");
            }
        }

        /// <summary>
        /// Saves the open tasks, then the self-assessment (UP_SAM, reading the ddlSamoocena and
        /// tbKomentarz controls). Only when both succeed does it go back to OcenaOceny.aspx;
        /// otherwise the page renders again with the error.
        /// </summary>
        private void btnZapiszSamoocene_Click(object sender, EventArgs e) 
        {
            if (ZapiszZadania())
            {
                if (Zapisz("UP_SAM", "ddlSamoocena", "tbKomentarz"))
                {
                    Response.Redirect("OcenaOceny.aspx");
                }
            }
        }

        /// <summary>
        /// Same sequence for the evaluator's save (UP_OCN), using the ddlOcena lists and
        /// tbKomentarzOceniajacy textboxes.
        /// </summary>
        private void btnZapiszOcene_Click(object sender, EventArgs e)
        {
            if (ZapiszZadania())
            {
                if (Zapisz("UP_OCN", "ddlOcena", "tbKomentarzOceniajacy"))
                {
                    Response.Redirect("OcenaOceny.aspx");
                }
            }
        }

        /// <summary>
        /// Approval (UP_ZAT) reads the same controls as UP_OCN; after a successful call Zapisz also
        /// runs STAN_PO_BATCH for the assessment.
        /// </summary>
        private void btnZatwierdzOcene_Click(object sender, EventArgs e)
        {
            if (ZapiszZadania())
            {
                if (Zapisz("UP_ZAT", "ddlOcena", "tbKomentarzOceniajacy"))
                {
                    Response.Redirect("OcenaOceny.aspx");
                }
            }
        }

        /// <summary>
        /// Marks the assessment NPO. Zapisz sends no criteria XML and no remarks for this
        /// operation, so the control names passed here are not read.
        /// </summary>
        private void btnNiePodlegaOcenie_Click(object sender, EventArgs e)
        {
            if (ZapiszZadania())
            {
                if (Zapisz("NPO", "ddlOcena", "tbKomentarzOceniajacy"))
                {
                    Response.Redirect("OcenaOceny.aspx");
                }
            }
        }        

        /// <summary>
        /// Saves the sheet through OCENA_OCENY_BATCH. operacja selects the action (UP_SAM, UP_OCN,
        /// UP_ZAT or NPO from the handlers), and ddlName and tbName are the ID prefixes of the
        /// dropdowns and justification textboxes read for each criterion. It needs the session row
        /// and the weight list stored by Buduj. On any missing control, database error or exception
        /// it returns false with lblError set.
        /// </summary>
        private bool Zapisz(string operacja, string ddlName, string tbName)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return false;
            }

            if (Session["OCENA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak OCENA_ROW podczas zapisu.");
                return false;
            }

            if (Session["OCENA_KRYTERIA_WAGI"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak OCENA_KRYTERIA_WAGI podczas zapisu.");
                return false;
            }

            try
            {
                Class.Ocena.OcenaRow arkusz = (Class.Ocena.OcenaRow)Session["OCENA_ROW"];
                Class.Ocena.OcenaKryteriaWagi kryWagi = (Class.Ocena.OcenaKryteriaWagi)Session["OCENA_KRYTERIA_WAGI"];

                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo.OCENA_OCENY_BATCH";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters.Add("@P_ID_OCENY", SqlDbType.UniqueIdentifier);
                cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
                cmd.Parameters.Add("@P_ID_ARKUSZA", SqlDbType.UniqueIdentifier);
                cmd.Parameters.Add("@P_ROK", SqlDbType.Int);
                cmd.Parameters.Add("@P_MIESIAC", SqlDbType.Int);
                cmd.Parameters.Add("@P_MNOZNIK_OCENY", SqlDbType.Decimal);
                cmd.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 6);                
                cmd.Parameters.Add("@P_KRYTERIA_XML", SqlDbType.Xml);
                cmd.Parameters.Add("@P_OSIAGNIECIA", SqlDbType.VarChar);
                cmd.Parameters.Add("@P_BLEDY", SqlDbType.VarChar);
                cmd.Parameters.Add("@P_UWAGI", SqlDbType.VarChar);
                cmd.Parameters.Add("@P_KOMPETENCJE_XML", SqlDbType.Xml);
                cmd.Parameters["@P_ID_OCENY"].Value = arkusz.ID_OCENY;
                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = arkusz.ID_PRACOWNIKA;
                cmd.Parameters["@P_ID_ARKUSZA"].Value = arkusz.ID_ARKUSZA;
                cmd.Parameters["@P_ROK"].Value = arkusz.ROK;
                cmd.Parameters["@P_MIESIAC"].Value = arkusz.MIESIAC;
                cmd.Parameters["@P_MNOZNIK_OCENY"].Value = arkusz.MNOZNIK_OCENY;
                cmd.Parameters["@P_OPERACJA"].Value = operacja;
                // The remarks start as DBNull and stay so for UP_SAM and NPO, which read no remark
                // textboxes.
                cmd.Parameters["@P_OSIAGNIECIA"].Value = DBNull.Value;
                cmd.Parameters["@P_BLEDY"].Value = DBNull.Value;
                cmd.Parameters["@P_UWAGI"].Value = DBNull.Value;

                string err = "";

                string optValue = "";
                string optError = "";

                // czytanie parametru dla rozwiniecia opcji z zadaniami
                if (!DataMod.Data.OdczytajOpcje("OCENA_ZADANIA", ref optError, ref optValue))
                {
                    lblError.Text = Wspolne.FormatJQueryError(optError);
                    return false;
                }
                if (string.IsNullOrEmpty(optValue))
                {
                    optValue = "N";
                }
                
                // Remark textboxes exist only in evaluation mode, so UP_OCN and UP_ZAT require
                // them; a missing one, for instance after Buduj stopped early, aborts the save.
                if (operacja != "UP_SAM" && operacja != "NPO")
                {                    
                    Control co = FindControl("tbOsiagniecia");

                    if (co == null || !(co is TextBox))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono tbOsiagniecia podczas zapisu.");
                        return false;
                    }

                    cmd.Parameters["@P_OSIAGNIECIA"].Value = ((TextBox)co).Text;

                    co = FindControl("tbBledy");

                    if (co == null || !(co is TextBox))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono tbBledy podczas zapisu.");
                        return false;
                    }

                    cmd.Parameters["@P_BLEDY"].Value = ((TextBox)co).Text;

                    // tbUwagi is read only when the task module is off, the same condition under
                    // which Buduj created it.
                    if (optValue == "N")
                    {
                        co = FindControl("tbUwagi");

                        if (co == null || !(co is TextBox))
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono tbUwagi podczas zapisu.");
                            return false;
                        }

                        cmd.Parameters["@P_UWAGI"].Value = ((TextBox)co).Text;
                    }
                }

                // NPO leaves the criteria XML null.
                cmd.Parameters["@P_KRYTERIA_XML"].Value = DBNull.Value;
               
                // Builds <Kryteria> by string concatenation, one <Kryterium> per entry in kryWagi.
                // A KKW criterion has a tbPremiaProcent box: with text it is sent as
                // PREMIA_PROCENT with empty ID_WAGI and UZASADNIENIE, and when blank it is left
                // out. An ordinary criterion has no such box and is sent with an empty
                // PREMIA_PROCENT, the selected weight ID and the escaped justification.
                if (operacja != "NPO")
                {
                    string wagi = "<Kryteria>";
                    for (int i = 0; i < kryWagi.Count; i++)
                    {
                        Control kco = FindControl("tbPremiaProcent" + kryWagi[i].IdKryterium.ToUpper());
                        
                        // For ordinary criteria FindControl returns null, and the short-circuit
                        // stops the TextBox cast from being reached.
                        if (kco == null || !string.IsNullOrWhiteSpace(((TextBox)kco).Text))
                        {
                            wagi += "<Kryterium>";
                            wagi += "<ID_KRYTERIUM>" + kryWagi[i].IdKryterium + "</ID_KRYTERIUM>";
                                                        
                            if (kco != null && !string.IsNullOrWhiteSpace(((TextBox)kco).Text))
                            {
                                // A decimal comma is turned into a point, so the text "12,5" is
                                // sent as 12.5.
                                wagi += "<PREMIA_PROCENT>" + ((TextBox)kco).Text.Replace(",", ".") +"</PREMIA_PROCENT>";
                                wagi += "<ID_WAGI/>";
                                wagi += "<UZASADNIENIE/>";
                            }
                            else
                            { 
                                wagi += "<PREMIA_PROCENT/>";

                                // The dropdown ID is the prefix plus the uppercase criterion ID,
                                // the same form UtworzDdl used.
                                kco = FindControl(ddlName + kryWagi[i].IdKryterium.ToUpper());

                                if (kco == null || !(kco is DropDownList))
                                {
                                    lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono ddl oceny podczas zapisu.");
                                    return false;
                                }

                                // The leading "Wybierz" item has an empty value, so an unanswered
                                // criterion is sent with an empty ID_WAGI element rather than
                                // being skipped.
                                if (string.IsNullOrEmpty(((DropDownList)kco).SelectedValue))
                                {
                                    wagi += "<ID_WAGI/>";
                                }
                                else
                                {
                                    wagi += "<ID_WAGI>" + ((DropDownList)kco).SelectedValue + "</ID_WAGI>";
                                }

                                kco = FindControl(tbName + kryWagi[i].IdKryterium.ToUpper());

                                if (kco == null || !(kco is TextBox))
                                {
                                    lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono tb z uzasadnieniem podczas zapisu.");
                                    return false;
                                }

                                // Escapes the five XML special characters, & first so the entities
                                // added after it are not escaped twice: "a<b & c" becomes "a&lt;b
                                // &amp; c".
                                string text = ((TextBox)kco).Text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;");
                            
                                wagi += "<UZASADNIENIE>" + text + "</UZASADNIENIE>";                            
                            }
                            
                            wagi += "</Kryterium>";
                        }
                    }

                    wagi += "</Kryteria>";

                    cmd.Parameters["@P_KRYTERIA_XML"].Value = wagi;
                }

                // Default for every operation other than UP_ZAT and UP_OCN, which replace it with
                // one element per competence.
                cmd.Parameters["@P_KOMPETENCJE_XML"].Value = "<Kompetencje></Kompetencje>";

                if (operacja == "UP_ZAT" || operacja == "UP_OCN")
                {
                    // The list comes from DodajSekcjeKompetencji. Each ID needs its
                    // "tbKompetencja" + ID textbox, which only evaluation mode creates.
                    if (Session["OCENA_KOMPETENCJE"] == null)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Brak OCENA_KOMPETENCJE podczas zapisu.");
                        return false;
                    }

                    List<string> kompetencje = (List<string>)Session["OCENA_KOMPETENCJE"];

                    string kompetencjeXml = "<Kompetencje>";

                    for (int i = 0; i < kompetencje.Count; i++)
                    {
                        kompetencjeXml += "<Kompetencja>";
                        kompetencjeXml += "<ID_KOMPETENCJI>" + kompetencje[i] + "</ID_KOMPETENCJI>";

                        Control co = FindControl("tbKompetencja" + kompetencje[i]);

                        if (co == null || !(co is TextBox))
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono TextBox kompetencji podczas zapisu.");
                            return false;
                        }

                        string text = ((TextBox)co).Text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;");

                        kompetencjeXml += "<OPIS>" + text + "</OPIS>";                        
                        kompetencjeXml += "</Kompetencja>";
                    }

                    kompetencjeXml += "</Kompetencje>";

                    cmd.Parameters["@P_KOMPETENCJE_XML"].Value = kompetencjeXml;
                }

                // A failed main save stops here; the STAN_PO_BATCH call is reached only after
                // success.
                if (!DataMod.Data.WykonajCommand(cmd, ref err))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu: " + err);
                    return false;
                }
                else
                {
                    // Approval runs a second procedure, STAN_PO_BATCH, for the same assessment.
                    // Its err value is not inspected, so the method returns true once the main
                    // save has succeeded.
                    if (operacja == "UP_ZAT")
                    {
                        SqlCommand sqlCommand = new SqlCommand();
                        sqlCommand.CommandText = "dbo.STAN_PO_BATCH";
                        sqlCommand.CommandType = CommandType.StoredProcedure;
                        sqlCommand.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                        sqlCommand.Parameters.Add("@P_ID_OCENY", SqlDbType.UniqueIdentifier);
                        sqlCommand.Parameters["@P_ID_OCENY"].Value = arkusz.ID_OCENY;
                        DataMod.Data.WykonajCommand(sqlCommand, ref err);
                    }
                }

            }
            catch(Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wykonywania zapisu: " + ex.Message);
                return false;
            }

            return true;
        }
       
        /// <summary>
        /// Creates the weight dropdown for one criterion, adds each option to okw.Wagi with its
        /// description and numeric weight, and preselects idWagi. The ID prefix is ddlOcena or
        /// ddlSamoocena depending on ocena, matching the ddlName values used by Zapisz and the
        /// scripts. It returns null with lblError set when the criterion has no weights, which
        /// makes DodajSekcje fail.
        /// </summary>
        private DropDownList UtworzDdl(Guid idKryterium, string idWagi, ref Class.Ocena.OcenaKryteriumWagi okw, bool ocena, string pokazWagi)
        {
            DropDownList ddl = new DropDownList();
            if (ocena)
            {
                ddl.ID = "ddlOcena" + idKryterium.ToString().ToUpper();
            }
            else
            {
                ddl.ID = "ddlSamoocena" + idKryterium.ToString().ToUpper();
            }

            // Rows are matched by the uppercase string form of the criterion ID.
            List<DsOcena.OCENA_ARKUSZE_WAGI_LISTRow> row = dsOcena.OCENA_ARKUSZE_WAGI_LIST.Where(x => x.ID_KRYTERIUM.ToString().ToUpper() == idKryterium.ToString().ToUpper()).ToList<DsOcena.OCENA_ARKUSZE_WAGI_LISTRow>();

            if (row == null || row.Count <= 0)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie pobrano ocen (wag) dla kryterium");
                return null;
            }

            // pokazWagi is checked letter by letter: "SO" shows the weight in both modes, "S" only
            // in self-assessment, "O" only in evaluation. In browsing mode it is never shown.
            bool pokaz = false;
            if (pokazWagi.Contains("S") && trybOceny == TrybOceny.Samoocena)
            {
                pokaz = true;
            }
            if (pokazWagi.Contains("O") && trybOceny == TrybOceny.Ocena)
            {
                pokaz = true;
            }
            
            // The empty-valued first item means no choice. No option ID equals the empty string,
            // so the scripts add nothing for it and Zapisz sends an empty ID_WAGI.
            ddl.Items.Add(new ListItem("Wybierz", ""));

            for (int i = 0; i < row.Count; i++)
            {
                // The description source follows the page mode, not the ocena flag:
                // self-assessment uses OPIS, and every other mode uses OPIS_OCENIAJACEGO for both
                // lists of a criterion. WAGA is cast to decimal, so a null weight throws
                // InvalidCastException, which Buduj's catch reports.
                if (trybOceny == TrybOceny.Samoocena)
                {                
                    okw.Wagi.Add(new Class.Ocena.OcenaWaga(row[i]["ID_WAGI"].ToString().ToUpper(), row[i]["OPIS"].ToString(), (decimal)row[i]["WAGA"]));
                }
                else
                {                
                    okw.Wagi.Add(new Class.Ocena.OcenaWaga(row[i]["ID_WAGI"].ToString().ToUpper(), row[i]["OPIS_OCENIAJACEGO"].ToString(), (decimal)row[i]["WAGA"]));
                }

                // The option text is the name, prefixed with the weight's ToString in parentheses
                // when weights are shown. The value is the uppercase weight ID, the same form
                // stored in okw.Wagi.
                ddl.Items.Add(new ListItem((pokaz ? "(" + row[i]["WAGA"].ToString() + ") " : "") + row[i]["NAZWA"].ToString(), row[i]["ID_WAGI"].ToString().ToUpper()));
            }

            var selectedRow = okw.Wagi.Where(x => x.IdWagi == idWagi);
            if (selectedRow == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono oceny (wagi) o id: " + (idWagi == null ? "brak" : idWagi));
                return null;
            }

            // A null stored weight arrives here as an empty string and selects the "Wybierz" item.
            ddl.SelectedValue = idWagi;
            return ddl;
        }

        /// <summary>
        /// Generates the client ShowWagaInfo(idKryterium) function. It has one block per criterion
        /// that compares that criterion's dropdown value with each option ID and writes the
        /// matching description into lblWagaOpis + ID. When pokazOcene is true, a WyliczOcene()
        /// call is appended after each criterion's block.
        /// </summary>
        private void DodajSkryptWagi(Class.Ocena.OcenaKryteriaWagi okw, String ddlName, bool pokazOcene)
        {
            string waga = "";

            for (int i = 0; i < okw.Count; i++)
            {
                waga += "if (idKryterium == \"" + okw[i].IdKryterium.ToUpper() + "\") {\n";

                for (int j = 0; j < okw[i].Wagi.Count; j++)
                {
                    // The description is prepared for a double-quoted JS string: line breaks
                    // become <br />, then backslashes are doubled, then quotes are escaped.
                    // Doubling backslashes before escaping quotes keeps the backslash added before
                    // each quote from being doubled itself. toUpperCase on the value matches the
                    // uppercase IDs in the script.
                    waga += "if (document.getElementById(\"" + ddlName + okw[i].IdKryterium.ToUpper() + "\").value.toUpperCase() == \"" + okw[i].Wagi[j].IdWagi + "\"){ document.getElementById(\"lblWagaOpis" + okw[i].IdKryterium.ToUpper() + "\").innerHTML = \"" + okw[i].Wagi[j].Opis.Replace("\r\n", "<br />").Replace("\n", "<br />").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"};\n";
                }

                waga += "}\n";

                if (pokazOcene)
                {
                    waga += " WyliczOcene();\n";
                }
            }

            waga = "<script type=\"text/javascript\"> \n" +
                    "function ShowWagaInfo(idKryterium) {\n" + waga + "}</script>\n";

            Type cstype = this.GetType();

            // Registration is keyed by name, so within one request the first ShowWagaInfo
            // registered is the one sent to the browser.
            if (!ClientScript.IsStartupScriptRegistered("ShowWagaInfo"))
            {
                ClientScript.RegisterStartupScript(cstype, "ShowWagaInfo", waga);
            }
        }

        /// <summary>
        /// Generates the client WyliczOcene() function, which totals the selected weights from the
        /// ddlName dropdowns and writes the results into the result labels. KKW criteria with a
        /// positive PremiaProcent add their fixed percentage. Other criteria add the chosen
        /// option's weight to sumaNiepomniejszana when Niepomniejszane is set, or to suma
        /// otherwise.
        /// </summary>
        private void DodajSkryptWyliczniaOceny(Class.Ocena.OcenaKryteriaWagi okw, string ddlName)
        {
            if (Session["OCENA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak OCENA_ROW podczas budowania arkusza oceny.");
                return;
            }

            Class.Ocena.OcenaRow arkusz = (Class.Ocena.OcenaRow)Session["OCENA_ROW"];

            string optError = "";
            string optValue = "";
            if (!DataMod.Data.OdczytajOpcje("OCENA_DOKLADNOSC_WYNIKU", ref optError, ref optValue))
            {
                lblError.Text = Wspolne.FormatJQueryError(optError);
                return;
            }
            // OCENA_DOKLADNOSC_WYNIKU gives the precision argument passed to the client round10
            // function, and an empty option means 0. A non-numeric value makes Convert.ToInt32
            // throw, which Buduj's catch reports.
            int dokladnoscWyniku = 0;
            if (!string.IsNullOrEmpty(optValue))
            {
                dokladnoscWyniku = (Convert.ToInt32(optValue));
            }

            string skrypt = "";

            skrypt += "var suma = 0.0;\n";
            skrypt += "var sumaNiepomniejszana = 0.0;\n";

            for (int i = 0; i < okw.Count; i++)
            {
                if (okw[i].PremiaProcent > 0)
                {
                    // Decimal ToString follows the server culture, so a comma separator is turned
                    // into a point to form a JS number: 2,5 becomes 2.5.
                    skrypt += " suma+= " + okw[i].PremiaProcent.ToString().Replace(",", ".") + " ;\n";
                }
                else
                {
                    for (int j = 0; j < okw[i].Wagi.Count; j++)
                    {                    
                        // One if statement is written per option, so for each criterion at most
                        // the statement for the selected option adds its weight.
                        if (okw[i].Niepomniejszane)
                        {
                            skrypt += "if (document.getElementById(\"" + ddlName + okw[i].IdKryterium.ToUpper() + "\").value.toUpperCase() == \"" + okw[i].Wagi[j].IdWagi + "\"){ sumaNiepomniejszana+= " + okw[i].Wagi[j].Waga.ToString().Replace(",", ".") + " };\n";
                        }
                        else
                        {                     
                            skrypt += "if (document.getElementById(\"" + ddlName + okw[i].IdKryterium.ToUpper() + "\").value.toUpperCase() == \"" + okw[i].Wagi[j].IdWagi + "\"){ suma+= " + okw[i].Wagi[j].Waga.ToString().Replace(",", ".") + " };\n";
                        }
                    }
                }
            }
            
            // Each total is multiplied by EPSILON, rounded, multiplied by MNOZNIK_OCENY and
            // rounded again, both times with the configured precision. Example: two ordinary
            // criteria set to options weighing 2.5 and 3, plus a KKW premium of 10, give suma 15.5
            // before that scaling. ddlOcena fills the evaluation labels; any other name fills the
            // self-assessment labels.
            if (ddlName == "ddlOcena")
            {
                skrypt += "document.getElementById(\"lblWynikOceny\").innerHTML = round10(round10(suma * " + arkusz.EPSILON.ToString().Replace(",", ".") + ", " + dokladnoscWyniku.ToString() + ") * " + arkusz.MNOZNIK_OCENY.ToString().Replace(",", ".") + ", " + dokladnoscWyniku.ToString() + ");\n";
                skrypt += "document.getElementById(\"lblWynikOcenyNiepomniejszanej\").innerHTML = round10(round10(sumaNiepomniejszana * " + arkusz.EPSILON.ToString().Replace(",", ".") + ", " + dokladnoscWyniku.ToString() + ") * " + arkusz.MNOZNIK_OCENY.ToString().Replace(",", ".") + ", " + dokladnoscWyniku.ToString() + ");\n";
            }
            else
            {
                skrypt += "document.getElementById(\"lblWynikSamooceny\").innerHTML = round10(round10(suma * " + arkusz.EPSILON.ToString().Replace(",", ".") + ", " + dokladnoscWyniku.ToString() + ") * " + arkusz.MNOZNIK_OCENY.ToString().Replace(",", ".") + ", " + dokladnoscWyniku.ToString() + ");\n";
                skrypt += "document.getElementById(\"lblWynikSamoocenyNiepomniejszanej\").innerHTML = round10(round10(sumaNiepomniejszana * " + arkusz.EPSILON.ToString().Replace(",", ".") + ", " + dokladnoscWyniku.ToString() + ") * " + arkusz.MNOZNIK_OCENY.ToString().Replace(",", ".") + ", " + dokladnoscWyniku.ToString() + ");\n";
            }

            skrypt = "<script type=\"text/javascript\"> \n" +
                                "function WyliczOcene() {\n" + skrypt + "}</script>\n";

            Type cstype = this.GetType();

            if (!ClientScript.IsStartupScriptRegistered("WyliczOcene"))
            {
                ClientScript.RegisterStartupScript(cstype, "WyliczOcene", skrypt);
            }
        }

        /// <summary>
        /// Registers WyliczOceneNaStarcie(), whose body calls WyliczOcene only when rozpoczetaOcena
        /// is true. Otherwise the function is empty, and the results Buduj copied from the session
        /// row stay in the labels.
        /// </summary>
        private void DodajSkryptWyliczaniaOcenyNaStarcie(bool rozpoczetaOcena)
        {
            string skrypt = "";

            skrypt = "<script type=\"text/javascript\"> \n" +
                                "function WyliczOceneNaStarcie() {\n  " + (rozpoczetaOcena == true ? "WyliczOcene();\n " : "") + " }</script>\n";

            Type cstype = this.GetType();

            if (!ClientScript.IsStartupScriptRegistered("WyliczOceneNaStarcie"))
            {
                ClientScript.RegisterStartupScript(cstype, "WyliczOceneNaStarcie", skrypt);
            }
        }

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            // Returns to the list page without saving; entries made on the sheet since the last
            // save are not kept.
            Response.Redirect("OcenaOceny.aspx");
        }

        /// <summary>
        /// Dodanie zadania.
        /// </summary>
        protected void btnZadanieDodaj_Click(object sender, EventArgs e)
        {
            // Adds a task from the dialog fields after validation. An editing user's sheet is
            // saved first so that entries made on the page survive the redirect. A browsing user
            // may add only to a sheet not in ZAK or ANU whose WLASNA is not "T". The insert runs
            // only then, and the redirect only after the insert succeeds.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            if (Session["OCENA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak OCENA_ROW podczas dodawania zadania.");
                return;
            }
            if (!PoprawneDaneZadanie())
            {
                return;
            }

            Class.Ocena.OcenaRow arkusz = (Class.Ocena.OcenaRow)Session["OCENA_ROW"];

            //nie zapisuje zmi w trybie przeglądania, 
            //zapis tylko w trybie oceny pracownika lub jego samooceny, 
            //w innych przypadkach tylko zapis priorytetów i statusow zadan w zakresie zadan jeszcze nie zakonczonych
                        
            bool czyReload = false;

            if (trybOceny == TrybOceny.Samoocena)
            {
                if (Zapisz("UP_SAM", "ddlSamoocena", "tbKomentarz"))
                {
                    czyReload = true;
                }
            }
            else if (trybOceny == TrybOceny.Ocena)
            {
                if (Zapisz("UP_OCN", "ddlOcena", "tbKomentarzOceniajacy"))
                {
                    czyReload = true;
                }
            }
            else if(arkusz.STATUS != "ZAK" && arkusz.STATUS != "ANU" && arkusz.WLASNA != "T")
            {
                czyReload = true;
            }

            if (czyReload && DodajZadanie())
            {
                Response.Redirect("OcenaOcenySzczegoly.aspx?IDZDO=divZadania");
            }
        }

        /// <summary>
        /// Zapisanie pojedynczego zadania rozwiniętego.
        /// </summary>
        protected void btnZadanieZapisz_Click(object sender, EventArgs e)
        {
            // Same flow for an edited task. It ends with ZapiszZadanie, which updates the task
            // whose ID the dialog placed in hiddenInputIdZadania.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            if (Session["OCENA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak OCENA_ROW podczas dodawania zadania.");
                return;
            }
            if (!PoprawneDaneZadanie())
            {
                return;
            }

            Class.Ocena.OcenaRow arkusz = (Class.Ocena.OcenaRow)Session["OCENA_ROW"];

            //nie zapisuje zmi w trybie przeglądania, 
            //zapis tylko w trybie oceny pracownika lub jego samooceny, 
            //w innych przypadkach tylko zapis priorytetów i statusow zadan w zakresie zadan jeszcze nie zakonczonych
                        
            bool czyReload = false;

            if (trybOceny == TrybOceny.Samoocena)
            {
                if (Zapisz("UP_SAM", "ddlSamoocena", "tbKomentarz"))
                {
                    czyReload = true;
                }
            }
            else if (trybOceny == TrybOceny.Ocena)
            {
                if (Zapisz("UP_OCN", "ddlOcena", "tbKomentarzOceniajacy"))
                {
                    czyReload = true;
                }
            }
            else if(arkusz.STATUS != "ZAK" && arkusz.STATUS != "ANU" && arkusz.WLASNA != "T")
            {
                czyReload = true;
            }

            if (czyReload && ZapiszZadanie())
            {
                Response.Redirect("OcenaOcenySzczegoly.aspx?IDZDO=divZadania");
            }
        }

        /// <summary>
        /// Sprawdza czy textboxy i ddl zadania dodawanego maja poprawne wartosci.
        /// </summary>
        private bool PoprawneDaneZadanie()
        {
            // Checks run in order: name, due month text, due month format, priority presence,
            // priority as an integer. The first failure sets lblError and returns false.
            if (string.IsNullOrWhiteSpace(tbZadanieNazwa.Text))
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak nazwy zadania ");
                return false;
            }
       
            if (string.IsNullOrWhiteSpace(tbZadaniePrzewidywanaDataRealizacji.Text))
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak przewidywanej daty realizacji zadania ");                
                return false;
            }

            try
            {
                // The yyyy-MM text loses its hyphen and gains "01", then must parse exactly as
                // yyyyMMdd, so a one-digit month such as "-7" leaves seven digits and is rejected.
                // The parsed value is only a check here; DodajZadanie and ZapiszZadanie parse the
                // text again.
                DateTime dtPrzDataRealizacji = DateTime.ParseExact(tbZadaniePrzewidywanaDataRealizacji.Text.Replace("-", "") + "01", "yyyyMMdd", null);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błędna przewidywana data realizacji zadania: " + ex.Message);
                return false;
            }

            if (string.IsNullOrWhiteSpace(ddlZadaniePriorytet.SelectedValue))
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak priorytetu zadania ");
                return false;
            }

            try
            {
                // Only integer syntax is checked; the value itself is passed on unchanged as
                // @P_PRIORYTET.
                int.Parse(ddlZadaniePriorytet.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błędny prioretytet zadania: " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Dodanie zadania.
        /// </summary>
        private bool DodajZadanie()
        {
            // Inserts a new task with a fresh GUID, status WPR and the sheet's year and month as
            // its assessment period, using the fields PoprawneDaneZadanie has already checked.
            Class.Ocena.OcenaRow arkusz = (Class.Ocena.OcenaRow)Session["OCENA_ROW"];

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.OCENA_ZADANIA_BATCH";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_ZADANIA", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_PRIORYTET", SqlDbType.Int);
            cmd.Parameters.Add("@P_PRZEWIDYWANA_DATA_REALIZACJI", SqlDbType.DateTime);
            cmd.Parameters.Add("@P_NAZWA", SqlDbType.VarChar, 255);
            cmd.Parameters.Add("@P_OPIS", SqlDbType.VarChar);
            cmd.Parameters.Add("@P_STATUS", SqlDbType.VarChar, 3);
            cmd.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 6);                
            cmd.Parameters.Add("@P_ROK_OCENY", SqlDbType.Int);
            cmd.Parameters.Add("@P_MIESIAC_OCENY", SqlDbType.Int);
            
            try
            {
                // Values are set inside the try, so a parse failure becomes an lblError message
                // instead of an exception.
                cmd.Parameters["@P_ID_ZADANIA"].Value = Guid.NewGuid();
                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = arkusz.ID_PRACOWNIKA;
                cmd.Parameters["@P_PRIORYTET"].Value = int.Parse(ddlZadaniePriorytet.SelectedValue);
                // The stored due date is the last day of the chosen month. Month 04 text becomes
                // the 1st of month 04, AddMonths(1) moves to the 1st of month 05, and AddDays(-1)
                // gives the 30th of month 04; for month 12 the year rolls forward and back again
                // in between.
                DateTime dtPrzDataRealizacji = DateTime.ParseExact(tbZadaniePrzewidywanaDataRealizacji.Text.Replace("-", "") + "01", "yyyyMMdd", null);
                dtPrzDataRealizacji = dtPrzDataRealizacji.AddMonths(1);
                cmd.Parameters["@P_PRZEWIDYWANA_DATA_REALIZACJI"].Value = dtPrzDataRealizacji.AddDays(-1);
                cmd.Parameters["@P_NAZWA"].Value = tbZadanieNazwa.Text;
                cmd.Parameters["@P_OPIS"].Value = tbZadanieOpis.Text;
                cmd.Parameters["@P_STATUS"].Value = "WPR";
                cmd.Parameters["@P_ROK_OCENY"].Value = arkusz.ROK;
                cmd.Parameters["@P_MIESIAC_OCENY"].Value = arkusz.MIESIAC;
                cmd.Parameters["@P_OPERACJA"].Value = "INSERT";
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd uzupełniania parametrów podczas dodawania zadania: " + ex.ToString());
                return false;
            }

            string err = "";

            if (!DataMod.Data.WykonajCommand(cmd, ref err))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas dodawania zadania: " + err);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Dodanie/ Zapis zadania rozwijanego.
        /// </summary>
        private bool ZapiszZadanie()
        {
            // Updates the single task from the dialog. The hidden field's ID, uppercased, must be
            // one of the open task IDs Buduj stored in OCENA_ZADANIA_LISTA; any other ID is
            // rejected with a message before the database is called.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return false;
            }
            if (Session["OCENA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak OCENA_ROW podczas zapisu.");
                return false;
            }
            if (Session["OCENA_ZADANIA_LISTA"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak OCENA_ZADANIA_LISTA podczas zapisu.");
                return false;
            }
            if (string.IsNullOrWhiteSpace(hiddenInputIdZadania.Value))
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak identyfikatora zadania. ");
                return false;
            }

            try
            {
                Class.Ocena.OcenaRow arkusz = (Class.Ocena.OcenaRow)Session["OCENA_ROW"];

                List<string> zadaniaId = (List<string>)Session["OCENA_ZADANIA_LISTA"];

                if (zadaniaId == null || zadaniaId.Count <= 0)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak zadań podczas zapisu.");
                    return false;
                }

                if (!zadaniaId.Contains(hiddenInputIdZadania.Value.ToUpper()))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono zadania o id: " + hiddenInputIdZadania.Value);
                    return false;
                }

                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo.OCENA_ZADANIA_BATCH";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters.Add("@P_ID_ZADANIA", SqlDbType.UniqueIdentifier);
                cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
                cmd.Parameters.Add("@P_PRIORYTET", SqlDbType.Int);
                cmd.Parameters.Add("@P_PRZEWIDYWANA_DATA_REALIZACJI", SqlDbType.DateTime);
                cmd.Parameters.Add("@P_NAZWA", SqlDbType.VarChar, 255);
                cmd.Parameters.Add("@P_OPIS", SqlDbType.VarChar);
                cmd.Parameters.Add("@P_STATUS", SqlDbType.VarChar, 3);
                cmd.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 6);
                cmd.Parameters.Add("@P_ROK_OCENY", SqlDbType.Int);
                cmd.Parameters.Add("@P_MIESIAC_OCENY", SqlDbType.Int);
                // new Guid throws FormatException for a malformed ID, which is caught below. The
                // due date is again the last day of the chosen month, and the status comes from
                // the dialog's ddlZadanieStatus.
                cmd.Parameters["@P_ID_ZADANIA"].Value = new Guid(hiddenInputIdZadania.Value);
                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = arkusz.ID_PRACOWNIKA;
                cmd.Parameters["@P_PRIORYTET"].Value = int.Parse(ddlZadaniePriorytet.SelectedValue);
                DateTime dtPrzDataRealizacji = DateTime.ParseExact(tbZadaniePrzewidywanaDataRealizacji.Text.Replace("-", "") + "01", "yyyyMMdd", null);
                dtPrzDataRealizacji = dtPrzDataRealizacji.AddMonths(1);
                cmd.Parameters["@P_PRZEWIDYWANA_DATA_REALIZACJI"].Value = dtPrzDataRealizacji.AddDays(-1);
                cmd.Parameters["@P_NAZWA"].Value = tbZadanieNazwa.Text;
                cmd.Parameters["@P_OPIS"].Value = tbZadanieOpis.Text;
                cmd.Parameters["@P_STATUS"].Value = ddlZadanieStatus.SelectedValue;
                cmd.Parameters["@P_ROK_OCENY"].Value = arkusz.ROK;
                cmd.Parameters["@P_MIESIAC_OCENY"].Value = arkusz.MIESIAC;
                cmd.Parameters["@P_OPERACJA"].Value = "UPDATE";
                            
                string err = "";

                if (!DataMod.Data.WykonajCommand(cmd, ref err))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu zadania: " + err);
                    return false;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd w metodzie zapisu zadania: " + ex.ToString());
                return false;  
            }

            return true;
        }

        /// <summary>
        /// Zapis wszystkich zadań dla pracownika.
        /// </summary>
        private bool ZapiszZadania()
        {
            // Saves the status and priority of every open task shown on the page in one UP_ALL
            // call to OCENA_ZADANIA_BATCH. A missing or empty stored list means nothing to save
            // and counts as success, so the sheet save that follows it in the handlers still runs.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return false;
            }
            if (Session["OCENA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak OCENA_ROW podczas zapisu.");
                return false;
            }
            if (Session["OCENA_ZADANIA_LISTA"] == null)
            {
                return true; //nie ma zadań
            }

            try
            {
                Class.Ocena.OcenaRow arkusz = (Class.Ocena.OcenaRow)Session["OCENA_ROW"];

                List<string> zadaniaId = (List<string>)Session["OCENA_ZADANIA_LISTA"];

                if (zadaniaId == null || zadaniaId.Count <= 0)
                {   
                    return true; //nie ma zadań
                }

                string zadaniaXml = "<zadania>";
                // Each ID in the list needs its ddlStatus and ddlPriorytet controls on this
                // request. They exist only when DodajSekcjeZadan rebuilt the table, so a single
                // missing control aborts the whole save before the database is called.
                foreach (string idZadania in zadaniaId)
                {
                    zadaniaXml += "<zadanie>";
                    zadaniaXml += "<ID_ZADANIA>" + idZadania + "</ID_ZADANIA>";
                    // Every task element carries the sheet's year and month along with the posted
                    // status and priority values.
                    zadaniaXml += "<ROK>" + arkusz.ROK.ToString() + "</ROK>";
                    zadaniaXml += "<MIESIAC>" + arkusz.MIESIAC.ToString() + "</MIESIAC>";

                    Control co = FindControl("ddlStatus" + idZadania);
                    if (co == null || !(co is DropDownList))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono ddl statusu zadania podczas zapisu.");
                        return false;
                    }
                    if (string.IsNullOrEmpty(((DropDownList)co).SelectedValue))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Status zadania nie może być pusty.");
                        return false;
                    }
                    zadaniaXml += "<STATUS>" + ((DropDownList)co).SelectedValue + "</STATUS>";

                    co = FindControl("ddlPriorytet" + idZadania);
                    if (co == null || !(co is DropDownList))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono ddl priorytetu zadania podczas zapisu.");
                        return false;
                    }
                    if (string.IsNullOrEmpty(((DropDownList)co).SelectedValue))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Priorytet zadania nie może być pusty.");
                        return false;
                    }
                    zadaniaXml += "<PRIORYTET>" + ((DropDownList)co).SelectedValue + "</PRIORYTET>";

                    zadaniaXml += "</zadanie>";
                }
                zadaniaXml += "</zadania>";

                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo.OCENA_ZADANIA_BATCH";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
                cmd.Parameters.Add("@P_DANE_XML", SqlDbType.Xml);
                cmd.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 6);
                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = arkusz.ID_PRACOWNIKA;
                cmd.Parameters["@P_DANE_XML"].Value = zadaniaXml;
                // The same procedure serves single inserts, updates and deletes; here only the
                // employee, the XML and UP_ALL are passed.
                cmd.Parameters["@P_OPERACJA"].Value = "UP_ALL";
                            
                string err = "";

                if (!DataMod.Data.WykonajCommand(cmd, ref err))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu zadań: " + err);
                    return false;
                }

            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd w metodzie zapisu zadań: " + ex.ToString());
                return false;  
            }

            return true;
        }

        /// <summary>
        /// Usuniecie zadania.
        /// </summary>
        private bool UsunZadanie(string idZadania)
        {
            // Deletes one task by ID through the DELETE operation. The string from lbUsun_Click is
            // turned into a Guid inside the try, so a malformed ID is reported in lblError instead
            // of thrown.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return false;
            }
            
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.OCENA_ZADANIA_BATCH";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_ZADANIA", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 6);

            try
            {
                cmd.Parameters["@P_ID_ZADANIA"].Value = new Guid(idZadania);
                cmd.Parameters["@P_OPERACJA"].Value = "DELETE";
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd uzupełniania parametrów podczas usuwania zadania: " + ex.ToString());
                return false;
            }

            string err = "";

            if (!DataMod.Data.WykonajCommand(cmd, ref err))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas usuwania zadania: " + err);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Acts only when the ZENDERIO_URL setting exists and a session row is present. It
        /// serialises the assessment, employee and period into XML with Uzytki.ObiektDoXml, fetches
        /// a base64 PDF through brineBex.Pobierz.PobierzPdfWs and sends it as a download.
        /// </summary>
        protected void btnDrukuj_Click(object sender, EventArgs e)
        {
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] != null && Session["OCENA_ROW"] != null)
            {
                var row = (Class.Ocena.OcenaRow)Session["OCENA_ROW"];
                string xmlParam;
                try
                {
                    brineBex.OcenaParametry parametry = new brineBex.OcenaParametry();
                    parametry.IdOceny = row.ID_OCENY;
                    parametry.IdPracownika = row.ID_PRACOWNIKA;
                    parametry.Rok = row.ROK;
                    parametry.Miesiac = row.MIESIAC;
                    xmlParam = Uzytki.ObiektDoXml(typeof(brineBex.OcenaParametry), parametry);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                    return;
                }
                string pdfBase64;
                try
                {
                    pdfBase64 = brineBex.Pobierz.PobierzPdfWs(xmlParam, "OcenaPobierzPdf", "www");
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                    return;
                }

                // A null or blank result does nothing, and the page renders again as usual.
                if (pdfBase64 != null && pdfBase64.Trim() != "")
                {
                    try
                    {
                        // A string that is not valid base64 makes FromBase64String throw; the
                        // catch below reports it.
                        byte[] bytesPdf = Convert.FromBase64String(pdfBase64);
                        // Headers and content are cleared first so the browser receives only the
                        // PDF, with its own content type and length.
                        Response.ClearContent();
                        Response.ClearHeaders();
                        // The file name joins surname, first name, year and unpadded month, so
                        // month 3 ends in "_3.pdf".
                        Response.AppendHeader("Content-Disposition", "attachment;filename=Ocena_" + row.NAZWISKO + "_" + row.IMIE + "_" + row.ROK.ToString() + "_" + row.MIESIAC.ToString() + ".pdf");
                        Response.AppendHeader("Content-Length", bytesPdf.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(bytesPdf);
                        Response.End();
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                        return;
                    }
                }
            }
        }
    }
}
