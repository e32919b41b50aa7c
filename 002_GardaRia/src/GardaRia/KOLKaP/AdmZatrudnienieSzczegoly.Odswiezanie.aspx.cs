using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Linq.Expressions;

namespace GardaRia.KOLKaP
{
    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Asks dbo.AK_ZATRUDNIENIE_PRAWA_CHECK which approval steps apply to the session record's
        /// MPZ and contract type, and writes the answers as "T"/"N" flags into that same session
        /// row object. It does nothing when there is no session row.
        /// </summary>
        private void UzupelnijPrawa()
        {
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row =
                    (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                // The null and empty-string checks come before new Guid so that parsing is never
                // tried on a missing ViewState value; the call is also skipped when either the MPZ
                // or the contract dictionary id is Guid.Empty.
                if (this.ViewState["ID_MPZ"] != null && this.ViewState["ID_MPZ"].ToString() != "" && new Guid(this.ViewState["ID_MPZ"].ToString()) != System.Guid.Empty && row.ID_UMOWY_SLOWNIK != System.Guid.Empty)
                {
                    // Three input ids and eight single-character output flags; only the outputs
                    // are read back after the call.
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = this.conn;
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandText = "dbo.AK_ZATRUDNIENIE_PRAWA_CHECK";
                    cmd.Parameters.Add("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@P_ID_UMOWY_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@P_ZARZAD", System.Data.SqlDbType.Char, 1);
                    cmd.Parameters.Add("@P_KJ", System.Data.SqlDbType.Char, 1);
                    cmd.Parameters.Add("@P_DO_OPINII_PRAWNIKA_WWW", System.Data.SqlDbType.Char, 1);
                    cmd.Parameters.Add("@P_FAKTURA", System.Data.SqlDbType.Char, 1);
                    cmd.Parameters.Add("@P_PRW", System.Data.SqlDbType.Char, 1);
                    cmd.Parameters.Add("@P_PAK", System.Data.SqlDbType.Char, 1);
                    cmd.Parameters.Add("@P_PZ", System.Data.SqlDbType.Char, 1);
                    cmd.Parameters.Add("@P_DO_OPINII_ZARZ_PO_KJ", System.Data.SqlDbType.Char, 1);

                    cmd.Parameters["@P_ZARZAD"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@P_KJ"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@P_DO_OPINII_PRAWNIKA_WWW"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@P_FAKTURA"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@P_PRW"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@P_PAK"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@P_PZ"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@P_DO_OPINII_ZARZ_PO_KJ"].Direction = System.Data.ParameterDirection.Output;

                    cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    cmd.Parameters["@P_ID_MPZ"].Value = new Guid(this.ViewState["ID_MPZ"].ToString());
                    cmd.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = row.ID_UMOWY_SLOWNIK;
                    string s = "";
                    // On success each output is copied only when it is exactly "T" or "N". Any
                    // other value, including a database NULL (DBNull prints as an empty string),
                    // leaves the row's existing flag unchanged. Note that @P_PRW is written to
                    // row.PRAWNIK, not a field named PRW.
                    if (GardaRia.DataMod.Data.WykonajCommand(cmd, ref s))
                    {
                        // zarzad
                        if (cmd.Parameters["@P_ZARZAD"].Value != null)
                            if (cmd.Parameters["@P_ZARZAD"].Value.ToString() == "T")
                                row.ZARZAD = "T";
                            else if (cmd.Parameters["@P_ZARZAD"].Value.ToString() == "N")
                                row.ZARZAD = "N";

                        //KJ
                        if (cmd.Parameters["@P_KJ"].Value != null)
                            if (cmd.Parameters["@P_KJ"].Value.ToString() == "T")
                                row.KJ = "T";
                            else if (cmd.Parameters["@P_KJ"].Value.ToString() == "N")
                                row.KJ = "N";

                        //P_DO_OPINII_PRAWNIKA_WWW
                        if (cmd.Parameters["@P_DO_OPINII_PRAWNIKA_WWW"].Value != null)
                            if (cmd.Parameters["@P_DO_OPINII_PRAWNIKA_WWW"].Value.ToString() == "T")
                                row.DO_OPINII_PRAWNIKA_WWW = "T";
                            else if (cmd.Parameters["@P_DO_OPINII_PRAWNIKA_WWW"].Value.ToString() == "N")
                                row.DO_OPINII_PRAWNIKA_WWW = "N";

                        //P_FAKTURA
                        if (cmd.Parameters["@P_FAKTURA"].Value != null)
                            if (cmd.Parameters["@P_FAKTURA"].Value.ToString() == "T")
                                row.FAKTURA = "T";
                            else if (cmd.Parameters["@P_FAKTURA"].Value.ToString() == "N")
                                row.FAKTURA = "N";

                        //P_PRW
                        if (cmd.Parameters["@P_PRW"].Value != null)
                            if (cmd.Parameters["@P_PRW"].Value.ToString() == "T")
                                row.PRAWNIK = "T";
                            else if (cmd.Parameters["@P_PRW"].Value.ToString() == "N")
                                row.PRAWNIK = "N";

                        //P_PAK
                        if (cmd.Parameters["@P_PAK"].Value != null)
                            if (cmd.Parameters["@P_PAK"].Value.ToString() == "T")
                                row.PAK = "T";
                            else if (cmd.Parameters["@P_PAK"].Value.ToString() == "N")
                                row.PAK = "N";

                        //P_PZ
                        if (cmd.Parameters["@P_PZ"].Value != null)
                            if (cmd.Parameters["@P_PZ"].Value.ToString() == "T")
                                row.PZ = "T";
                            else if (cmd.Parameters["@P_PZ"].Value.ToString() == "N")
                                row.PZ = "N";

                        //P_DO_OPINII_ZARZ_PO_KJ
                        if (cmd.Parameters["@P_DO_OPINII_ZARZ_PO_KJ"].Value != null)
                            if (cmd.Parameters["@P_DO_OPINII_ZARZ_PO_KJ"].Value.ToString() == "T")
                                row.DO_OPINII_ZARZ_PO_KJ = "T";
                            else if (cmd.Parameters["@P_DO_OPINII_ZARZ_PO_KJ"].Value.ToString() == "N")
                                row.DO_OPINII_ZARZ_PO_KJ = "N";
                    }
                    else
                    {
                        // When the call fails, only these five flags are forced to "N";
                        // DO_OPINII_PRAWNIKA_WWW, FAKTURA and DO_OPINII_ZARZ_PO_KJ keep what the
                        // row already held.
                        row.ZARZAD = "N";
                        row.KJ = "N";
                        row.PRAWNIK = "N";
                        row.PAK = "N";
                        row.PZ = "N";
                    }
                }
            }
        }


        /// <summary>
        /// Fills ddlOkresyUmow with the contract periods for the session record's contract type and
        /// selects the record's period. It ends by calling UkryjOkresy, so that call runs after the
        /// selection is set.
        /// </summary>
        private void OdswiezSOkresyUmow()
        {
            GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row =
                (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
            // With no contract type the query is skipped, and the list is bound from
            // AK_CZASY_UMOW_LIST as it stands, plus the placeholder.
            if (row.ID_UMOWY_SLOWNIK != System.Guid.Empty)
            {
                cmdAkCzasyUmow.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = row.ID_UMOWY_SLOWNIK;
                string s = "";
                if (!GardaRia.DataMod.Data.GetTable(cmdAkCzasyUmow, dsZatrudnienie.AK_CZASY_UMOW_LIST, ref s))
                {
                    this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(s);
                    return;
                }
            }

            // Placeholder item with value Guid.Empty, so an unchosen period compares equal to
            // Guid.Empty.ToString() elsewhere, as in OdswiezOkresy.
            GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.AK_CZASY_UMOW_LISTRow nowy = dsZatrudnienie.AK_CZASY_UMOW_LIST.NewAK_CZASY_UMOW_LISTRow();
            nowy["ID_OKRESU_UMOWY"] = System.Guid.Empty;
            nowy["NAZWA"] = "-Wybierz okres-";
            nowy["KOD"] = "";
            dsZatrudnienie.AK_CZASY_UMOW_LIST.AddAK_CZASY_UMOW_LISTRow(nowy);

            // Bound before the lookup below so DdlZawieraWartosc checks against the freshly loaded
            // items.
            this.ddlOkresyUmow.DataBind();


            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                row = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                if (GardaRia.DataMod.Data.DdlZawieraWartosc(this.ddlOkresyUmow, row.ID_OKRESU_UMOWY))
                    this.ddlOkresyUmow.SelectedValue = row.ID_OKRESU_UMOWY.ToString();
                else
                {
                    GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.AK_CZASY_UMOW_LISTRow brakujacy = dsZatrudnienie.AK_CZASY_UMOW_LIST.NewAK_CZASY_UMOW_LISTRow();
                    brakujacy["ID_OKRESU_UMOWY"] = row.ID_OKRESU_UMOWY;
                    brakujacy["NAZWA"] = "Brak dla tej umowy";
                    brakujacy["KOD"] = "";
                    dsZatrudnienie.AK_CZASY_UMOW_LIST.AddAK_CZASY_UMOW_LISTRow(brakujacy);
                    this.ddlOkresyUmow.DataBind();
                    this.ddlOkresyUmow.SelectedValue = row.ID_OKRESU_UMOWY.ToString();
                }
            }
            else
                this.ddlOkresyUmow.SelectedValue = System.Guid.Empty.ToString();
            UkryjOkresy();
        }


        /// <summary>
        /// Loads the active periods belonging to the period chosen in ddlOkresyUmow, collects their
        /// warnings into the session, and binds ddlOkresy. dodajBrakujacy decides whether the
        /// record's period, when not in the list, is added as an extra item under its stored name.
        /// </summary>
        private void OdswiezOkresy(bool dodajBrakujacy)
        {
            string s = "";

            GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row =
                (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

            // When the placeholder is chosen, no query runs and AK_OKRESY_UMOW_LIST is used as it
            // stands.
            if (this.ddlOkresyUmow.SelectedValue.ToString() != System.Guid.Empty.ToString())
            {
                cmdAkOkresyUmow.Parameters["@P_ID_OKRESU_UMOWY"].Value =
                    new System.Guid(this.ddlOkresyUmow.SelectedValue.ToString());
                // "T" requests active periods only.
                cmdAkOkresyUmow.Parameters["@P_AKTYWNE"].Value = "T";
                if (!GardaRia.DataMod.Data.GetTable(cmdAkOkresyUmow, dsZatrudnienie.AK_OKRESY_UMOW_LIST, ref s))
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(s);
                    return;
                }
            }

            // Cleared before rebuilding, so an exception in the loop leaves null rather than a
            // stale list.
            Session["ZATRUDNIENIE_OKRESY_OSTRZEZENIA"] = null;

            // Maps ID_OKRESU text to warning text for rows whose OSTRZEZENIE is not blank after
            // trimming. SortedList.Add throws on a repeated key, so each id with a warning must
            // appear only once in the table.
            SortedList list = new SortedList();
            for (int i = 0; i < dsZatrudnienie.AK_OKRESY_UMOW_LIST.Rows.Count; i++)
            {
                if (dsZatrudnienie.AK_OKRESY_UMOW_LIST.Rows[i]["OSTRZEZENIE"].ToString().Trim() != "")
                    list.Add(dsZatrudnienie.AK_OKRESY_UMOW_LIST.Rows[i]["ID_OKRESU"].ToString(),
                        dsZatrudnienie.AK_OKRESY_UMOW_LIST.Rows[i]["OSTRZEZENIE"].ToString());
            }

            Session["ZATRUDNIENIE_OKRESY_OSTRZEZENIA"] = list;

            GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.AK_OKRESY_UMOW_LISTRow nowy = dsZatrudnienie.AK_OKRESY_UMOW_LIST.NewAK_OKRESY_UMOW_LISTRow();
            nowy["ID_OKRESU"] = System.Guid.Empty;
            nowy["NAZWA"] = "-Wybierz okres-";
            dsZatrudnienie.AK_OKRESY_UMOW_LIST.AddAK_OKRESY_UMOW_LISTRow(nowy);

            // Unlike the other lists, the data source for ddlOkresy is set here in code.
            this.ddlOkresy.DataSource = dsZatrudnienie;
            this.ddlOkresy.DataMember = "AK_OKRESY_UMOW_LIST";
            // Setting SelectedValue before DataBind is allowed; the list control applies it once
            // the items exist, so the placeholder starts selected.
            this.ddlOkresy.SelectedValue = System.Guid.Empty.ToString();
            this.ddlOkresy.DataBind();

            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                // Without dodajBrakujacy, an absent period leaves the placeholder selected.
                if (GardaRia.DataMod.Data.DdlZawieraWartosc(this.ddlOkresy, row.ID_OKRESU))
                    this.ddlOkresy.SelectedValue = row.ID_OKRESU.ToString();
                else if (dodajBrakujacy)
                {

                    GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.AK_OKRESY_UMOW_LISTRow brakujacy = dsZatrudnienie.AK_OKRESY_UMOW_LIST.NewAK_OKRESY_UMOW_LISTRow();
                    brakujacy["ID_OKRESU"] = row.ID_OKRESU;
                    brakujacy["NAZWA"] = row.NAZWA_OKRESU;
                    dsZatrudnienie.AK_OKRESY_UMOW_LIST.AddAK_OKRESY_UMOW_LISTRow(brakujacy);

                    this.ddlOkresy.DataBind();
                    this.ddlOkresy.SelectedValue = row.ID_OKRESU.ToString();
                }
            }
            else
                this.ddlOkresy.SelectedValue = System.Guid.Empty.ToString();
            // Runs only after the warnings list has been stored in session; the early error
            // returns above skip it.
            Ostrzezenie();
        }


