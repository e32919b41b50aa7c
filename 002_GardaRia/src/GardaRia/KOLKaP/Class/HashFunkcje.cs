/*
 * Computes a lowercase hexadecimal digest of a string. getHash encodes the text as UTF-16
 * little-endian bytes, hands them to the matching byte-array method on a static shared instance,
 * and appends each digest byte as two hex digits; the one-argument overload fixes the algorithm to
 * MD5.
 */
using System;
using System.Data;
using System.Web;
using System.Security.Cryptography;
using System.Text;

namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Opisuje klasę obsługującą funkcje kryptograficzne i hashujące
    /// </summary>
    public class HashFunkcje
    {
        // Zmienne statyczne
        static HashFunkcje hashFunk = new HashFunkcje();

        /// <summary>
        /// Zwraca hash w formacie HEX zgodny z "ORACLE-owym HASH-em"
        /// </summary>
        /// <param name="strPlain">Ciąg znaków do obliczenia hash'a</param>
        /// <returns>Hash w formacie HEX</returns>
        public static string getHash(string strPlain)
        {
            // MD5 yields 16 bytes, so this result is always 32 hex characters.
            return getHash(strPlain, HashType.MD5);
        }
        /// <summary>
        /// Zwraca hash w formacie HEX
        /// </summary>
        /// <param name="strPlain">Ciąg znaków do obliczenia hash'a</param>
        /// <param name="ht">Typ funkcji hashującej</param>
        /// <returns>Hash w formacie HEX</returns>

        public static string getHash(string strPlain, HashType ht)
        {
            // The parameterless UnicodeEncoding emits two bytes per UTF-16 code unit with no
            // byte-order mark, so "A" is hashed as 41 00 and differs from hashing its UTF-8 form;
            // a null string makes GetBytes throw.
            UnicodeEncoding uniEncode = new UnicodeEncoding();
            byte[] valArray = uniEncode.GetBytes(strPlain);
            // Stays empty when ht holds a value outside the five members, and the method then
            // returns an empty string.
            byte[] hashString = new byte[0];
            switch (ht)
            {
                case HashType.SHA1:
                    hashString = hashFunk.getHashSHA(valArray);
                    break;
                case HashType.SHA256:
                    hashString = hashFunk.getHashSHA256(valArray);
                    break;
                case HashType.SHA384:
                    hashString = hashFunk.getHashSHA384(valArray);
                    break;
                case HashType.SHA512:
                    hashString = hashFunk.getHashSHA512(valArray);
                    break;
                case HashType.MD5:
                    hashString = hashFunk.getHashMD5(valArray);
                    break;
            }
            String hash = "";
            foreach (byte x in hashString)
            {
                // Two lowercase digits per byte, e.g. 10 becomes 0a; SHA256 gives 64 characters
                // and SHA512 gives 128.
                hash += String.Format("{0:x2}", x);
            }
            return hash;
        }

        public enum HashType
        {
            MD5,
            SHA1,
            SHA256,
            SHA384,
            SHA512
        }


        public byte[] getHashMD5(byte[] toHash)
        {
            // Each of these methods creates its own provider per call and returns the raw digest
            // bytes.
            MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
            return x.ComputeHash(toHash);
        }
        public byte[] getHashSHA(byte[] toHash)
        {
            SHA1 x = new SHA1Managed();
            return x.ComputeHash(toHash);
        }
        public byte[] getHashSHA256(byte[] toHash)
        {
            SHA256 x = new SHA256Managed();
            return x.ComputeHash(toHash);
        }
        public byte[] getHashSHA512(byte[] toHash)
        {
            SHA512 x = new SHA512Managed();
            return x.ComputeHash(toHash);
        }
        public byte[] getHashSHA384(byte[] toHash)
        {
            SHA384 x = new SHA384Managed();
            return x.ComputeHash(toHash);
        }


    }
}
