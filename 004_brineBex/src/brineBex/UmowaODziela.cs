/*
 * Produces a PDF of rptUmowaODzielo for one contract and can mark a related request as printed.
 * Parameters come from XML as UmowaODzieloParametry, and IdUmowy plus an optional payout date feed
 * RAP_UMOWA_O_DZIELO into a DsRapUmowaODzielo. The first returned row is then changed in memory,
 * filling SLOWNIE and PRZYSLUGUJE_WYNAGRODZENIE_KWOTA, before the report is bound to the data set
 * and exported. The printed flag is set through AK_ZATRUDNIENIE_BATCH and keyed by IdWniosku, not
 * IdUmowy.
 */
#region Using directives

using GalleLio;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System;
using System.Linq;
using System.Data.SqlClient;
using GalleLio.KOLKaP.Kadry.Forms;
using GalleLio.KOLKaP.Kadry.FormsUzytkowe;
using System.IO;

#endregion

namespace brineBex
{
    public class UmowaODzieloParametry
    {
        public Guid IdUmowy { get; set; }
        public Guid? IdWniosku { get; set; }
        /// <summary>
        /// Under XmlSerializer's ShouldSerialize convention, IdWniosku is written to XML only when
        /// it has a value. DataWyplaty below works the same way.
        /// </summary>
        public bool ShouldSerializeIdWniosku()
        {
            return IdWniosku.HasValue;
        }
        public DateTime? DataWyplaty { get; set; }
        public bool ShouldSerializeDataWyplaty()
        {
            return DataWyplaty.HasValue;
        }
        /// <summary>
        /// WydrukUmowy and WydrukRachunku set visibility on the report, and BezPotwierdzen goes to
        /// the report constructor.
        /// </summary>
        public bool WydrukUmowy { get; set; }
        public bool WydrukRachunku { get; set; }
        public bool BezPotwierdzen { get; set; }
        public bool OznaczJakoWydrukowana { get; set; }
    }

    public class UmowaODzielo
    {
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            UmowaODzieloParametry parametry = new UmowaODzieloParametry();
            try
            {
                parametry = (UmowaODzieloParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(UmowaODzieloParametry), parametryProceduryXml);
            }
            catch (Exception e)
            {
                throw (new Exception("Podane parametry maja niewłaściwą strukturę: " + e.ToString()));
            }

            DsRapUmowaODzielo ds = new DsRapUmowaODzielo();

            try
            {

                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo.[RAP_UMOWA_O_DZIELO]";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Connection = new SqlConnection(connString);
                cmd.Parameters.Add("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16);
                cmd.Parameters.Add("@P_DATA_WYPLATY", System.Data.SqlDbType.DateTime);
                cmd.Parameters["@P_ID_UMOWY"].Value = parametry.IdUmowy;

                //przygotowanie daty wypłaty
                if (parametry.DataWyplaty != null && parametry.DataWyplaty > DateTime.MinValue)
                {
                    // Only the date part is sent, so any time of day becomes midnight of that day.
                    cmd.Parameters["@P_DATA_WYPLATY"].Value = parametry.DataWyplaty.Value.Date;
                }
                else
                {
                    // A null DataWyplaty and DateTime.MinValue both reach the procedure as SQL
                    // NULL.
                    cmd.Parameters["@P_DATA_WYPLATY"].Value = DBNull.Value;
                }


                GalleLio.Data.GetTable(cmd, ds.RAP_UMOWA_O_DZIELO);

            }
            catch (Exception e)
            {
                throw (new Exception("Błąd podczas pobierania danych: " + e.Message.ToString()));
            }


            try
            {
                // Only row 0 is changed, and any further rows reach the report as returned. With
                // no rows nothing is changed, but the report is still exported.
                if(ds.RAP_UMOWA_O_DZIELO.Rows.Count > 0)
                {
                    var textoweWyjasnienie = "przysługuje wynagrodzenie w wysokości ";

                    // The amount counts as present when its text still has a character after
                    // commas and zeros are removed. Traced: 1500,00 leaves 15, so SLOWNIE and the
                    // sentence are built. 0,00 leaves nothing, and a DBNull value prints as empty
                    // text, so both take the else branch.
                    if(ds.RAP_UMOWA_O_DZIELO.Rows[0]["KWOTA"] != null && 
                        ds.RAP_UMOWA_O_DZIELO.Rows[0]["KWOTA"].ToString().Replace(",", "").Replace("0","") != "")
                    {
                        ds.RAP_UMOWA_O_DZIELO.Rows[0]["SLOWNIE"] = GalleLio.KwotaSlownie.Konwertuj( ds.RAP_UMOWA_O_DZIELO[0].KWOTA);
                        // For KWOTA 1500,00 the field becomes: przysługuje wynagrodzenie w
                        // wysokości 1500,00 zł brutto.
                        textoweWyjasnienie += ds.RAP_UMOWA_O_DZIELO.Rows[0]["KWOTA"].ToString() + " zł brutto";

                        ds.RAP_UMOWA_O_DZIELO.Rows[0]["PRZYSLUGUJE_WYNAGRODZENIE_KWOTA"] = textoweWyjasnienie;
                    }
                    else
                    {
                        // With no usable amount, the sentence is replaced by the procedure's own
                        // KWOTA_WYDRUK value, and SLOWNIE keeps whatever the procedure returned.
                        ds.RAP_UMOWA_O_DZIELO.Rows[0]["PRZYSLUGUJE_WYNAGRODZENIE_KWOTA"] = ds.RAP_UMOWA_O_DZIELO.Rows[0]["KWOTA_WYDRUK"];
                    }
                  
                }

                // The row edits above are made before binding and export, so the PDF shows them.
                using (rptUmowaODzielo rapDef = new rptUmowaODzielo(parametry.BezPotwierdzen))
                {
                    rapDef.DataSource = ds;


                    rapDef.UmowaVisible = parametry.WydrukUmowy;

                    rapDef.drRachunku.Visible = parametry.WydrukRachunku;

                    MemoryStream ms = new MemoryStream();
                    rapDef.ExportToPdf(ms, null);

                    pdf = ms.ToArray();
                }
            }
            catch (Exception e)
            {
                throw (new Exception("Błąd podczas tworzenia raportu: " + e.ToString()));
            }

            if(parametry.OznaczJakoWydrukowana)
            {
                // Without IdWniosku, OznaczJakoWydrukowana has no effect and nothing is recorded.
                if (parametry.IdWniosku.HasValue)
                {
                    SqlCommand cmd = new SqlCommand()
                    {
                        CommandText = "dbo.[AK_ZATRUDNIENIE_BATCH]",
                        CommandType = System.Data.CommandType.StoredProcedure,
                        Connection = new SqlConnection(connString),
                        Parameters =
                        {
                            new SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16),
                            new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16),
                            new SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 12),
                        }
                    };
                    cmd.Parameters["@P_ID_WNIOSKU"].Value = parametry.IdWniosku;
                    cmd.Parameters["@P_ID_FIRMY"].Value = idFirmy;
                    // WYDRUKOWANA has 11 characters, which fits the 12 declared for @P_OPERACJA
                    // here.
                    cmd.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";

                    GalleLio.Data.WykonajCommand(cmd);

                }
            }
                

                return true;
        }
    }
}