        /// <summary>
        /// Fills ddlNazwaDokOdprVat with the document types from
        /// dbo.[S_DOK_POSWIAD_ODPROW_VAT_LIST] and selects the record's ID_DOKUMENTU_VAT, showing
        /// "Brak" for an id not in the list.
        /// </summary>
        private void OdswiezSDokPoswOdprowVat()
        {
            // This local command takes no parameters and shadows the page's cmdAkOkresyUmow field,
            // which is left untouched.
            SqlCommand cmdAkOkresyUmow = new SqlCommand();
            cmdAkOkresyUmow.CommandType = System.Data.CommandType.StoredProcedure;
            cmdAkOkresyUmow.CommandText = "dbo.[S_DOK_POSWIAD_ODPROW_VAT_LIST]";
            cmdAkOkresyUmow.Connection = conn;
            GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row =
                (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

            string s = "";
            if (!GardaRia.DataMod.Data.GetTable(cmdAkOkresyUmow, dsZatrudnienie.S_DOK_POSWIAD_ODPROW_VAT_LIST, ref s))
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(s);
                return;
            }

            GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.S_DOK_POSWIAD_ODPROW_VAT_LISTRow nowy =
                dsZatrudnienie.S_DOK_POSWIAD_ODPROW_VAT_LIST.NewS_DOK_POSWIAD_ODPROW_VAT_LISTRow();
            nowy["ID_DOKUMENTU"] = System.Guid.Empty;
            nowy["NAZWA"] = "-Wybierz rodzaj dokumentu-";
            dsZatrudnienie.S_DOK_POSWIAD_ODPROW_VAT_LIST.AddS_DOK_POSWIAD_ODPROW_VAT_LISTRow(nowy);

            this.ddlNazwaDokOdprVat.DataBind();


            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                // A record whose ID_DOKUMENTU_VAT is Guid.Empty matches the placeholder added just
                // above.
                if (GardaRia.DataMod.Data.DdlZawieraWartosc(this.ddlNazwaDokOdprVat, row.ID_DOKUMENTU_VAT))
                    this.ddlNazwaDokOdprVat.SelectedValue = row.ID_DOKUMENTU_VAT.ToString();
                else
                {
                    GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.S_DOK_POSWIAD_ODPROW_VAT_LISTRow brakujacy =
                        dsZatrudnienie.S_DOK_POSWIAD_ODPROW_VAT_LIST.NewS_DOK_POSWIAD_ODPROW_VAT_LISTRow();
                    brakujacy["ID_DOKUMENTU"] = row.ID_DOKUMENTU_VAT;
                    brakujacy["NAZWA"] = "Brak";
                    dsZatrudnienie.S_DOK_POSWIAD_ODPROW_VAT_LIST.AddS_DOK_POSWIAD_ODPROW_VAT_LISTRow(brakujacy);
                    this.ddlNazwaDokOdprVat.DataBind();
                    this.ddlNazwaDokOdprVat.SelectedValue = row.ID_DOKUMENTU_VAT.ToString();

                }
            }
            else
                this.ddlNazwaDokOdprVat.SelectedValue = System.Guid.Empty.ToString();
        }

        /// <summary>
        /// Fills the cblPZ check list with users who hold the function code "PZ" for the company,
        /// request and MPZ. Checked state comes from the addressees saved in session, or from the
        /// procedure's WYBRANY column when nothing is saved.
        /// </summary>
        private void OdswiezMailePZ()
        {
            string s = "";
            SqlCommand cmdAkSd = new SqlCommand();
            cmdAkSd.CommandText = "dbo.[AK_ZATRUDNIENIE_FUNKCJE_MAIL_LIST]";
            cmdAkSd.CommandType = System.Data.CommandType.StoredProcedure;
            cmdAkSd.Connection = this.conn;
            cmdAkSd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdAkSd.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", System.Data.SqlDbType.VarChar, 3));
            cmdAkSd.Parameters.Add(new SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdAkSd.Parameters.Add(new SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdAkSd.Parameters["@P_KOD_FUNKCJI"].Value = "PZ";
            cmdAkSd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row =
                    (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                cmdAkSd.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;
                // The record's own MPZ is preferred; the ViewState MPZ is the fallback. When
                // neither is available, or there is no session row, @P_ID_MPZ gets no value.
                if (row.ID_MPZ != System.Guid.Empty)
                    cmdAkSd.Parameters["@P_ID_MPZ"].Value = row.ID_MPZ;
                else
                {
                    if (this.ViewState["ID_MPZ"] != null)
                        cmdAkSd.Parameters["@P_ID_MPZ"].Value = new System.Guid(this.ViewState["ID_MPZ"].ToString());
                }
            }
            else
                cmdAkSd.Parameters["@P_ID_WNIOSKU"].Value = System.DBNull.Value;


            // A local table, so results never go into dsZatrudnienie.
            DataTable dtSd = new DataTable();
            if (!GardaRia.DataMod.Data.GetTable(cmdAkSd, dtSd, ref s))
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(s);
                return;
            }
            // A saved but empty list counts the same as no saved list, so WYBRANY decides.
            ArrayList list = new ArrayList();
            if (Session["ZATRUDNIENIE_ADRESACI_PZ"] != null)
                list = (ArrayList)Session["ZATRUDNIENIE_ADRESACI_PZ"];

            cblPZ.Items.Clear();
            if (dtSd.Rows.Count > 0)
            {
                for (int i = 0; i < dtSd.Rows.Count; i++)
                {
                    // The item text carries <small> markup around the e-mail; the value is the
                    // user id.
                    ListItem item = new ListItem("<small>" + dtSd.Rows[i]["EMAIL"].ToString() + "</small>",
                        dtSd.Rows[i]["ID_UZYTKOWNIKA"].ToString());
                    // Once any addressee has been saved, the saved list overrides WYBRANY
                    // completely, and users not in it are unchecked.
                    if (list.Count > 0)
                    {
                        item.Selected = false;
                        for (int i1 = 0; i1 < list.Count; i1++)
                        {
                            // Case-insensitive because ids may differ only in letter case between
                            // the table and the session, e.g. upper-case and lower-case forms of
                            // the same GUID.
                            if (item.Value.ToString().ToUpper() == list[i1].ToString().ToUpper())
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // With no saved list, an item is checked only when WYBRANY is exactly "T".
                        item.Selected = (dtSd.Rows[i]["WYBRANY"].ToString() == "T");
                    }
                    this.cblPZ.Items.Add(item);
                }
            }
        }


        /// <summary>
        /// Same steps as OdswiezMailePZ, but for function code "ZA"; it fills cblZarz and reads
        /// saved choices from Session["ZATRUDNIENIE_ADRESACI_ZA"].
        /// </summary>
        private void OdswiezMaileZarz()
        {
            string s = "";
            SqlCommand cmdAkSd = new SqlCommand();
            cmdAkSd.CommandText = "dbo.[AK_ZATRUDNIENIE_FUNKCJE_MAIL_LIST]";
            cmdAkSd.CommandType = System.Data.CommandType.StoredProcedure;
            cmdAkSd.Connection = this.conn;
            cmdAkSd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdAkSd.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", System.Data.SqlDbType.VarChar, 3));
            cmdAkSd.Parameters.Add(new SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdAkSd.Parameters.Add(new SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdAkSd.Parameters["@P_KOD_FUNKCJI"].Value = "ZA";
            cmdAkSd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row =
                    (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                cmdAkSd.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;
                if (row.ID_MPZ != System.Guid.Empty)
                    cmdAkSd.Parameters["@P_ID_MPZ"].Value = row.ID_MPZ;
                else
                {
                    if (this.ViewState["ID_MPZ"] != null)
                        cmdAkSd.Parameters["@P_ID_MPZ"].Value = new System.Guid(this.ViewState["ID_MPZ"].ToString());
                }
            }
            else
                cmdAkSd.Parameters["@P_ID_WNIOSKU"].Value = System.DBNull.Value;


            DataTable dtSd = new DataTable();
            if (!GardaRia.DataMod.Data.GetTable(cmdAkSd, dtSd, ref s))
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(s);
                return;
            }
            ArrayList list = new ArrayList();
            if (Session["ZATRUDNIENIE_ADRESACI_ZA"] != null)
                list = (ArrayList)Session["ZATRUDNIENIE_ADRESACI_ZA"];

            cblZarz.Items.Clear();
            if (dtSd.Rows.Count > 0)
            {
                for (int i = 0; i < dtSd.Rows.Count; i++)
                {
                    ListItem item = new ListItem("<small>" + dtSd.Rows[i]["EMAIL"].ToString() + "</small>",
                        dtSd.Rows[i]["ID_UZYTKOWNIKA"].ToString());
                    if (list.Count > 0)
                    {
                        item.Selected = false;
                        for (int i1 = 0; i1 < list.Count; i1++)
                        {
                            if (item.Value.ToString().ToUpper() == list[i1].ToString().ToUpper())
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        item.Selected = (dtSd.Rows[i]["WYBRANY"].ToString() == "T");
                    }
                    this.cblZarz.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Metoda zaznacza automatycznie jednego adresata PZ lub ZARZ jeżeli jest jeden i nie jest wybrany.
        /// </summary>
        private void ZaznaczPZZAJesliJeden()
        {
            bool is_pz = false;
            bool is_zarz = false;
            bool is_unselected_pz = false;
            bool is_unselected_zarz = false;

            if (this.cblPZ != null)
            {
                // With a null Items collection, the lifted comparison is false, so the list counts
                // as empty.
                if (this.cblPZ.Items?.Count > 0)
                {
                    is_pz = true;
                    if (string.IsNullOrWhiteSpace(this.cblPZ.SelectedValue)) is_unselected_pz = true;
                }
            }

            if (this.cblZarz != null)
            {
                if (this.cblZarz.Items?.Count > 0)
                {
                    is_zarz = true;
                    if (string.IsNullOrWhiteSpace(this.cblZarz.SelectedValue)) is_unselected_zarz = true;
                }
            }

            // Auto-selection happens only when exactly one of the two lists has items. For
            // example, PZ with one unchecked item and an empty Zarz list gets that item checked;
            // if both lists have one item each, nothing is checked. An empty SelectedValue is
            // taken as nothing checked.
            if (is_pz && is_unselected_pz && this.cblPZ.Items.Count == 1 && !is_zarz)
            {
                this.cblPZ.Items[0].Selected = true;
            }
            else
            {
                if (is_zarz && is_unselected_zarz && this.cblZarz.Items.Count == 1 && !is_pz)
                {
                    this.cblZarz.Items[0].Selected = true;
                }
            }

        }

        /// <summary>
        /// Binds ddlPlec to the values from Data.Plec and selects the record's PLEC, or the empty
        /// value when the record has none or its value is not listed.
        /// </summary>
        private void OdswiezPlec()
        {
            string s = "";
            DataTable dt = new DataTable();
            if (!GardaRia.DataMod.Data.Plec(dt, ref s))
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(s);
                return;
            }
            this.ddlPlec.DataSource = dt;
            this.ddlPlec.DataTextField = "NAZWA";
            this.ddlPlec.DataValueField = "WARTOSC";
            this.ddlPlec.DataBind();

            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row =
                    (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                // With no item whose value is "", this assignment of SelectedValue can throw at
                // render; the list is expected to contain an empty entry.
                if (GardaRia.DataMod.Data.DdlZawieraWartosc(this.ddlPlec, row.PLEC))
                    this.ddlPlec.SelectedValue = row.PLEC;
                else
                    this.ddlPlec.SelectedValue = "";
            }
            else
                this.ddlPlec.SelectedValue = "";
        }


        /// <summary>
        /// Binds ddlObywatelstwo, selects the record's citizenship, and otherwise, for a new
        /// record, selects the default entry.
        /// </summary>
        private void OdswiezObywatelstwa()
        {
            string s = "";
            DataTable dt = new DataTable();
            if (!GardaRia.DataMod.Data.Obywatelstwa(dt, ref s))
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(s);
                return;
            }

            // The table is also kept in session for use beyond this method.
            Session["OBYWATELSTWA"] = dt;
            this.ddlObywatelstwo.DataSource = dt;
            this.ddlObywatelstwo.DataTextField = "NAZWA";
            // Text and value are both NAZWA, so the record stores the citizenship name, not an id.
            this.ddlObywatelstwo.DataValueField = "NAZWA";
            this.ddlObywatelstwo.DataBind();

            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row =
                    (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                if (GardaRia.DataMod.Data.DdlZawieraWartosc(this.ddlObywatelstwo, row.OBYWATELSTWO))
                {
                    this.ddlObywatelstwo.SelectedValue = row.OBYWATELSTWO;
                    // Returning here skips the default selection below.
                    return;
                }
            }

            // Defaults apply only when the action is "DODAJ" and the record's value was not found;
            // the first row with domyslne = 'T' wins.
            if (Session["ZATRUDNIENIE_AKCJA"] != null)
                if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "DODAJ")
                {
                    DataRow[] rows = dt.Select("domyslne = 'T'");

                    if (rows.Length > 0)
                        this.ddlObywatelstwo.SelectedValue = rows[0]["NAZWA"].ToString();
                }

        }

        /// <summary>
        /// Loads the addresses for the session record's request into PRACOWNICY_ADRESY_LIST and
        /// passes them on through ZapiszAdresZTabeliDoSesji.
        /// </summary>
        private void OdswiezAdres()
        {
            // Cleared first, so after a failed query or an empty result no earlier address remains
            // in session from this key.
            Session["ZATRUDNIENIE_ADRESY_ROW"] = null;
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row =
                    (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                this.cmdAkZatrudnienieAdresy.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;

                string s = "";
                if (!GardaRia.DataMod.Data.GetTable(cmdAkZatrudnienieAdresy, dsZatrudnienie.PRACOWNICY_ADRESY_LIST, ref s))
                {
                    this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(s);
                    return;
                }
                // An empty result is reported as an error message but does not stop the caller.
                if (dsZatrudnienie.PRACOWNICY_ADRESY_LIST.Rows.Count > 0)
                    ZapiszAdresZTabeliDoSesji();
                else
                    this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Nie znaleziono adresu");

            }
        }


        /// <summary>
        /// Loads the application rights for the record's ID_PRAWA once and caches them in
        /// Session["ZATRUDNIENIE_PRAWA_APLIKACJI"].
        /// </summary>
        private void OdswiezPrawa()
        {
            GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row = new GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow();
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                // An existing cache is never refreshed here; clearing the session key forces a
                // reload.
                if (Session["ZATRUDNIENIE_PRAWA_APLIKACJI"] == null)
                {
                    row = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                    this.cmdPrawa.Parameters["@P_ID_PRAWA"].Value = row.ID_PRAWA;
                    DataTable dt = new DataTable();
                    string b = "";
                    if (GardaRia.DataMod.Data.GetTable(cmdPrawa, dt, ref b))
                    {
                        // A query with zero rows stores nothing, so the next call queries again.
                        if (dt.Rows.Count > 0)
                        {
                            SYNORIX.Klient.WebService.ObiektyXml.Prac.PrawaPracownika prawa = new SYNORIX.Klient.WebService.ObiektyXml.Prac.PrawaPracownika();
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                SYNORIX.Klient.WebService.ObiektyXml.Prac.Prawo pr = new SYNORIX.Klient.WebService.ObiektyXml.Prac.Prawo();
                                // Each row becomes one Prawo built from ID_PROGRAMU and DOSTEP as
                                // text.
                                pr.IuProgramu = dt.Rows[i]["ID_PROGRAMU"].ToString();
                                pr.Dostep = dt.Rows[i]["DOSTEP"].ToString();
                                prawa.Add(pr);
                            }
                            Session["ZATRUDNIENIE_PRAWA_APLIKACJI"] = prawa;
                        }
                    }
                    else
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu praw: " + b);
                    }
                }
            }
        }
    }
}
