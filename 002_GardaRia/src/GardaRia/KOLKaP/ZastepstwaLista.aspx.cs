/*
 * Lists substitutions through the SqlDataSource sdsZastepstwa and shows the row count once the
 * select finishes. Each substitution row holds a nested GridView of its applications. When the
 * PRAWA_DO_APLIKACJI_SPR_ZAST setting is "T", Page_Load first loads the current user's application
 * rights from SYNORIX into programyWybrane. PobierzAplikacje later uses those rights, during row
 * binding, to filter each nested grid. The add button sends the user to ZastepstwaSzczegoly.aspx
 * with AKCJA=DODAJ.
 */
namespace GardaRia.KOLKaP
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji;

    using DevExpress.Web;

    using GardaRia.DataMod;
    using GardaRia.KOLKaP.Class;

    public partial class ZastepstwaLista : System.Web.UI.Page
    {
        /// <summary>
        /// Filled by Page_Load only when the rights check is on; PobierzAplikacje reads it only in
        /// that same case, so both depend on Page_Load running first.
        /// </summary>
        private ListaPrawDoAplikacji programyWybrane;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string the page writes the no-session message and stops,
            // leaving the data source unconfigured.
            if (this.Session["CONNECTION_STRING"] == null)
            {
                this.Response.Write(Wspolne.noSession);
                return;
            }

            // The data source gets its connection from the session, so it must be set before the
            // grid binds and the select runs.
            this.sdsZastepstwa.ConnectionString = this.Session["CONNECTION_STRING"].ToString();

            try
            {
                var blad = string.Empty;
                var czyPrawaDoAplikacjiSprwadzacZastepstawa = false;

                // Only a value of "T" (any case) turns on the rights check; a missing or other
                // value leaves it off.
                if ((ConfigurationManager.AppSettings["PRAWA_DO_APLIKACJI_SPR_ZAST"] != null)
                    && ConfigurationManager.AppSettings["PRAWA_DO_APLIKACJI_SPR_ZAST"].ToString().ToUpper() == "T")
                {
                    czyPrawaDoAplikacjiSprwadzacZastepstawa = true;
                }

                if (czyPrawaDoAplikacjiSprwadzacZastepstawa)
                {
                    var iuKtHAlt = this.Session["ID_KTH_ALT"].ToString();
                    var idAplikacja = this.Session["ID_APLIKACJI"].ToString();
                    this.programyWybrane = new ListaPrawDoAplikacji();

                    // The rights are looked up by ID_KTH_ALT from the session; if the call fails,
                    // the error is shown and the page loads with no rights list.
                    if (!SYNORIXMetody.AplikacjaPracownikPobierz(ref this.programyWybrane, iuKtHAlt.ToString(), ref blad))
                    {
                        this.lblError.Text = Wspolne.FormatError("Błąd podczas pobierania praw do aplikacji z SYNORIX: " + blad);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                this.lblError.Text = Wspolne.FormatError("Błąd podczas inicjacji strony: " + ex.ToString());
            }
        }

        protected void sdsZastepstwa_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            // Marking the exception handled keeps the page from throwing, so the error label is
            // shown instead.
            if (e.Exception != null)
            {
                this.lblError.Text = Wspolne.FormatError("Błąd podczas pobierania zastępstw: " + e.Exception.ToString());
                e.ExceptionHandled = true;
            }

            // The row-count block is shown even after an error, and then it displays whatever
            // AffectedRows reports.
            this.divLiczbaWierszy.Style["display"] = "block";
            this.lblLiczbaWierszy.Text = @" ( " + e.AffectedRows + @" )";
        }

        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            // Clearing this key means that an ODSWIEZ load of the details page, which reads it,
            // will not bring back an employee list chosen earlier.
            this.Session["EXPORT_ZBIORCZY_PRACOWNICY"] = null;
            this.Response.Redirect("ZastepstwaSzczegoly.aspx?AKCJA=DODAJ");
        }

        /// <summary>
        /// Returns the applications of one substitution for the current company, or null after an
        /// error written to lblError. With the rights check on, a row is kept if its ID_APLIKACJI
        /// matches the session's application or the fixed id below. Any other row is kept only if a
        /// SYNORIX right for that application is valid today. With the check off, every returned
        /// row is kept.
        /// </summary>
        private DataTable PobierzAplikacje(Guid idZastepstwa)
        {
            System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
            command.CommandText = "dbo.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST";
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = new System.Data.SqlClient.SqlConnection(this.Session["CONNECTION_STRING"].ToString());
            command.Parameters.Add("@P_ID_ZASTEPSTWA", SqlDbType.UniqueIdentifier);
            command.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);

            command.Parameters["@P_ID_FIRMY"].Value = this.Session["ID_FIRMY"];
            command.Parameters["@P_ID_ZASTEPSTWA"].Value = idZastepstwa;

            var blad = string.Empty;
            var ds = new DsZastepstwa();
            var czyPrawaDoAplikacjiSprwadzacZastepstawa = false;

            if ((ConfigurationManager.AppSettings["PRAWA_DO_APLIKACJI_SPR_ZAST"] != null)
                && ConfigurationManager.AppSettings["PRAWA_DO_APLIKACJI_SPR_ZAST"].ToString().ToUpper() == "T")
            {
                czyPrawaDoAplikacjiSprwadzacZastepstawa = true;
            }

            if (czyPrawaDoAplikacjiSprwadzacZastepstawa)
            {
                var tbl = new DsZastepstwa.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LISTDataTable();
                global::GardaRia.DataMod.Data.GetTable(command, tbl, ref blad);

                if (blad != string.Empty)
                {
                    this.lblError.Text = Wspolne.FormatError("Błąd podczas pobierania aplikacji: " + blad);
                    return null;
                }

                // Ids are compared as upper-case strings, so a difference in letter case alone
                // does not prevent a match.
                for (int i = 0; i < tbl.Rows.Count; i++)
                {
                    try
                    {
                        if ((this.Session["ID_APLIKACJI"].ToString().ToUpper() == tbl[i]["ID_APLIKACJI"].ToString().ToUpper())
                            || ("105CD9E0-CDFF-4EAF-BA3C-5EE091945FB1".ToUpper() == tbl[i]["ID_APLIKACJI"].ToString().ToUpper()))
                        {
                            var wiersz = tbl[i];
                            ds.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST.ImportRow(wiersz);
                        }
                        else
                        {
                            for (int j = 0; j < this.programyWybrane.Count; j++)
                            {
                                if (this.programyWybrane[j].IuAplikacji.ToString().ToUpper() == tbl[i]["ID_APLIKACJI"].ToString().ToUpper())
                                {
                                    var dataOd = Convert.ToDateTime(this.programyWybrane[j].DataOd);
                                    var dataDo = DateTime.MinValue;

                                    // A blank DataDo leaves MinValue, which the test below treats
                                    // as "no end date".
                                    if (this.programyWybrane[j].DataDo.Trim() != string.Empty)
                                    {
                                        dataDo = Convert.ToDateTime(this.programyWybrane[j].DataDo);
                                    }

                                    if (dataOd <= DateTime.Now.Date)
                                    {
                                        // Example: a right with DataOd yesterday and a blank
                                        // DataDo passes both tests; one that ended yesterday fails
                                        // and the row is dropped.
                                        if ((dataDo >= DateTime.Now.Date) || (dataDo == DateTime.MinValue))
                                        {
                                            var wiersz = tbl[i];
                                            ds.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST.ImportRow(wiersz);
                                            // One valid right is enough; the break stops the same
                                            // row from being imported twice.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A parse failure on any right's dates abandons the whole list, not just
                        // that row.
                        this.lblError.Text = Wspolne.FormatError("Błąd podczas sprawdzania praw do aplikacji: " + ex.ToString());
                        return null;
                    }
                }
            }
            else
            {
                global::GardaRia.DataMod.Data.GetTable(command, ds.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST, ref blad);

                if (blad != string.Empty)
                {
                    this.lblError.Text = Wspolne.FormatError("Błąd podczas pobierania aplikacji: " + blad);
                    return null;
                }
            }

            return ds.PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST;
        }

        protected void gvZstepstwa_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Binds the first nested GridView found in each cell, using this row's data key with
            // braces stripped so the Guid constructor accepts it.
            for (int i = 0; i < e.Row.Cells.Count; ++i)
            {
                if (e.Row.Cells[i].Controls != null && e.Row.Cells[i].Controls.Count > 0)
                {
                    for (int j = 0; j < e.Row.Cells[i].Controls.Count; j++)
                    {
                        if (e.Row.Cells[i].Controls[j] is GridView)
                        {
                            (e.Row.Cells[i].Controls[j] as GridView).DataSource = this.PobierzAplikacje(new Guid(this.gvZstepstwa.DataKeys[e.Row.DataItemIndex].Value.ToString().Replace("}", string.Empty).Replace("{", string.Empty)));
                            (e.Row.Cells[i].Controls[j] as GridView).DataKeyNames = new string[] { "ID_APLIKACJI", "WYBRANA" };
                            (e.Row.Cells[i].Controls[j] as GridView).DataBind();
                            break;
                        }
                    }
                }
            }
        }

        protected void gvAplikacje_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Applications flagged WYBRANA are shown in green; the flag comes from the data
                // keys set when the nested grid was bound.
                if ((bool)(sender as GridView).DataKeys[e.Row.DataItemIndex].Values["WYBRANA"])
                {
                    e.Row.Style["color"] = "green";
                }
            }
        }
    }

}
