/*
 * Lets a user pick one of several existing employee records whose tax or personal ID numbers match
 * the employment row being edited. The grid is rebound on every request from the Pracownicy object
 * in session under ZATRUDNIENIE_PRACOWNICY. Selecting a row fetches that employee by the key in
 * its second cell. It copies each non-empty field into the session ZatrudnienieRow, sets
 * ZATRUDNIENIE_AKCJA to EDYTUJ and redirects to the details page with AKCJA=ODSWIEZ. The back
 * button clears the candidate list and the selected-employee key before the same redirect.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using SYNORIX.Klient.WebService.ObiektyXml.Prac;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Summary description for AdmZatrudnieniePracownicy.
	/// </summary>
	public partial class AdmZatrudnieniePracownicy : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Button btnPowrot;
		protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.Label lblInfo;
        /// <summary>
        /// Bound to PracownikCollection; on Select the text of cell index 1 is used as the employee
        /// key.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid dg;

        protected void Page_Load(object sender, System.EventArgs e)
		{
            // Only checks that the session is alive; this page never opens a database connection.
            if (Session["CONNECTION_STRING"]==null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            // Binding runs on postbacks as well, before the grid's ItemCommand event is raised.
            if(Session["ZATRUDNIENIE_PRACOWNICY"]!=null) 
            {
                Pracownicy oPracownicy=(Pracownicy)Session["ZATRUDNIENIE_PRACOWNICY"];
                dg.DataSource=oPracownicy.PracownikCollection;
                dg.DataBind();

                // The notice appears only when the list has at least one candidate.
                if (oPracownicy.Count>0)
                    lblInfo.Text=Wspolne.FormatKomunikat("W SYNORIX jest już pracownik z takimi danymi (NIP, PESEL)</BR>Wybierz spośród dostępnych i zaakceptuj ponownie.");
            }
        }

		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
			// Both keys are removed so the details page starts without this list or a chosen
			// employee.
			Session.Remove("ZATRUDNIENIE_PRACOWNICY");
            Session.Remove("ZATRUDNIENIE_WYBRANY_PRACOWNIK");
            Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ");
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
            InitializeComponent();
			base.OnInit(e);
		}
		/// <summary>
		/// Hooks the grid command handler; OnInit calls this before postback events fire.
		/// </summary>
		private void InitializeComponent()
		{
            this.dg.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgPracownicy_ItemCommand);
		}
		#endregion

        private void dgPracownicy_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // Any command other than Select is ignored.
            if(e.CommandName=="Select")
            {
                string sError="";
                object oPracownikSynorix=null;

                // An error string or a null result stops here with a message, leaving the session
                // row unchanged.
                oPracownikSynorix=GardaRia.KOLKaP.Class.SYNORIXMetody.PracownikPobierzDoEdycji(e.Item.Cells[1].Text, ref sError);
                if(sError!="")
                {
                    lblError.Text=Wspolne.FormatError(sError);
                    return;
                }
                if(oPracownikSynorix==null) 
                {
                    lblError.Text=Wspolne.FormatError("Nie pobrano pracownika z synorix.");
                    return;
                }

                // Requires ZATRUDNIENIE_ROW to be present in session.
                Zatrudnienie.ZatrudnienieRow zatrRow=(Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                // The Guid constructor throws FormatException if IuPracownika is not in GUID
                // format.
                zatrRow.ID_KTH_ALT=new Guid(((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).IuPracownika);
                // Each field is copied only when non-empty, so an empty value keeps the row's
                // existing data instead of blanking it. Example: an empty Nip leaves the current
                // NIP in place.
                if(((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).Nip!=string.Empty) 
                {
                    zatrRow.NIP=((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).Nip;
                }
                if(((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).Pesel!=string.Empty) 
                {
                    zatrRow.PESEL=((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).Pesel;
                } 
                if(((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).Login!=string.Empty) 
                {
                    zatrRow.LOGIN=((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).Login;
                } 
                 if(((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).Email!=string.Empty) 
                {
                    zatrRow.EMAIL=((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).Email;
                }               
                if(((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).Imie!=string.Empty) 
                {
                    zatrRow.IMIE=((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).Imie;
                }               
                if(((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).Nazwisko!=string.Empty) 
                {
                    zatrRow.NAZWISKO=((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).Nazwisko;
                }               
                if(((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).NazwaSkrocona!=string.Empty) 
                {
                    zatrRow.NAZWA_SKR=((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).NazwaSkrocona;
                }               
                if(((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).NazwaPelna!=string.Empty) 
                {
                    zatrRow.NAZWA_PELNA_1=((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).NazwaPelna;
                }               
                if(((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).NazwaPelna2!=string.Empty) 
                {
                    zatrRow.NAZWA_PELNA_2=((SYNORIX.Klient.WebService.ObiektyXml.IPracownik)oPracownikSynorix).NazwaPelna2;
                }

                // Switches the details page into edit mode; the redirect with true ends the
                // current response immediately.
                Session["ZATRUDNIENIE_AKCJA"]="EDYTUJ";
                Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ",true);
            }
        }
    }
}
