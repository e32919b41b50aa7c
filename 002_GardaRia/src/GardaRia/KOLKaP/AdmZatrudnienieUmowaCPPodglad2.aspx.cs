/*
 * Builds an HTML print preview of a contract from section texts stored for the application whose
 * row is held in session. Page_Load first calls OdswiezSekcje, which loads the sections and the
 * contract data row and lets UsunZnaczniki put field values in place of placeholder symbols.
 * Page_Load then splits the sections into lines and recognises numbered points marked with "#$#".
 * It works out a nesting indent for each point and writes the result as nested divs into the
 * literal. InitializeComponent, run from OnInit, creates the connection and both commands before
 * Page_Load uses them, and the session keys CONNECTION_STRING and ZATRUDNIENIE_ROW must be set.
 */
namespace GardaRia.KOLKaP
{
	using System;
	using System.Data;
	using System.Collections;
	using System.Data.SqlClient;
	using GardaRia.DataMod;
	using GalleLio.KOLKaP.Kadry.Forms;
	using DevExpress.XtraReports.UI;

	public class AdmZatrudnienieUmowaCPPodglad2 : System.Web.UI.Page
	{
		/// <summary>
		/// Holds the contract data row table RAP_UMOWA_CP, the placeholder configuration list and
		/// the section table RAP_UMOWA_CP_SEKCJE.
		/// </summary>
		protected DsZatrudnienie dsZatrudnienie;
		/// <summary>
		/// Section texts loaded by OdswiezSekcje, with placeholders already replaced; Page_Load
		/// copies them into RAP_UMOWA_CP_SEKCJE.
		/// </summary>
		protected DataTable dtSekcje = new DataTable();
		protected System.Data.SqlClient.SqlCommand cmdWydrukiUmowSekcjePola;
		protected System.Data.SqlClient.SqlCommand cmdSWydrukowUmowKonfigList;
		protected System.Data.SqlClient.SqlConnection conn;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Literal literal;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Without a connection string in session nothing is loaded; the page writes the
			// no-session message and stops.
			if ((Session["CONNECTION_STRING"] != null)) 
			{
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else 
			{
				Response.Write(Class.Wspolne.noSession);
				return;
			}
			
			OdswiezSekcje();

			dsZatrudnienie.RAP_UMOWA_CP_SEKCJE.Clear();
			for(int i=0; i<dtSekcje.Rows.Count; i++)
			{
				dsZatrudnienie.RAP_UMOWA_CP_SEKCJE.ImportRow(dtSekcje.Rows[i]);
			}

			#region Oznaczenie sekwencji punktów umowy
			// The split lines go into the table of a fresh DsZatrudnienie, so they do not mix with
			// the unsplit sections kept in dsZatrudnienie.
			DsZatrudnienie dsZatrudnienie2 = new DsZatrudnienie();
			DataTable dtPunkty = dsZatrudnienie2.RAP_UMOWA_CP_SEKCJE;
			DataRow[] drPunkty = dsZatrudnienie.RAP_UMOWA_CP_SEKCJE.Select("","SEKWENCJA");

			#region Resortowanie lini wg \r\n
			for (int i =0; i < drPunkty.Length; i++)
			{
				// The XRLabel is used only to split TRESC into its Lines; it is never shown.
				DevExpress.XtraReports.UI.XRLabel lblPunkty = new DevExpress.XtraReports.UI.XRLabel();

				lblPunkty.Multiline = true;
				lblPunkty.Text = drPunkty[i]["TRESC"].ToString();
				for (int j=0; j<lblPunkty.Lines.Length; j++)
				{
					DataRow drPunkt = dtPunkty.NewRow();

					drPunkt["TRESC"] = lblPunkty.Lines[j].ToString();
					drPunkt["SEKWENCJA"] = (int)drPunkty[i]["SEKWENCJA"]*1000+j;
					drPunkt["NAZWA_NA_WYDRUKU"] = drPunkty[i]["NAZWA_NA_WYDRUKU"].ToString();
					dtPunkty.Rows.Add(drPunkt);
				}
			}
			#endregion

			#region Pogrupowanie kolejnych pozycji w sekcjach
			// Maps each point kind to {last number, its indent}, so a later point that continues
			// that numbering can return to the same indent.
			SortedList slSekcje = new SortedList();
			int poprzednie = 0;
			// przesuniecie carries the indent from line to line, and dlugoscPop holds the kind of
			// the previous line.
			int przesuniecie = 0;
			string dlugosc = "";
			string dlugoscPop = "";
			int punkt = 0;

			
			try
			{
				if(dtPunkty.Rows.Count>0)
				{
					
					for (int i =0; i < dtPunkty.Rows.Count; i++)
					{

						string tresc = dtPunkty.Rows[i]["TRESC"].ToString();
						string tresc2 = "";
						SortedList htPunkty = new SortedList();

						int znakow = 0;
						int i2 = -1;
						// A point is recognised only when "#$#" is found after the first character
						// and the line does not contain "#$##$#".
						if (tresc.IndexOf("#$#")>0 && tresc.IndexOf("#$##$#")<0)
						{
							int max = 0;
							while (tresc.IndexOf("#$#",znakow)>0 && max<100) 
							{
								max++;
								int pos = tresc.IndexOf("#$#");
								string punkt3 = "";
								int i3=1;
								int max2 = 0;
								// Walks back from the marker over non-whitespace characters to
								// collect the label; in "1.#$#Pay" the label is "1." and the text
								// is "Pay".
								while ((pos-i3)>=0 && char.IsWhiteSpace(tresc.Substring(pos-i3, 1), 0) == false && max2<100)
								{
									max2++;
									punkt3 = tresc.Substring(pos-i3, 1) + punkt3;
									i3++;
								}
								if(max2>=99)
								{
									literal.Text = Class.Wspolne.FormatError("Błąd podczas oznaczania punktów (kontrola2) - przekroczona liczba 99 powtórzeń.");
									return;
								}

								if(znakow==0)
								{
									// Anything before the label, even whitespace, makes tresc2
									// non-empty, and the line is then treated as plain text with
									// indent 0.
									tresc2 = tresc.Substring(0, pos-punkt3.Length);
								}
								// A second marker on the same line is rejected, so the while loop
								// ends after one pass.
								int test = tresc.IndexOf("#$#", pos+3);
								string tresc3 = "";
								if(test>0)
								{
									literal.Text = Class.Wspolne.FormatError("W punkcie:<br />"+System.Web.HttpUtility.HtmlEncode(tresc)+"<br />występuje znacznik drugiego punktu (nie oddzielony enterem).");
									return;
								}

								tresc3 = tresc.Substring(pos+3, tresc.Length-(pos+3));
								// A repeated label is stored under a negative key (-2, -3, ...),
								// so SortedList.Add does not throw on the duplicate.
								if(htPunkty.ContainsKey(punkt3))
								{	
									i2--;
									punkt3 = i2.ToString();
								}
								htPunkty.Add(punkt3, tresc3);
								znakow = pos+3;
							}



							if(max>=99)
							{
								literal.Text = Class.Wspolne.FormatError("Błąd podczas oznaczania punktów - przekroczona liczba 99 powtórzeń.");
								return;
							}
						}
						

						punkt = 0;
						if(tresc2!="")
						{
							dlugosc = "";
							przesuniecie = 0;
							dtPunkty.Rows[i]["PRZESUNIECIE"] = "0";
						}
						else if(htPunkty.Count>0)
						{
							// The label gives a number and a kind through Punkty; the order of
							// kinds from ZrocKolejnosc decides whether a point nests deeper or
							// climbs back.
							punkt = Punkty.ZwrocNumer(htPunkty.GetKey(0).ToString());
							dlugosc = Punkty.ZwrocRodzaj(htPunkty.GetKey(0).ToString());
							
							// The same kind as the previous line keeps the indent. A higher-order
							// kind adds one, a lower-order kind removes one, and any other case
							// restarts at 1.
							if(dlugosc == dlugoscPop)
							{
								dtPunkty.Rows[i]["PRZESUNIECIE"] = przesuniecie.ToString();
							}
							else if(dlugosc != dlugoscPop && dlugoscPop != "" && dlugosc != "" && Punkty.ZrocKolejnosc(dlugosc) > Punkty.ZrocKolejnosc(dlugoscPop))
							{
								// Indent grows by one but never past 4.
								if(przesuniecie<=3) 
									przesuniecie++;
								dtPunkty.Rows[i]["PRZESUNIECIE"] = przesuniecie.ToString();
							}
							else if(dlugosc != dlugoscPop && dlugoscPop != "" && dlugosc != "" && Punkty.ZrocKolejnosc(dlugosc) < Punkty.ZrocKolejnosc(dlugoscPop))
							{
								// Indent shrinks by one but never below 1.
								if(przesuniecie>=2) 
									przesuniecie--;
								dtPunkty.Rows[i]["PRZESUNIECIE"] = przesuniecie.ToString();
							}
							else
							{
								dtPunkty.Rows[i]["PRZESUNIECIE"] = "1";
								przesuniecie = 1;
							}

							if(slSekcje.ContainsKey(dlugosc))
							{
								// If this point continues the stored number of its kind (stored 2,
								// now 3), the indent saved with that number replaces the computed
								// one, so a list goes back to its column after a nested sub-list.
								if(((object[])slSekcje[dlugosc])[0]!=null && Convert.ToInt16(((object[])slSekcje[dlugosc])[0])==punkt-1)
								{
									przesuniecie = Convert.ToInt16(((object[])slSekcje[dlugosc])[1]);
									dtPunkty.Rows[i]["PRZESUNIECIE"] = przesuniecie.ToString();
								}
								slSekcje[dlugosc] = new object [2]{punkt,przesuniecie};
							}
							else
							{
								slSekcje.Add(dlugosc, new object [2]{punkt,przesuniecie});
							}
							// The row keeps only the text after the marker; the label moves to
							// PUNKT for the indent cells.
							dtPunkty.Rows[i]["TRESC"] = htPunkty.GetByIndex(0).ToString();
							dtPunkty.Rows[i]["PUNKT"] = htPunkty.GetKey(0).ToString();
						}
						else
						{
							dlugosc = "";
							przesuniecie = 0;
							dtPunkty.Rows[i]["PRZESUNIECIE"] = "0";
						}
						dlugoscPop = dlugosc;
					}
				}
			}
			catch(Exception ex)
			{
				literal.Text = Class.Wspolne.FormatError("Błąd podczas oznaczania punktów: "+ex.ToString());
				return;
			}
			#endregion
			
			// Usunięcie pustych wierszy od końca, które znajdziemy
			for(int i = dtPunkty.Rows.Count-1; i >= 0; i--)
			{
				if(dtPunkty.Rows[i]["TRESC"].ToString().Trim()=="")
					dtPunkty.Rows.RemoveAt(i);
				else if(dtPunkty.Rows[i]["TRESC"].ToString().Trim().ToUpper()=="#$KONIEC_STRONY$#")
				{
					dtPunkty.Rows.RemoveAt(i);
				}
				else
					break;
			}

			//zast. tabulatorów
			for(int i=0;i<dtPunkty.Rows.Count;i++)
			{
				if(dtPunkty.Rows[i]["TRESC"]!=System.DBNull.Value)
				{
					
					// A tab becomes eleven no-break spaces and a space, so the browser does not
					// collapse it.
					dtPunkty.Rows[i]["TRESC"] = dtPunkty.Rows[i]["TRESC"].ToString().Replace("\t", "\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 ");
					dtPunkty.Rows[i]["TRESC"] = Punkty.WstawTwardeSpacjeWCiagSpacji(dtPunkty.Rows[i]["TRESC"].ToString());
				}
			}
			#endregion


			#region Przygotowanie wyniku
			Class.Zatrudnienie.ZatrudnienieRow newAppRow = new Class.Zatrudnienie.ZatrudnienieRow();
			Class.Zatrudnienie.ZatrudnienieRow zatrudnienieRow = (Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

			literal.Text = "";

			//Title
			if (dtPunkty.Rows.Count > 0)
			{
				// The title is the NAZWA_NA_WYDRUKU of the first line that is left.
				literal.Text += ("<p style='text-align:center; font-size:16pt; font-weight:bold' class='WydrukTabela'>" + dtPunkty.Rows[0]["NAZWA_NA_WYDRUKU"] + "</p>");
			}

			//Line table
			literal.Text += "<div id='tableUmowa' >";
			// Lines are written only when the session row's ID_STANOWISKA gives non-empty text;
			// otherwise the table div stays empty.
			if(zatrudnienieRow.ID_STANOWISKA.ToString()!="")
				for(int i = 0; i < dtPunkty.Rows.Count; i++)
				{
					string sPage = "";
					string sStyle = "";
					string przesuniecieWiersza = dtPunkty.Rows[i]["PRZESUNIECIE"].ToString();
					string dataRow = dtPunkty.Rows[i]["TRESC"].ToString();


					sStyle = "style='page-break-after:avoid'";
					sPage = "style='width:100%";
					// A line with nothing but spaces still gets &nbsp; so the empty line keeps its
					// height.
					if(dataRow.Replace(" ", "")=="")
					{
						dataRow = "&nbsp;";
					}
					else if (dataRow.IndexOf("#$KONIEC_STRONY$#")>=0)
					{
						dataRow = dataRow.Replace("#$KONIEC_STRONY$#", "&nbsp;");
					}
					else if (dataRow.Trim().IndexOf("§")==0)
					{
						dataRow = dataRow.Trim();
						sPage += "; text-align:center";
					}
					else if (dataRow.IndexOf("#$L$#")>=0)
					{
						dataRow = dataRow.Replace("#$L$#", "");
						sPage += "; text-align:left";
					}
					else if (dataRow.IndexOf("#$P$#")>=0)
					{
						dataRow = dataRow.Replace("#$P$#", "");
						sPage += "; text-align:right";
					}

					// The page break is put after the line that precedes the marker line, because
					// the marker line itself only prints &nbsp;.
					if (i+1<dtPunkty.Rows.Count)
						if (dtPunkty.Rows[i+1]["TRESC"].ToString().IndexOf("#$KONIEC_STRONY$#")>=0)
						{
							sStyle = "style='page-break-after:always'";
						}

					
					sPage += "'";

					#region Oznaczenie punktów
					
					literal.Text += "<div class='WydrukTabela' "+sStyle+">";
					// A row with indent N gets N floated 20px cells with the label in the last
					// one. Indent 2 gives an empty cell, then the label, then the text in class
					// WydrukKomorka2.
					if(przesuniecieWiersza!=""  && Convert.ToInt16(przesuniecieWiersza)>=1)
					{
						for(int j= 0; j<Convert.ToInt16(przesuniecieWiersza); j++)
						{
							literal.Text += "<div style='float:left; width:20px'>";
							if(Convert.ToInt16(przesuniecieWiersza)==j+1)
							{
								literal.Text += dtPunkty.Rows[i]["PUNKT"].ToString();
							}
							else
							{
								literal.Text += "&nbsp;";
							}
							literal.Text += "</div>";
						}
						literal.Text += ("<div class='WydrukKomorka"+przesuniecieWiersza+"'>");
						literal.Text += dataRow;
						literal.Text += "</div>";
					}
					else
					{
						literal.Text += ("<div "+sPage+">");
						literal.Text += dataRow;
						literal.Text += "</div>";
					}
					literal.Text += "</div>";

					#endregion
				}
			literal.Text += "</div>";
			#endregion
			
		}

		/// <summary>
		/// Adds READONLY and ENABLED columns to dtSekcje. Loads the sections and contract rows for
		/// the session's ID_WNIOSKU, then the placeholder configuration, fills in amounts in words
		/// and replaces placeholders. Adding the columns a second time would throw, so it runs once
		/// per page instance.
		/// </summary>
		private void OdswiezSekcje()
		{
			string error="";
			DataColumn dc = new DataColumn("READONLY", typeof(bool));
			dtSekcje.Columns.Add(dc);
			DataColumn dc2 = new DataColumn("ENABLED", typeof(bool));
			dtSekcje.Columns.Add(dc2);
			
			Class.Zatrudnienie.ZatrudnienieRow zatrudnienieRow = (Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
			cmdWydrukiUmowSekcjePola.Parameters["@P_ID_WNIOSKU"].Value = zatrudnienieRow.ID_WNIOSKU;


			error="";
			Data.Get2Table( cmdWydrukiUmowSekcjePola, dsZatrudnienie.RAP_UMOWA_CP, dtSekcje, ref error  );
			if(error!="")	
			{
				// Returning here leaves only this method; Page_Load goes on with whatever dtSekcje
				// holds.
				Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych: "+error));
				return;
			}

			error="";
			Data.GetTable( cmdSWydrukowUmowKonfigList, dsZatrudnienie.S_WYDRUKOW_UMOW_KONFIG_LIST, ref error  );
			if(error!="")	
			{
				Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych: "+error));
				return;
			}

			for(int i=0;i<dsZatrudnienie.RAP_UMOWA_CP.Rows.Count;i++)
			{
				// Amounts typed as decimal are turned into words by KwotaSlownie.Konwertuj; any
				// other value leaves the words column as loaded.
				if (dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA"] != System.DBNull.Value && dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA"] is Decimal)
				{
					dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_SLOWNIE"] = Class.KwotaSlownie.Konwertuj((decimal)dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA"]);
				}
				else
				{
					dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_SLOWNIE"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_SLOWNIE"];
				}

