/*
 * Represents one Pit record and runs two actions on it through the stored procedure
 * dbo.US_PIT11_BATCH. Potwierdz sends the operation "POTWIERDZ" for a declaration id. PobierzPdf
 * picks a report class by version string, gives it the declaration id and connection string, and
 * exports it to PDF into the caller's byte array. Only when that array is non-empty does it send
 * "POBRANE". Each database call opens its own new connection and closes it in finally, and both
 * methods either return true or throw.
 */
using System;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Data;

namespace brineBex
{
    public class Pit
    {
        /// <summary>
        /// Every field is a string, the date fields included; Pity.Pobierz fills those already
        /// formatted, or with an empty string when the column is NULL.
        /// </summary>
        string idDeklaracji;
        string idPracownika;
        string nazwaSlownik;
        string rok;
        string wersja;
        string korekta;
        string dataPobrania;
        string pobierajacy;
        string dataPotwierdzeniaPobrania;
        string potwierdzajacyPobranie;

        public string IdDeklaracji
        {
            get { return idDeklaracji; }
            set { idDeklaracji = value; }
        }
        public string IdPracownika
        {
            get { return idPracownika; }
            set { idPracownika = value; }
        }
        public string NazwaSlownik
        {
            get { return nazwaSlownik; }
            set { nazwaSlownik = value; }
        }
        public string Rok
        {
            get { return rok; }
            set { rok = value; }
        }
        public string Wersja
        {
            get { return wersja; }
            set { wersja = value; }
        }
        public string Korekta
        {
            get { return korekta; }
            set { korekta = value; }
        }
        public string DataPobrania
        {
            get { return dataPobrania; }
            set { dataPobrania = value; }
        }
        public string Pobierajacy
        {
            get { return pobierajacy; }
            set { pobierajacy = value; }
        }
        public string DataPotwierdzeniaPobrania
        {
            get { return dataPotwierdzeniaPobrania; }
            set { dataPotwierdzeniaPobrania = value; }
        }
        public string PotwierdzajacyPobranie
        {
            get { return potwierdzajacyPobranie; }
            set { potwierdzajacyPobranie = value; }
        }
        public Pit()
        {
        }

        /// <summary>
        /// Returns true on success and never false; any failure, opening the connection included,
        /// is rethrown as a plain Exception that carries only the original Message text and no
        /// inner exception.
        /// </summary>
        public bool Potwierdz(string connString, Guid idDeklaracji)
        {
            bool otwarty = false;
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = new SqlConnection(connString);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "dbo.US_PIT11_BATCH";
                cmd.Parameters.Add("@P_ID_DEKLARACJI", SqlDbType.UniqueIdentifier, 16);
                // The operation name is VarChar(10); "POTWIERDZ" (9 characters) and "POBRANE" (7)
                // both fit.
                cmd.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 10);

                cmd.Parameters["@P_ID_DEKLARACJI"].Value = idDeklaracji;
                cmd.Parameters["@P_OPERACJA"].Value = "POTWIERDZ";

                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                    otwarty = true;
                }
                cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas zapisu informacji o potwierdzeniu pobrania PIT: " + ex.Message.ToString());
            }
            finally
            {
                if (otwarty)
                {
                    cmd.Connection.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// pdf is passed by ref and overwritten with the exported bytes, and its incoming value is
        /// ignored. Only "26", "27" and "29" are accepted, matched as exact strings, so " 26" or
        /// null throws before any report or database work.
        /// </summary>
        public bool PobierzPdf(string connString, Guid idDeklaracji, string wersja, ref byte[] pdf)
        {
            DevExpress.XtraReports.UI.XtraReport raportPit;
            if (wersja == "26")
            {
                raportPit = new GalleLio.KOLKaP.Place.FormsUzytkowe.RptPit11_26();
            }
            else if (wersja == "27")
            {
                raportPit = new GalleLio.KOLKaP.Place.FormsUzytkowe.RptPit11_27();
            }
            else if (wersja == "29")
            {
                raportPit = new GalleLio.KOLKaP.Place.FormsUzytkowe.RptPit11_29();
            }
            else
            {
                throw new Exception("Nie obsługiwana wersja PIT-11: " + (wersja == null ? "null" : wersja));
            }

            // The chosen report must implement IRaportPodraport or the cast throws
            // InvalidCastException; PassParameters is called before ExportToPdf, handing over the
            // declaration id and connection string.
            GalleLio.KOLKaP.IRaportPodraport raport = ((GalleLio.KOLKaP.IRaportPodraport)raportPit);
            raport.PassParameters(idDeklaracji, connString);

            try
            {
                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                ((DevExpress.XtraReports.UI.XtraReport)raport).ExportToPdf(stream);
                pdf = stream.ToArray();
            }
            catch (Exception ex)
            {
                // This wrapper keeps the full ex.ToString(), stack trace included, whereas the
                // database wrappers keep only Message.
                throw new Exception("Błąd podczas tworzenia raportu: " + ex.ToString());
            }

            // The download is recorded only after a non-empty PDF exists, so a failed or empty
            // export never sends "POBRANE"; if recording fails, pdf has already been assigned
            // through ref and stays filled for the caller.
            if (pdf != null && pdf.Length > 0)
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = new SqlConnection(connString);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "dbo.US_PIT11_BATCH";
                cmd.Parameters.Add("@P_ID_DEKLARACJI", SqlDbType.UniqueIdentifier, 16);
                cmd.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 10);

                cmd.Parameters["@P_ID_DEKLARACJI"].Value = idDeklaracji;
                cmd.Parameters["@P_OPERACJA"].Value = "POBRANE";

                bool otwarty = false;
                try
                {
                    if (cmd.Connection.State != ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                        otwarty = true;
                    }
                    cmd.ExecuteScalar();
                }
                catch (Exception ex)
                {
                    throw new Exception("Błąd podczas zapisu informacji o pobraniu PIT: " + ex.Message.ToString());
                }
                finally
                {
                    if (otwarty)
                    {
                        cmd.Connection.Close();
                    }
                }
            }

            return true;
        }
    }
}
