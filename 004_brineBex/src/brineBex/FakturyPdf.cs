using System;
using System.Data.SqlClient;
using System.Data;
using GalleLio;
using SYNORIX.Klient.WebService;
using GalleLio.KOLKaP.Place.FormsUzytkowe;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.IO;
using GalleLio.KOLKaP.Place.Forms;

namespace brineBex
{
    public class FakturyParametry
    {
        public Guid IdSpecyfikacji { get; set; }
        public string RodzajWydruku { get; set; }
    }

    public class Faktury
    {
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            FakturyParametry parametryProcedury = new FakturyParametry();
            try
            {
                parametryProcedury = (FakturyParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(FakturyParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + ex.ToString());
            }            

            DsFakturaWydruk ds = new DsFakturaWydruk();

            try
            {
                SqlCommand cmd = new SqlCommand()
                {
                    CommandText = "dbo.[FAKTURA_WYDRUK]",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(connString),
                    Parameters = 
                    { 
                        new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, String.Empty, DataRowVersion.Current, null),
                        new SqlParameter("@P_ID_SPECYFIKACJI", SqlDbType.UniqueIdentifier, 16)
                    }
                };

                cmd.Parameters["@P_ID_SPECYFIKACJI"].Value = parametryProcedury.IdSpecyfikacji;
                Data.GetTable(cmd, ds.FAKTURA_WYDRUK);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania danych: " + ex.Message.ToString());
            }

            if (ds.FAKTURA_WYDRUK.Rows.Count <= 0)
                throw new Exception("Nie zwrócono żadnych danych dla podanego idSpecyfikacji: " + parametryProcedury.IdSpecyfikacji.ToString());

            try
            {
                if (parametryProcedury.RodzajWydruku == "RACHUNEK")
                {
                    using (RptFakturaRachunek report = new RptFakturaRachunek())
                    {
                        report.DataSource = ds;

                        MemoryStream strumien = new MemoryStream();
                        report.ExportToPdf(strumien);
                        pdf = strumien.ToArray();
                    }
                }
                else if (parametryProcedury.RodzajWydruku == "KOREKTA")
                {
                    using (RptFakturaKorekta report = new RptFakturaKorekta())
                    {
                        report.DataSource = ds;

                        MemoryStream strumien = new MemoryStream();
                        report.ExportToPdf(strumien);
                        pdf = strumien.ToArray();
                    }
                }
                else
                {
                    using (RptFakturaNew report = new RptFakturaNew())
                    {
                        report.DataSource = ds;

                        MemoryStream strumien = new MemoryStream();
                        report.ExportToPdf(strumien);
                        pdf = strumien.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas tworzenia raportu: " + ex.ToString());
            }

            return true;
        }
    }
}
