/*
 * Encrypts and decrypts password strings with TripleDES, and every method uses the same static key
 * and IV fields. Each method wraps its input in a MemoryStream, reads it through a CryptoStream in
 * read mode, and collects the output with odczytajStrumien. The pairs differ in how text becomes
 * bytes. SzyfrujBase64 and DeszyfrujBase64 use UTF-8 plus Base64, SzyfrujUnicodeToByte and
 * OdszyfrujByteToUnicode use UTF-16 bytes, and DeszyfrujHaslo dispatches on a text prefix.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using System.IO;

public class SzyfrowanieHasel
{
    public SzyfrowanieHasel()
    {
    }
    /// <summary>
    /// Passed as the IV argument to every CreateEncryptor and CreateDecryptor call; changing it or
    /// key makes previously encrypted values unreadable.
    /// </summary>
    private static byte[] TDkeyIV = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 };
    private static byte[] key = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };

    public static string DeszyfrujHaslo(string zakodowaneHaslo)
    {
        // A value made of "Base64" followed by Base64 text has its six-character prefix removed
        // and goes to DeszyfrujBase64. Any other value is decrypted from the string's own UTF-16
        // bytes, as in OdszyfrujUTF8.
        if (zakodowaneHaslo.StartsWith("Base64"))
        {
            string zakodowaneHasloBase64 = zakodowaneHaslo.Substring(6);

            return DeszyfrujBase64(zakodowaneHasloBase64);
        }
        else
        {
            MemoryStream WEE = new MemoryStream(new System.Text.UnicodeEncoding().GetBytes(zakodowaneHaslo));
            TripleDES tDES = new TripleDESCryptoServiceProvider();
            ICryptoTransform des = tDES.CreateDecryptor(key, TDkeyIV);
            CryptoStream cs = new CryptoStream(WEE, des, CryptoStreamMode.Read);
            byte[] odkHaslo = odczytajStrumien(cs);
            // The decrypted bytes are read as UTF-8, and any NUL characters are removed from the
            // result.
            return System.Text.Encoding.UTF8.GetString(odkHaslo).Replace("\0", "");
        }
    }

    /// <summary>
    /// Metoda zwraca odczytane dane ze strumienia
    /// </summary>
    private static byte[] odczytajStrumien(System.IO.Stream strumien)
    {
        // Reads in 8-byte chunks until Read returns 0; a CryptoStream may return fewer bytes per
        // call, so only bytesRead bytes are copied each time.
        byte[] data = new byte[8];
        MemoryStream ms = new MemoryStream();
        while (true)
        {
            int bytesRead = strumien.Read(data, 0, data.Length);
            if (bytesRead == 0) break;
            ms.Write(data, 0, bytesRead);
        }
        return ms.ToArray();
    }

    /// <summary>
    /// Metoda odszyfrowywuje hasło
    /// </summary>
    public static string OdszyfrujUTF8(string haslo)
    {
        MemoryStream WEE = new MemoryStream(new System.Text.UnicodeEncoding().GetBytes(haslo));
        TripleDES tDES = new TripleDESCryptoServiceProvider();
        ICryptoTransform des = tDES.CreateDecryptor(key, TDkeyIV);
        CryptoStream cs = new CryptoStream(WEE, des, CryptoStreamMode.Read);
        byte[] odkHaslo = odczytajStrumien(cs);
        return System.Text.Encoding.UTF8.GetString(odkHaslo).Replace("\0", "");
    }

    /// <summary>
    /// metoda do szyfrowania hasła w formacie Unicode
    /// </summary>
    public static byte[] SzyfrujUnicodeToByte(string haslo)
    {
        // The plaintext bytes are UTF-16, so the result is read back correctly only by
        // OdszyfrujByteToUnicode, which decodes with the same encoding.
        MemoryStream WEE = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(haslo));
        TripleDES tDES = new TripleDESCryptoServiceProvider();
        ICryptoTransform des = tDES.CreateEncryptor(key, TDkeyIV);
        CryptoStream cs = new CryptoStream(WEE, des, CryptoStreamMode.Read);
        byte[] zaszyfHaslo = odczytajStrumien(cs);
        return zaszyfHaslo;
    }

    /// <summary>
    /// Metoda deszyfruje hasło i zwraca w formacie Unicode
    /// </summary>
    public static string OdszyfrujByteToUnicode(byte[] haslo)
    {
        MemoryStream WEE = new MemoryStream(haslo);
        TripleDES tDES = new TripleDESCryptoServiceProvider();
        ICryptoTransform des = tDES.CreateDecryptor(key, TDkeyIV);
        CryptoStream cs = new CryptoStream(WEE, des, CryptoStreamMode.Read);
        byte[] odkHaslo = odczytajStrumien(cs);
        return System.Text.Encoding.Unicode.GetString(odkHaslo);
    }

    public static string DeszyfrujBase64(string zakodowaneHaslo)
    {
        // FromBase64String throws FormatException for text that is not valid Base64, before any
        // decryption happens.
        MemoryStream WEE = new MemoryStream(System.Convert.FromBase64String(zakodowaneHaslo));
        TripleDES tDES = new TripleDESCryptoServiceProvider();
        ICryptoTransform des = tDES.CreateDecryptor(key, TDkeyIV);
        CryptoStream cs = new CryptoStream(WEE, des, CryptoStreamMode.Read);
        byte[] odkHaslo = odczytajStrumien(cs);
        return System.Text.Encoding.UTF8.GetString(odkHaslo).Replace("\0", "");
    }
    public static string SzyfrujBase64(string haslo)
    {
        MemoryStream WEE = new MemoryStream(new System.Text.UTF8Encoding().GetBytes(haslo));
        TripleDES tDES = new TripleDESCryptoServiceProvider();
        ICryptoTransform des = tDES.CreateEncryptor(key, TDkeyIV);
        CryptoStream cs = new CryptoStream(WEE, des, CryptoStreamMode.Read);
        byte[] zakodowaneHaslo = odczytajStrumien(cs);
        return Convert.ToBase64String(zakodowaneHaslo);
    }
}
