/*
 * Static string helpers that split an amount written as text at its first "." and space out
 * characters. FormatZl keeps the part before the dot, and both FormatGr overloads keep the digits
 * after it, padded with zeros. An empty string is returned unchanged by every method, and none of
 * them keeps state.
 */
using System;

namespace GalleLio.KOLKaP.Place.Class
{
    public static class Pit
    {
        #region wstawianie spacji do wartosci w pit11, joiny itp.
        /// <summary>
        /// Puts a space between each pair of characters. j steps by 2 because every insert shifts
        /// the later characters one place right, so "123" becomes "1 2 3".
        /// </summary>
        public static string WstawSpacje(string str)
        {
            int iLength = 0;
            int j = 1;

            if (str != string.Empty)
            {
                iLength = str.Length;

                for (int i = 0; i < iLength - 1; i++)
                {
                    str = str.Insert(j, " ");
                    j = j + 2;

                }
            }
            return str;
        }
        
         #endregion

        /// <summary>
        /// "12.50" gives "12". Without a dot, the text is returned only if it parses as an int,
        /// else empty. ".5" has its dot at index 0, fails TryParse and gives empty.
        /// </summary>
        public static string FormatZl(string str)
        {
           
            if (str != string.Empty)

            {
                int index = str.IndexOf(".");
                if (index > 0)
                    return str.Substring(0, index);
                else
                {
                    int result;
                    if (int.TryParse(str, out result))
                    {
                        return str;  
                    }
                   else
                        return string.Empty;
                }
            }
            else
                return str;
        }
      
        /// <summary>
        /// Pads to two digits but never cuts longer ones: "12." gives "00", "12.5" gives "50",
        /// "12.345" gives "345". With no dot the result is empty.
        /// </summary>
        public static string FormatGr(string str)
        {
           
            if (str != string.Empty)

            {
                int index = str.IndexOf(".");
      
                if (index > -1)
                {
                   
                    string tmp = str.Substring(index + 1, str.Length - index - 1);

                    if (tmp.Length == 0)
                        return "00";
                    else if (tmp.Length == 1)
                        return tmp + "0";
                    else
                        return tmp;

                }
                else

                    return string.Empty;


            } 
            else
                return str;
        }
        
        public static string FormatGr(string str, int liczbaMiejscPoPrzecinku)
        {

            if (str != string.Empty)

            {
                int index = str.IndexOf(".");

                if (index > -1)
                {

                    string tmp = str.Substring(index + 1, str.Length - index - 1);

                    // Pads up to the requested length without truncating, so "3.1" with 3 gives
                    // "100".
                    while (tmp.Length < liczbaMiejscPoPrzecinku)
                    {
                        tmp = tmp + "0";
                    }

                    return tmp;

                }
                else

                    return string.Empty;


            }
            else
                return str;
        }
    }
}
