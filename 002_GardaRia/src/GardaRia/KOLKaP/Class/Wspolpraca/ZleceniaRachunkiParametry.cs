using System;
using System.Web;

namespace GardaRia.KOLKaP.Class.Wspolpraca
{
    /// <summary>
    /// Filter values for the monthly bill search; ID_MPZ_JEST tells whether ID_MPZ holds a real
    /// unit or only the Guid.Empty default.
    /// </summary>
    public class ZleceniaRachunkiParametry
    {
        public Guid ID_MPZ;
        public bool ID_MPZ_JEST = true;

        public string NR_KARTOTEKI;
        public string IMIE;
        public string NAZWISKO;
        public string PESEL;

        public object STATUS;
        public object ROK;
        public object MIESIAC;

        /// <summary>
        /// rok and miesiac are stored as they are, as strings in object fields, and status is
        /// passed through untouched.
        /// </summary>
        public ZleceniaRachunkiParametry(object idMpz, string nrKartoteki, string imie,
            string nazwisko, string pesel, object status, string rok, string miesiac)
        {
            // Null, DBNull, the grid's "&nbsp;" and "" all mean no unit, so the flag is set to
            // false; any other text has to parse as a Guid or the constructor throws.
            if (idMpz != null && idMpz != System.DBNull.Value && idMpz.ToString() != "&nbsp;" && idMpz.ToString() != "")
            {
                this.ID_MPZ = new Guid(idMpz.ToString());
                ID_MPZ_JEST = true;
            }
            else ID_MPZ_JEST = false;

            this.NR_KARTOTEKI = nrKartoteki;
            this.IMIE = imie;
            this.NAZWISKO = nazwisko;
            this.PESEL = pesel;

            this.STATUS = status;
            this.ROK = rok;
            this.MIESIAC = miesiac;
        }
    }
}
