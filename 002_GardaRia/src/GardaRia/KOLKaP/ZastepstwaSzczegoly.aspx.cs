/*
 * Runs the add, edit, delete, view and refresh screens of one substitution, chosen by the AKCJA
 * query value. A ZastepstwaRow kept in Session["ZASTEPSTWA_ROW"] carries the dates and chosen
 * application ids between requests. ZapiszDoSesji writes that row before the page leaves for the
 * employee picker. PrzepiszZSesji reads it back, together with the application list from
 * OdswiezAplikacjeSlownik, and binds gvAplikacje. On save, PoprawneDane validates the form. Zapisz
 * then runs one batch procedure per listed employee, taking the operation from
 * Session["ZASTEPSTWA_AKCJA"].
 */
namespace GardaRia.KOLKaP
{
	using System;
	using System.Collections;
	using System.Configuration;
	using System.Data;
	using System.Data.SqlClient;
	using System.Linq;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
    using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji;
    using DataMod;
	using KOLKaP.Class;
    using GardaRia.KOLKaP.Class.Zastepstwa;

    public partial class ZastepstwaSzczegoly : System.Web.UI.Page
    {
        #region Zmienne

        /// <summary>
        /// Rebuilt on every load, so on postbacks the grid's contents come from its own state, not
        /// from this dataset.
        /// </summary>
        private DsZastepstwa dsZastepstwa;

        #endregion
        #region Obsługa zdarzeń

        protected void Page_Load(object sender, System.EventArgs e)
        {
            this.dsZastepstwa = new DsZastepstwa();

            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // A missing AKCJA gives null, which passes the test below but matches no case, so the
            // page sets nothing up.
            string iTodo = Request["AKCJA"];

            if (!IsPostBack && iTodo != string.Empty)
            {
                switch (iTodo)
                {
                    case "PRZEGLADAJ":
                        // View mode restores the saved substitution but hides the save button, so
                        // nothing can be written.
                        PrzepiszZSesji();

                        btnZapisz.Visible = false;

                        // Zapisz maps this session value to the operation, so it must be set here
                        // for each mode that can save.
                        Session["ZASTEPSTWA_AKCJA"] = iTodo;
                        break;

                    case "DODAJ":
                        btnZapisz.Text = "Zapisz";
                        btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Dodać zastępstwo?.');");

                        Session["ZASTEPSTWA_AKCJA"] = iTodo;

                        // A new substitution starts from the full application list with every
                        // entry ticked (WYBRANA = 1).
                        this.OdswiezAplikacjeSlownik();

                        for (int i = 0; i < dsZastepstwa.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST.Rows.Count; i++)
                        {
                            dsZastepstwa.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST.Rows[i]["WYBRANA"] = 1;
                        }

                        this.gvAplikacje.DataSource = this.dsZastepstwa;
                        this.gvAplikacje.DataMember = "PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST";

                        this.gvAplikacje.DataBind();

                        // A fresh row with a new id is stored so that ZapiszDoSesji and
                        // PrzepiszZSesji have something to work on after the employee picker
                        // returns.
                        ZastepstwaRow zastepstwaRow = new ZastepstwaRow();
                        zastepstwaRow.ID_ZASTEPSTWA = Guid.NewGuid();

                        Session["ZASTEPSTWA_ROW"] = zastepstwaRow;

                        break;
                    case "EDYTUJ":
                        PrzepiszZSesji();
                        btnZapisz.Text = "Zapisz";
                        btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");

                        Session["ZASTEPSTWA_AKCJA"] = iTodo;

                        break;

                    case "USUN":
                        PrzepiszZSesji();
                        btnZapisz.Text = "Usuń";
                        btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć zastępstwo?');");

                        Session["ZASTEPSTWA_AKCJA"] = iTodo;

                        break;
					// Refresh is the return path from the employee picker. It does not set
					// ZASTEPSTWA_AKCJA, so the mode stored before leaving still decides the save
					// operation.
					case "ODSWIEZ":
                        PrzepiszZSesji();
                        if (this.Session["EXPORT_ZBIORCZY_PRACOWNICY"] != null)
                        {
                            var sortedList = (SortedList)this.Session["EXPORT_ZBIORCZY_PRACOWNICY"];
                            for (int i = 0; i < sortedList.Count; ++i)
                            {
                                // Each SortedList value is an object array: index 0 is the list
                                // item's value (a Guid string used by Zapisz), and indexes 1 and 2
                                // are joined with a space as its text.
                                var item = new ListItem(((object[])sortedList[i])[1].ToString() + ' ' + ((object[])sortedList[i])[2].ToString(), ((object[])sortedList[i])[0].ToString());
                                this.lbPracownicy.Items.Add(item);
                            }
                        }

                        btnZapisz.Text = "Zapisz";
                        btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");

                        break;                    
                }
            }
        }

