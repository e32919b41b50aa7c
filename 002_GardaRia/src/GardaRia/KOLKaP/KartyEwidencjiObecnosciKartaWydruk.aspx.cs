/*
 * Shows one attendance card, taken from the ID_KARTY request parameter, as a DevExpress report in
 * the dv viewer, with buttons for closing and approving it. On every request, Page_Load calls
 * Odswiez, which loads three result tables into a new DsHarmonogram and builds the report, and
 * then UstawPrzyciski, which shows or hides the buttons from the rights and status columns
 * returned for that card. The click handlers send a ZAMKNIJ or ZATWIERDZ operation to the same
 * batch procedure. Because these handlers run after Page_Load, each one calls UstawPrzyciski again
 * so the buttons reflect the card's new state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DevExpress.XtraPrinting;
using System.Data.OleDb;
using System.Xml.XPath;


using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;

using GalleLio.KOLKaP.Kadry.Forms;

namespace GardaRia.KOLKaP
{
    public partial class KartyEwidencjiObecnosciKartaWydruk : System.Web.UI.Page
    {
        protected SqlConnection conn;
        /// <summary>
        /// Filled by Odswiez on each request and used as the report's data source.
        /// </summary>
        protected DsHarmonogram dsHarmonogram;
        /// <summary>
        /// Created anew in Odswiez on each request; page instances are not kept between requests,
        /// so the viewer is given a freshly built report every time.
        /// </summary>
        private RptHarmKartaEwidencji raport;

        /// <summary>
        /// Its XML is passed to PrzygotujDokument when the report is prepared.
        /// </summary>
        private DataSet parametryXML = new DataSet("SQL_Parametry");

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            // The viewer container is shown and the PDF handler container hidden on every request,
            // before anything else can change them.
            divDv.Style["display"] = "block";
            divPdfHandler.Style["display"] = "none";
            if (!IsPostBack)
            {
                btnZamknij.Attributes.Add("OnClick", "javascript: return confirm('Zaakceptować kartę?');");
                btnZatwierdz.Attributes.Add("OnClick", "javascript: return confirm('Zatwierdzić kartę?');");
            }
            // Odswiez runs before UstawPrzyciski; each opens its own command, so a failure in one
            // does not stop the other.
            Odswiez();
            UstawPrzyciski();
        }

        /// <summary>
        /// All three buttons are hidden first, so a bad card id or a failed query leaves them
        /// hidden rather than showing stale rights.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnZamknij.Visible = false;
            btnZatwierdz.Visible = false;
            btnZatwierdzPomimo.Visible = false;

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[KARTY_EWIDENCJI_OBECNOSCI_LIST]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@P_ID_KARTY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_UWZGLEDNIAJ_ADMINA", SqlDbType.VarChar, 1));
            try
            {
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                // new Guid throws when ID_KARTY is missing or malformed; the catch turns that into
                // the error label and returns.
                cmd.Parameters["@P_ID_KARTY"].Value = new Guid(Request.Params["ID_KARTY"]);
                cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                cmd.Parameters["@P_UWZGLEDNIAJ_ADMINA"].Value = "T";
            }
            catch (System.Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas inicjowania SqlCommand: " + ex.Message);
                return;
            }

            string err = "";
            DsHarmonogram.KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable tabLista = new DsHarmonogram.KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable();
            if (!Data.GetTable(cmd, tabLista, ref err))
            {
                lblError.Text = Wspolne.FormatJQueryError(err);
                return;
            }

            // Only the first row is used. The two approve buttons cannot both show, because STATUS
            // cannot equal both "ZAM" and "WPR". For example, PRAWO_AKCEPTACJI "T" with STATUS
            // "WPR" shows only btnZatwierdzPomimo.
            if (tabLista.Rows.Count > 0)
            {
                btnZamknij.Visible = tabLista[0]["PRAWO_ZAMKNIECIA"].ToString() == "T";
                btnZatwierdz.Visible = (tabLista[0]["PRAWO_AKCEPTACJI"].ToString() == "T" && tabLista[0]["STATUS"].ToString() == "ZAM");
                btnZatwierdzPomimo.Visible = (tabLista[0]["PRAWO_AKCEPTACJI"].ToString() == "T" && tabLista[0]["STATUS"].ToString() == "WPR");
            }
        }

        /// <summary>
        /// Sends the ZAMKNIJ operation for the card. The session check is repeated because a click
        /// can arrive after the session has expired.
        /// </summary>
        protected void btnZamknij_Click(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[KARTY_EWIDENCJI_OBECNOSCI_BATCH]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@P_ID_KARTY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 10));
            try
            {
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters["@P_ID_KARTY"].Value = new Guid(Request.Params["ID_KARTY"]);
                cmd.Parameters["@P_OPERACJA"].Value = "ZAMKNIJ";
            }
            catch (System.Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas inicjowania SqlCommand: " + ex.Message);
                return;
            }

            string err = "";
            if (!Data.WykonajCommand(cmd, ref err))
            {
                lblError.Text = Wspolne.FormatJQueryError(err);
                return;
            }
            // Page_Load already set the buttons from the state before this operation, so they are
            // refreshed here to match the card's new status.
            UstawPrzyciski();
        }

        /// <summary>
        /// Approves without a reason: the reason parameter is sent as a database null.
        /// </summary>
        protected void btnZatwierdz_Click(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[KARTY_EWIDENCJI_OBECNOSCI_BATCH]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@P_ID_KARTY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_POWOD_ZATWIERDZENIA", SqlDbType.VarChar, 4000));
            cmd.Parameters.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 10));
            try
            {
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters["@P_ID_KARTY"].Value = new Guid(Request.Params["ID_KARTY"]);
                cmd.Parameters["@P_POWOD_ZATWIERDZENIA"].Value = DBNull.Value;
                cmd.Parameters["@P_OPERACJA"].Value = "ZATWIERDZ";
            }
            catch (System.Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas inicjowania SqlCommand: " + ex.Message);
                return;
            }

            string err = "";
            if (!Data.WykonajCommand(cmd, ref err))
            {
                lblError.Text = Wspolne.FormatJQueryError(err);
                return;
            }
            UstawPrzyciski();
        }

        /// <summary>
        /// Loads the card data and builds the report. It returns early, without assigning a report
        /// to the viewer, when the session is gone, the id is invalid, the load fails or the card
        /// has no header row.
        /// </summary>
        private void Odswiez()
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[RAP_KARTY_EWIDENCJI_OBECNOSCI_KARTA]";
            cmd.CommandType = CommandType.StoredProcedure;
            // The return value parameter is declared, but this method never reads it.
            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@P_ID_KARTY", SqlDbType.UniqueIdentifier, 16));
            try
            {
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters["@P_ID_KARTY"].Value = new Guid(Request.Params["ID_KARTY"]);
            }
            catch (System.Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas inicjowania SqlCommand: " + ex.Message);
                return;
            }
            dsHarmonogram = new DsHarmonogram();
            List<DataTable> listaTabel = new List<DataTable>();
            // The three typed tables are handed to Data.GetTables in this order.
            listaTabel.Add((DataTable)dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST);
            listaTabel.Add((DataTable)dsHarmonogram.RAP_KARTA_OBECNOSCI_MIESIAC_LIST);
            listaTabel.Add((DataTable)dsHarmonogram.RAP_KARTA_OBECNOSCI_ABSENCJE_LIST);

            string err = "";
            if (!Data.GetTables(cmd, listaTabel, out err))
            {
                lblError.Text = Wspolne.FormatJQueryError(err);
                return;
            }

            // The header table must have at least one row, because its first row supplies the year
            // and month the report needs.
            if (dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows.Count <= 0)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie pobrano danych karty");
                return;
            }

            DataRow rKarta = dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows[0];
            raport = new RptHarmKartaEwidencji();
            raport.Zapisana = true;
            raport.RapDataSource = dsHarmonogram;
            raport.Rok = Convert.ToInt32(rKarta["ROK"]);
            // The session company id is converted through its string form, so it must hold text
            // that parses as a Guid.
            raport.IdFirmy = new Guid(Session["ID_FIRMY"].ToString());
            raport.Firma = Session["NAZWA_FIRMY"].ToString();
            // The month number is passed together with its text form from the same column.
            raport.ustawMiesiac(Convert.ToInt32(rKarta["MIESIAC"]), rKarta["MIESIAC"].ToString());

            raport.Conn = this.conn;
            raport.PrzygotujDokument(this.parametryXML.GetXml());
            dv.Report = raport;
        }

        /// <summary>
        /// Approves with the reason typed into tbPowod. Unlike btnZatwierdz, an empty box sends an
        /// empty string rather than a database null, and the text is limited by the parameter's
        /// 4000-character size.
        /// </summary>
        protected void btnFormZatwierdz_Click(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[KARTY_EWIDENCJI_OBECNOSCI_BATCH]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@P_ID_KARTY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_POWOD_ZATWIERDZENIA", SqlDbType.VarChar, 4000));
            cmd.Parameters.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 10));
            try
            {
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters["@P_ID_KARTY"].Value = new Guid(Request.Params["ID_KARTY"]);
                cmd.Parameters["@P_POWOD_ZATWIERDZENIA"].Value = tbPowod.Text;
                cmd.Parameters["@P_OPERACJA"].Value = "ZATWIERDZ";
            }
            catch (System.Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas inicjowania SqlCommand: " + ex.Message);
                return;
            }

            string err = "";
            if (!Data.WykonajCommand(cmd, ref err))
            {
                lblError.Text = Wspolne.FormatJQueryError(err);
                return;
            }
            UstawPrzyciski();
        }

        protected void btnFormAnuluj_Click(object sender, EventArgs e)
        {
        }
    }
}
