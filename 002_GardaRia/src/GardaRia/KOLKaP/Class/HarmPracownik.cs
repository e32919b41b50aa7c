using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Klasa reprezentująca pracownika z harmonogramu
    /// </summary>
    public class HarmPracownik
    {
        /// <summary>
        /// ID pracownika
        /// </summary>
        public Guid ID_PRACOWNIKA;

        /// <summary>
        /// Imie
        /// </summary>
        public string IMIE;

        /// <summary>
        /// Nazwisko
        /// </summary>
        public string NAZWISKO;

        /// <summary>
        /// Stanowisko
        /// </summary>
        public string STANOWISKO;

        /// <summary>
        /// Jednostka
        /// </summary>
        public string JEDNOSTKA;

        /// <summary>
        /// DATA URODZENIA
        /// </summary>
        public DateTime DATA_URODZENIA;

        /// <summary>
        /// PESEL
        /// </summary>
        public string PESEL;

        /// <summary>
        /// NIP
        /// </summary>
        public string NIP;

        /// <summary>
        /// Konstruktor domyślny
        /// </summary>
        public HarmPracownik()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="gridRow">Wiersz z tabeli td</param>
        public HarmPracownik(TableCellCollection gridRow)
        {
            // Employee grid layout: column 1 holds the id, columns 3 to 7 birth date, surname,
            // first name, unit and position, column 10 the PESEL and column 14 the NIP; the other
            // columns are not read.
            if (gridRow[1].Text != "&nbsp;")
                ID_PRACOWNIKA =new Guid(gridRow[1].Text);
            if (gridRow[3].Text != "&nbsp;")
                DATA_URODZENIA = Convert.ToDateTime(gridRow[3].Text);
            if (gridRow[4].Text != "&nbsp;")
                NAZWISKO = gridRow[4].Text;
            if (gridRow[5].Text != "&nbsp;")
                IMIE = gridRow[5].Text;
            if (gridRow[6].Text != "&nbsp;")
                JEDNOSTKA = gridRow[6].Text;
            if (gridRow[7].Text != "&nbsp;")
                STANOWISKO = gridRow[7].Text;
            if (gridRow[10].Text != "&nbsp;")
                PESEL = gridRow[10].Text;
            if (gridRow[14].Text != "&nbsp;")
                NIP = gridRow[14].Text;

        }
    }
}