        protected void btnPracownicy_Click(object sender, System.EventArgs e)
        {
            // The form is saved to the session first, because the picker page leaves this page and
            // only the session survives the round trip.
            this.ZapiszDoSesji();
            this.Response.Redirect("HarmRealizujZbiorczoPracownicyWybierz.aspx?ZRODLO=ZastepstwaSzczegoly.aspx");
        }

        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("ZastepstwaLista.aspx");
        }

        protected void btnZapisz_Click(object sender, System.EventArgs e)
        {
            // jesli ok zapis w bazie
            if (Zapisz())
            {
                Response.Redirect("ZastepstwaLista.aspx");
            }
        }

        #endregion

        #region Metody PRIVATE

        private void OdswiezAplikacjeSlownik()
        {
            // Cleared first so that repeated calls do not pile up duplicate rows.
            dsZastepstwa.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST.Rows.Clear();

            var sqlCommand = new SqlCommand();
            sqlCommand.CommandText = "dbo.APLIKACJE_LIST";
            sqlCommand.CommandType = CommandType.StoredProcedure;
            sqlCommand.Connection = new SqlConnection(this.Session["CONNECTION_STRING"].ToString());
            sqlCommand.Parameters.Add("@P_ZASTEPSTWA", SqlDbType.Char, 1);
            sqlCommand.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);

            sqlCommand.Parameters["@P_ID_FIRMY"].Value = this.Session["ID_FIRMY"];
            sqlCommand.Parameters["@P_ZASTEPSTWA"].Value = "T";

            var blad = string.Empty;
            var czyPrawaDoAplikacjiSprwadzacZastepstawa = false;

            if ((ConfigurationManager.AppSettings["PRAWA_DO_APLIKACJI_SPR_ZAST"] != null)
                && ConfigurationManager.AppSettings["PRAWA_DO_APLIKACJI_SPR_ZAST"].ToString().ToUpper() == "T")
            {
                czyPrawaDoAplikacjiSprwadzacZastepstawa = true;
            }

