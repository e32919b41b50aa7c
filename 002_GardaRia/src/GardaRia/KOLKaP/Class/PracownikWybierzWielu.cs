/*
 * Represents one selected employee, built either from a grid row's cells or from explicit values,
 * and exposes each field through a get/set property. The grid constructor reads fixed cell
 * positions, so the grid's column order must match it. Cells 0, 3, 8 to 12 and 14 to 20 are not
 * read.
 */
using System;
using System.Web;

namespace GardaRia.KOLKaP.Class
{
    public class PracownikWybierzWielu
    {
        private Guid idPracownika;
        private Guid idKthAlt;
        private string idKontrahenta;
        private string imie;
        private string nazwisko;
        private string login;
        private string email;
        private string stanowisko;
        private string jednostka;

        /// <summary>
        /// Leaves the Guids at Guid.Empty and the strings null until properties are set.
        /// </summary>
        public PracownikWybierzWielu()
        {
        }

        public PracownikWybierzWielu(System.Web.UI.WebControls.TableCellCollection gridRow)
        {
            // An empty grid cell renders as "&nbsp;". Skipped fields keep Guid.Empty or null
            // rather than that text.
            if (gridRow[1].Text != "&nbsp;")
            {
                // Any other text in cells 1 and 2, such as an empty string, makes new Guid throw
                // FormatException.
                this.idPracownika = new Guid(gridRow[1].Text);
            }
            if (gridRow[2].Text != "&nbsp;")
            {
                this.idKthAlt = new Guid(gridRow[2].Text);
            }
            if (gridRow[4].Text != "&nbsp;")
            {
                this.nazwisko = gridRow[4].Text;
            }
            if (gridRow[5].Text != "&nbsp;")
            {
                this.imie = gridRow[5].Text;
            }
            if (gridRow[6].Text != "&nbsp;")
            {
                this.jednostka = gridRow[6].Text;
            }
            if (gridRow[7].Text != "&nbsp;")
            {
                this.stanowisko = gridRow[7].Text;
            }
            // The contractor id is kept as text and not parsed, unlike the two Guid cells.
            if (gridRow[13].Text != "&nbsp;")
            {
                this.idKontrahenta = gridRow[13].Text;
            }
            if (gridRow[21].Text != "&nbsp;")
            {
                // Login and e-mail come from cells 21 and 22, the last ones read, so the row needs
                // at least 23 cells or the indexer throws ArgumentOutOfRangeException.
                this.login = gridRow[21].Text;
            }
            if (gridRow[22].Text != "&nbsp;")
            {
                this.email = gridRow[22].Text;
            }

        }

        /// <summary>
        /// Takes values as given, without the placeholder check, so callers pass null or Guid.Empty
        /// themselves for missing data.
        /// </summary>
        public PracownikWybierzWielu(Guid idPracownika, Guid idKthAlt, string nazwisko, string imie, string jednostka, string stanowisko, string idKontrahenta, string login, string email)
        {
            this.idPracownika = idPracownika;
            this.idKthAlt = idKthAlt;
            this.nazwisko = nazwisko;
            this.imie = imie;
            this.jednostka = jednostka;
            this.stanowisko = stanowisko;
            this.idKontrahenta = idKontrahenta;
            this.login = login;
            this.email = email;
        }

        // Setery i Getery
        public Guid IdPracownika
        {
            // The setters store values unchanged, with no placeholder check.
            get { return idPracownika; }
            set { idPracownika = value; }
        }

        public Guid IdKthAlt
        {
            get { return idKthAlt; }
            set { idKthAlt = value; }
        }

        public string IdKontrahenta
        {
            get { return idKontrahenta; }
            set { idKontrahenta = value; }
        }
        public string Imie
        {
            get { return imie; }
            set { imie = value; }
        }

        public string Nazwisko
        {
            get { return nazwisko; }
            set { nazwisko = value; }
        }

        public string Login
        {
            get { return login; }
            set { login = value; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        public string Stanowisko
        {
            get { return stanowisko; }
            set { stanowisko = value; }
        }

        public string Jednostka
        {
            get { return jednostka; }
            set { jednostka = value; }
        }
    }

}
