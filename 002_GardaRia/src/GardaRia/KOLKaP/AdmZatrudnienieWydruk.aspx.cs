/*
 * Builds a printable contract document in a DevExpress viewer for the contract row kept in
 * session, and records in the database that the contract has been printed. Page_Load points the
 * shared connection at the session connection string and restores the print-option checkboxes from
 * session on the first load. When a contract row, or with AKCJA=PRZEDLUZENIE an extension row, is
 * in session, it calls Inicjuj and then Wydrukowana. Inicjuj reads the contract-type flags from
 * that row, fills one table of dsZatrudnienie through the matching stored procedure, and binds the
 * matching report, with ZapiszZmiany overlaying session and request values first. The checkbox and
 * payment-date handlers store the options and call Inicjuj again, so on those postbacks the report
 * is built once from Page_Load with the posted states and again after the handler adjusts them.
 */
using System;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;
using GalleLio.KOLKaP.Kadry.Forms;
using GardaRia.DataMod;
using System.Data;
using GardaRia.KOLKaP.Class;


namespace GardaRia.KOLKaP
{
    public class AdmZatrudnienieWydruk : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by the three report commands and the print-marking commands; Page_Load replaces
        /// its connection string from session on every request before any of them runs.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdUmowaOPrace;
        protected System.Data.SqlClient.SqlCommand cmdUmowaZlecenie;
        protected System.Data.SqlClient.SqlCommand cmdUmowaODzielo;
        protected System.Data.SqlClient.SqlCommand cmdUmowaCp;
        protected System.Data.SqlClient.SqlCommand cmdSWydrukowUmowKonfigList;
        /// <summary>
        /// Typed dataset shared by every report branch; Inicjuj fills the table for the chosen
        /// contract type and binds the whole dataset as the report's data source, and ZapiszZmiany
        /// and UsunZnaczniki edit its rows in place.
        /// </summary>
        protected GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.CheckBox cbDrukujRachunek;
        protected System.Web.UI.WebControls.CheckBox cbDrukujUmowe;
        protected System.Web.UI.WebControls.CheckBox cbDrukujOswiadczenie;
        protected System.Web.UI.WebControls.Label lblData;
        /// <summary>
        /// Holds the payment date as text in the current culture's short date form; Inicjuj parses
        /// it back with the same culture for the commission and specific-task reports.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox tbDataWyplaty;
        /// <summary>
        /// Viewer that receives the report built by Inicjuj; if Inicjuj returns early with an
        /// error, nothing is bound to it in that call.
        /// </summary>
        protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

