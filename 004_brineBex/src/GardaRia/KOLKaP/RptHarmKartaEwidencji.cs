using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Karta ewidencji obecności za miesiąc (wydruk danych zestawu DsHarmonogram, które wypełnia wywołujący).
    /// </summary>
    public class RptHarmKartaEwidencji : RaportDanych
    {
        public RptHarmKartaEwidencji() : base("Karta ewidencji czasu pracy", "RAP_KARTA_OBECNOSCI_LIST", "RAP_KARTA_OBECNOSCI_MIESIAC_LIST", "RAP_KARTA_OBECNOSCI_ABSENCJE_LIST")
        {
        }

        /// <summary>Karta zapisana (nie wersja robocza).</summary>
        public bool Zapisana { get; set; }

        /// <summary>Zestaw danych karty.</summary>
        public DataSet RapDataSource { get; set; }

        public int Rok { get; set; }

        public Guid IdFirmy { get; set; }

        public string Firma { get; set; }

        public int Miesiac { get; private set; }

        public string MiesiacNazwa { get; private set; }

        /// <summary>Połączenie do bazy danych karty.</summary>
        public SqlConnection Conn { get; set; }

        public void ustawMiesiac(int miesiac, string nazwa)
        {
            Miesiac = miesiac;
            MiesiacNazwa = nazwa;
        }

        /// <summary>
        /// Przygotowuje wydruk z ustawionych właściwości; paramDataSetXml to zestaw parametrów wydruku
        /// (XML DataSet), którego wartości trafiają do nagłówka.
        /// </summary>
        public void PrzygotujDokument(string paramDataSetXml)
        {
            WierszeNaglowka.Clear();
            WierszeNaglowka.Add(Firma);
            WierszeNaglowka.Add("Rok: " + Rok.ToString() + ", miesiąc: " + MiesiacNazwa);
            if (!Zapisana)
            {
                WierszeNaglowka.Add("Karta niezapisana");
            }
            if (!String.IsNullOrWhiteSpace(paramDataSetXml))
            {
                DataSet parametry = new DataSet();
                parametry.ReadXml(new StringReader(paramDataSetXml));
                foreach (DataTable tabela in parametry.Tables)
                {
                    foreach (DataRow wiersz in tabela.Rows)
                    {
                        WierszeNaglowka.Add(String.Join("; ", wiersz.ItemArray));
                    }
                }
            }
            DataSource = RapDataSource;
        }
    }
}
