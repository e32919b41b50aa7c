/*
 * Builds a DevExpress report of medical examinations on every request, postbacks included. The
 * unit and contract XML strings come from session, and the three flags, both dates and two sort
 * keys come from request fields. These inputs, with P_RODZAJ set to "BADANIA", feed the
 * RAP_RAPORTY stored procedure, whose rows fill the dataset's RAP_RAPORTY table. That dataset, a
 * heading derived from the date range and the sort list are handed to RptBadaniaLekarskie, whose
 * document is created and shown in the viewer. Any missing input writes an error message and skips
 * the report.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DevExpress.XtraReports.UI;

namespace GardaRia.KOLKaP
{
	public class BadaniaLekarskieWydruk : System.Web.UI.Page
	{
        protected DsBadaniaLekarskie dsBadaniaLekarskie;
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdRapRaporty;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.dsBadaniaLekarskie = new GardaRia.KOLKaP.DsBadaniaLekarskie();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdRapRaporty = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsBadaniaLekarskie)).BeginInit();
            // 
            // dsBadaniaLekarskie
            // 
            this.dsBadaniaLekarskie.DataSetName = "DsBadaniaLekarskie";
            this.dsBadaniaLekarskie.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=DEVUSER;packet size=4096;user id=DEVUSER;data source=dbserver.example;pers" +
    "ist security info=True;initial catalog=LanriZo_TEST;password=";
            // 
            // cmdRapRaporty
            // 
            this.cmdRapRaporty.CommandText = "dbo.[RAP_RAPORTY]";
            this.cmdRapRaporty.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdRapRaporty.Connection = this.conn;
            this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MPZ_XML", System.Data.SqlDbType.VarChar, 2147483647));
            this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_UMOWY_XML", System.Data.SqlDbType.VarChar, 2147483647));
            this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));
            this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_RODZAJ", System.Data.SqlDbType.VarChar, 7));
            this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_UWZGLEDNIAJ_Z_AKTUALNYMI", System.Data.SqlDbType.VarChar, 1));
            this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.VarChar, 1));
            this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BEZ_DANYCH", System.Data.SqlDbType.VarChar, 1));
            ((System.ComponentModel.ISupportInitialize)(this.dsBadaniaLekarskie)).EndInit();

		}
		#endregion

        /// <summary>
        /// Inicjuj runs even when no connection string is in session, because the early return only
        /// skips this method's remaining code.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Session["CONNECTION_STRING"] != null)
            {
                this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }
            this.Inicjuj();
        }

        /// <summary>
        /// The three checkbox fields must be present and non-empty. They are then parsed with
        /// Convert.ToBoolean, which accepts only "True" or "False" in any case and throws on
        /// anything else.
        /// </summary>
        private void Inicjuj()
        {
            string errorMessage = "";
            if (Request["cbPracownicyZBardziejAktualnymiDanymi"] == null || Request["cbPracownicyZBardziejAktualnymiDanymi"].ToString() == "")
            {
                Response.Write(Class.Wspolne.FormatError("Nie przekazano czy uwzględniać pracowników z bardziej aktualnymi danymi."));
                return;
            }
            if (Request["cbPracowniyZAltualnaUmowa"] == null || Request["cbPracowniyZAltualnaUmowa"].ToString() == "")
            {
                Response.Write(Class.Wspolne.FormatError("Nie przekazano czy wykokać pracowników tylko z aktualna umową."));
                return;
            }
            if (Request["cbOsobyBezWprowadzonychDanych"] == null || Request["cbOsobyBezWprowadzonychDanych"].ToString() == "")
            {
                Response.Write(Class.Wspolne.FormatError("Nie przekazano czy wyświetlać osoby bez wprowadzonych danych."));
                return;
            }
            
            // Both XML strings must be in session. Otherwise only the missing-parameters error is
            // written.
            if (Session["MPZ_XML_BADANIA_WYD"] != null && Session["UMOWY_XML_BADANIA_WYD"] != null)
            {
                this.cmdRapRaporty.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                this.cmdRapRaporty.Parameters["@P_MPZ_XML"].Value = Session["MPZ_XML_BADANIA_WYD"].ToString();
                this.cmdRapRaporty.Parameters["@P_UMOWY_XML"].Value = Session["UMOWY_XML_BADANIA_WYD"].ToString();
                if (Convert.ToBoolean(Request["cbPracownicyZBardziejAktualnymiDanymi"].ToString()) == true)
                {
                    this.cmdRapRaporty.Parameters["@P_UWZGLEDNIAJ_Z_AKTUALNYMI"].Value = "T";
                }
                else
                {
                    this.cmdRapRaporty.Parameters["@P_UWZGLEDNIAJ_Z_AKTUALNYMI"].Value = "N";
                }
                // An unchecked current-contract flag is sent as DBNull rather than "N", unlike the
                // other two flags.
                if (Convert.ToBoolean(Request["cbPracowniyZAltualnaUmowa"].ToString()) == true)
                {
                    this.cmdRapRaporty.Parameters["@P_AKTUALNE"].Value = "T";
                }
                else
                {
                    this.cmdRapRaporty.Parameters["@P_AKTUALNE"].Value = System.DBNull.Value;
                }
                if (Convert.ToBoolean(Request["cbOsobyBezWprowadzonychDanych"].ToString()) == true)
                {
                    this.cmdRapRaporty.Parameters["@P_BEZ_DANYCH"].Value = "T";
                }
                else
                {
                    this.cmdRapRaporty.Parameters["@P_BEZ_DANYCH"].Value = "N";
                } 
                // Dates are parsed with the current culture. Empty becomes DBNull, and unparseable
                // text throws FormatException.
                if (Request["tbDataOd"] != null && Request["tbDataOd"] != "")
                {
                    this.cmdRapRaporty.Parameters["@P_DATA_OD"].Value = System.Convert.ToDateTime(Request["tbDataOd"].ToString());
                }
                else
                {
                    this.cmdRapRaporty.Parameters["@P_DATA_OD"].Value = System.DBNull.Value;
                }
                if (Request["tbDataDo"] != null && Request["tbDataDo"] != "")
                {
                    this.cmdRapRaporty.Parameters["@P_DATA_DO"].Value = System.Convert.ToDateTime(Request["tbDataDo"].ToString());
                }
                else
                {
                    this.cmdRapRaporty.Parameters["@P_DATA_DO"].Value = System.DBNull.Value;
                }
                this.cmdRapRaporty.Parameters["@P_RODZAJ"].Value = "BADANIA";
                // The boolean result is ignored; failure is detected only through a non-empty
                // errorMessage.
                DataMod.Data.GetTable(this.cmdRapRaporty, this.dsBadaniaLekarskie.RAP_RAPORTY, ref errorMessage);
                if (errorMessage != "")
                {
                    Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + errorMessage));
                    return;
                }
                // Always two keys, defaulting to NAZWISKO then IMIE. Example: only ddSortowanie1 =
                // "PESEL" gives [PESEL, IMIE].
                System.Collections.ArrayList sortowanie = new System.Collections.ArrayList();
                if (Request["ddSortowanie1"] != null && Request["ddSortowanie1"].ToString() != "")
                {
                    sortowanie.Add(Request["ddSortowanie1"].ToString());
                }
                else
                {
                    sortowanie.Add("NAZWISKO");
                }
                if (Request["ddSortowanie2"] != null && Request["ddSortowanie2"].ToString() != "")
                {
                    sortowanie.Add(Request["ddSortowanie2"].ToString());
                }
                else
                {
                    sortowanie.Add("IMIE");
                }
                // With both dates the heading gains "w okresie od <from> do <to> ". With one date
                // only its own part is added, and with none the base text stands. Dates are
                // formatted by ToShortDateString in the current culture.
                string naglowek = "Wykaz badań lekarskich upływających ";
                if (Request["tbDataOd"] != null && Request["tbDataOd"] != "" && Request["tbDataDo"] != null && Request["tbDataDo"] != "")
                {
                    naglowek += "w okresie ";
                }
                if (Request["tbDataOd"] != null && Request["tbDataOd"] != "")
                {
                    naglowek += "od " + Convert.ToDateTime(Request["tbDataOd"].ToString()).ToShortDateString() + " ";
                }
                if (Request["tbDataDo"] != null && Request["tbDataDo"] != "")
                {
                    naglowek += "do " + Convert.ToDateTime(Request["tbDataDo"].ToString()).ToShortDateString() + " ";
                }
                // CreateDocument builds the pages before the report is assigned, so the viewer
                // receives a finished document.
                RptBadaniaLekarskie rap = new RptBadaniaLekarskie();
                rap.DataSource = this.dsBadaniaLekarskie;
                rap.Naglowek = naglowek;
                rap.Sortowanie = sortowanie;
                rap.CreateDocument();
                this.dv.Report = rap;
            }
            else
            {
                Response.Write(Class.Wspolne.FormatError("Brak parametrów."));
                return;
            }
        }

  
	}
}
