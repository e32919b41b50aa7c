/*
 * Fills the labels of a DevExpress report from rows of a dataset table, then optionally appends a
 * subreport. PassParameters loads the rows once, by running a stored procedure for a declaration
 * id into dsPity.RAP_US_PIT4. If the first loaded row is flagged KOREKTA "T", it also adds a
 * footer band holding an RptORDZU_3 subreport. Before each print, PrzypiszDane walks the rows
 * reached through DataSource cast to Forms.DsPity: NUMER picks the label and WARTOSC gives its
 * text. When the subreport prints, its handler passes it the stored id and connection string
 * through IRaportPodraport.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using System.Data.SqlClient;

namespace GalleLio.KOLKaP.Place.FormsUzytkowe {
	/// <summary>
	/// Summary description for RptPit11_29.
	/// </summary>
	public partial class RptPit11_29 :  DevExpress.XtraReports.UI.XtraReport, IRaportPodraport
	
	{
		private void PrzypiszDane()
		{
			// With an empty table nothing is touched, and lbl2 and the lblKto labels keep their
			// designed text.
			if (((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows.Count>0)
			{
				lbl2.Text = ((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[0]["REF_ID"].ToString();
				
				
				for(int i=0;i<((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows.Count;i++)
				{
					// Rows with a null NUMER are skipped. Rows whose NUMER is above 1000 or whose
					// SKLADOWA is non-empty are ignored below.
					if (((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["NUMER"] != System.DBNull.Value)
					{
						int iNumer=Convert.ToInt32(((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["NUMER"]);
						string sSklad = ((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["SKLADOWA"].ToString();
						if (iNumer <= 1000 && string.IsNullOrEmpty(sSklad))
						{
							// These are amount fields. Fields not in polaPelneZlote are split over
							// two labels, so NUMER 45 writes lbl45z through FormatZl and lbl45g
							// through FormatGr. Fields in polaPelneZlote write FormatZl into the
							// single label lblN.
							if (iNumer >= 29 && iNumer <= 98 || 
								iNumer == 100 || iNumer == 102 || 
								iNumer >= 104 && iNumer <= 117 || 
								iNumer >= 122 && iNumer <= 123)
							{
								//lbl102z        - Wartość / zl /             /                                          //111
								//lbl102g        - Wartość / gr /             /                                          //111
								if (!polaPelneZlote.Contains(iNumer))
								{
									// A null amount clears both split labels instead of
									// formatting.
									if (((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"] != DBNull.Value)
									{
										((XRLabel)GroupHeader.Controls["lbl"+iNumer.ToString()+"z"]).Text = Class.Pit.FormatZl(((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString());
										((XRLabel)GroupHeader.Controls["lbl"+iNumer.ToString()+"g"]).Text = Class.Pit.FormatGr(((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString());
									}
									else
									{
										((XRLabel)GroupHeader.Controls["lbl"+iNumer.ToString()+"z"]).Text = string.Empty;
										((XRLabel)GroupHeader.Controls["lbl"+iNumer.ToString()+"g"]).Text = string.Empty;
									}
								}
								else
								{
									((XRLabel)GroupHeader.Controls["lbl"+iNumer.ToString()]).Text = Class.Pit.FormatZl(((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString());
								}
							}
							else if (iNumer==1)
							{
								//lbl1           - Wartość / NIP 1 (odbiorcy) /
								string sWartosc = ((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString().Replace("-","");
								// Dashes are stripped first. An 11-character value hides
								// linePeselPlatnik and shows lineNipPlatnik, 10 characters does
								// the opposite, and any other length leaves both lines as they
								// were.
								lbl1.Text = Class.Pit.WstawSpacje(sWartosc);
								if (sWartosc.Length == 11)
								{
									linePeselPlatnik.Visible=false;
									lineNipPlatnik.Visible=true;
								}
								else if (sWartosc.Length==10)
								{
									linePeselPlatnik.Visible=true;
									lineNipPlatnik.Visible=false;
								}

							}
							else if (iNumer==4)
							{
								//lb4           - Wartość /ROK PODATKOWY/
								string sWartosc = ((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString();
								// The year is written only when it has exactly 4 characters;
								// otherwise lbl4 keeps its previous text.
								if (sWartosc.Length==4)
								{
									lbl4.Text = Class.Pit.WstawSpacje(sWartosc);
								}
							}
							else if (iNumer==5)
							{
								//lbl5           - Wartość / KOD URZĘDU SKARBOWEGO /
								string sWartosc = ((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString();
								lbl5.Text = Class.Pit.WstawSpacje(sWartosc);
							}
							else if (iNumer==7)
							{
								//lblZlozenieInformacji          -
								//lblKorektaInformacji           -
								if (((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "1")
								{
									// "1" marks the first box, "2" the second, and any other value
									// clears both.
									lblZlozenieInformacji.Text = "x";
									lblKorektaInformacji.Text = "";
								}
								else if (((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "2")
								{
									lblZlozenieInformacji.Text = "";
									lblKorektaInformacji.Text = "x";
								}
								else
								{
									lblZlozenieInformacji.Text = "";
									lblKorektaInformacji.Text = "";
								}
							}
							else if (iNumer==8)
							{
								//lblFizyczna    -
								//lblNieFizyczna -
								if (((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "1")
								{
									// Here "1" marks lblNieFizyczna and "2" marks lblFizyczna.
									lblFizyczna.Text = "";
									lblNieFizyczna.Text = "x";
								}
								else if (((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "2")
								{
									lblFizyczna.Text = "x";
									lblNieFizyczna.Text = "";
								}
								else
								{
									lblFizyczna.Text = "";
									lblNieFizyczna.Text = "";
								}
							}
							else if (iNumer==11)
							{
								//lblObowiazekPodatkowyNieograniczony
								//lblObowiazekPodatkowyOgraniczony
								if (((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "1")
								{
									lblObowiazekPodatkowyNieograniczony.Text = "x";
									lblObowiazekPodatkowyOgraniczony.Text = "";
								}
								else if (((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "2")
								{
									lblObowiazekPodatkowyNieograniczony.Text = "";
									lblObowiazekPodatkowyOgraniczony.Text = "x";
								}
								else
								{
									lblObowiazekPodatkowyNieograniczony.Text = "";
									lblObowiazekPodatkowyOgraniczony.Text = "";
								}
							}
							else if (iNumer==12)
							{
								//lbl12          - Wartość / NIP 2 /
								string sWartosc = ((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString().Replace("-","");
								// lbl12 and the two lines change only for values of 10 or 11
								// characters after dash removal; other lengths leave them
								// untouched.
								if (sWartosc.Length==11)
								{
									lbl12.Text = Class.Pit.WstawSpacje(sWartosc);
									linePesel.Visible=false;
									lineNip.Visible=true;
								}
								else if (sWartosc.Length==10)
								{
									lbl12.Text = Class.Pit.WstawSpacje(sWartosc);
									linePesel.Visible=true;
									lineNip.Visible=false;
								}
							}
							else if (iNumer==18)
							{
								//lbl18_1        - Wartość /DZIEŃ/
								//lbl18_2        - Wartość /MIESIĄC/
								//lbl18_3        - Wartość /ROK/
								string sWartosc = ((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString();
								// An 8-character value is cut into characters 0–1, 2–3 and 4–7, so
								// "12345678" gives "12", "34" and "5678". Other lengths leave the
								// three labels unchanged.
								if (sWartosc.Length==8)
								{
									lbl18_1.Text = Class.Pit.WstawSpacje(sWartosc.Substring(0, 2));
									lbl18_2.Text = Class.Pit.WstawSpacje(sWartosc.Substring(2, 2));
									lbl18_3.Text = Class.Pit.WstawSpacje(sWartosc.Substring(4, 4));

								}
							}
							else if (iNumer==28)
							{
								string sWartosc = ((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString();
								// All four boxes are cleared first, so at most one is marked. A
								// value outside "1"–"4" leaves all four blank.
								lblKosztyOdJednego.Text = "";
								lblKosztyOdWielu.Text = "";
								lblKosztyOdJednegoPodwyzszone.Text = "";
								lblKosztyOdWieluPodwyzszone.Text = "";
								if (sWartosc == "1")
								{
									lblKosztyOdJednego.Text = "x";
								}
								else if (sWartosc == "2")
								{
									lblKosztyOdWielu.Text = "x";
								}
								else if (sWartosc == "3")
								{
									lblKosztyOdJednegoPodwyzszone.Text = "x";
								}
								else if (sWartosc == "4")
								{
									lblKosztyOdWieluPodwyzszone.Text = "x";
								}
							}
							else if (iNumer==118 || iNumer ==119 || iNumer==120)
							{
								// Fields 118–120 each have one label lblN, marked "x" only for
								// "1".
								if (((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "1")
								{
									((XRLabel)GroupHeader.Controls["lbl"+iNumer.ToString()]).Text = "x";
								}
								else
								{
									((XRLabel)GroupHeader.Controls["lbl"+iNumer.ToString()]).Text = "";
								}
							}
							else if (iNumer==121)
							{
								// Any value other than "1", including an empty one, marks
								// lblPitRNie.
								if (((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "1")
								{
									lblPitRNie.Text = "";
									lblPitRTak.Text = "x";
								}
								else
								{
									lblPitRNie.Text = "x";
									lblPitRTak.Text = "";
								}
							}
							else
							{
								// Any other NUMER writes its raw WARTOSC into the label named lblN
								// in GroupHeader. Exceptions raised here are rethrown wrapped with
								// the field context.
								try
								{
									//lbl103         - Wartość / ULGI I ZWOLNIENIA / 					0,00
									
									//lbl9           - Wartość / INDENTYFIKATORY SPECJALIZACYJNE /
									if(iNumer==9 && ((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString().Length>62)
									{
										// Field 9 text longer than 62 characters is shrunk in
										// proportion: size = 13 × 60 / length. For example, 75
										// characters gives 13 × 0.8 = 10.4 in Courier New.
										try
										{
											((XRLabel)GroupHeader.Controls["lbl"+iNumer.ToString()]).Font = 
												new System.Drawing.Font("Courier New",13f*(60f/((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString().Length));
										}
										catch(Exception ex)
										{
											throw new Exception("Błąd podczas zmniejszania wielkości liter dla pola: "+iNumer.ToString(),ex);
										}
									}
									((XRLabel)GroupHeader.Controls["lbl"+iNumer.ToString()]).Text = ((Forms.DsPity)this.DataSource).RAP_US_PIT4.Rows[i]["WARTOSC"].ToString();
								}
								catch (Exception ex)
								{
									throw new Exception("Błąd podczas przetwarzania PIT 11",ex);
								}
							}
						}
					}
				}
                // The four lblKto labels are blanked after the loop whenever the table has rows.
                lblKto1.Text = "";
                lblKto2.Text = "";
                lblKto3.Text = "";
                lblKto4.Text = "";
			}
		}

		/// <summary>
		/// connString is stored on every call, but only the first call, while niePobralemDanych is
		/// still true, records the id and loads data. Later calls with another id do not reload.
		/// </summary>
		public void PassParameters(Guid id, Object connString)
		{
			this.connString = connString.ToString();
			if(niePobralemDanych)
			{
				idDeklaracji=id;
				//Pobieramy dane!
				SqlCommand com = new System.Data.SqlClient.SqlCommand();
				// The stored procedure is called with the declaration id and @P_EDEKLARACJE fixed
				// to "T".
				com.CommandText = "dbo.[RAP_US_PIT4]";
				com.CommandType = System.Data.CommandType.StoredProcedure;
				com.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																					 new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
																					 new System.Data.SqlClient.SqlParameter("@P_ID_DEKLARACJI", System.Data.SqlDbType.UniqueIdentifier, 16),
																					 new System.Data.SqlClient.SqlParameter("@P_EDEKLARACJE", System.Data.SqlDbType.Char, 1)});
			
				// Existing rows are cleared first, so the fill does not append to rows already in
				// the table.
				dsPity.RAP_US_PIT4.Rows.Clear();
				com.Connection = new SqlConnection(connString.ToString());
				com.Parameters["@P_ID_DEKLARACJI"].Value = id;
				com.Parameters["@P_EDEKLARACJE"].Value = "T";
				Data.GetTable(com,dsPity.RAP_US_PIT4);
				// The flag is set only after GetTable returns. If loading throws, the next call
				// tries again.
				niePobralemDanych = false;

                // Only the first row's KOREKTA is checked, case-insensitively against "T".
                if (dsPity.RAP_US_PIT4.Rows.Count > 0 && dsPity.RAP_US_PIT4.Rows[0]["KOREKTA"].ToString().ToUpper() == "T")
                {
                    // n is "0". The names "sub0" and "GroupFooter0" built from it must match the
                    // lookup in subreport1_BeforePrint.
                    string n = 0.ToString();
                    XRSubreport subreport1 = new XRSubreport();
                    subreport1.Dpi = 254F;
                    subreport1.Name = "sub" + n;
                    subreport1.ReportSource = new RptORDZU_3();
                    subreport1.BeforePrint += new BeforePrintEventHandler(this.subreport1_BeforePrint);

                    GroupFooterBand footer = new GroupFooterBand();
                    footer.Dpi = 254F;
                    footer.Name = "GroupFooter" + n;
                    footer.Controls.Add(subreport1);
                    // A page break comes before every entry of this band except the first.
                    footer.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
                    this.Bands.Add(footer);
                }
			}
		}

        /// <summary>
        /// The labels are refilled from the current rows each time the report prints.
        /// </summary>
        private void RptPit11_29_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PrzypiszDane();
        }

        private void subreport1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With no stored id, the subreport gets no parameters.
            if (this.idDeklaracji != Guid.Empty)
            {
                int d = 0;
                // Both lookups use the fixed names given in PassParameters and as-casts. A renamed
                // band or control, or a ReportSource not implementing IRaportPodraport, leaves a
                // null that throws on the next line.
                XRSubreport subReport = (this.Bands["GroupFooter" + d.ToString()] as GroupFooterBand).Controls["sub" + d.ToString()] as XRSubreport;
                IRaportPodraport podraport = subReport.ReportSource as IRaportPodraport;
                // Rodzic is set before PassParameters, so the subreport has its parent when it
                // loads.
                podraport.Rodzic = this;
                podraport.PassParameters(this.idDeklaracji, connString);
            }
        }

		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit dispose, then the base report releases
			// its own resources.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