				if (dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_DO_PREMII"] != System.DBNull.Value && dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_DO_PREMII"] is Decimal)
				{
					dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"] = Class.KwotaSlownie.Konwertuj((decimal)dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_DO_PREMII"]);
				}
				else
				{
					dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"] = dsZatrudnienie.RAP_UMOWA_CP.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"];
				}


			}
			UsunZnaczniki(dtSekcje);
		}

		/// <summary>
		/// For every section row and configuration entry, puts the value of column POLE from the
		/// first contract row in place of SYMBOL. Dates are written as yyyy-MM-dd, decimals with
		/// two places, and anything else as HTML-encoded text. Entries naming a column that does
		/// not exist are skipped, and nothing changes when no contract row was loaded.
		/// </summary>
		void UsunZnaczniki(DataTable dtSekcje)
		{
			if(dsZatrudnienie.RAP_UMOWA_CP.Rows.Count>0)
			{
				for(int i=0;i<dtSekcje.Rows.Count;i++)
					foreach (DataRow dataRow in dsZatrudnienie.S_WYDRUKOW_UMOW_KONFIG_LIST.Rows)
					{
						if(dsZatrudnienie.RAP_UMOWA_CP.Columns[dataRow["POLE"].ToString()] != null)
						{
							if(dsZatrudnienie.RAP_UMOWA_CP.Columns[dataRow["POLE"].ToString()].DataType == typeof(DateTime))
							{
								string zmienna = string.Format("{0:yyyy-MM-dd}", dsZatrudnienie.RAP_UMOWA_CP.Rows[0][dataRow["POLE"].ToString()]);
								dtSekcje.Rows[i]["TRESC"] = dtSekcje.Rows[i]["TRESC"].ToString().Replace(dataRow["SYMBOL"].ToString(), zmienna);
							}
							else if(dsZatrudnienie.RAP_UMOWA_CP.Columns[dataRow["POLE"].ToString()].DataType == typeof(decimal))
							{
								string zmienna = string.Format("{0:0.00}", dsZatrudnienie.RAP_UMOWA_CP.Rows[0][dataRow["POLE"].ToString()]);
								dtSekcje.Rows[i]["TRESC"] = dtSekcje.Rows[i]["TRESC"].ToString().Replace(dataRow["SYMBOL"].ToString(), zmienna);
							}
							else
								dtSekcje.Rows[i]["TRESC"] = dtSekcje.Rows[i]["TRESC"].ToString().Replace(dataRow["SYMBOL"].ToString(), System.Web.HttpUtility.HtmlEncode(dsZatrudnienie.RAP_UMOWA_CP.Rows[0][dataRow["POLE"].ToString()].ToString()));
						}
					}
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent has to run here, before Page_Load, because it creates the
		/// connection, the commands and dsZatrudnienie that Page_Load and OdswiezSekcje use.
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
			this.dsZatrudnienie = new DsZatrudnienie();
			this.cmdWydrukiUmowSekcjePola = new System.Data.SqlClient.SqlCommand();
			this.cmdSWydrukowUmowKonfigList = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
			// 
			// dsZatrudnienie
			// 
			this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
			this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// cmdWydrukiUmowSekcjePola
			// 
			this.cmdWydrukiUmowSekcjePola.CommandText = "dbo.[WYDRUKI_UMOW_SEKCJE_POLA_LIST]";
			this.cmdWydrukiUmowSekcjePola.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdWydrukiUmowSekcjePola.Connection = this.conn;
			this.cmdWydrukiUmowSekcjePola.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdWydrukiUmowSekcjePola.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// cmdSWydrukowUmowKonfigList
			// 
			this.cmdSWydrukowUmowKonfigList.CommandText = "dbo.[S_WYDRUKOW_UMOW_KONFIG_LIST]";
			this.cmdSWydrukowUmowKonfigList.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdSWydrukowUmowKonfigList.Connection = this.conn;
			this.cmdSWydrukowUmowKonfigList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();

		}
		#endregion
	}
}
