using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace GalleLio
{
    public class Uzytki
    {
        #region Public metody
        /// <summary>
        /// Metoda zwraca wartość zastępczą w przypadku wartości null
        /// </summary>
        /// <param name="doSprawdzenia">Sprawdzana wartość</param>
        /// <param name="zastepstwo">Wartość która ma być zwrócona w przypadku wartości null</param>
        /// <returns>Obiekt</returns>
        public static object IsNull(object doSprawdzenia, object zastepstwo)
        {
            if (doSprawdzenia == null)
                return zastepstwo;
            return doSprawdzenia;
        }

        /// <summary>
        /// Returns a DateTime or null for a null, wrong-length or invalid input. The month's tens
        /// digit encodes the century: 0–1 for 1900s, 2–3 for 2000s, 8–9 for 1800s. Example:
        /// "02270812345" gives 2002-07-08.
        /// </summary>
        public static object DataUrodzeniaZPesel(string pesel)
        {
            object retVal = null;
            if (pesel != null && pesel.Length == 11)
            {
                // Third digit, which is the month's tens digit, carries the century offset.
                string setki = pesel.Substring(2, 1);

                try
                {
                    if (setki == "0" || setki == "1")
                    {
                        retVal = new DateTime(Convert.ToInt16(@"19" + pesel.Substring(0, 2)), Convert.ToInt16(pesel.Substring(2, 2)), Convert.ToInt16(pesel.Substring(4, 2)));
                    }
                    else if (setki == "2" || setki == "3")
                    {
                        retVal = new DateTime(
                            Convert.ToInt16(@"20" + pesel.Substring(0, 2)),
                            Convert.ToInt16(Convert.ToString(Convert.ToInt16(pesel.Substring(2, 1)) - 2) + pesel.Substring(3, 1)),
                            Convert.ToInt16(pesel.Substring(4, 2))
                            );
                    }
                    else if (setki == "8" || setki == "9")
                    {
                        retVal = new DateTime(
                            Convert.ToInt16(@"18" + pesel.Substring(0, 2)),
                            Convert.ToInt16(Convert.ToString(Convert.ToInt16(pesel.Substring(2, 1)) - 8) + pesel.Substring(3, 1)),
                            Convert.ToInt16(pesel.Substring(4, 2))
                            );
                    }
                }
                catch
                {
                    // Non-numeric characters or an impossible day or month give null rather than
                    // an exception.
                    retVal = null;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Metoda pomocnicza odnajdujaca wartości enumeratorów w przypadku wartości tekstowych
        /// </summary>
        /// <param name="value"> Wartość tekstowa enumeratora </param>
        /// <param name="enumType"> Typ enumeratora </param>
        /// <returns> Zwraca obiekt </returns>
        public static object EnumValueOf(string value, Type enumType)
        {
            string[] names = Enum.GetNames(enumType);
            foreach (string name in names)
            {
                // Compares against the XmlEnum name when present, otherwise the member name. The
                // match is case-sensitive and ordinal.
                if (StringValueOf((Enum)Enum.Parse(enumType, name, true)).Equals(value))
                {
                    return Enum.Parse(enumType, name);
                }
            }

            // Thrown when no member's text matches; a null value is shown as "null".
            throw new ArgumentException("Nie odnaleziono wartości enumeratora dla: " + Uzytki.IsNull(value, "null").ToString());
        }

        /// <summary>
        /// Metoda pomocnicza do pobierania wartości tekstowej enumaratora z atrybutów 
        /// </summary>
        /// <param name="value"> Wartość enumeratora </param>
        /// <returns> Zwraca string </returns>
        public static string StringValueOf(Enum value)
        {
            System.Xml.Serialization.XmlEnumAttribute[] attributes =
                (System.Xml.Serialization.XmlEnumAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(System.Xml.Serialization.XmlEnumAttribute), false);
            // Falls back to the member name when there is no XmlEnum attribute.
            return ((attributes.Length > 0) ? attributes[0].Name : value.ToString());
        }


        /// <summary>
        /// Serializuje przekazany obiekt do XML-a i przekazuje wynik dalej.
        /// </summary>
        /// <param name="di">Obiekt do podglądu</param>
        /// <param name="sciezka">Sciezka pod która zostana wyrzucone podglądy.</param>
        public static void PodgladXml(object di, string sciezka)
        {
            // Serializes to an in-memory string, then passes it to the string overload together
            // with the path.
            XmlSerializer serializer = new XmlSerializer(di.GetType());

            XmlWriterSettings xws = new XmlWriterSettings();
            xws.Indent = true;
            StringBuilder sb = new StringBuilder();

            using (XmlWriter xtw = XmlWriter.Create(sb))
            {
                serializer.Serialize(xtw, di);
            }
            PodgladXml(sb.ToString(), sciezka);            
        }


        #endregion Public metody
    }
}