            if (czyPrawaDoAplikacjiSprwadzacZastepstawa)
            {
                // Rows are loaded into a separate table and only the permitted ones are copied
                // into the dataset.
                var tempTable = new DsZastepstwa.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LISTDataTable();
                global::GardaRia.DataMod.Data.GetTable(sqlCommand, tempTable, ref blad);

                if (blad != string.Empty)
                {
                    this.lblError.Text = Wspolne.FormatError("Błąd podczas pobierania aplikacji: " + blad);
                    return;
                }

                var iuKtHAlt = this.Session["ID_KTH_ALT"].ToString();
                var idAplikacja = this.Session["ID_APLIKACJI"].ToString();
                var programyWybrane = new ListaPrawDoAplikacji();

                if (!SYNORIXMetody.AplikacjaPracownikPobierz(ref programyWybrane, iuKtHAlt.ToString(), ref blad))
                {
                    this.lblError.Text = Wspolne.FormatError("Błąd podczas pobierania praw do aplikacji z SYNORIX: " + blad);
                    return;
                }

                for (int i = 0; i < tempTable.Rows.Count; i++)
                {
                    try
                    {
                        // The session's own application and the fixed id are always kept, whatever
                        // rights come back.
                        if ((this.Session["ID_APLIKACJI"].ToString().ToUpper() == tempTable[i]["ID_APLIKACJI"].ToString().ToUpper())
                            || ("105CD9E0-CDFF-4EAF-BA3C-5EE091945FB1".ToUpper() == tempTable[i]["ID_APLIKACJI"].ToString().ToUpper()))
                        {
                            var wiersz = tempTable[i];
                            dsZastepstwa.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST.ImportRow(wiersz);
                        }
                        else
                        {
                            for (int j = 0; j < programyWybrane.Count; j++)
                            {
                                if (programyWybrane[j].IuAplikacji.ToString().ToUpper() == tempTable[i]["ID_APLIKACJI"].ToString().ToUpper())
                                {
                                    var dataOd = Convert.ToDateTime(programyWybrane[j].DataOd);
                                    var dataDo = DateTime.MinValue;

                                    // A blank end date stays MinValue and counts as open-ended in
                                    // the test below.
                                    if (programyWybrane[j].DataDo.Trim() != string.Empty)
                                    {
                                        dataDo = Convert.ToDateTime(programyWybrane[j].DataDo);
                                    }

                                    if (dataOd <= DateTime.Now.Date)
                                    {
                                        if ((dataDo >= DateTime.Now.Date) || (dataDo == DateTime.MinValue))
                                        {
                                            var wiersz = tempTable[i];
                                            dsZastepstwa.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST.ImportRow(wiersz);
                                            // A single right valid today is enough; the break
                                            // avoids importing the row again.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.lblError.Text = Wspolne.FormatError("Błąd podczas sprawdzania praw do aplikacji: " + ex.ToString());
                        return;
                    }
                }
            }
            else
            {
                global::GardaRia.DataMod.Data.GetTable(sqlCommand, dsZastepstwa.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST, ref blad);

                if (blad != string.Empty)
                {
                    this.lblError.Text = Wspolne.FormatError("Błąd podczas pobierania aplikacji: " + blad);
                    return;
                }
            }
        }

        /// <summary>
        /// Copies the form into the session row before the page is left. Unparseable or empty dates
        /// are stored as MinValue without any message. Checked applications are stored as
        /// upper-case ids without braces. If the session row is missing, only an error is shown and
        /// nothing is saved.
        /// </summary>
        private void ZapiszDoSesji()
        {
            if (Session["ZASTEPSTWA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZASTEPSTWA_ROW - ZapiszDoSesji()");
                return;
            }

            ZastepstwaRow zastepstwaRow = (ZastepstwaRow)Session["ZASTEPSTWA_ROW"];

            DateTime dataOd = DateTime.MinValue;
            DateTime dataDo = DateTime.MinValue;

            if (tbDataOd.Text != string.Empty)
            {
                try
                {
                    dataOd = Convert.ToDateTime(tbDataOd.Text);
                }
                catch
                {
                }
            }

            if (tbDataDo.Text != string.Empty)
            {
                try
                {
                    dataDo = Convert.ToDateTime(tbDataDo.Text);
                }
                catch
                {
                }
            }

            zastepstwaRow.DATA_OD = dataOd;
            zastepstwaRow.DATA_DO = dataDo;

            ArrayList aplikacje = new ArrayList();

            // Each cell's first CheckBox decides: unchecked skips the cell, checked adds the row's
            // data key. A row whose cell has no CheckBox adds nothing.
            for (int i = 0; i < gvAplikacje.Rows.Count; i++)
            {
                for (int j = 0; j < gvAplikacje.Rows[i].Cells.Count; j++)
                {
                    if (gvAplikacje.Rows[i].Cells[j].Controls != null && gvAplikacje.Rows[i].Cells[j].Controls.Count > 0)
                    {
                        for (int k = 0; k < gvAplikacje.Rows[i].Cells[j].Controls.Count; k++)
                        {
                            if (gvAplikacje.Rows[i].Cells[j].Controls[k] is CheckBox)
                            {
                                if (!(gvAplikacje.Rows[i].Cells[j].Controls[k] as CheckBox).Checked)
                                {
                                    break;
                                }

                                aplikacje.Add(gvAplikacje.DataKeys[gvAplikacje.Rows[i].DataItemIndex].Value.ToString().Replace("}", string.Empty).Replace("{", string.Empty).ToUpper());
                                break;
                            }
                        }
                    }
                }
            }

            // The previous list is replaced, not merged, so unticked applications drop out.
            zastepstwaRow.Aplikacje = aplikacje;
        }

        /// <summary>
        /// Restores the form from the session row: dates only when set, formatted yyyy-MM-dd. The
        /// application list is then reloaded and WYBRANA is set to 1 for each id in the row's
        /// Aplikacje list and 0 for the rest. Without the session row it returns before binding, so
        /// the grid stays empty.
        /// </summary>
        private void PrzepiszZSesji()
        {
            if (Session["ZASTEPSTWA_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZASTEPSTWA_ROW - PrzepiszZSesji()");
                return;
            }

            ZastepstwaRow zastepstwaRow = (ZastepstwaRow)Session["ZASTEPSTWA_ROW"];

            // MinValue marks "no date", so the text box is left as it is rather than showing that
            // value.
            if (zastepstwaRow.DATA_OD > DateTime.MinValue)
            {
                tbDataOd.Text = zastepstwaRow.DATA_OD.ToString("yyyy-MM-dd");
            }

            if (zastepstwaRow.DATA_DO > DateTime.MinValue)
            {
                tbDataDo.Text = zastepstwaRow.DATA_DO.ToString("yyyy-MM-dd");
            }

            OdswiezAplikacjeSlownik();

            for (int i = 0; i < dsZastepstwa.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST.Rows.Count; i++)
            {
                dsZastepstwa.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST.Rows[i]["WYBRANA"] = 0;

                for (int j = 0; j < zastepstwaRow.Aplikacje.Count; j++)
                {
                    // The comparison ignores case, so ids saved in upper case by ZapiszDoSesji
                    // still match the table's values.
                    if (zastepstwaRow.Aplikacje[j].ToString().ToUpper() == dsZastepstwa.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST.Rows[i]["ID_APLIKACJI"].ToString().ToUpper())
                    {
                        dsZastepstwa.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST.Rows[i]["WYBRANA"] = 1;
                        break;
                    }
                }
            }

            this.gvAplikacje.DataSource = dsZastepstwa;
            this.gvAplikacje.DataMember = "PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST";
            this.gvAplikacje.DataBind();
        }

        /// <summary>
        /// Returns true only when validation passes and every employee's command succeeds; any
        /// failure writes lblError and returns false, so the page stays open. One command is reused
        /// for all listed employees. The session ID_PRACOWNIKA goes in as the person being
        /// replaced. Each list entry is the substitute and gets a new ID_ZASTEPSTWA.
        /// </summary>
        private bool Zapisz()
        {
            if (!PoprawneDane())
            {
                return false;
            }

            var sqlCommand = new SqlCommand();
            sqlCommand.CommandText = "dbo.PRACOWNICY_ZASTEPSTWA_BATCH";
            sqlCommand.CommandType = CommandType.StoredProcedure;
            sqlCommand.Connection = new SqlConnection(this.Session["CONNECTION_STRING"].ToString());
            sqlCommand.Parameters.Add("@ID_ZASTEPSTWA", SqlDbType.UniqueIdentifier);
            sqlCommand.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);          
            sqlCommand.Parameters.Add("@P_DATA_OD", SqlDbType.DateTime);
            sqlCommand.Parameters.Add("@P_DATA_DO", SqlDbType.DateTime);
            sqlCommand.Parameters.Add("@P_ID_PRACOWNIKA_ZASTEPUJACEGO", SqlDbType.UniqueIdentifier);
            // INSERT, UPDATE and DELETE each fit the six-character width. Any other
            // ZASTEPSTWA_AKCJA value leaves this parameter without a value.
            sqlCommand.Parameters.Add("@P_OPERACJA", SqlDbType.Char, 6);
            sqlCommand.Parameters.Add("@P_APLIKACJE_XML", System.Data.SqlDbType.Text);

            if (this.Session["ZASTEPSTWA_AKCJA"].ToString() == "DODAJ")
            {
                sqlCommand.Parameters["@P_OPERACJA"].Value = "INSERT";
            }
            else if (this.Session["ZASTEPSTWA_AKCJA"].ToString() == "EDYTUJ")
            {
                sqlCommand.Parameters["@P_OPERACJA"].Value = "UPDATE";
            }
            else if (this.Session["ZASTEPSTWA_AKCJA"].ToString() == "USUN")
            {
                sqlCommand.Parameters["@P_OPERACJA"].Value = "DELETE";
            }

            try
            {
                sqlCommand.Parameters["@P_ID_PRACOWNIKA"].Value = this.Session["ID_PRACOWNIKA"];

                DateTime dataOd = DateTime.MinValue;
                DateTime dataDo = DateTime.MinValue;

                // PoprawneDane has already parsed these dates, but they are parsed again here to
                // get the values.
                if (tbDataOd.Text != string.Empty)
                {
                    try
                    {
                        dataOd = Convert.ToDateTime(tbDataOd.Text);
                    }
                    catch
                    {
                        this.lblError.Text = Wspolne.FormatError("Niepoprawna data od");
                        return false;
                    }
                }

                if (tbDataDo.Text != string.Empty)
                {
                    try
                    {
                        dataDo = Convert.ToDateTime(tbDataDo.Text);
                    }
                    catch
                    {
                        this.lblError.Text = Wspolne.FormatError("Niepoprawna data do");
                        return false;
                    }
                }

                // An empty date stays MinValue and is sent as DBNull, so the database sees NULL
                // rather than a date at the start of the calendar.
                if (dataOd <= DateTime.MinValue)
                {
                    sqlCommand.Parameters["@P_DATA_OD"].Value = DBNull.Value;
                }
                else
                {
                    sqlCommand.Parameters["@P_DATA_OD"].Value = dataOd;
                }

                if (dataDo <= DateTime.MinValue)
                {
                    sqlCommand.Parameters["@P_DATA_DO"].Value = DBNull.Value;
                }
                else
                {
                    sqlCommand.Parameters["@P_DATA_DO"].Value = dataDo;
                }

                // The checked applications are sent as XML. With two ticked rows, GetXml yields a
                // Ds element holding two APLIKACJE elements, each with one ID_APLIKACJI Guid.
                DataSet ds = new DataSet("Ds");
                DataTable tData = new DataTable("APLIKACJE");
                DataColumn dcData = new DataColumn("ID_APLIKACJI", typeof(Guid));
                tData.Columns.Add(dcData);
                ds.Tables.Add(tData);

                for (int i = 0; i < gvAplikacje.Rows.Count; i++)
                {
                    for (int j = 0; j < gvAplikacje.Rows[i].Cells.Count; j++)
                    {
                        if (gvAplikacje.Rows[i].Cells[j].Controls != null && gvAplikacje.Rows[i].Cells[j].Controls.Count > 0)
                        {
                            for (int k = 0; k < gvAplikacje.Rows[i].Cells[j].Controls.Count; k++)
                            {
                                if (gvAplikacje.Rows[i].Cells[j].Controls[k] is CheckBox)
                                {
                                    if (!(gvAplikacje.Rows[i].Cells[j].Controls[k] as CheckBox).Checked)
                                    {
                                        break;
                                    }

                                    var row = tData.NewRow();
                                    // Braces are stripped so that the string converts into the
                                    // Guid column.
                                    row[0] = gvAplikacje.DataKeys[gvAplikacje.Rows[i].DataItemIndex].Value.ToString().Replace("}", string.Empty).Replace("{", string.Empty);
                                    tData.Rows.Add(row);
                                    break;
                                }
                            }
                        }
                    }
                }

                sqlCommand.Parameters["@P_APLIKACJE_XML"].Value = ds.GetXml();
            }
            catch (Exception ex)
            {
                this.lblError.Text = Wspolne.FormatError("Błąd podczas przypisywania parametrów: " + ex.Message);
                return false;
            }

            try
            {
                // Iterate thorough selected employees
                for (int i = 0; i < this.lbPracownicy.Items.Count; i++)
                {
                    // A new id on each pass gives every employee a separate substitution record.
                    sqlCommand.Parameters["@ID_ZASTEPSTWA"].Value = Guid.NewGuid();
                    sqlCommand.Parameters["@P_ID_PRACOWNIKA_ZASTEPUJACEGO"].Value = new Guid(this.lbPracownicy.Items[i].Value);

                    string blad = string.Empty;

                    global::GardaRia.DataMod.Data.WykonajCommand(sqlCommand, ref blad);

                    // The loop stops at the first failure. Earlier employees' commands have
                    // already run, and this method opens no transaction to undo them.
                    if (blad != string.Empty)
                    {
                        this.lblError.Text = Wspolne.FormatError("Błąd podczas zapisu zastępstwa: " + blad);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                this.lblError.Text = Wspolne.FormatError("Błąd podczas zapisywania zastępstw: " + ex.Message);
                return false;
            }            

            return true;
        }

        /// <summary>
        /// Collects every problem into one comma-separated message rather than stopping at the
        /// first one. Example: an unparseable "from" date and an empty employee list give
        /// "Niepoprawna data od, Brak daty od, Brak pracowników", because the failed parse leaves
        /// dataOd at MinValue.
        /// </summary>
        private bool PoprawneDane()
        {
            var blad = string.Empty;
            var bladblah = false;

            var dataOd = DateTime.MinValue;
            var dataDo = DateTime.MinValue;

            if (tbDataOd.Text != string.Empty)
            {
                try
                {
                    dataOd = Convert.ToDateTime(tbDataOd.Text);
                }
                catch
                {
                    if (blad != string.Empty)
                    {
                        blad += ", ";
                    }

                    blad += "Niepoprawna data od";
                    bladblah = true;
                }
            }

            if (tbDataDo.Text != string.Empty)
            {
                try
                {
                    dataDo = Convert.ToDateTime(tbDataDo.Text);
                }
                catch
                {
                    if (blad != string.Empty)
                    {
                        blad += ", ";
                    }

                    blad += "Niepoprawna data do";
                    bladblah = true;
                }
            }

            // The start date is required; the end date may be left empty.
            if (dataOd <= DateTime.MinValue)
            {
                if (blad != string.Empty)
                {
                    blad += ", ";
                }

                blad += "Brak daty od";
                bladblah = true;
            }

            // Equal dates pass; only a start later than the end is rejected, and only when both
            // are set.
            if (dataOd > DateTime.MinValue && dataDo > DateTime.MinValue && dataOd > dataDo)
            {
                if (blad != string.Empty)
                {
                    blad += ", ";
                }

                blad += "Data do musi być większa od daty od";
                bladblah = true;
            }

            if (lbPracownicy.Items == null || lbPracownicy.Items.Count <= 0)
            {
                if (blad != string.Empty)
                {
                    blad += ", ";
                }

                blad += "Brak pracowników";
                bladblah = true;
            }

            // Zapisz reads this session value to choose the operation, so a save without it is
            // refused here.
            if (this.Session["ZASTEPSTWA_AKCJA"] == null)
            {
                if (blad != string.Empty)
                {
                    blad += ", ";
                }

                blad += "Brak parametru ZASTEPSTWA_AKCJA";
                bladblah = true;
            }

            if (bladblah)
            {
                this.lblError.Text = Wspolne.FormatError(blad);
            }

            return !bladblah;
        }

        #endregion

        /// <summary>
        /// Ticks the first CheckBox in each cell of every row; the choice counts only once Zapisz
        /// or ZapiszDoSesji reads the grid.
        /// </summary>
        protected void btnAplikacjeWszystkie_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < gvAplikacje.Rows.Count; i++)
            {
                for (int j = 0; j < gvAplikacje.Rows[i].Cells.Count; j++)
                {
                    if (gvAplikacje.Rows[i].Cells[j].Controls != null && gvAplikacje.Rows[i].Cells[j].Controls.Count > 0)
                    {
                        for (int k = 0; k < gvAplikacje.Rows[i].Cells[j].Controls.Count; k++)
                        {
                            if (gvAplikacje.Rows[i].Cells[j].Controls[k] is CheckBox)
                            {
                                (gvAplikacje.Rows[i].Cells[j].Controls[k] as CheckBox).Checked = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flips the first CheckBox in each cell, so ticked applications become unticked and the
        /// reverse.
        /// </summary>
        protected void btnAplikacjeOdwroc_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < gvAplikacje.Rows.Count; i++)
            {
                for (int j = 0; j < gvAplikacje.Rows[i].Cells.Count; j++)
                {
                    if (gvAplikacje.Rows[i].Cells[j].Controls != null && gvAplikacje.Rows[i].Cells[j].Controls.Count > 0)
                    {
                        for (int k = 0; k < gvAplikacje.Rows[i].Cells[j].Controls.Count; k++)
                        {
                            if (gvAplikacje.Rows[i].Cells[j].Controls[k] is CheckBox)
                            {
                                (gvAplikacje.Rows[i].Cells[j].Controls[k] as CheckBox).Checked = !(gvAplikacje.Rows[i].Cells[j].Controls[k] as CheckBox).Checked;
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
