/*
 * Holds one set of values: an optional identifier, two flags, four text fields and three loosely
 * typed values for status and a date range. The constructor copies every argument as given except
 * the identifier. It parses the identifier into a GUID and records in a flag whether one was
 * present, because a missing identifier leaves ID_MPZ at Guid.Empty.
 */
namespace GardaRia.KOLKaP.Class.Wspolpraca
{
    using System;
    using System.Web;

    public class WspolpracaParametry
    {
        #region Fields
        public Guid ID_MPZ;
        /// <summary>
        /// True only after ID_MPZ was parsed; test this flag before reading ID_MPZ.
        /// </summary>
        public bool ID_MPZ_JEST;
        public bool AKTUALNE;
        public string NR_KARTOTEKI;
        public string IMIE;
        public string NAZWISKO;
        public string PESEL;
        /// <summary>
        /// Kept as object, so null or DBNull reach the caller unchanged and must be checked before
        /// unboxing.
        /// </summary>
        public object STATUS;
        public bool TYLKO_UMOWY_O_PRACE;
        public object DATA_OD;
        public object DATA_DO;
        #endregion

        #region Metody
        public WspolpracaParametry(
            object idMpz, 
            bool aktualne,
            string nrKartoteki,
            string imie,
            string nazwisko,
            string pesel,
            object status,
            bool tylkoUmowyOPrace,
            object dataOd,
            object dataDo
            )
        {
            // Null, DBNull, "&nbsp;" and "" all mean that no identifier was given. Any other text
            // must be a GUID or the constructor throws FormatException.
            if (idMpz != null
                && idMpz != System.DBNull.Value
                && idMpz.ToString() != "&nbsp;"
                && idMpz.ToString() != "")
            {
                this.ID_MPZ = new Guid(idMpz.ToString());
                this.ID_MPZ_JEST = true;
            }
            else
            {
                this.ID_MPZ_JEST = false;
            }

            this.AKTUALNE = aktualne;
            this.NR_KARTOTEKI = nrKartoteki;
            this.IMIE = imie;
            this.NAZWISKO = nazwisko;
            this.PESEL = pesel;
            this.STATUS = status;
            this.TYLKO_UMOWY_O_PRACE = tylkoUmowyOPrace;
            this.DATA_OD = dataOd;
            this.DATA_DO = dataDo;
        }
        #endregion
    }
}
