/*
 * Copies one agency worker's key values out of a grid DataKey into public fields, so the key's
 * value collection must contain every name read below.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP.Class
{
    public class PracownicyAgencyjniRow
    {
        public Guid ID_KTH_ALT;
        public Guid ID_PRACOWNIKA;
        public string ID_KONTRAHENTA;
        public string NAZWISKO;
        public string IMIE;
        public Guid ID_TYPU_IDENTYFIKATORA;
        public string NR_DOK_TOZSAMOSCI;
        public string LOGIN;
        public string EMAIL;
        public string NAZWA_AGENCJI;
        public string NIP_AGENCJI;
        public Guid ID_SCHEMATU;
        public string SCHEMAT_UPRAWNIEN;
        public Guid ID_AGENCJI;
        public string AKTYWNY;
        public PracownicyAgencyjniRow(DataKey dataKey)
        {
            // Guid fields are unboxed directly: a DBNull value throws InvalidCastException and a
            // null one throws NullReferenceException, as does ToString on a null text value.
            ID_KTH_ALT = (Guid)dataKey.Values["ID_KTH_ALT"];
            ID_PRACOWNIKA = (Guid)dataKey.Values["ID_PRACOWNIKA"];
            ID_KONTRAHENTA = dataKey.Values["ID_KONTRAHENTA"].ToString();
            NAZWISKO = dataKey.Values["NAZWISKO"].ToString();
            IMIE = dataKey.Values["IMIE"].ToString();
            ID_TYPU_IDENTYFIKATORA = (Guid)dataKey.Values["ID_TYPU_IDENTYFIKATORA"];
            NR_DOK_TOZSAMOSCI = dataKey.Values["NR_DOK_TOZSAMOSCI"].ToString();
            LOGIN = dataKey.Values["LOGIN"].ToString();
            EMAIL = dataKey.Values["EMAIL"].ToString();
            NAZWA_AGENCJI = dataKey.Values["NAZWA_AGENCJI"].ToString();
            NIP_AGENCJI = dataKey.Values["NIP_AGENCJI"].ToString();
            ID_SCHEMATU = (Guid)dataKey.Values["ID_SCHEMATU"];
            SCHEMAT_UPRAWNIEN = dataKey.Values["SCHEMAT_UPRAWNIEN"].ToString();
            ID_AGENCJI = (Guid)dataKey.Values["ID_AGENCJI"];
            // Convert.ToString turns both null and DBNull into an empty string, so AKTYWNY is the
            // one field here that tolerates a missing value.
            AKTYWNY = Convert.ToString(dataKey.Values["AKTYWNY"]);
        }

    }
}
