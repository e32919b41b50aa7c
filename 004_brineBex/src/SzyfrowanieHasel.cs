/*
 * Encrypts and decrypts short strings with Triple DES, using one static key and IV that every
 * method shares. Each method wraps its input bytes in a MemoryStream, chains a CryptoStream in
 * read mode and drains it with OdczytajStrumien, so the transform runs while the stream is read.
 * The method pairs differ only in text encoding and output form. SzyfrujBase64 and DeszyfrujBase64
 * use UTF-8 text and Base64. SzyfrujUnicodeToByte and OdszyfrujByteToUnicode use UTF-16 text and
 * raw bytes. DeszyfrujHaslo picks a path by a leading "Base64" marker.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

public class SzyfrowanieHasel
{
    // placeholder - wstaw właściwy wektor
    static Byte[] TDkeyIV = new Byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10, 0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18 };
    // placeholder - wstaw właściwy klucz
    static Byte[] key = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10 };

    public SzyfrowanieHasel()
    {
    }

    /// Deszyfruje hasło; prefiks Base64 oznacza hasło zapisane w postaci Base64
    public static string DeszyfrujHaslo(string zakodowaneHaslo)
    {
        // "Base64" is six characters, so Substring(6) strips exactly that marker: "Base64QUJD"
        // passes "QUJD" on. The check is case-sensitive.
        if (zakodowaneHaslo.StartsWith("Base64"))
            return DeszyfrujBase64(zakodowaneHaslo.Substring(6));
        else
        {
            MemoryStream mStream = null;
            CryptoStream cStream = null;
            TripleDESCryptoServiceProvider tdes = null;

            // Without the marker, the string's own UTF-16 code units serve as the ciphertext
            // bytes, two bytes per character.
            mStream = new MemoryStream(new UnicodeEncoding().GetBytes(zakodowaneHaslo));
            tdes = new TripleDESCryptoServiceProvider();
            cStream = new CryptoStream(mStream, tdes.CreateDecryptor(key, TDkeyIV), CryptoStreamMode.Read);
 
            byte[] zakodowane = OdczytajStrumien(cStream);

            // The decrypted bytes are read as UTF-8, and every NUL character is removed from the
            // result.
            return Encoding.UTF8.GetString(zakodowane).Replace("\0", "");
        }
    }
    /// <summary>
    /// Reads a stream to its end into one array, at most 8 bytes per Read. For a CryptoStream, this
    /// loop is where encryption or decryption actually runs, and where a wrong key or bad padding
    /// surfaces as an exception.
    /// </summary>
    static byte[] OdczytajStrumien(Stream strumien)
    {
        //Przelicz zakodowany strumień
        byte[] byteBuffer = new byte[8];
        MemoryStream sw = new MemoryStream();
        int odczytaneLiczbaZnakow;

        while (true)
        {
            // Read may return fewer bytes than asked, so only the returned count is copied. For 20
            // bytes the loop copies 8, 8 and 4, then stops on 0.
            odczytaneLiczbaZnakow = strumien.Read(byteBuffer, 0, byteBuffer.Length);
            if (odczytaneLiczbaZnakow <= 0)
                break;

            sw.Write(byteBuffer, 0, odczytaneLiczbaZnakow);
        }

        // An empty source gives an empty array.
        return sw.ToArray();
    }

    /// Odszyfrowuje string do postaci UTF8
    public static string OdszyfrujUTF8(string haslo)
    {
        MemoryStream mStream = null;
        CryptoStream cStream = null;
        TripleDESCryptoServiceProvider tdes = null;

        // The same path as the branch of DeszyfrujHaslo without the marker: the string's UTF-16
        // bytes are decrypted, then read as UTF-8.
        mStream = new MemoryStream(new UnicodeEncoding().GetBytes(haslo));
        tdes = new TripleDESCryptoServiceProvider();
        cStream = new CryptoStream(mStream, tdes.CreateDecryptor(key, TDkeyIV), CryptoStreamMode.Read);

        byte[] zakodowane = OdczytajStrumien(cStream);

        return Encoding.UTF8.GetString(zakodowane).Replace("\0", "");
    }



    /// Szyfruje string do postaci Byte
    public static byte[] SzyfrujUnicodeToByte(string haslo)
    {
        MemoryStream mStream = null;
        CryptoStream cStream = null;
        TripleDESCryptoServiceProvider tdes = null;

        // The plaintext is UTF-16, so OdszyfrujByteToUnicode is the matching decoder for this
        // output.
        mStream = new MemoryStream(Encoding.Unicode.GetBytes(haslo));
        tdes = new TripleDESCryptoServiceProvider();
        // An encryptor in read mode: the ciphertext, padding included, comes out as the stream is
        // drained.
        cStream = new CryptoStream(mStream, tdes.CreateEncryptor(key, TDkeyIV), CryptoStreamMode.Read);

        return OdczytajStrumien(cStream);
    }

    /// Odszyfrowuje tablicę Byte do postaci string
    public static string OdszyfrujByteToUnicode(byte[] haslo)
    {
        MemoryStream mStream = null;
        CryptoStream cStream = null;
        TripleDESCryptoServiceProvider tdes = null;

        mStream = new MemoryStream(haslo);
        tdes = new TripleDESCryptoServiceProvider();
        cStream = new CryptoStream(mStream, tdes.CreateDecryptor(key, TDkeyIV), CryptoStreamMode.Read);

        byte[] zakodowane = OdczytajStrumien(cStream);

        // Decoded as UTF-16, and NUL characters are kept, unlike in the UTF-8 decoders.
        return Encoding.Unicode.GetString(zakodowane);
    }



    public static string DeszyfrujBase64(string zakodowaneHaslo)
    {
        MemoryStream mStream = null;
        CryptoStream cStream = null;
        TripleDESCryptoServiceProvider tdes = null;

        // Convert.FromBase64String throws FormatException on text that is not valid Base64, before
        // any decryption.
        mStream = new MemoryStream(Convert.FromBase64String(zakodowaneHaslo));
        tdes = new TripleDESCryptoServiceProvider();
        cStream = new CryptoStream(mStream, tdes.CreateDecryptor(key, TDkeyIV), CryptoStreamMode.Read);

        byte[] zakodowane = OdczytajStrumien(cStream);

        return Encoding.UTF8.GetString(zakodowane).Replace("\0", "");
    }

    public static string SzyfrujBase64(string haslo)
    {
        MemoryStream mStream = null;
        CryptoStream cStream = null;
        TripleDESCryptoServiceProvider tdes = null;

        // The plaintext is UTF-8, and the result is Base64 of the ciphertext. DeszyfrujBase64
        // reverses it directly; DeszyfrujHaslo reverses it once "Base64" is put in front.
        mStream = new MemoryStream(new UTF8Encoding().GetBytes(haslo));
        tdes = new TripleDESCryptoServiceProvider();
        cStream = new CryptoStream(mStream, tdes.CreateEncryptor(key, TDkeyIV), CryptoStreamMode.Read);

        byte[] zakodowane = OdczytajStrumien(cStream);

        return Convert.ToBase64String(zakodowane);
    }
}
