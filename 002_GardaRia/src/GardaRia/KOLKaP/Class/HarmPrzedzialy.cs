/*
 * Collects single days and groups them on demand into ranges of consecutive dates. Add and the
 * Lista setter append to an ArrayList, the Lista getter copies it back in insertion order, and
 * ListaPrzedzialow walks it to build one HarmPrzedzial per run of days exactly one day apart. Days
 * join only when their full DateTime values match, so they should share the same time of day.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Klasa reprezentująca tablice przedziałów
    /// </summary>
    public class HarmPrzedzialy
    {
        // Lista dat
        ArrayList lista;

        /// <summary>
        /// Zwraca listę dat
        /// </summary>    
        public DateTime[] Lista
        {
            get
            {
                // Every element is a DateTime, since only Add fills the private list, so the type
                // check always passes.
                DateTime[] tabDaty = new DateTime[lista.Count];
                for (int i = 0; i < lista.Count; i++)
                {
                    if (lista[i] is DateTime)
                    {
                        tabDaty[i] = (DateTime)lista[i];
                    }
                }
                return tabDaty;
            }
            set
            {
                // A null array is ignored; otherwise its days are appended after the existing ones
                // rather than replacing them.
                if (value != null)
                {
                    string errMsg = "";
                    for (int i = 0; i < value.Length; i++)
                    {
                        Add(value[i], ref errMsg);
                    }
                }
            }
        }

        /// <summary>
        /// Zwraca listę przedziałów
        /// </summary>   
        public HarmPrzedzial[] ListaPrzedzialow
        {
            get
            {
                // uzyteDaty marks neighbours already absorbed into a run so their own iterations
                // are skipped.
                ArrayList uzyteDaty = new ArrayList();
                ArrayList listaPrzedzialow = new ArrayList();

                for (int i = 0; i < lista.Count; i++)
                {
                    if (!uzyteDaty.Contains((DateTime)lista[i]))
                    {
                        DateTime datado = (DateTime)lista[i];
                        // For 3, 4, 5 and 8 May, starting at 3 May this walks forward to 5 May and
                        // the backward walk adds nothing, giving 3–5 May; 8 May later forms 8–8
                        // May.
                        while (lista.Contains(datado.AddDays(1)) &&
                            !uzyteDaty.Contains(datado.AddDays(1)))
                        {
                            uzyteDaty.Add(datado.AddDays(1));
                            datado = datado.AddDays(1);
                        }

                        DateTime dataod = (DateTime)lista[i];
                        // Walking back from the same start finds the whole run even when a middle
                        // day was added first.
                        while (lista.Contains(dataod.AddDays(-1)) &&
                            !uzyteDaty.Contains(dataod.AddDays(-1)))
                        {
                            uzyteDaty.Add(dataod.AddDays(-1));
                            dataod = dataod.AddDays(-1);
                        }

                        listaPrzedzialow.Add(new HarmPrzedzial(dataod, datado));
                    }
                }

                // Ranges keep discovery order and are not sorted by date.
                HarmPrzedzial[] tabPrzedzialow = new HarmPrzedzial[listaPrzedzialow.Count];
                for (int i = 0; i < listaPrzedzialow.Count; i++)
                {
                    if (listaPrzedzialow[i] is HarmPrzedzial)
                    {
                        tabPrzedzialow[i] = (HarmPrzedzial)listaPrzedzialow[i];
                    }
                }

                return tabPrzedzialow;
            }
        }

        // Konstruktor
        public HarmPrzedzialy()
        {
            lista = new ArrayList();
        }

        #region Metody

        /// <summary>
        /// Metoda dodaje datę do listy dat
        /// </summary>
        /// <param name="dzien">DateTime do dodania do listy dat</param>
        /// <param name="errMsg">Komunikat błedu</param>
        /// <returns>Zwraca TRUE gdy wykonano poprawnie zadanie</returns>
        public bool Add(DateTime dzien, ref string errMsg)
        {
            // Never rejects a day and never writes errMsg.
            lista.Add(dzien);
            return true;
        }

        #endregion
    }
}
