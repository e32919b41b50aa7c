/*
 * Saves the session-held row under WSP_PU_ROW and its application and MPZ rights to the database.
 * Zapisz turns the WSP_PU_AKCJA value into an INSERT, UPDATE or DELETE operation and copies the
 * row's fields onto the page's cmdAKPrzedluzenieBatch parameters, sending "not set" sentinels as
 * DBNull. It also builds an XML list from WSP_PU_POCHODNE and runs the command. ZapiszPrawa runs
 * on a connection and transaction passed in by the caller and sends XML lists of new and old
 * rights to two stored procedures per rights kind. Both methods put a formatted message in
 * lblError and return false on any failure.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Security.Principal;
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
	public partial class AdmWspPrzedluzenieSzczegoly : System.Web.UI.Page
	{
		/// <summary>
		/// Returns true only when both session keys are present, no exception is thrown while
		/// filling parameters, and Data.WykonajCommand reports success.
		/// </summary>
		private bool Zapisz()
		{
			// Both the action and the row must be in session, but the error text shown names only
			// the AKCJA parameter, even when only the row is missing.
			if (Session["WSP_PU_AKCJA"] != null && Session["WSP_PU_ROW"] != null)
			{
				//uzupelnienie parametrow
				cmdAKPrzedluzenieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
				Class.Wspolpraca.PrzedluzenieRow dr = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];

				// Any action other than these three, for example PRZEGLADAJ, leaves @P_OPERACJA
				// with whatever value the command already held.
				if (Session["WSP_PU_AKCJA"].ToString() == "DODAJ")
				{
					cmdAKPrzedluzenieBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
				}
				else if (Session["WSP_PU_AKCJA"].ToString() == "EDYTUJ")
				{
					cmdAKPrzedluzenieBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
				}
				else if (Session["WSP_PU_AKCJA"].ToString() == "USUN")
				{
					cmdAKPrzedluzenieBatch.Parameters["@P_OPERACJA"].Value = "DELETE";
				}
				try
				{
					cmdAKPrzedluzenieBatch.Parameters["@P_ID_PRZEDLUZENIA"].Value = dr.ID_PRZEDLUZENIA;
					cmdAKPrzedluzenieBatch.Parameters["@P_KWOTA"].Value = dr.NEW_KWOTA;

					// Guid.Empty marks an unset identifier and is sent as SQL NULL. The same rule
					// applies to each Guid parameter that follows.
					if(dr.ID_UMOWY != System.Guid.Empty)
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_ID_UMOWY"].Value = dr.ID_UMOWY;
					}
					else
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_ID_UMOWY"].Value = System.DBNull.Value;
					}

					if (dr.ID_UMOWY_SLOWNIK_NEW != System.Guid.Empty)
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = dr.ID_UMOWY_SLOWNIK_NEW;
					}
					else
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = System.DBNull.Value;
					}
					if (dr.ID_MPZ_NEW != System.Guid.Empty)
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_ID_MPZ"].Value = dr.ID_MPZ_NEW;
					}
					else
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_ID_MPZ"].Value = System.DBNull.Value;
					}
					if (dr.ID_STANOWISKA_NEW != System.Guid.Empty)
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_ID_STANOWISKA"].Value = dr.ID_STANOWISKA_NEW;
					}
					else
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_ID_STANOWISKA"].Value = System.DBNull.Value;
					}
					if (dr.ID_ETATU_NEW != System.Guid.Empty)
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_ID_ETATU"].Value = dr.ID_ETATU_NEW;
					}
					else
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_ID_ETATU"].Value = System.DBNull.Value;
					}
					// DateTime.MinValue is the sentinel for "no date" and becomes NULL.
					if (dr.DATA_PRZEDLUZENIA != System.DateTime.MinValue)
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_DATA_PRZEDLUZENIA"].Value = dr.DATA_PRZEDLUZENIA;
					}
					else
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_DATA_PRZEDLUZENIA"].Value = System.DBNull.Value;
					}

					if (dr.ID_OKRESU_UMOWY != System.Guid.Empty)
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_ID_OKRESU_UMOWY"].Value = dr.ID_OKRESU_UMOWY;
					}
					else
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_ID_OKRESU_UMOWY"].Value = System.DBNull.Value;
					}

					if (dr.ID_OKRESU != System.Guid.Empty)
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_ID_OKRESU"].Value = dr.ID_OKRESU;
					}
					else
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_ID_OKRESU"].Value = System.DBNull.Value;
					}

					if (dr.ID_SCHEMATU != System.Guid.Empty)
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_ID_SCHEMATU"].Value = dr.ID_SCHEMATU;
					}
					else
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_ID_SCHEMATU"].Value = System.DBNull.Value;
					}
					//_____________________________limity
					if (this.divLimityTelefon.Style["display"] != "none")
					{
						// The row's value is used only while the section's display style is not
						// "none"; a hidden section always sends NULL. Decimal.MinValue in the row
						// also means "unset".
						if (dr.TELEFON_NEW <= Decimal.MinValue)
						{
							cmdAKPrzedluzenieBatch.Parameters["@P_TELEFON"].Value = System.DBNull.Value;
						}
						else
						{
							cmdAKPrzedluzenieBatch.Parameters["@P_TELEFON"].Value = dr.TELEFON_NEW;
						}
					}
					else
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_TELEFON"].Value = System.DBNull.Value;
					}
					// Same rule as the phone limit: a hidden modem section or a Decimal.MinValue
					// value gives NULL.
					if (this.divLimityTelefonModem.Style["display"] != "none")
					{
						if (dr.TELEFON_MODEM_NEW <= Decimal.MinValue)
						{
							cmdAKPrzedluzenieBatch.Parameters["@P_TELEFON_MODEM"].Value = System.DBNull.Value;
						}
						else
						{
							cmdAKPrzedluzenieBatch.Parameters["@P_TELEFON_MODEM"].Value = dr.TELEFON_MODEM_NEW;
						}
					}
					else
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_TELEFON_MODEM"].Value = System.DBNull.Value;
					}
					if (this.divLimityKilometry.Style["display"] != "none")
					{
						// For kilometres the unset sentinel is Int32.MinValue.
						if (dr.KILOMETRY_NEW <= Int32.MinValue)
						{
							cmdAKPrzedluzenieBatch.Parameters["@P_KILOMETRY"].Value = System.DBNull.Value;
						}
						else
						{
							cmdAKPrzedluzenieBatch.Parameters["@P_KILOMETRY"].Value = dr.KILOMETRY_NEW;
						}
					}
					else
					{
						cmdAKPrzedluzenieBatch.Parameters["@P_KILOMETRY"].Value = System.DBNull.Value;
					}
					//_____________________________end limity

				
					cmdAKPrzedluzenieBatch.Parameters["@P_UZASADNIENIE"].Value = dr.UZASADNIENIE;

					// NULL is the default and is replaced only when a derived-items table is in
					// session.
					cmdAKPrzedluzenieBatch.Parameters["@P_POCHODNE_XML"].Value = System.DBNull.Value;
					if (Session["WSP_PU_POCHODNE"] != null)
					{
						// Element text is concatenated without XML escaping. Each WARTOSC has its
						// comma replaced by a dot, so a value rendered as "12,5" under a
						// comma-decimal culture is sent as "12.5".
						StringBuilder sbPochodne = new StringBuilder("<Pochodne>");
						foreach (DsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTRow drPochodna in (DsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTDataTable)Session["WSP_PU_POCHODNE"])
						{
							sbPochodne.AppendLine("<Pochodna>");
							sbPochodne.AppendLine("<ID_POCHODNEJ>" + drPochodna.ID_POCHODNEJ.ToString() + "</ID_POCHODNEJ>");
							sbPochodne.AppendLine("<ID_PRZEDLUZENIA>" + drPochodna.ID_PRZEDLUZENIA.ToString() + "</ID_PRZEDLUZENIA>");
							sbPochodne.AppendLine("<ID_POCHODNEJ_SLOWNIK>" + drPochodna.ID_POCHODNEJ_SLOWNIK.ToString() + "</ID_POCHODNEJ_SLOWNIK>");
							sbPochodne.AppendLine("<WARTOSC>" + drPochodna.WARTOSC.ToString().Replace(",", ".") + "</WARTOSC>");
							sbPochodne.AppendLine("</Pochodna>");
						}
						sbPochodne.AppendLine("</Pochodne>");
						cmdAKPrzedluzenieBatch.Parameters["@P_POCHODNE_XML"].Value = sbPochodne.ToString();
					}
				}
				catch (Exception ex)
				{
					// Catches failing session casts and parameter lookups, so the command is not
					// run with a partly filled parameter set.
					lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + ex.Message);
					return false;
				}

				string blad = "";
				// WykonajCommand returns success as a bool and puts its error text into blad.
				if (!Data.WykonajCommand(cmdAKPrzedluzenieBatch, ref blad))
				{
					lblError.Text = Wspolne.FormatJQueryError(blad);
					return false;
				}
				return true;
			}
			else
			{
				lblError.Text = Wspolne.FormatJQueryError("Brak parametru AKCJA ");
				return false;
			}
		}

		/// <summary>
		/// Both stored procedure calls for each rights kind are bound to tconn and transakcja, so
		/// they enlist in the caller's transaction. Returns true when there is nothing to write.
		/// </summary>
		private bool ZapiszPrawa(System.Data.SqlClient.SqlConnection tconn, System.Data.SqlClient.SqlTransaction transakcja, string etap)
		{
			if (Session["WSP_PU_AKCJA"] == null)
			{
				lblError.Text = Wspolne.FormatJQueryError("Brak parametru AKCJA podczas zapisu praw");
				return false;
			}
			// Deleting or browsing writes no rights and counts as success. This check comes before
			// the row check, so these actions do not need WSP_PU_ROW.
			if (Session["WSP_PU_AKCJA"].ToString() == "USUN" || Session["WSP_PU_AKCJA"].ToString() == "PRZEGLADAJ")
			{
				return true;
			}
			if (Session["WSP_PU_ROW"] == null)
			{
				lblError.Text = Wspolne.FormatJQueryError("Brak parametru ZATRUDNIENIE_ROW podczas zapisu praw");
				return false;
			}
			Class.Wspolpraca.PrzedluzenieRow dr = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];

			// Each rights kind is written only when its list is in session, and a missing list is
			// skipped without error.
			if (Session["WSP_PU_APLIKACJE_PRAWA"] != null)
			{
				try
				{
					//uzupelnienie parametrow
					System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
					cmd.CommandText = "dbo.AK_PRZEDLUZENIE_UMOWY_APLIKACJE_BATCH";
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.Parameters.Add("@P_ID_PRZEDLUZENIA", System.Data.SqlDbType.UniqueIdentifier);
					cmd.Parameters.Add("@P_APLIKACJE_XML", System.Data.SqlDbType.Text);
					cmd.Parameters.Add("@P_ID_STANOWISKA_APLIKACJI", System.Data.SqlDbType.UniqueIdentifier);
					cmd.Connection = tconn;
					cmd.Transaction = transakcja;

					System.Data.SqlClient.SqlCommand cmdStare = new System.Data.SqlClient.SqlCommand();
					cmdStare.CommandText = "dbo.AK_PRZEDLUZENIE_UMOWY_APLIKACJE_STARE_BATCH";
					cmdStare.CommandType = System.Data.CommandType.StoredProcedure;
					cmdStare.Parameters.Add("@P_ID_PRZEDLUZENIA", System.Data.SqlDbType.UniqueIdentifier);
					cmdStare.Parameters.Add("@P_APLIKACJE_XML", System.Data.SqlDbType.Text);
					cmdStare.Connection = tconn;
					cmdStare.Transaction = transakcja;

					// The list holds ZmianaPraw.AplikacjePrawaRow items. An item with both
					// PRAWO_NOWE and PRAWO_STARE set goes into both tables.
					ArrayList arPrawaAp = (ArrayList)Session["WSP_PU_APLIKACJE_PRAWA"];

					// The DataSet name "DS" and table name "APLIKACJE" become the element names in
					// the XML that GetXml produces, with one ID_APLIKACJI element per row.
					System.Data.DataSet dsXML = new System.Data.DataSet("DS");
					System.Data.DataTable tblXML = new System.Data.DataTable("APLIKACJE");
					tblXML.Columns.Add("ID_APLIKACJI", typeof(System.Guid));
					dsXML.Tables.Add(tblXML);

					System.Data.DataSet dsStareXML = new System.Data.DataSet("DS");
					System.Data.DataTable tblStareXML = new System.Data.DataTable("APLIKACJE");
					tblStareXML.Columns.Add("ID_APLIKACJI", typeof(System.Guid));
					dsStareXML.Tables.Add(tblStareXML);

					for (int i = 0; i < arPrawaAp.Count; i++)
					{
						ZmianaPraw.AplikacjePrawaRow dra = (ZmianaPraw.AplikacjePrawaRow)arPrawaAp[i];
						if (dra.PRAWO_NOWE)
						{
							System.Data.DataRow drNowy = tblXML.NewRow();
							drNowy["ID_APLIKACJI"] = dra.ID_APLIKACJI;
							tblXML.Rows.Add(drNowy);
						}
						if (dra.PRAWO_STARE)
						{
							System.Data.DataRow drStary = tblStareXML.NewRow();
							drStary["ID_APLIKACJI"] = dra.ID_APLIKACJI;
							tblStareXML.Rows.Add(drStary);
						}
					}
					// The new-rights call also carries the row's ID_STANOWISKA_APLIKACJI. The
					// old-rights call below takes only the id and XML.
					cmd.Parameters["@P_ID_PRZEDLUZENIA"].Value = dr.ID_PRZEDLUZENIA;
					cmd.Parameters["@P_ID_STANOWISKA_APLIKACJI"].Value = dr.ID_STANOWISKA_APLIKACJI;
					cmd.Parameters["@P_APLIKACJE_XML"].Value = dsXML.GetXml();

					cmdStare.Parameters["@P_ID_PRZEDLUZENIA"].Value = dr.ID_PRZEDLUZENIA;
					cmdStare.Parameters["@P_APLIKACJE_XML"].Value = dsStareXML.GetXml();

					string blad = "";
					// The return value is ignored and failure is detected by a non-empty blad.
					// Because blad is reused, the second call runs only after the first left it
					// empty.
					Data.WykonajCommand(cmd, ref blad);
					if (blad != "")
					{
						lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw do aplikacji do bazy: " + blad);
						return false;
					}
					Data.WykonajCommand(cmdStare, ref blad);
					if (blad != "")
					{
						lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania starych praw do aplikacji do bazy: " + blad);
						return false;
					}
				}
				catch (Exception ex)
				{
					lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw do aplikacji: " + ex.Message);
					return false;
				}
			}
			// Runs after the application rights, so a failure there returns before any MPZ rights
			// are written.
			if (Session["WSP_PU_MPZ_PRAWA"] != null)
			{
				try
				{
					//uzupelnienie parametrow
					System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
					cmd.CommandText = "dbo.AK_PRZEDLUZENIE_UMOWY_MPZ_BATCH";
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.Parameters.Add("@P_ID_PRZEDLUZENIA", System.Data.SqlDbType.UniqueIdentifier);
					cmd.Parameters.Add("@P_MPZ_XML", System.Data.SqlDbType.Text);
					cmd.Parameters.Add("@P_ID_MPZ_PRAW", System.Data.SqlDbType.UniqueIdentifier);
					cmd.Connection = tconn;
					cmd.Transaction = transakcja;

					System.Data.SqlClient.SqlCommand cmdStare = new System.Data.SqlClient.SqlCommand();
					cmdStare.CommandText = "dbo.AK_PRZEDLUZENIE_UMOWY_MPZ_STARE_BATCH";
					cmdStare.CommandType = System.Data.CommandType.StoredProcedure;
					cmdStare.Parameters.Add("@P_ID_PRZEDLUZENIA", System.Data.SqlDbType.UniqueIdentifier);
					cmdStare.Parameters.Add("@P_MPZ_XML", System.Data.SqlDbType.Text);
					cmdStare.Connection = tconn;
					cmdStare.Transaction = transakcja;

					// Each item is expected to be a ZmianaPraw.JednostkiPrawaRow carrying ID_MPZ,
					// KOD_MPZ and the two flags.
					ArrayList arPrawaJed = (ArrayList)Session["WSP_PU_MPZ_PRAWA"];

					System.Data.DataSet dsXML = new System.Data.DataSet("DS");
					System.Data.DataTable tblXML = new System.Data.DataTable("MPZ");
					tblXML.Columns.Add("ID_MPZ", typeof(System.Guid));
					tblXML.Columns.Add("KOD_MPZ", typeof(string));
					dsXML.Tables.Add(tblXML);

					System.Data.DataSet dsStareXML = new System.Data.DataSet("DS");
					System.Data.DataTable tblStareXML = new System.Data.DataTable("MPZ");
					tblStareXML.Columns.Add("ID_MPZ", typeof(System.Guid));
					tblStareXML.Columns.Add("KOD_MPZ", typeof(string));
					dsStareXML.Tables.Add(tblStareXML);

					for (int i = 0; i < arPrawaJed.Count; i++)
					{
						ZmianaPraw.JednostkiPrawaRow drj = (ZmianaPraw.JednostkiPrawaRow)arPrawaJed[i];
						// New rights are added as they come, with no duplicate check.
						if (drj.PRAWO_NOWE)
						{
							System.Data.DataRow drNowy = tblXML.NewRow();
							drNowy["ID_MPZ"] = drj.ID_MPZ;
							drNowy["KOD_MPZ"] = drj.KOD_MPZ;
							tblXML.Rows.Add(drNowy);
						}
						if (drj.PRAWO_STARE)
						{
							// Old rights are de-duplicated by KOD_MPZ. A null code is treated as
							// "" and single quotes are doubled for the Select filter syntax.
							// Example: two items both marked PRAWO_STARE with KOD_MPZ "A1" leave
							// only the first one's ID_MPZ in the table.
							if (tblStareXML.Select("KOD_MPZ = '" + (drj.KOD_MPZ ?? "").Replace("'", "''") + "'").Length == 0)
							{
								System.Data.DataRow drStary = tblStareXML.NewRow();
								drStary["ID_MPZ"] = drj.ID_MPZ;
								drStary["KOD_MPZ"] = drj.KOD_MPZ;
								tblStareXML.Rows.Add(drStary);
							}
						}
					}
					cmd.Parameters["@P_ID_PRZEDLUZENIA"].Value = dr.ID_PRZEDLUZENIA;
					cmd.Parameters["@P_MPZ_XML"].Value = dsXML.GetXml();
					// Only the new-rights call carries the row's ID_MPZ_PRAW.
					cmd.Parameters["@P_ID_MPZ_PRAW"].Value = dr.ID_MPZ_PRAW;

					cmdStare.Parameters["@P_ID_PRZEDLUZENIA"].Value = dr.ID_PRZEDLUZENIA;
					cmdStare.Parameters["@P_MPZ_XML"].Value = dsStareXML.GetXml();

					string blad = "";
					Data.WykonajCommand(cmd, ref blad);
					if (blad != "")
					{
						lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw do jednostek do bazy: " + blad);
						return false;
					}
					// blad is still empty here, because any error from the first call has already
					// returned.
					Data.WykonajCommand(cmdStare, ref blad);
					if (blad != "")
					{
						lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw do jednostek do bazy: " + blad);
						return false;
					}
				}
				catch (Exception ex)
				{
					lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw do jednostek: " + ex.Message);
					return false;
				}
			}

			// Reached when every rights list present in session was written, or when none was
			// present.
			return true;
		}
	}
}
