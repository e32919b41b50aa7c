/*
 * Builds an evaluation printout from the evaluation row held in session and shows it in the
 * document viewer dv. Inicjuj runs two stored procedures into one typed dataset. It copies
 * non-blank justification and description texts into side tables, then creates the report and
 * hands it to the viewer. Any failure writes a formatted error to the response and returns before
 * the viewer gets a report.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GardaRia.KOLKaP.Class;
using System.Data;
using System.Data.SqlClient;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Web;
using DevExpress.XtraReports.UI;

namespace GardaRia.KOLKaP
{
    public partial class OcenaWydruk : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Sprawdzenie czy s¹ potrzebne dane w sesji ( czy user jest zalogowany )
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // Called on every request, postbacks included, so the report is rebuilt from the
            // database each time.
            Inicjuj();

        }

        // Wydruk
        public void Inicjuj()
        {            
            // Dane do wydruku
            if (Session["OCENA_ROW"] == null)
            {
                // OCENA_ROW must already be in session; without it no query runs.
                Response.Write(Wspolne.FormatError("Brak danych oceny podczas inicjacji wydruku."));
                return;
            }
            // Dane do wydruku - z sesji
            Class.Ocena.OcenaRow OcenaRow = (Class.Ocena.OcenaRow)Session["OCENA_ROW"];
            
            // Dane do uzupelnienia dessData do wydruku
            SqlCommand sqlCommand = new SqlCommand()
            {
                CommandText = "dbo.RAP_OCENA",
                CommandType = System.Data.CommandType.StoredProcedure,
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                Parameters = { { "@P_ID_OCENY", System.Data.SqlDbType.UniqueIdentifier } }
            };
            // The evaluation ID selects the rows of the main report table.
            sqlCommand.Parameters["@P_ID_OCENY"].Value = OcenaRow.ID_OCENY;
            // Pobranie danych uk³¹du    
            string msg = "";
            DsOcena dsOcena = new DsOcena();
            dsOcena.RAP_OCENA_UZASADNIENIE.Rows.Clear();
            // GetTable signals failure through msg, and an empty msg means the fill succeeded. The
            // same variable is reused for the second query because it is still empty at that
            // point.
            DataMod.Data.GetTable(sqlCommand, dsOcena.RAP_OCENA, ref msg);
            if (msg != "")
            {
                Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + msg));
                return;
            }
            foreach (DsOcena.RAP_OCENARow dr in dsOcena.RAP_OCENA.Rows)
            {
                // Only rows with a non-blank UZASADNIENIE are copied, keyed by ID_KRYTERIUM; a
                // DBNull value turns into an empty string and is skipped.
                if (!String.IsNullOrWhiteSpace(dr["UZASADNIENIE"].ToString()))
                {
                    DsOcena.RAP_OCENA_UZASADNIENIERow drR = dsOcena.RAP_OCENA_UZASADNIENIE.NewRAP_OCENA_UZASADNIENIERow();
                    drR["ID_KRYTERIUM"] = dr["ID_KRYTERIUM"];
                    drR["UZASADNIENIE"] = dr["UZASADNIENIE"].ToString();                    
                    dsOcena.RAP_OCENA_UZASADNIENIE.Rows.Add(drR);               
                }
            }
            SqlCommand sqlCommandZad = new SqlCommand()
            {
                CommandText = "dbo.RAP_OCENA_ZADANIA",
                CommandType = System.Data.CommandType.StoredProcedure,
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                Parameters = { { "@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier },
                               { "@P_ROK", System.Data.SqlDbType.Int },
                               { "@P_MIESIAC", System.Data.SqlDbType.Int }
                }
            };
            // Tasks are selected by the evaluation row's employee, year and month, not by the
            // evaluation ID.
            sqlCommandZad.Parameters["@P_ID_PRACOWNIKA"].Value = OcenaRow.ID_PRACOWNIKA;
            sqlCommandZad.Parameters["@P_ROK"].Value = OcenaRow.ROK;
            sqlCommandZad.Parameters["@P_MIESIAC"].Value = OcenaRow.MIESIAC;
            dsOcena.RAP_OCENA_ZADANIA_OPIS.Rows.Clear();
            DataMod.Data.GetTable(sqlCommandZad, dsOcena.RAP_OCENA_ZADANIA, ref msg);
            if (msg != "")
            {
                Response.Write(Wspolne.FormatError("Błąd podczas pobierania zadań: " + msg));
                return;
            }
            foreach (DsOcena.RAP_OCENA_ZADANIARow dr in dsOcena.RAP_OCENA_ZADANIA.Rows)
            {
                // Filters the same way as the justifications: blank OPIS values are left out, and
                // the rest are keyed by ID_ZADANIA.
                if (!String.IsNullOrWhiteSpace(dr["OPIS"].ToString()))
                {
                    DsOcena.RAP_OCENA_ZADANIA_OPISRow drR = dsOcena.RAP_OCENA_ZADANIA_OPIS.NewRAP_OCENA_ZADANIA_OPISRow();
                    drR["ID_ZADANIA"] = dr["ID_ZADANIA"];
                    drR["OPIS"] = dr["OPIS"].ToString();
                    dsOcena.RAP_OCENA_ZADANIA_OPIS.Rows.Add(drR);
                }
            }
            RptOcena xtraReport = new RptOcena();
            xtraReport.DataSource = dsOcena;
            // CreateDocument builds the report pages from the filled dataset before the viewer
            // receives the report.
            xtraReport.CreateDocument();
            dv.Report = xtraReport;
        }
    }
}
