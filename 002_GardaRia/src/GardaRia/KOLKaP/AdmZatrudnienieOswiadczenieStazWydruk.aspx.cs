/*
 * Prints a staff-placement confidentiality statement as HTML and records that it was printed. Both
 * steps depend on session state: the connection string and the employment row under
 * ZATRUDNIENIE_ROW. On the first request with that row present, Inicjuj runs the
 * RAP_OSWIADCZENIE_STAZ procedure for the row's ID_UMOWY and fills the dataset. It then builds the
 * whole document into the literal control. Wydrukowana then calls AK_ZATRUDNIENIE_BATCH with
 * operation WYDRUKOWANA, but only while the row's DATA_WYDRUKOWANIA is still DateTime.MinValue. It
 * then stamps that field so later loads skip the call.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using GardaRia.DataMod;
using GardaRia;
using SYNORIX.Klient.WebService.ObiektyXml.Prac;
using GalleLio.KOLKaP.Kadry.Forms;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Summary description for AdmZatrudnienieOswiadczenieStazWydruk.
	/// </summary>
	public partial class AdmZatrudnienieOswiadczenieStazWydruk : System.Web.UI.Page
	{
        /// <summary>
        /// Typed dataset built in InitializeComponent; only its RAP_OSWIADCZENIE_STAZ table is
        /// used, cleared and refilled by each Inicjuj call.
        /// </summary>
        protected DsZatrudnienie dsZatrudnienie;
		/// <summary>
		/// Created without a connection string in InitializeComponent; Page_Load assigns the string
		/// from session before either stored procedure uses it.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
        /// <summary>
        /// Receives the complete generated markup; it stays empty when the procedure fails or
        /// returns no rows.
        /// </summary>
        protected System.Web.UI.WebControls.Literal literal;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Without a connection string in session the page writes a message and returns, so
			// neither data method runs.
			if (Session["CONNECTION_STRING"]!=null)	conn.ConnectionString =  Session["CONNECTION_STRING"].ToString();
            else 
			{
				Response.Write(Wspolne.noSession);
				return;
			}
			// No-cache so each request rebuilds the printout instead of showing a stored copy.
			Response.Cache.SetCacheability(HttpCacheability.NoCache);

			// Only the first request renders and records the print; postbacks do nothing here.
			if (! IsPostBack)
			{	if(Session["ZATRUDNIENIE_ROW"]!=null) 
				{
                    // Both calls happen only when the session row exists, and the boolean from
                    // Wydrukowana is not used by this caller.
                    Inicjuj();
					Wydrukowana();
				}
			}
		}
        /// <summary>
        /// Ustawia fakt i datę wydruku umowy
        /// </summary>
        private bool Wydrukowana()
        {
            if(Session["ZATRUDNIENIE_ROW"]!=null) 
            {
                Zatrudnienie.ZatrudnienieRow zatrRow=(Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                // MinValue marks a row never printed, so the procedure runs at most once per row
                // object. Example: the first load calls it and sets the date to now; a reload sees
                // a non-MinValue date and returns true without touching the database.
                if (zatrRow.DATA_WYDRUKOWANIA==DateTime.MinValue)
                {
                    SqlCommand cmdZatrBatch = new SqlCommand();  
                    cmdZatrBatch.CommandText = "dbo.[AK_ZATRUDNIENIE_BATCH]";  
                    cmdZatrBatch.CommandType=CommandType.StoredProcedure;
                    cmdZatrBatch.Connection = conn;

                    cmdZatrBatch.Parameters.Add(new SqlParameter("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier, 16));
                    cmdZatrBatch.Parameters[ "@P_ID_WNIOSKU"].Value = zatrRow.ID_WNIOSKU;
                    cmdZatrBatch.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
                    // Unboxes ID_FIRMY from session, so that entry must hold a Guid.
                    cmdZatrBatch.Parameters[ "@P_ID_FIRMY"].Value = ((Guid)Session["ID_FIRMY"]);
                    cmdZatrBatch.Parameters.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar,12));
                    // Fixed operation code passed as VarChar(12); the whole word fits that length.
                    cmdZatrBatch.Parameters[ "@P_OPERACJA"].Value = (Object)"WYDRUKOWANA";
                    string sError="";
                    // On failure the method returns false before stamping the date, so
                    // DATA_WYDRUKOWANIA stays MinValue and the next first-load retries; the error
                    // text is discarded.
                    if (!DataMod.Data.WykonajCommand(cmdZatrBatch, ref sError)) 
                    {
                        return false;
                    }
                    // Uses the web server's local time and marks the row object so the check above
                    // skips the procedure on later loads.
                    zatrRow.DATA_WYDRUKOWANIA=System.DateTime.Now;
                }
                // True both after a successful call and when the row was already printed.
                return true;
            }            
            // False only when no row is in session.
            return false;
        }
        /// <summary>
		/// Pobiera dane
		/// </summary>
        private void Inicjuj()														
		{
            string sError="";
            // Defaults to DBNull so the procedure receives SQL NULL when no session row exists.
            Object idUmowy=DBNull.Value;
            if (Session["ZATRUDNIENIE_ROW"]!=null)
            {
                Zatrudnienie.ZatrudnienieRow zatrRow=new Zatrudnienie.ZatrudnienieRow();
                zatrRow =(Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                idUmowy=zatrRow.ID_UMOWY;
            }

            SqlCommand cmd=new SqlCommand();  
			cmd.CommandText = "dbo.[RAP_OSWIADCZENIE_STAZ]";  
			cmd.CommandType=CommandType.StoredProcedure;
			cmd.Connection = conn;
			cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			cmd.Parameters.Add(new SqlParameter("@P_ID_UMOWY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters[ "@P_ID_UMOWY"].Value = idUmowy;
            
            // Clearing first keeps rows from an earlier fill from mixing with this result.
            dsZatrudnienie.RAP_OSWIADCZENIE_STAZ.Clear();
            sError="";
            // GetTable reports problems only through sError; an empty string is treated as
            // success.
            Data.GetTable(cmd, dsZatrudnienie.RAP_OSWIADCZENIE_STAZ, ref sError);
            if (sError!="") 
            {
            // The error goes straight into the response and the literal is left empty.
            Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: "+sError));
                return;
            }
            // Only the first returned row is read; with zero rows nothing is rendered and no
            // message is shown.
            if (dsZatrudnienie.RAP_OSWIADCZENIE_STAZ.Rows.Count>0)
            {
                string sPracownikDane="";
                // Every database value is HTML-encoded before being concatenated into markup, so
                // text such as < or & displays literally.
                sPracownikDane=HttpUtility.HtmlEncode(dsZatrudnienie.RAP_OSWIADCZENIE_STAZ.Rows[0]["PRACOWNIK_DANE"].ToString());
                string sFirmaDane="";
                sFirmaDane=HttpUtility.HtmlEncode(dsZatrudnienie.RAP_OSWIADCZENIE_STAZ.Rows[0]["FIRMA_DANE"].ToString());
                string sDataWydruku="";
                sDataWydruku=HttpUtility.HtmlEncode(dsZatrudnienie.RAP_OSWIADCZENIE_STAZ.Rows[0]["DATA_WYDRUKU"].ToString());
                // A real DateTime replaces the culture-dependent ToString result with
                // year-month-day using dashes. Any other value, such as a string, keeps the plain
                // text, and DBNull gives an empty string.
                if (dsZatrudnienie.RAP_OSWIADCZENIE_STAZ.Rows[0]["DATA_WYDRUKU"] is System.DateTime)
                    sDataWydruku=HttpUtility.HtmlEncode(((System.DateTime)dsZatrudnienie.RAP_OSWIADCZENIE_STAZ.Rows[0]["DATA_WYDRUKU"]).ToString("yyyy-MM-dd"));                
                string sMiejsceWydruku="";
                sMiejsceWydruku=HttpUtility.HtmlEncode(dsZatrudnienie.RAP_OSWIADCZENIE_STAZ.Rows[0]["MIEJSCE_WYDRUKU"].ToString());

                // Builds in order: place-and-date header, title, intro naming trainee and firm,
                // four numbered obligations, a paragraph with six data categories, closing
                // undertaking, and a signature line.
                StringBuilder wyjscie=new StringBuilder();
                wyjscie.Append("<div>");
                    // Right-aligned line combining place and date.
                    wyjscie.Append("<div class='WydrukKomorka1' style='text-align:right'>"+sMiejsceWydruku+" dnia "+sDataWydruku +"</div>");
                    wyjscie.Append("<div style='height:50px; clear:both'>&nbsp;</div>");
                    wyjscie.Append("<div style='text-align:center; font-size:18pt; font-weight: Bold'>Oświadczenie</div>");
                    wyjscie.Append("<div style='height:50px'>&nbsp;</div>");
                wyjscie.Append("</div>");
                wyjscie.Append("<div class='WydrukTabela'>");
                    // The firm name from FIRMA_DANE is inserted here and again in obligations 1
                    // and 3.
                    wyjscie.Append("<div class='WydrukKomorka1'>&nbsp;&nbsp;&nbsp;&nbsp;Pan/Pani "+sPracownikDane+" przebywająca/y na stażu w spółce "+ sFirmaDane+" zobowiązuje się do: </div>");
                wyjscie.Append("</div>");
                wyjscie.Append("<div class='WydrukTabela'>");
                    wyjscie.Append("<div style='height:1px; font-size:5pt'></div>");
                    // Each number sits in a 15px left float with the text block beside it; the
                    // same pattern repeats for every numbered item below.
                    wyjscie.Append("<div style='float:left; width:15px'>1.</div>");
                    wyjscie.Append("<div class='WydrukKomorka2'>zachowania w ścisłej tajemnicy wszelkie informacje prawne i organizacyjne, techniczne, technologiczne, ekonomiczne, finansowe, handlowe, dotyczące "+ sFirmaDane+" – niezależnie od formy przekazania tych informacji i ich źródła;</div>");
                wyjscie.Append("</div>");
                wyjscie.Append("<div class='WydrukTabela'>");
                    wyjscie.Append("<div style='float:left; width:15px'>2.</div>");
                wyjscie.Append("<div class='WydrukKomorka2'>wykorzystywania  informacji, o których mowa w pkt 1 jedynie w celach związanych z wykonywaniem obowiązków w ramach odbywanego stażu.</div>");
                wyjscie.Append("</div>");
                wyjscie.Append("<div class='WydrukTabela'>");
                    wyjscie.Append("<div style='float:left; width:15px'>3.</div>");
                    wyjscie.Append("<div class='WydrukKomorka2'>podejmowania wszelkich niezbędnych kroków dla zapewnienia ochrony uzyskanych informacji przed ich ujawnieniem, zarówno w całości, jak i w części osobom trzecim, bez uzyskania uprzednio wyraźnego upoważnienia na piśmie od "+sFirmaDane+", której informacja lub źródło informacji dotyczy;<br />Powyższe nie dotyczy pracowników lub współpracowników spółki, dla których informacje te są niezbędne do wykonywania powierzonych im czynności i tylko w zakresie w jakim odbiorca informacji musi mieć do nich dostęp w związku ze świadczeniem przez spółkę usług na rzecz spółek Grupy Galderel i innych podmiotów. </div>");
                wyjscie.Append("</div>");
                wyjscie.Append("<div class='WydrukTabela'>");
                    wyjscie.Append("<div style='float:left; width:15px'>4.</div>");
                    wyjscie.Append("<div class='WydrukKomorka2'>nie kopiowania, nie powielania ani nie rozpowszechniania w inny sposób  określonych w pkt. 1 powyżej informacji z wyjątkiem uzasadnionej potrzeby do celów określonych w pkt. 2 powyżej. </div>");
                wyjscie.Append("</div>");
                wyjscie.Append("<div class='WydrukTabela'>");
                wyjscie.Append("<div style='height:1px; font-size:5pt'></div>");
                    wyjscie.Append("<div class='WydrukKomorka1'>&nbsp;&nbsp;&nbsp;&nbsp;Ponadto w sytuacji, w której jako osoba odbywająca staż, pozyskam, w związku z wykonywanymi obowiązkami, informacje ze zbiorów danych osobowych, zawierających dane następujących kategorii:</div>");
                wyjscie.Append("</div>");
                wyjscie.Append("<div class='WydrukTabela'>");
                    wyjscie.Append("<div style='height:1px; font-size:5pt'></div>");
                    wyjscie.Append("<div style='float:left; width:15px'>1)</div>");
                    wyjscie.Append("<div class='WydrukKomorka2'>imiona i nazwiska pracowników oraz osób zatrudnionych w firmach Grupy Galderel na podstawie umów cywilnoprawnych,</div>");
                wyjscie.Append("</div>");
                wyjscie.Append("<div class='WydrukTabela'>");
                    wyjscie.Append("<div style='float:left; width:15px'>2)</div>");
                    wyjscie.Append("<div class='WydrukKomorka2'>imiona i nazwiska osób współpracujących z firmami Grupy Galderel na podstawie innych umów (kontrahenci)</div>");
                wyjscie.Append("</div>");
                wyjscie.Append("<div class='WydrukTabela'>");
                    wyjscie.Append("<div style='float:left; width:15px'>3)</div>");
                    wyjscie.Append("<div class='WydrukKomorka2'>adresy osób wymienionych w pkt. 1-2</div>");
                wyjscie.Append("</div>");
                wyjscie.Append("<div class='WydrukTabela'>");
                    wyjscie.Append("<div style='float:left; width:15px'>4)</div>");
                    wyjscie.Append("<div class='WydrukKomorka2'>zdjęcia wymienionych w pkt. 1-2</div>");
                wyjscie.Append("</div>");
                wyjscie.Append("<div class='WydrukTabela'>");
                    wyjscie.Append("<div style='float:left; width:15px'>5)</div>");
                    wyjscie.Append("<div class='WydrukKomorka2'>dane personalne osób wymienionych w pkt. 1-2</div>");
                wyjscie.Append("</div>");
                wyjscie.Append("<div class='WydrukTabela'>");
                    wyjscie.Append("<div style='float:left; width:15px'>6)</div>");
                    wyjscie.Append("<div class='WydrukKomorka2'>numery rachunków bankowych osób wymienionych w pkt. 1-2</div>");
                wyjscie.Append("</div>");

                wyjscie.Append("<div>");
                    wyjscie.Append("<div class='WydrukKomorka1'>zobowiązuję się do pełnej ochrony tych danych, a w szczególności do ich nie ujawniania lub przekazywania osobom nieuprawnionym, jak również do ich nie przetwarzania do celów nie związanych z wykonywanymi przeze mnie obowiązkami.</div>");
                    // clear:both ends the floated number columns before the signature block.
                    wyjscie.Append("<div style='height:50px; clear:both'>&nbsp;</div>");
                wyjscie.Append("</div>");
                wyjscie.Append("<div>");
                    // An empty left float of half the width pushes the dotted line and caption
                    // into the right half.
                    wyjscie.Append("<div style='float:left; text-align:center; width:50%'>&nbsp;</div>");
                    wyjscie.Append("<div style='text-align:center'>........................................</div>");
                wyjscie.Append("</div>");
                wyjscie.Append("<div>");
                    wyjscie.Append("<div style='float:left; text-align:center; width:50%'>&nbsp;</div>");
                    wyjscie.Append("<div style='text-align:center; font-size:10pt'>(data i podpis)</div>");
                wyjscie.Append("</div>");
                // Assigned once, after the whole string is built; fixed text is appended raw since
                // only the four database values are encoded.
                literal.Text=wyjscie.ToString();
            }
        }
        
		#region Web Form Designer generated code
		/// <summary>
		/// OnInit creates the connection and dataset before Page_Load uses them.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Base initialization runs after the fields are created.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.dsZatrudnienie = new DsZatrudnienie();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
        // 
        // dsZatrudnienie
        // 
        this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
        this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();

		}
		#endregion
	}
}
