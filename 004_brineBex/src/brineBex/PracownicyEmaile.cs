/*
 * Loads employees' e-mail addresses and related identifiers for a company. The XML parameters give
 * an optional alternative company id and an optional date, each sent to PRACOWNICY_EMAILE_LIST as
 * NULL when absent. Each result row becomes one PracownikEmail appended to the list. Column values
 * go through Przelozony.Pole, so a column the procedure does not return leaves its property null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using SYNORIX.Klient.WebService;

namespace brineBex
{
    /// <summary>
    /// Deserialized from the caller's XML; both fields are nullable so either can be omitted.
    /// </summary>
    public class PracownicyEmaileParametry
    {
        public Guid? IdKthAltFirmy { get; set; }
        public DateTime? Data { get; set; }
    }

    /// <summary>
    /// Adresy e-mail pracowników firmy na dzień.
    /// </summary>
    [XmlRoot("PracownicyEmaile")]
    public class PracownicyEmaile : List<PracownikEmail>
    {
        public PracownicyEmaile()
        {
        }

        public void Pobierz(string connString, Guid idFirmy, string parametryProceduryXml)
        {
            // The default object is replaced by the deserialized one, and a parse failure is
            // rethrown rather than falling back to it.
            PracownicyEmaileParametry parametry = new PracownicyEmaileParametry();
            try
            {
                parametry = (PracownicyEmaileParametry)Uzytki.XmlDoObiekt(typeof(PracownicyEmaileParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + ex.ToString());
            }

            SqlCommand command = new SqlCommand("dbo.PRACOWNICY_EMAILE_LIST", new SqlConnection(connString));
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@P_ID_FIRMY", idFirmy);
            command.Parameters.Add("@P_ID_KTH_ALT_FIRMY", SqlDbType.UniqueIdentifier).Value =
                parametry.IdKthAltFirmy.HasValue ? (object)parametry.IdKthAltFirmy.Value : DBNull.Value;
            command.Parameters.Add("@P_DATA", SqlDbType.DateTime).Value =
                parametry.Data.HasValue ? (object)parametry.Data.Value : DBNull.Value;

            DataTable tabela = new DataTable();
            GalleLio.Data.GetTable(command, tabela);
            // Appends to the existing list without clearing it first.
            foreach (DataRow r in tabela.Rows)
            {
                PracownikEmail p = new PracownikEmail();
                p.IdPracownika = Przelozony.Pole(r, "ID_PRACOWNIKA");
                p.IdKthAlt = Przelozony.Pole(r, "ID_KTH_ALT");
                // Synorix is filled from ID_KONTRAHENTA and Login from WWW_LOGIN; the other
                // properties follow their column names.
                p.Synorix = Przelozony.Pole(r, "ID_KONTRAHENTA");
                p.NrKartoteki = Przelozony.Pole(r, "NR_KARTOTEKI");
                p.Imie = Przelozony.Pole(r, "IMIE");
                p.Nazwisko = Przelozony.Pole(r, "NAZWISKO");
                p.Login = Przelozony.Pole(r, "WWW_LOGIN");
                p.Email = Przelozony.Pole(r, "EMAIL");
                p.IdStanowiska = Przelozony.Pole(r, "ID_STANOWISKA");
                p.Stanowisko = Przelozony.Pole(r, "STANOWISKO");
                p.IdMpz = Przelozony.Pole(r, "ID_MPZ");
                p.Jednostka = Przelozony.Pole(r, "JEDNOSTKA");
                p.IdUmowySlownik = Przelozony.Pole(r, "ID_UMOWY_SLOWNIK");
                p.RodzajUmowy = Przelozony.Pole(r, "RODZAJ_UMOWY");
                base.Add(p);
            }
        }
    }

    /// <summary>
    /// Every property is a string, identifiers included, so values keep the text form produced by
    /// ToString on the row value.
    /// </summary>
    public class PracownikEmail
    {
        public string IdPracownika { get; set; }
        public string IdKthAlt { get; set; }
        public string Synorix { get; set; }
        public string NrKartoteki { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string Login { get; set; }
        public string Email { get; set; }
        public string IdStanowiska { get; set; }
        public string Stanowisko { get; set; }
        public string IdMpz { get; set; }
        public string Jednostka { get; set; }
        public string IdUmowySlownik { get; set; }
        public string RodzajUmowy { get; set; }
    }
}
