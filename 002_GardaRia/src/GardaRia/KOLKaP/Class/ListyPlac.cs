using System;
using System.Web;

namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Klasa obsługuje zestawienie list płac
    /// </summary>
    public class ListyPlac
    {
        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        public ListyPlac()
        {
        }
    }

    /// <summary>
    /// Klasa opakowuje liste paramatrów dodatkowych do zapytania dotyczącego
    /// pobrania listy płac
    /// </summary>
    public class ListyPlacParametry
    {
        public string ROK;
        public string MIESIAC;
        public Object ID_MPZ;
        /// <summary>
        /// Tells whether ID_MPZ holds a parsed Guid; when false, ID_MPZ is left null.
        /// </summary>
        public bool ID_MPZ_JEST;
        public string SPOSOB;
        public string NUMER;

        public ListyPlacParametry(string rok, string miesiac, Object idMpz, string sposob, string numer)
        {
            // An id counts as absent when it is null, DBNull, empty, or the "&nbsp;" text that
            // empty web grid cells carry. Any other text must parse as a Guid, or new Guid throws
            // FormatException.
            if ((idMpz != null) && (idMpz != DBNull.Value) && (idMpz.ToString() != "&nbsp;") && (idMpz.ToString() != ""))
            {
                ID_MPZ = new Guid(idMpz.ToString());
                ID_MPZ_JEST = true;
            }
            else
            {
                ID_MPZ_JEST = false;
            }
            ROK = rok;
            MIESIAC = miesiac;
            SPOSOB = sposob;
            NUMER = numer;
        }
    }
}
