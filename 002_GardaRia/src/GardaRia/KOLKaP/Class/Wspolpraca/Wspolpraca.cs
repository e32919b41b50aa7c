using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

using System.Net.Mail;

namespace GardaRia.KOLKaP.Class.Wspolpraca
{
    /// <summary>
    /// Zawiera informacje o doglądanym wierszu ze zmianami przełożonych
    /// </summary>
    public class ZmianaStanowiskPrzelozonychRow
    {
        /// <summary>
        /// Id wniosku
        /// </summary>
        public Guid ID_ZMIANY;

        /// <summary>
        /// Id stanowiska MPZ
        /// </summary>
        public Guid ID_MPZ;

        /// <summary>
        /// Jednostka organiazcyjna
        /// </summary>
        public string JEDNOSTKA;
   
        /// <summary>
        /// Status wniosku
        /// </summary>
        public string STATUS;
      
        /// <summary>
        /// Status wniosku w postaci nazwy
        /// </summary>
        public string STATUS_NAZWA;

        /// <summary>
        /// Czy kliknięto PAK
        /// </summary>
        public bool PAK;

        /// <summary>
        /// Czy kliknięto KJ
        /// </summary>
        public bool KJ;

        /// <summary>
        /// Czy kliknięto PZ
        /// </summary>
        public bool PZ;

        /// <summary>
        /// Czy kliknięto ZARZAD
        /// </summary>
        public bool ZA;

        /// <summary>
        /// Do PZ, do ZA
        /// </summary>
        public string DO_PZ_ZA;

        /// <summary>
        /// Konstruktor domyślny
        /// </summary>
        public ZmianaStanowiskPrzelozonychRow()
        {

        }

        /// <summary>
        /// Builds the row from the grid's DataKeys at dataIndex, so every column read here must be
        /// listed in the grid's DataKeyNames. A missing name or a dataIndex out of range throws.
        /// </summary>
        public ZmianaStanowiskPrzelozonychRow(DataKeyArray klucze, int dataIndex)
        {
            // The Guid casts are direct, so a DBNull in ID_ZMIANY or ID_MPZ throws
            // InvalidCastException instead of giving Guid.Empty.
            ID_ZMIANY = (Guid)klucze[dataIndex].Values["ID_ZMIANY"];
            ID_MPZ = (Guid)klucze[dataIndex].Values["ID_MPZ"];
            // DBNull.ToString() yields an empty string, so a NULL text column becomes "" here.
            // Only a missing value (null) throws.
            JEDNOSTKA = klucze[dataIndex].Values["JEDNOSTKA"].ToString();
            STATUS = klucze[dataIndex].Values["STATUS"].ToString();
            STATUS_NAZWA = klucze[dataIndex].Values["STATUS_NAZWA"].ToString();
            // A flag is true only for "T" or "t". "N", an empty string, DBNull or any other text
            // gives false.
            PAK = klucze[dataIndex].Values["PAK"].ToString().ToUpper() == "T" ? true : false;
            KJ = klucze[dataIndex].Values["KJ"].ToString().ToUpper() == "T" ? true : false;
            PZ = klucze[dataIndex].Values["PZ"].ToString().ToUpper() == "T" ? true : false;
            // The key name differs from the field: the ZARZAD column fills ZA.
            ZA = klucze[dataIndex].Values["ZARZAD"].ToString().ToUpper() == "T" ? true : false;
            DO_PZ_ZA = klucze[dataIndex].Values["DO_PZ_ZA"].ToString();
        }
    }

    /// <summary>
    /// Parametry zapytania
    /// </summary>
    public class ZmianaStanowiskPrzelozonychParametry
    {
        /// <summary>
        /// Id wniosku
        /// </summary>
        public Guid ID_ZMIANY;

        /// <summary>
        /// Konstruktor domyślny
        /// </summary>
        public ZmianaStanowiskPrzelozonychParametry()
        {

        }

        /// <summary>
        /// Carries only the request id used as the query parameter.
        /// </summary>
        public ZmianaStanowiskPrzelozonychParametry(Guid idZmiany)
        {
            this.ID_ZMIANY = idZmiany;
        }
    }
}
