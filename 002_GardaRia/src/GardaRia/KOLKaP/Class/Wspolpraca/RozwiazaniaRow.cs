/*
 * A plain data record made of public Guid, string and DateTime fields, with two ways to fill it
 * from an ASP.NET grid. One constructor parses the rendered text of a row's cells by fixed column
 * position. The other reads typed values by name from one entry of a DataKeyArray. Any field a
 * source leaves out keeps its default: Guid.Empty, null, or DateTime.MinValue. The two filling
 * constructors mark missing text differently: cells leave strings null, while data keys usually
 * give "". Code that compares records built both ways must allow for both.
 */
using System;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP.Class.Wspolpraca
{
    /// <summary>
    /// Callers can tell a missing value only by its default. A DateTime field set to
    /// DateTime.MinValue or a Guid field set to Guid.Empty means that neither constructor stored
    /// anything there. A real value equal to that default cannot be told apart from a missing one.
    /// </summary>
    public class RozwiazaniaRow
    {
        /// <summary>
        /// The Guid fields stay Guid.Empty until a constructor parses a non-empty value for them.
        /// </summary>
        public Guid ID_ROZWIAZANIA;
        public Guid ID_UMOWY;
        public Guid ID_PRACOWNIKA;
        public Guid ID_MPZ;
        /// <summary>
        /// In the grid constructor these string fields stay null for an "&amp;nbsp;" cell. In the
        /// data-key constructor they get the value's ToString() result instead.
        /// </summary>
        public String SPOSOB;
        public String POWOD;
        public String STANOWISKO;
        public String JEDNOSTKA;
        public String IMIE;
        public String NAZWISKO;
        /// <summary>
        /// The DateTime fields stay DateTime.MinValue when the source has no usable date.
        /// </summary>
        public DateTime DATA_ROZWIAZANIA;
        public DateTime BLOKADA_APLIKACJI_DATA;
        public DateTime BLOKADA_EMAIL_DATA;
        public String BLOKADA_EMAIL_RODZAJ;
        public String BLOKADA_EMAIL_ADRES;
        public DateTime DATA_PODPISANIA;
        public DateTime DATA_ANULOWANIA;
        public DateTime DATA_ZLOZENIA_WYPOWIEDZENIA;
        public DateTime DATA_WYDRUKOWANIA;
        public String STATUS;
        public DateTime DATA_ZATWIERDZENIA_OBIEGOWKI;
        public DateTime DATA_WYDRUKOWANIA_OBIEGOWKI;
        public String KOD_OKRESU;
        public DateTime DATA_WYSLANIA_DO_PRW;
        public DateTime DATA_AKCEPTACJI_PRW;
        public DateTime DATA_REALIZACJI;
        public String PRZYCZYNA;
        public String KJ;
        public String PRW;
        public DateTime PRZEKIEROWANIE_EMAIL_DATA_DO;
        public DateTime AUTOODPOWIEDZ_DATA;
        public String AUTOODPOWIEDZ;
        public String PAK;
        public String ZARZ;
        public String DO_OPINII_ZARZ_PO_KJ;
        public String AK;
        public DateTime DATA_AKCEPTACJI_ZA;
        public DateTime DATA_ODRZUCENIA_ZA;
        public String OPINIA_ZA;
        public String OPINIA_PRW;
        public Guid ID_KTH_ALT;
        public DateTime DATA_GENEROWANIA_OBIEGOWKI;
        public DateTime DATA_ALERTU_O_OBIEGOWCE;

        /// <summary>
        /// Leaves every field at its default, for callers that assign the public fields themselves.
        /// </summary>
        public RozwiazaniaRow ()
        {

        }

        /// <summary>
        /// Reads cells 1–4, 12–13, 16–35 and 37–53 by fixed index. Cells 0, 5–11, 14, 15 and 36 are
        /// never read. The collection must therefore hold at least 54 cells, and the grid's column
        /// order must match these indexes exactly. A shifted column sends text to the wrong field
        /// or makes a Guid or date parse throw. If any parse throws, the constructor fails, so the
        /// caller never receives a partly filled object.
        /// </summary>
        public RozwiazaniaRow(TableCellCollection gridRow )
        {
            // A grid renders an empty cell as "&nbsp;", so only that exact text counts as "no
            // value". Any other blank-looking text, such as "" or a space, goes on to the parse
            // and throws FormatException for Guid and date fields.
            if( gridRow[1].Text != "&nbsp;" )
            {
                // new Guid(string) accepts the standard hexadecimal forms, with or without hyphens
                // or braces. Anything else throws FormatException.
                this.ID_ROZWIAZANIA     = new Guid( gridRow[1].Text );
            }
            if( gridRow[2].Text != "&nbsp;" )
            {
                this.ID_UMOWY           = new Guid( gridRow[2].Text );
            }
            if( gridRow[3].Text != "&nbsp;" )
            {
                this.ID_PRACOWNIKA      = new Guid( gridRow[3].Text );
            }
            if( gridRow[4].Text != "&nbsp;" )
            {
                this.ID_MPZ             = new Guid( gridRow[4].Text );
            }
            // Cells 12 and 13 are stored as-is, so the name fields keep any surrounding spaces the
            // grid rendered.
            if( gridRow[12].Text != "&nbsp;" )
            {
                // Cell Text is the rendered text, so if the column HTML-encodes its value,
                // characters like & arrive here as entities (for example "&amp;") and are stored
                // that way.
                this.IMIE               = gridRow[12].Text;
            }
            if( gridRow[13].Text != "&nbsp;" )
            {
                this.NAZWISKO           = gridRow[13].Text;
            }
            if( gridRow[16].Text != "&nbsp;" )
            {
                this.JEDNOSTKA          = gridRow[16].Text;
            }
            if( gridRow[17].Text != "&nbsp;" )
            {
                this.STANOWISKO         = gridRow[17].Text;
            }
            if( gridRow[18].Text != "&nbsp;" )
            {
                this.SPOSOB             = gridRow[18].Text;
            }
            if( gridRow[19].Text != "&nbsp;" )
            {
                // Convert.ToDateTime(string) parses with the current thread culture. The day/month
                // order in the cell text must therefore match the culture active at parse time, or
                // the date is read wrongly or throws.
                this.DATA_ROZWIAZANIA   = Convert.ToDateTime( gridRow[19].Text );
            }
            if( gridRow[20].Text != "&nbsp;" )
            {
                this.BLOKADA_EMAIL_RODZAJ   = gridRow[20].Text;
            }
            // The e-mail block columns are 20 for type, 21 for date and 22 for address. This block
            // reads cell 22 before cell 21, but each field is set independently, so the order has
            // no effect.
            if( gridRow[22].Text != "&nbsp;" )
            {
                this.BLOKADA_EMAIL_ADRES    = gridRow[22].Text;
            }
            if( gridRow[21].Text != "&nbsp;" )
            {
                this.BLOKADA_EMAIL_DATA = Convert.ToDateTime( gridRow[21].Text );
            }
            if( gridRow[23].Text != "&nbsp;" )
            {
                this.BLOKADA_APLIKACJI_DATA = Convert.ToDateTime( gridRow[23].Text );
            }
            if( gridRow[24].Text != "&nbsp;" )
            {
                this.POWOD              = gridRow[24].Text;
            }
            if( gridRow[25].Text != "&nbsp;" )
            {
                this.DATA_PODPISANIA    = Convert.ToDateTime( gridRow[25].Text );
            }
            if( gridRow[26].Text != "&nbsp;" )
            {
                this.DATA_ANULOWANIA    = Convert.ToDateTime( gridRow[26].Text );
            }
            if( gridRow[27].Text != "&nbsp;" )
            {
                this.DATA_ZLOZENIA_WYPOWIEDZENIA    = Convert.ToDateTime( gridRow[27].Text );
            }
            if( gridRow[28].Text != "&nbsp;" )
            {
                this.DATA_WYDRUKOWANIA  = Convert.ToDateTime( gridRow[28].Text );
            }
            if( gridRow[29].Text != "&nbsp;" )
            {
                // STATUS is copied as rendered text, so any comparison against it must use the
                // grid's display form.
                this.STATUS             = gridRow[29].Text;
            }
            if( gridRow[30].Text != "&nbsp;" )
            {
                this.DATA_ZATWIERDZENIA_OBIEGOWKI   = Convert.ToDateTime( gridRow[30].Text );
            }
            if( gridRow[31].Text != "&nbsp;" )
            {
                this.DATA_WYDRUKOWANIA_OBIEGOWKI    = Convert.ToDateTime( gridRow[31].Text );
            }
            if( gridRow[32].Text != "&nbsp;" )
            {
                this.KOD_OKRESU = gridRow[32].Text;
            }
            if( gridRow[33].Text != "&nbsp;" )
            {
                this.DATA_WYSLANIA_DO_PRW   = Convert.ToDateTime( gridRow[33].Text );
            }
            if( gridRow[34].Text != "&nbsp;" )
            {
                this.DATA_AKCEPTACJI_PRW    = Convert.ToDateTime( gridRow[34].Text );
            }
            if( gridRow[35].Text != "&nbsp;" )
            {
                this.DATA_REALIZACJI    = Convert.ToDateTime( gridRow[35].Text );
            }
            // Cell 36 is skipped between DATA_REALIZACJI in cell 35 and PRZYCZYNA in cell 37.
            if( gridRow[37].Text != "&nbsp;" )
            {
                this.PRZYCZYNA          = gridRow[37].Text;
            }
            if( gridRow[38].Text != "&nbsp;" )
            {
                this.KJ                 = gridRow[38].Text;
            }
            if( gridRow[39].Text != "&nbsp;" )
            {
                this.PRW                = gridRow[39].Text;
            }
            if( gridRow[40].Text != "&nbsp;" )
            {
                this.PRZEKIEROWANIE_EMAIL_DATA_DO   = Convert.ToDateTime( gridRow[40].Text );
            }
            if( gridRow[41].Text != "&nbsp;" )
            {
                this.AUTOODPOWIEDZ_DATA = Convert.ToDateTime( gridRow[41].Text );
            }
            if( gridRow[42].Text != "&nbsp;" )
            {
                this.AUTOODPOWIEDZ      = gridRow[42].Text;
            }
            if( gridRow[43].Text != "&nbsp;" )
            {
                this.PAK                = gridRow[43].Text;
            }
            if( gridRow[44].Text != "&nbsp;" )
            {
                this.ZARZ               = gridRow[44].Text;
            }
            if( gridRow[45].Text != "&nbsp;" )
            {
                this.DO_OPINII_ZARZ_PO_KJ = gridRow[45].Text;
            }
            if( gridRow[46].Text != "&nbsp;" )
            {
                this.AK                 = gridRow[46].Text;
            }
            if( gridRow[47].Text != "&nbsp;" )
            {
                this.DATA_AKCEPTACJI_ZA = Convert.ToDateTime( gridRow[47].Text );
            }
            if( gridRow[48].Text != "&nbsp;" )
            {
                this.DATA_ODRZUCENIA_ZA     = Convert.ToDateTime( gridRow[48].Text );
            }
            if( gridRow[49].Text != "&nbsp;" )
            {
                this.OPINIA_ZA = gridRow[49].Text;
            }
            if( gridRow[50].Text != "&nbsp;" )
            {
                this.OPINIA_PRW         = gridRow[50].Text;
            }
            // This is the only Guid read from a column past index 4, with the same "&nbsp;" rule
            // and the same FormatException on other text.
            if( gridRow[51].Text != "&nbsp;" )
            {
                this.ID_KTH_ALT         = new Guid( gridRow[51].Text );
            }
            if( gridRow[52].Text != "&nbsp;" )
            {
                this.DATA_GENEROWANIA_OBIEGOWKI = Convert.ToDateTime( gridRow[52].Text );
            }
            if( gridRow[53].Text != "&nbsp;" )
            {
                this.DATA_ALERTU_O_OBIEGOWCE    = Convert.ToDateTime( gridRow[53].Text );
            }
        }

        /// <summary>
        /// Reads the entry at dataIndex from the key array by field name, not by position. The key
        /// set must contain each name read below, because every branch calls ToString() or a type
        /// test on the looked-up value. A null value makes ToString() throw NullReferenceException.
        /// A dataIndex outside the array throws before any field is set.
        /// </summary>
        public RozwiazaniaRow( DataKeyArray klucze, int dataIndex)
        {
            // A database NULL arrives as DBNull, whose ToString() is "", so the field stays
            // Guid.Empty. A value that is already a Guid is turned into its string form and parsed
            // back. A non-empty string that is not a Guid throws FormatException.
            if( klucze[dataIndex].Values["ID_ROZWIAZANIA"].ToString() != "" )
            {
                this.ID_ROZWIAZANIA         = new Guid( klucze[dataIndex].Values["ID_ROZWIAZANIA"].ToString() );
            }
            if( klucze[dataIndex].Values["ID_UMOWY"].ToString() != "" )
            {
                this.ID_UMOWY               = new Guid( klucze[dataIndex].Values["ID_UMOWY"].ToString() );
            }
            if( klucze[dataIndex].Values["ID_PRACOWNIKA"].ToString() != "" )
            {
                this.ID_PRACOWNIKA          = new Guid( klucze[dataIndex].Values["ID_PRACOWNIKA"].ToString() );
            }
            if( klucze[dataIndex].Values["ID_MPZ"].ToString() != "" )
            {
                this.ID_MPZ                 = new Guid( klucze[dataIndex].Values["ID_MPZ"].ToString() );
            }
            // No null or empty check here, unlike in the grid constructor. A DBNull value becomes
            // "" rather than null. A non-string value, such as a number, is stored as its
            // ToString() text in the current culture.
            this.IMIE                       = klucze[dataIndex].Values["IMIE"].ToString();
            this.NAZWISKO                   = klucze[dataIndex].Values["NAZWISKO"].ToString();
            this.JEDNOSTKA                  = klucze[dataIndex].Values["JEDNOSTKA"].ToString();
            this.STANOWISKO                 = klucze[dataIndex].Values["STANOWISKO"].ToString();
            this.SPOSOB                     = klucze[dataIndex].Values["SPOSOB"].ToString();
            // Dates are taken only when the stored object is already a DateTime, via an is-test
            // and an unboxing cast. DBNull, a date held as a string, or any other type fails the
            // test and leaves DateTime.MinValue. No exception is raised, so a wrongly typed key
            // value goes unnoticed.
            if( klucze[dataIndex].Values["DATA_ROZWIAZANIA"] is DateTime )
            {
                this.DATA_ROZWIAZANIA           = (DateTime) klucze[dataIndex].Values["DATA_ROZWIAZANIA"];
            }
            // Like the other strings, the e-mail block type and address become "" for a database
            // NULL.
            this.BLOKADA_EMAIL_RODZAJ       = klucze[dataIndex].Values["BLOKADA_EMAIL_RODZAJ"].ToString();
            this.BLOKADA_EMAIL_ADRES        = klucze[dataIndex].Values["BLOKADA_EMAIL_ADRES"].ToString();
            if( klucze[dataIndex].Values["BLOKADA_EMAIL_DATA"] is DateTime )
            {
                this.BLOKADA_EMAIL_DATA = (DateTime) klucze[dataIndex].Values["BLOKADA_EMAIL_DATA"];
            }
            if( klucze[dataIndex].Values["BLOKADA_APLIKACJI_DATA"] is DateTime )
            {
                this.BLOKADA_APLIKACJI_DATA = (DateTime) klucze[dataIndex].Values["BLOKADA_APLIKACJI_DATA"];
            }
            this.POWOD                      = klucze[dataIndex].Values["POWOD"].ToString();
            if( klucze[dataIndex].Values["DATA_PODPISANIA"] is DateTime )
            {
                this.DATA_PODPISANIA        = (DateTime) klucze[dataIndex].Values["DATA_PODPISANIA"];
            }
            if( klucze[dataIndex].Values["DATA_ANULOWANIA"] is DateTime )
            {
                this.DATA_ANULOWANIA        = (DateTime) klucze[dataIndex].Values["DATA_ANULOWANIA"];
            }
            if( klucze[dataIndex].Values["DATA_ZLOZENIA_WYPOWIEDZENIA"] is DateTime )
            {
                this.DATA_ZLOZENIA_WYPOWIEDZENIA    = (DateTime) klucze[dataIndex].Values["DATA_ZLOZENIA_WYPOWIEDZENIA"];
            }
            if( klucze[dataIndex].Values["DATA_WYDRUKOWANIA"] is DateTime )
            {
                this.DATA_WYDRUKOWANIA      = (DateTime) klucze[dataIndex].Values["DATA_WYDRUKOWANIA"];
            }
            // STATUS here is the raw stored value. The grid constructor's STATUS is the rendered
            // cell text, so the two can differ if the column formats its value.
            this.STATUS                     = klucze[dataIndex].Values["STATUS"].ToString();
            if( klucze[dataIndex].Values["DATA_ZATWIERDZENIA_OBIEGOWKI"] is DateTime )
            {
                this.DATA_ZATWIERDZENIA_OBIEGOWKI   = (DateTime) klucze[dataIndex].Values["DATA_ZATWIERDZENIA_OBIEGOWKI"];
            }
            if( klucze[dataIndex].Values["DATA_WYDRUKOWANIA_OBIEGOWKI"] is DateTime )
            {
                this.DATA_WYDRUKOWANIA_OBIEGOWKI    = (DateTime) klucze[dataIndex].Values["DATA_WYDRUKOWANIA_OBIEGOWKI"];
            }
            // KOD_OKRESU goes through ToString(). A non-string code, such as a number, becomes its
            // text form rather than failing.
            this.KOD_OKRESU                 = klucze[dataIndex].Values["KOD_OKRESU"].ToString();
            if( klucze[dataIndex].Values["DATA_WYSLANIA_DO_PRW"] is DateTime )
            {
                this.DATA_WYSLANIA_DO_PRW   = (DateTime) klucze[dataIndex].Values["DATA_WYSLANIA_DO_PRW"];
            }
            if( klucze[dataIndex].Values["DATA_AKCEPTACJI_PRW"] is DateTime )
            {
                this.DATA_AKCEPTACJI_PRW    = (DateTime) klucze[dataIndex].Values["DATA_AKCEPTACJI_PRW"];
            }
            if( klucze[dataIndex].Values["DATA_REALIZACJI"] is DateTime )
            {
                this.DATA_REALIZACJI        = (DateTime) klucze[dataIndex].Values["DATA_REALIZACJI"];
            }
            // PRZYCZYNA, KJ and PRW are copied without checks and become "" for a database NULL.
            this.PRZYCZYNA                  = klucze[dataIndex].Values["PRZYCZYNA"].ToString();
            this.KJ                         = klucze[dataIndex].Values["KJ"].ToString();
            this.PRW                        = klucze[dataIndex].Values["PRW"].ToString();
            // PRZEKIEROWANIE_EMAIL_DATA_DO uses the same is-DateTime test, so a missing or
            // non-date value leaves DateTime.MinValue.
            if( klucze[dataIndex].Values["PRZEKIEROWANIE_EMAIL_DATA_DO"] is DateTime )
            {
                this.PRZEKIEROWANIE_EMAIL_DATA_DO = (DateTime) klucze[dataIndex].Values["PRZEKIEROWANIE_EMAIL_DATA_DO"];
            }
            if( klucze[dataIndex].Values["AUTOODPOWIEDZ_DATA"] is DateTime )
            {
                this.AUTOODPOWIEDZ_DATA     = (DateTime) klucze[dataIndex].Values["AUTOODPOWIEDZ_DATA"];
            }
            // AUTOODPOWIEDZ and the flag-like fields that follow are copied as text; DBNull gives
            // "".
            this.AUTOODPOWIEDZ              = klucze[dataIndex].Values["AUTOODPOWIEDZ"].ToString();
            this.PAK                        = klucze[dataIndex].Values["PAK"].ToString();
            this.ZARZ                       = klucze[dataIndex].Values["ZARZ"].ToString();
            this.DO_OPINII_ZARZ_PO_KJ       = klucze[dataIndex].Values["DO_OPINII_ZARZ_PO_KJ"].ToString();
            this.AK                         = klucze[dataIndex].Values["AK"].ToString();
            // The approval and rejection dates are checked separately. Both, one or neither may be
            // set, and this constructor does not enforce any relation between them.
            if( klucze[dataIndex].Values["DATA_AKCEPTACJI_ZA"] is DateTime )
            {
                this.DATA_AKCEPTACJI_ZA     = (DateTime) klucze[dataIndex].Values["DATA_AKCEPTACJI_ZA"];
            }
            if( klucze[dataIndex].Values["DATA_ODRZUCENIA_ZA"] is DateTime )
            {
                this.DATA_ODRZUCENIA_ZA     = (DateTime) klucze[dataIndex].Values["DATA_ODRZUCENIA_ZA"];
            }
            // The two opinion texts become "" when the stored value is DBNull.
            this.OPINIA_ZA                  = klucze[dataIndex].Values["OPINIA_ZA"].ToString();
            this.OPINIA_PRW                 = klucze[dataIndex].Values["OPINIA_PRW"].ToString();
            // Uses the same empty-string test as the identifiers at the top. DBNull leaves
            // Guid.Empty, and any other text must parse as a Guid or the constructor throws.
            if( klucze[dataIndex].Values["ID_KTH_ALT"].ToString() != "" )
            {
                this.ID_KTH_ALT             = new Guid( klucze[dataIndex].Values["ID_KTH_ALT"].ToString() );
            }
            // The last two dates follow the same type test as the others, so DBNull or a string
            // leaves DateTime.MinValue.
            if( klucze[dataIndex].Values["DATA_GENEROWANIA_OBIEGOWKI"] is DateTime )
            {
                this.DATA_GENEROWANIA_OBIEGOWKI = (DateTime) klucze[dataIndex].Values["DATA_GENEROWANIA_OBIEGOWKI"];
            }
            if( klucze[dataIndex].Values["DATA_ALERTU_O_OBIEGOWCE"] is DateTime )
            {
                this.DATA_ALERTU_O_OBIEGOWCE    = (DateTime) klucze[dataIndex].Values["DATA_ALERTU_O_OBIEGOWCE"];
            }
        }
    }
}