        /// <summary>
        /// Runs on every request, postbacks included, so the report is rebuilt and the print mark
        /// checked each time the page is shown or a control posts back.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Session["CONNECTION_STRING"] != null)
                this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                // Without a connection string nothing else can query, so the page writes the
                // no-session message and stops, leaving the report empty and nothing marked
                // printed.
                Response.Write(Wspolne.noSession);
                return;
            }

            // The flag is reset only when it already exists in session; a ZMIANA request never
            // creates it.
            if (Request.Params["ZMIANA"] == "true" && Session["RAP_ZATRUDNIENIE_UDE"] != null)
            {
                Session["RAP_ZATRUDNIENIE_UDE"] = false;
            }

            // An empty box gets today's date in the short form of the current culture, the same
            // culture Convert.ToDateTime later uses, so the default always parses.
            if (tbDataWyplaty.Text == "")
                tbDataWyplaty.Text = DateTime.Now.ToShortDateString();

            // The session value restores the checkbox only on the first load, when the checkbox
            // handler has not yet stored a value in this page's ViewState.
            if (!IsPostBack && Session["RAP_UMOWA_RACHUNEK"] != null && ViewState["RAP_UMOWA_RACHUNEK"] == null)
            {
                // The cast requires a bool in session; the checkbox handler writes only bools
                // under this key.
                cbDrukujRachunek.Checked = (bool)Session["RAP_UMOWA_RACHUNEK"];
            }
            if (!IsPostBack && Session["RAP_UMOWA_UMOWA"] != null && ViewState["RAP_UMOWA_UMOWA"] == null)
            {
                cbDrukujUmowe.Checked = (bool)Session["RAP_UMOWA_UMOWA"];
            }

            if (!IsPostBack && Session["RAP_UMOWA_OSWIADCZENIE"] != null && ViewState["RAP_UMOWA_OSWIADCZENIE"] == null)
            {
                cbDrukujOswiadczenie.Checked = (bool)Session["RAP_UMOWA_OSWIADCZENIE"];
            }


            // These two tests are the same ones Inicjuj and Wydrukowana use to pick a row: with
            // AKCJA=PRZEDLUZENIE only the extension row counts, and without it only the contract
            // row counts, so a contract row in session is ignored during an extension.
            if ((Session["ZATRUDNIENIE_ROW"] != null && Request.Params["AKCJA"] != "PRZEDLUZENIE")
                    ||
                (Request.Params["AKCJA"] == "PRZEDLUZENIE" && Session["WSP_PU_ROW"] != null)
                )
            {
                // The report is always opened read-only here, and the posted checkbox states
                // decide which parts appear.
                Inicjuj(false, cbDrukujUmowe.Checked, cbDrukujRachunek.Checked, cbDrukujOswiadczenie.Checked);
                // Runs after Inicjuj whether or not Inicjuj bound a report or wrote an error.
                Wydrukowana();
            }
        }

        /// <summary>
        /// Records the first print once per row: DATA_WYDRUKOWANIA equal to DateTime.MinValue means
        /// not yet printed. Returns false when neither row applies or the database call fails, and
        /// true when the row was already marked or the call succeeds.
        /// </summary>
        private bool Wydrukowana()
        {
            if (Session["ZATRUDNIENIE_ROW"] != null && Request.Params["AKCJA"] != "PRZEDLUZENIE")
            {
                Class.Zatrudnienie.ZatrudnienieRow zRow = (Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                if (zRow.DATA_WYDRUKOWANIA == DateTime.MinValue)
                {
                    // Calls the contract batch procedure with operation WYDRUKOWANA, identifying
                    // the application by ID_WNIOSKU and the company from session.
                    SqlCommand cmd = new SqlCommand
                    {
                        CommandText = "dbo.[AK_ZATRUDNIENIE_BATCH]",
                        CommandType = CommandType.StoredProcedure,
                        Connection = conn,
                        Parameters =
                        {
                             new SqlParameter("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier, 16),
                             new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16),
                             new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 12)
                        }
                    };
                    cmd.Parameters["@P_ID_WNIOSKU"].Value = zRow.ID_WNIOSKU;
                    // Session ID_FIRMY must hold a Guid; unboxing a missing value or another type
                    // throws here.
                    cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    cmd.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";
                    string blad = "";
                    // WykonajCommand reports failure through its return value and puts the message
                    // in blad; on failure the row's date stays MinValue, so a later load tries the
                    // mark again.
                    if (Data.WykonajCommand(cmd, ref blad))
                    {
                    }
                    else
                        return false;
                    // The local time is set only after the procedure succeeds, so the MinValue
                    // check above skips the call for this row object from now on.
                    zRow.DATA_WYDRUKOWANIA = DateTime.Now;
                }
                return true;
            }
            else if (Request.Params["AKCJA"] == "PRZEDLUZENIE" && Session["WSP_PU_ROW"] != null)
            {

                // Extension path: the same marking pattern, but through the extension batch
                // procedure keyed by ID_PRZEDLUZENIA.
                Class.Wspolpraca.PrzedluzenieRow PU = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];
                if (PU.DATA_WYDRUKOWANIA == DateTime.MinValue)
                {
                    SqlCommand cmd = new SqlCommand
                    {
                        CommandText = "dbo.[AK_PRZEDLUZENIE_UMOWY_BATCH]",
                        CommandType = CommandType.StoredProcedure,
                        Connection = conn,
                        Parameters =
                        {
                             new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
                             new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16),
                             new SqlParameter("@P_ID_PRZEDLUZENIA", SqlDbType.UniqueIdentifier, 16),
                             new SqlParameter("@P_ID_UMOWY", SqlDbType.UniqueIdentifier, 16),
                             new SqlParameter("@P_ID_MPZ", SqlDbType.UniqueIdentifier, 16),
                             new SqlParameter("@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier, 16),
                             new SqlParameter("@P_ID_UMOWY_NEW", SqlDbType.UniqueIdentifier, 16),
                             new SqlParameter("@P_KWOTA", SqlDbType.Money, 4),
                             new SqlParameter("@P_DATA_PRZEDLUZENIA", SqlDbType.DateTime, 4),
                             new SqlParameter("@P_ID_OKRESU", SqlDbType.UniqueIdentifier, 16),
                             new SqlParameter("@P_ID_OKRESU_UMOWY", SqlDbType.UniqueIdentifier, 16),
                             new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 12)
                        }
                    };
                    // Only the extension id, company id and operation carry values; the comment
                    // below explains the remaining NULLs.
                    cmd.Parameters["@P_ID_PRZEDLUZENIA"].Value = PU.ID_PRZEDLUZENIA;
                    cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    cmd.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";

                    //Przy oznaczaniu wydruku pozostałe parametry procedury nie są potrzebne - przekazujemy NULL
                    cmd.Parameters["@P_ID_UMOWY"].Value = DBNull.Value;
                    cmd.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                    cmd.Parameters["@P_ID_STANOWISKA"].Value = DBNull.Value;
                    cmd.Parameters["@P_ID_UMOWY_NEW"].Value = DBNull.Value;
                    cmd.Parameters["@P_KWOTA"].Value = DBNull.Value;
                    cmd.Parameters["@P_DATA_PRZEDLUZENIA"].Value = DBNull.Value;
                    cmd.Parameters["@P_ID_OKRESU"].Value = DBNull.Value;
                    cmd.Parameters["@P_ID_OKRESU_UMOWY"].Value = DBNull.Value;

                    string blad = "";
                    if (Data.WykonajCommand(cmd, ref blad))
                    {
                    }
                    else
                        return false;
                    // Set only after a successful call, mirroring the contract path.
                    PU.DATA_WYDRUKOWANIA = DateTime.Now;
                }
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Chooses the report by the row's flags in a fixed order, employment before commission
        /// before specific task, so a row flagged for more than one type gets only the first. With
        /// no matching row in session all flags stay false and nothing is built. Each error is
        /// written into the response and ends the method before a report is bound. doEdycji reaches
        /// the report only in the employment and specific-task branches; umowa, rachunek and
        /// oswiadczenie set the visibility of report parts.
        /// </summary>
        private void Inicjuj(bool doEdycji, bool umowa, bool rachunek, bool oswiadczenie)
        {
            Boolean praca = false;
            Boolean zlecenie = false;
            Boolean dzielo = false;
            Boolean faktura = false;
            object id_umowy = DBNull.Value;
            object id_stanowiska = DBNull.Value;

            if (Session["ZATRUDNIENIE_ROW"] != null && Request.Params["AKCJA"] != "PRZEDLUZENIE")
            {
                Class.Zatrudnienie.ZatrudnienieRow zRow = new Class.Zatrudnienie.ZatrudnienieRow();
                zRow = (Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                // A flag counts as set only when it equals "T" exactly; any other text, such as
                // "t" or "N", leaves it false.
                praca = zRow.PRACA.Equals("T");
                zlecenie = zRow.ZLECENIE.Equals("T");
                dzielo = zRow.DZIELO.Equals("T");
                faktura = zRow.FAKTURA.Equals("T");
                id_umowy = zRow.ID_UMOWY;
                id_stanowiska = zRow.ID_STANOWISKA;
            }
            else if (Request.Params["AKCJA"] == "PRZEDLUZENIE" && Session["WSP_PU_ROW"] != null)
            {
                Class.Wspolpraca.PrzedluzenieRow PU = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];
                praca = PU.PRACA.Equals("T");
                zlecenie = PU.ZLECENIE.Equals("T");
                dzielo = PU.DZIELO.Equals("T");
                faktura = PU.FAKTURA.Equals("T");
                // An extension prints the new contract, so the new contract id and new position id
                // are used rather than the original ones.
                id_umowy = PU.ID_UMOWY_NEW;
                id_stanowiska = PU.ID_STANOWISKA_NEW;
            }
            string blad = "";

            if (praca)
            {
                string kod_pp = "";
                bool obsluga_pp_przez_wynagrodzenie;
                // The POCHODNE_PLACY_NA_UMOWIE option decides whether the salary-related section
                // is shown; if it cannot be read, the error is written and no report is built.
                if (!Data.OdczytajOpcje("POCHODNE_PLACY_NA_UMOWIE", ref blad, ref kod_pp))
                {
                    Response.Write("Błąd podczas odczytu rodzaju obsługi pochodnych płacy: " + blad);
                    return;
                }
                // Only the exact, case-sensitive value "WYNAGRODZENIE" turns the section on; an
                // empty option or any other text leaves it off.
                obsluga_pp_przez_wynagrodzenie = !string.IsNullOrEmpty(kod_pp) && kod_pp == "WYNAGRODZENIE";


                // For employment contracts only the statement checkbox is offered; the bill and
                // contract checkboxes belong to the other two types.
                cbDrukujOswiadczenie.Visible = true;
                cbDrukujRachunek.Visible = false;
                cbDrukujUmowe.Visible = false;

                cmdUmowaOPrace.Parameters["@P_ID_UMOWY"].Value = id_umowy;
                // Cleared before filling because Inicjuj can run twice in one request, from
                // Page_Load and then from a handler, and the table would otherwise collect rows
                // from both fills.
                dsZatrudnienie.RAP_UMOWA_O_PRACE.Clear();

                blad = "";
                // Get2Table fills both RAP_UMOWA_O_PRACE and RAP_UMOWA_O_PRACE_WYDRUK from this
                // one command; a non-empty blad afterwards marks failure.
                Data.Get2Table(cmdUmowaOPrace, dsZatrudnienie.RAP_UMOWA_O_PRACE, dsZatrudnienie.RAP_UMOWA_O_PRACE_WYDRUK, ref blad);

                if (blad != "")
                {
                    Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + blad));
                    return;
                }
                if (dsZatrudnienie.RAP_UMOWA_O_PRACE.Rows.Count > 0)
                {
                    // Only the first row is checked; a contract period coded "ZAST" hides the
                    // statement checkbox, and any other code, or no rows at all, leaves it
                    // visible.
                    if (dsZatrudnienie.RAP_UMOWA_O_PRACE.Rows[0]["KOD_OKRESU_UMOWY"].ToString() == "ZAST")
                    {
                        cbDrukujOswiadczenie.Visible = false;

                    }
                    else
                    {
                        cbDrukujOswiadczenie.Visible = true;
                    }
                }
                // With AutoPostBack on, ticking the statement box posts back at once so its
                // handler can rebuild the report.
                if (cbDrukujOswiadczenie.Visible)
                    cbDrukujOswiadczenie.AutoPostBack = true;


                //UmowaPochodnePlacy
                SqlCommand cmd=new SqlCommand
                {
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "dbo.UMOWA_POCHODNE_PLACY_LIST",
                    Parameters =
                        {
                             {"@P_ID_UMOWY",SqlDbType.UniqueIdentifier}
                        }
                };
                
                // The same contract id as the main report, so both tables describe one contract.
                cmd.Parameters["@P_ID_UMOWY"].Value=id_umowy;

                // blad is still empty here, because any earlier error has already returned, so a
                // non-empty value below comes from this call.
                Data.GetTable(cmd, dsZatrudnienie.UMOWA_POCHODNE_PLACY_LIST, ref blad);

                if (blad != "")
                {
                    Response.Write(Wspolne.FormatError("Błąd podczas pobierania pochodnych płacy: " + blad));
                    return;
                }



                // The report reads its tables from the whole dataset; the option read above
                // decides whether the salary-related part is shown.
                rptUmowaOPrace report = new rptUmowaOPrace();
                report.DataSource = dsZatrudnienie;
                report.UstawDoEdycji(doEdycji);
                report.OswiadczenieVisible = oswiadczenie;
                report.PochodnePlacyVisible = obsluga_pp_przez_wynagrodzenie;
                dv.Report = report;
                // Generates the pages now so the viewer has a finished document for this response.
                dv.Report.CreateDocument();
            }
            else if (zlecenie)
            {
                // Commission contracts offer the contract and bill parts plus the payment date,
                // which the procedure needs.
                cbDrukujOswiadczenie.Visible = false;
                cbDrukujRachunek.Visible = true;
                cbDrukujUmowe.Visible = true;
                tbDataWyplaty.Visible = true;
                lblData.Visible = true;
                cmdUmowaZlecenie.Parameters["@P_ID_UMOWY"].Value = id_umowy;
                try
                {
                    if (tbDataWyplaty.Text != "")
                    {
                        // Convert.ToDateTime parses in the current culture; text that does not
                        // parse throws and the catch below writes the invalid-date message.
                        DateTime data_wyplaty = Convert.ToDateTime(tbDataWyplaty.Text);
                        cmdUmowaZlecenie.Parameters["@P_DATA_WYPLATY"].Value = data_wyplaty;
                    }
                    else
                    {
                        Response.Write(Wspolne.FormatError("Data wypłaty nie może być pusta."));
                        return;
                    }
                }
                catch
                {
                    Response.Write(Wspolne.FormatError("Niepoprawna data wypłaty"));
                    return;
                }

                dsZatrudnienie.RAP_UMOWA_ZLECENIE.Clear();

                blad = "";
                // The command must already carry both parameters set above; a non-empty blad means
                // the fill failed.
                Data.GetTable(cmdUmowaZlecenie, (DataTable)dsZatrudnienie.RAP_UMOWA_ZLECENIE, ref blad);

                if (blad != "")
                {
                    Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + blad));
                    return;
                }
                // AutoPostBack lets each of the two checkboxes rebuild the report as soon as it
                // changes.
                if (cbDrukujRachunek.Visible)
                    cbDrukujRachunek.AutoPostBack = true;
                if (cbDrukujUmowe.Visible)
                    cbDrukujUmowe.AutoPostBack = true;
                rptUmowaZlecenie report = new rptUmowaZlecenie();
                report.DataSource = dsZatrudnienie;
                report.UmowaVisible = umowa;
                // drRachunku is the bill part of the report; it is bound to the same commission
                // table, so it prints one detail per row of RAP_UMOWA_ZLECENIE.
                report.drRachunku.Visible = rachunek;
                report.drRachunku.DataSource = dsZatrudnienie;
                report.drRachunku.DataMember = dsZatrudnienie.RAP_UMOWA_ZLECENIE.TableName;
                dv.Report = report;
                dv.Report.CreateDocument();
            }
            else if (dzielo)//DZIEŁO
            {
                // Specific-task contracts offer the contract and bill parts, and the payment date
                // is parsed the same way as for commission contracts.
                cbDrukujOswiadczenie.Visible = false;
                cbDrukujRachunek.Visible = true;
                cbDrukujUmowe.Visible = true;
                cmdUmowaODzielo.Parameters["@P_ID_UMOWY"].Value = id_umowy;
                try
                {
                    if (tbDataWyplaty.Text != "")
                    {
                        DateTime data_wyplaty = Convert.ToDateTime(tbDataWyplaty.Text);
                        cmdUmowaODzielo.Parameters["@P_DATA_WYPLATY"].Value = data_wyplaty;
                    }
                    else
                    {
                        Response.Write(Wspolne.FormatError("Data wypłaty nie może być pusta."));
                        return;
                    }
                }
                catch
                {
                    Response.Write(Wspolne.FormatError("Niepoprawna data wypłaty"));
                    return;
                }
                dsZatrudnienie.RAP_UMOWA_O_DZIELO.Clear();

                blad = "";
                // Cast to DataTable for GetTable; a non-empty blad after the call means the fill
                // failed.
                Data.GetTable(cmdUmowaODzielo, (DataTable)dsZatrudnienie.RAP_UMOWA_O_DZIELO, ref blad);

                if (blad != "")
                {
                    Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + blad));
                    return;
                }
                // Values from session and from the request replace the loaded values before the
                // report binds. This happens on every load, postbacks included.
                ZapiszZmiany(dsZatrudnienie.RAP_UMOWA_O_DZIELO, false, "Dzielo");
                rptUmowaODzielo report = new rptUmowaODzielo();
                report.DataSource = dsZatrudnienie;
                report.UstawDoEdycji(doEdycji);
                report.UmowaVisible = umowa;
                // rachunek and umowa decide which parts appear, with the same meaning as in the
                // commission report.
                report.drRachunku.Visible = rachunek;
                dv.Report = report;
                dv.Report.CreateDocument();
            }
        }

        /// <summary>
        /// Replaces placeholder symbols in the text of every section row of RAP_UMOWA_CP_SEKCJE
        /// with values from the first row of RAP_UMOWA_CP. Each row of S_WYDRUKOW_UMOW_KONFIG_LIST
        /// pairs a SYMBOL with a POLE column name; rows whose POLE is not a column of RAP_UMOWA_CP
        /// are skipped. Replace is ordinal and case-sensitive and swaps every occurrence, so a
        /// config row with SYMBOL S and POLE P turns each S in every section into the row's P
        /// value. Config rows are applied in table order, so a value that itself contains a later
        /// symbol is replaced again.
        /// </summary>
        private void UsunZnaczniki()
        {
            for (int j = 0; j < dsZatrudnienie.RAP_UMOWA_CP_SEKCJE.Count; j++)
            {
                foreach (DataRow dr in dsZatrudnienie.S_WYDRUKOW_UMOW_KONFIG_LIST.Rows)
                {
                    // Whenever any POLE matches a column, RAP_UMOWA_CP must have at least one row,
                    // because the value is always taken from row 0.
                    if (dsZatrudnienie.RAP_UMOWA_CP.Columns[dr["POLE"].ToString()] != null)
                    {
                        if (dsZatrudnienie.RAP_UMOWA_CP.Columns[dr["POLE"].ToString()].DataType.ToString() == "System.DateTime")
                        {
                            // Date columns are written as year-month-day regardless of the
                            // culture; a null date becomes empty text.
                            string temp = string.Format("{0:yyyy-MM-dd}", dsZatrudnienie.RAP_UMOWA_CP.Rows[0][dr["POLE"].ToString()]);
                            dsZatrudnienie.RAP_UMOWA_CP_SEKCJE.Rows[j]["TRESC"] = dsZatrudnienie.RAP_UMOWA_CP_SEKCJE.Rows[j]["TRESC"].ToString().Replace(dr["SYMBOL"].ToString(), temp);
                        }
                        else
                        {
                            // Non-date values use their default ToString, so decimals and numbers
                            // follow the current culture's formatting.
                            dsZatrudnienie.RAP_UMOWA_CP_SEKCJE.Rows[j]["TRESC"] = dsZatrudnienie.RAP_UMOWA_CP_SEKCJE.Rows[j]["TRESC"].ToString().Replace(dr["SYMBOL"].ToString(), dsZatrudnienie.RAP_UMOWA_CP.Rows[0][dr["POLE"].ToString()].ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overlays user edits on row 0 of the report table. Session values keyed Prefix+column are
        /// applied first. Request parameters with the same keys then override them and are written
        /// back to session through edytujDataSet. Nothing is applied when the PostBack parameter
        /// is true. Row 0 must exist whenever a matching key is present.
        /// </summary>
        private void ZapiszZmiany(DataTable tabela, bool PostBack, string umowa)
        {
            if (!PostBack)
            {
                // Commission and specific-task contracts share one routine and differ only in the
                // table name and the session and request key prefix.
                if (umowa == "Zlecenie" || umowa == "Dzielo")
                {
                    string pole = "";
                    string NazwaTabeli = "";
                    string Prefix = "";
                    if (umowa == "Zlecenie")
                    {
                        NazwaTabeli = "RAP_UMOWA_ZLECENIE";
                        Prefix = "RAP_ZATRUDNIENIE_Z_";
                    }
                    else
                    {
                        NazwaTabeli = "RAP_UMOWA_O_DZIELO";
                        Prefix = "RAP_ZATRUDNIENIE_D_";
                    }
                    // Every session key is tested against every column, so the cost grows with
                    // session size times column count. Session values are stored as text, and
                    // assigning one to a typed column converts it to the column's type, so text
                    // that does not convert throws.
                    for (int i = 0; i < Session.Count; i++)
                        for (int j = 0; j < dsZatrudnienie.Tables[NazwaTabeli].Columns.Count; j++)
                        {
                            pole = dsZatrudnienie.Tables[NazwaTabeli].Columns[j].ColumnName;
                            // Values equal, as text, to what the row already holds are skipped,
                            // leaving the row unedited.
                            if (Session.Keys[i].ToString() == Prefix + pole && Session[i].ToString() != dsZatrudnienie.Tables[NazwaTabeli].Rows[0][pole].ToString())
                            {
                                dsZatrudnienie.Tables[NazwaTabeli].Rows[0].BeginEdit();
                                dsZatrudnienie.Tables[NazwaTabeli].Rows[0][pole] = Session[i].ToString();
                                dsZatrudnienie.Tables[NazwaTabeli].Rows[0].EndEdit();
                            }
                        }
                    // Request.Params merges the query string, form fields, cookies and server
                    // variables, and a key sent more than once yields its values joined by commas.
                    // Decimal columns take a value only when SprawdzKwote accepts it; other
                    // columns take it unchecked.
                    for (int i = 0; i < Request.Params.Count; i++)
                    {
                        for (int j = 0; j < dsZatrudnienie.Tables[NazwaTabeli].Columns.Count; j++)
                        {
                            pole = dsZatrudnienie.Tables[NazwaTabeli].Columns[j].ColumnName;
                            if (Prefix + pole == Request.Params.Keys[i].ToString() && dsZatrudnienie.Tables[NazwaTabeli].Rows[0][pole].ToString() != Request.Params[i].ToString())
                            {
                                if (dsZatrudnienie.Tables[NazwaTabeli].Columns[pole].DataType.ToString() == "System.Decimal")
                                {
                                    if (FormatDanych.SprawdzKwote(Request.Params[i]))
                                    {
                                        // The first overload writes the request value at index i
                                        // both to session and to row 0, so the edit is kept for
                                        // later loads.
                                        edytujDataSet((Prefix + pole), pole, 0, i, NazwaTabeli);
                                    }
                                }
                                else
                                {
                                    edytujDataSet((Prefix + pole), pole, 0, i, NazwaTabeli);
                                }
                            }
                        }
                    }
                }
                else if (umowa == "Praca")
                {
                    // Employment contracts add a rule for REPREZENTANT, STANOWISKO and
                    // MIEJSCE_WYKONYWANIA: each can arrive under its plain key or under the key
                    // with "ZAST" appended.
                    string pole = "";
                    int flaga = 0;
                    int wybor = 0;
                    string Prefix = "RAP_ZATRUDNIENIE_P_";
                    for (int i = 0; i < Session.Count; i++)
                        for (int j = 0; j < dsZatrudnienie.RAP_UMOWA_O_PRACE.Columns.Count; j++)
                        {
                            pole = dsZatrudnienie.RAP_UMOWA_O_PRACE.Columns[j].ColumnName;
                            if (Session.Keys[i].ToString() == Prefix + pole && Session[i].ToString() != dsZatrudnienie.RAP_UMOWA_O_PRACE.Rows[0][pole].ToString())
                            {
                                dsZatrudnienie.RAP_UMOWA_O_PRACE.Rows[0].BeginEdit();
                                dsZatrudnienie.RAP_UMOWA_O_PRACE.Rows[0][pole] = Session[i].ToString();
                                dsZatrudnienie.RAP_UMOWA_O_PRACE.Rows[0].EndEdit();
                            }
                        }
                    for (int i = 0; i < Request.Params.Count; i++)
                    {
                        for (int j = 0; j < dsZatrudnienie.RAP_UMOWA_O_PRACE.Columns.Count; j++)
                        {
                            pole = dsZatrudnienie.RAP_UMOWA_O_PRACE.Columns[j].ColumnName;
                            // This block runs for these three columns on every pass over the
                            // request parameters, whatever key index i holds, unlike the other
                            // columns, which are matched against key i.
                            if (pole == "REPREZENTANT" || pole == "STANOWISKO" || pole == "MIEJSCE_WYKONYWANIA")
                            {
                                // With a session value, the ZAST key wins when it differs from
                                // session; when it equals session, or is absent, the plain key
                                // wins if it differs. Without a session value, both keys are
                                // compared against the row instead, the plain key first.
                                if (Session[Prefix + pole] != null)
                                {
                                    if (Request.Params[Prefix + pole + "ZAST"] != null)
                                    {
                                        if (Request.Params[Prefix + pole + "ZAST"].ToString() != Session[Prefix + pole].ToString())
                                        {
                                            // flaga makes the first decision final: wybor is set
                                            // at most once per call and then applies to each of
                                            // the three fields on every later pass. For example,
                                            // if STANOWISKO's ZAST value differs first, wybor
                                            // becomes 2 and REPREZENTANT is also read from its
                                            // ZAST key.
                                            if (flaga == 0)
                                            {
                                                wybor = 2;
                                                flaga = 1;
                                            }
                                        }
                                        else
                                        {
                                            if (Request.Params[Prefix + pole] != null && Request.Params[Prefix + pole].ToString() != Session[Prefix + pole].ToString() && flaga == 0)
                                            {
                                                wybor = 1;
                                                flaga = 1;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (Request.Params[Prefix + pole] != null && Request.Params[Prefix + pole].ToString() != Session[Prefix + pole].ToString() && flaga == 0)
                                        {
                                            wybor = 1;
                                            flaga = 1;
                                        }
                                    }
                                }
                                else
                                {
                                    if (Request.Params[Prefix + pole] != null)
                                    {
                                        if (Request.Params[Prefix + pole].ToString() != dsZatrudnienie.RAP_UMOWA_O_PRACE.Rows[0][pole].ToString())
                                        {
                                            if (flaga == 0)
                                            {
                                                wybor = 1;
                                                flaga = 1;
                                            }
                                        }
                                        else
                                            if (Request.Params[Prefix + pole + "ZAST"] != null && Request.Params[Prefix + pole + "ZAST"].ToString() != dsZatrudnienie.RAP_UMOWA_O_PRACE.Rows[0][pole].ToString() && flaga == 0)
                                            {
                                                wybor = 2;
                                                flaga = 1;
                                            }
                                    }
                                    else
                                    {
                                        if (Request.Params[Prefix + pole + "ZAST"] != null && Request.Params[Prefix + pole + "ZAST"].ToString() != dsZatrudnienie.RAP_UMOWA_O_PRACE.Rows[0][pole].ToString() && flaga == 0)
                                        {
                                            wybor = 2;
                                            flaga = 1;
                                        }
                                    }
                                }
                                // wybor 1 copies the plain key, 2 copies the ZAST key, and 0
                                // leaves the field as it is.
                                switch (wybor)
                                {
                                    case 1:
                                        {
                                            // The second overload looks the request value up by
                                            // name, because the key that supplied it is chosen
                                            // here rather than at index i.
                                            edytujDataSet(Prefix + pole, pole, 0, Prefix + pole, "RAP_UMOWA_O_PRACE");
                                        }
                                        break;
                                    case 2:
                                        {
                                            edytujDataSet(Prefix + pole, pole, 0, Prefix + pole + "ZAST", "RAP_UMOWA_O_PRACE");
                                        }
                                        break;
                                }
                            }
                            else
                                if (Prefix + pole == Request.Params.Keys[i].ToString() && dsZatrudnienie.RAP_UMOWA_O_PRACE.Rows[0][pole].ToString() != Request.Params[i].ToString())
                                {
                                    // Date columns take a value only when SprawdzDate accepts it,
                                    // and decimal columns only when SprawdzKwote does; all other
                                    // columns take the value unchecked.
                                    if (dsZatrudnienie.RAP_UMOWA_O_PRACE.Columns[pole].DataType.ToString() == "System.DateTime")
                                    {
                                        if (FormatDanych.SprawdzDate(Request.Params[i]))
                                        {
                                            edytujDataSet((Prefix + pole), pole, 0, i, "RAP_UMOWA_O_PRACE");
                                        }
                                    }
                                    else
                                        if (dsZatrudnienie.RAP_UMOWA_O_PRACE.Columns[pole].DataType.ToString() == "System.Decimal")
                                        {
                                            if (FormatDanych.SprawdzKwote(Request.Params[i]))
                                            {
                                                edytujDataSet((Prefix + pole), pole, 0, i, "RAP_UMOWA_O_PRACE");
                                            }
                                        }
                                        else
                                        {
                                            edytujDataSet((Prefix + pole), pole, 0, i, "RAP_UMOWA_O_PRACE");
                                        }
                                }
                        }
                    }
                }
                // The CP contract text field TRESC is handled apart from the other columns. A key
                // counts as a TRESC key when it equals the prefix plus "TRESC" or when dropping
                // its last character gives that, so a key like RAP_UMOWACP_TRESC1 also counts.
                if (umowa == "UmowaCP")
                {
                    string pole = "";
                    string NazwaTabeli = "";
                    string Prefix = "";
                    NazwaTabeli = "RAP_UMOWA_CP";
                    Prefix = "RAP_UMOWACP_";



                    for (int i = 0; i < Session.Count; i++)
                    {
                        // Substring with Length - 1 requires a non-empty key.
                        if (Session.Keys[i].ToString() != Prefix + "TRESC" && Session.Keys[i].Substring(0, Session.Keys[i].Length - 1) != Prefix + "TRESC")
                        {
                            for (int j = 0; j < dsZatrudnienie.Tables[NazwaTabeli].Columns.Count; j++)
                            {
                                pole = dsZatrudnienie.Tables[NazwaTabeli].Columns[j].ColumnName;
                                if (Session.Keys[i].ToString() == Prefix + pole && Session[i].ToString() != dsZatrudnienie.Tables[NazwaTabeli].Rows[0][pole].ToString())
                                {
                                    dsZatrudnienie.Tables[NazwaTabeli].Rows[0].BeginEdit();
                                    dsZatrudnienie.Tables[NazwaTabeli].Rows[0][pole] = Session[i].ToString();
                                    dsZatrudnienie.Tables[NazwaTabeli].Rows[0].EndEdit();
                                }
                            }
                        }
                        else
                        {
                            // Every TRESC-like key leads back to the base TRESC session value,
                            // which therefore must be present whenever a variant key is.
                            if (Session[Prefix + "TRESC"].ToString() != dsZatrudnienie.Tables[NazwaTabeli].Rows[0]["TRESC"].ToString())
                            {
                                dsZatrudnienie.Tables[NazwaTabeli].Rows[0].BeginEdit();
                                dsZatrudnienie.Tables[NazwaTabeli].Rows[0]["TRESC"] = Session[Prefix + "TRESC"].ToString();
                                dsZatrudnienie.Tables[NazwaTabeli].Rows[0].EndEdit();
                            }
                        }
                    }
                    for (int i = 0; i < Request.Params.Count; i++)
                    {
                        // Request keys for TRESC are skipped here, so TRESC changes reach the row
                        // only through session.
                        if (Request.Params.Keys[i] != Prefix + "TRESC" && Request.Params.Keys[i].Substring(0, Request.Params.Keys[i].Length - 1) != Prefix + "TRESC")
                        {
                            for (int j = 0; j < dsZatrudnienie.Tables[NazwaTabeli].Columns.Count; j++)
                            {
                                pole = dsZatrudnienie.Tables[NazwaTabeli].Columns[j].ColumnName;
                                if (Prefix + pole == Request.Params.Keys[i].ToString() && dsZatrudnienie.Tables[NazwaTabeli].Rows[0][pole].ToString() != Request.Params[i].ToString())
                                {
                                    // The same date and amount checks as the employment branch
                                    // guard the remaining CP columns.
                                    if (dsZatrudnienie.Tables[NazwaTabeli].Columns[pole].DataType.ToString() == "System.DateTime")
                                    {
                                        if (FormatDanych.SprawdzDate(Request.Params[i]))
                                        {
                                            edytujDataSet((Prefix + pole), pole, 0, i, NazwaTabeli);
                                        }
                                    }
                                    else
                                        if (dsZatrudnienie.Tables[NazwaTabeli].Columns[pole].DataType.ToString() == "System.Decimal")
                                        {
                                            if (FormatDanych.SprawdzKwote(Request.Params[i]))
                                            {
                                                edytujDataSet((Prefix + pole), pole, 0, i, NazwaTabeli);
                                            }
                                        }
                                        else
                                        {
                                            edytujDataSet((Prefix + pole), pole, 0, i, NazwaTabeli);
                                        }
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Writes one request value, chosen by its index, to both session and one row cell. Session
        /// is written before the row, so the value is stored even if the typed column then rejects
        /// it.
        /// </summary>
        private void edytujDataSet(string nazwaZmiennejSesyjnej, string nazwaPolaWDataSet, int wierszWDataSet, int indexParametruRequest, string nazwaTabeli)
        {
            Session[nazwaZmiennejSesyjnej] = Request.Params[indexParametruRequest].ToString();
            dsZatrudnienie.Tables[nazwaTabeli].Rows[wierszWDataSet].BeginEdit();
            dsZatrudnienie.Tables[nazwaTabeli].Rows[wierszWDataSet][nazwaPolaWDataSet] = Request.Params[indexParametruRequest].ToString();
            dsZatrudnienie.Tables[nazwaTabeli].Rows[wierszWDataSet].EndEdit();
        }

        /// <summary>
        /// Same as the index overload, but the request value is found by key name; the named
        /// parameter must be present, since a missing key gives null and ToString then throws.
        /// </summary>
        private void edytujDataSet(string nazwaZmiennejSesyjnej, string nazwaPolaWDataSet, int wierszWDataSet, string nazwaParametruRequest, string nazwaTabeli)
        {
            Session[nazwaZmiennejSesyjnej] = Request.Params[nazwaParametruRequest].ToString();
            dsZatrudnienie.Tables[nazwaTabeli].Rows[wierszWDataSet].BeginEdit();
            dsZatrudnienie.Tables[nazwaTabeli].Rows[wierszWDataSet][nazwaPolaWDataSet] = Request.Params[nazwaParametruRequest].ToString();
            dsZatrudnienie.Tables[nazwaTabeli].Rows[wierszWDataSet].EndEdit();
        }


        /// <summary>
        /// Serves both the bill and the contract checkboxes and keeps at least one of the pair
        /// ticked. For example, with only the contract ticked, unticking it ticks the bill again;
        /// with both ticked, unticking one leaves the other unchanged.
        /// </summary>
        protected void cbDrukujRachunek_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is System.Web.UI.WebControls.CheckBox)
            {
                if ((sender as System.Web.UI.WebControls.CheckBox) == cbDrukujRachunek)
                {
                    //gdy zadna z polaczonych czesci nie jest zaznaczona - zaznacz druga
                    if (cbDrukujRachunek.Checked == false && cbDrukujUmowe.Checked == false)
                    {
                        cbDrukujUmowe.Checked = true;
                    }
                }
                if ((sender as System.Web.UI.WebControls.CheckBox) == cbDrukujUmowe)
                {
                    if (cbDrukujRachunek.Checked == false && cbDrukujUmowe.Checked == false)
                    {
                        cbDrukujRachunek.Checked = true;
                    }
                }
            }
            // Session keeps the choice for later page visits, while ViewState marks it for this
            // page.
            Session["RAP_UMOWA_RACHUNEK"] = cbDrukujRachunek.Checked;
            ViewState["RAP_UMOWA_RACHUNEK"] = cbDrukujRachunek.Checked;
            Session["RAP_UMOWA_UMOWA"] = cbDrukujUmowe.Checked;
            ViewState["RAP_UMOWA_UMOWA"] = cbDrukujUmowe.Checked;

            Session["RAP_UMOWA_OSWIADCZENIE"] = cbDrukujOswiadczenie.Checked;
            ViewState["RAP_UMOWA_OSWIADCZENIE"] = cbDrukujOswiadczenie.Checked;

            // Rebuilds the report with the adjusted states, after Page_Load has already built it
            // once with the posted ones.
            Inicjuj(false, cbDrukujUmowe.Checked, cbDrukujRachunek.Checked, cbDrukujOswiadczenie.Checked);
        }

        /// <summary>
        /// Saves all three checkbox states under the RAP_ZATRUDNIENIE_* keys, clears the
        /// RAP_ZATRUDNIENIE_UDE flag, and rebuilds the report with the new statement setting.
        /// </summary>
        protected void cbDrukujOswiadczenie_CheckedChanged(object sender, EventArgs e)
        {
            Session["RAP_ZATRUDNIENIE_UDE"] = false;

            Session["RAP_ZATRUDNIENIE_DUMOW"] = this.cbDrukujUmowe.Checked;
            Session["RAP_ZATRUDNIENIE_DRACH"] = this.cbDrukujRachunek.Checked;
            Session["RAP_ZATRUDNIENIE_DOSW"] = this.cbDrukujOswiadczenie.Checked;

            Inicjuj(false, cbDrukujUmowe.Checked, cbDrukujRachunek.Checked, cbDrukujOswiadczenie.Checked);
        }

        #region Web Form Designer generated code
        /// <summary>
        /// The components must exist before Page_Load, which writes the connection string and sets
        /// command parameters, so InitializeComponent runs before the base OnInit.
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
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdUmowaOPrace = new System.Data.SqlClient.SqlCommand();
            this.cmdUmowaZlecenie = new System.Data.SqlClient.SqlCommand();
            this.cmdUmowaODzielo = new System.Data.SqlClient.SqlCommand();
            this.cmdUmowaCp = new System.Data.SqlClient.SqlCommand();
            this.cmdSWydrukowUmowKonfigList = new System.Data.SqlClient.SqlCommand();
            this.dsZatrudnienie = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
            //
            // conn
            //
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=dbserver.example;persi" +
                "st security info=False;initial catalog=kolkap_test";
            //
            // cmdUmowaOPrace
            //
            this.cmdUmowaOPrace.CommandText = "dbo.[RAP_UMOWA_O_PRACE]";
            this.cmdUmowaOPrace.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdUmowaOPrace.Connection = this.conn;
            this.cmdUmowaOPrace.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUmowaOPrace.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            //
            // cmdUmowaZlecenie
            //
            this.cmdUmowaZlecenie.CommandText = "dbo.[RAP_UMOWA_ZLECENIE]";
            this.cmdUmowaZlecenie.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdUmowaZlecenie.Connection = this.conn;
            this.cmdUmowaZlecenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUmowaZlecenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdUmowaZlecenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_WYPLATY", System.Data.SqlDbType.DateTime, 8));
            //
            // cmdUmowaODzielo
            //
            this.cmdUmowaODzielo.CommandText = "dbo.[RAP_UMOWA_O_DZIELO]";
            this.cmdUmowaODzielo.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdUmowaODzielo.Connection = this.conn;
            this.cmdUmowaODzielo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUmowaODzielo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdUmowaODzielo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_WYPLATY", System.Data.SqlDbType.DateTime, 8));
            //
            // cmdUmowaCp
            //
            this.cmdUmowaCp.CommandText = "dbo.[RAP_UMOWA_CP]";
            this.cmdUmowaCp.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdUmowaCp.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUmowaCp.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            //
            // cmdSWydrukowUmowKonfigList
            //
            this.cmdSWydrukowUmowKonfigList.CommandText = "dbo.[S_WYDRUKOW_UMOW_KONFIG_LIST]";
            this.cmdSWydrukowUmowKonfigList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSWydrukowUmowKonfigList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            //
            // dsZatrudnienie
            //
            this.dsZatrudnienie.DataSetName = "DsUmowaCP";
            this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();

        }
        #endregion

        /// <summary>
        /// Puts today's date back if the box was cleared, so Inicjuj never sees an empty date from
        /// this handler, then rebuilds the report with the new payment date.
        /// </summary>
        protected void tbDataWypłaty_TextChanged(object sender, EventArgs e)
        {
            if (tbDataWyplaty.Text == "")
                tbDataWyplaty.Text = DateTime.Now.ToShortDateString();
            Inicjuj(false, cbDrukujUmowe.Checked, cbDrukujRachunek.Checked, cbDrukujOswiadczenie.Checked);
        }

    }
}
