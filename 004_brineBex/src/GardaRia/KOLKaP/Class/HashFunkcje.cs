/*
 * Turns a string into a lowercase hexadecimal digest using MD5 or a SHA-family algorithm. The
 * static getHash encodes the text as UTF-16 bytes and picks an instance hash method through a
 * shared static instance. It then writes each digest byte as two hex digits. The single-argument
 * overload defaults to MD5.
 */
using System;
using System.Web;
using System.Security.Cryptography;
using System.Text;

namespace GardaRia.KOLKaP.Class
{
    public class HashFunkcje
    {
        public enum HashType { MD5, SHA1, SHA256, SHA384, SHA512 };
        /// <summary>
        /// Shared instance that the static getHash uses to call the instance methods. Those methods
        /// keep no state between calls.
        /// </summary>
        private static HashFunkcje hashFunk = new HashFunkcje();

        public HashFunkcje()
        {

        }

        public static string getHash(string strPlain)
        {
            return getHash(strPlain, HashFunkcje.HashType.MD5);
        }

        public static string getHash(string strPlain, HashFunkcje.HashType ht)
        {
            UnicodeEncoding uniEncode = new UnicodeEncoding();
            // UnicodeEncoding writes UTF-16 little-endian without a byte order mark, so "A"
            // becomes 41 00. The resulting hashes differ from UTF-8 hashes of the same text. A
            // null strPlain throws ArgumentNullException.
            byte[] tmpPlain = uniEncode.GetBytes(strPlain);
            // If ht holds an integer outside the enum, no case matches, this empty array stays in
            // place, and the method returns "".
            byte[] hashtab = new byte[0];

            switch (ht)
            {
                case HashType.SHA1: hashtab = hashFunk.getHashSHA(tmpPlain); break;
                case HashType.SHA256: hashtab = hashFunk.getHashSHA256(tmpPlain); break;
                case HashType.SHA384: hashtab = hashFunk.getHashSHA384(tmpPlain); break;
                case HashType.SHA512: hashtab = hashFunk.getHashSHA512(tmpPlain); break;
                case HashType.MD5: hashtab = hashFunk.getHashMD5(tmpPlain); break;
            }

            string strHash = "";
            foreach (byte tmp in hashtab)
            {
                // "{0:x2}" pads to two lowercase digits, so 0x0A becomes "0a". MD5 gives 32
                // characters, SHA1 40, SHA256 64, SHA384 96 and SHA512 128.
                strHash += string.Format("{0:x2}", tmp);
            }
            return strHash;
        }

        /// <summary>
        /// Each call creates a new provider, so calls do not share hashing state.
        /// </summary>
        public byte[] getHashMD5(Byte[] toHash)
        {
            MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();
            return md5Provider.ComputeHash(toHash);
        }

        public byte[] getHashSHA(Byte[] toHash)
        {
            SHA1Managed shaProvider = new SHA1Managed();
            return shaProvider.ComputeHash(toHash);
        }

        public byte[] getHashSHA256(Byte[] toHash)
        {
            SHA256Managed shaProvider = new SHA256Managed();
            return shaProvider.ComputeHash(toHash);
        }

        public byte[] getHashSHA512(Byte[] toHash)
        {
            SHA512Managed shaProvider = new SHA512Managed();
            return shaProvider.ComputeHash(toHash);
        }

        public byte[] getHashSHA384(Byte[] toHash)
        {
            SHA384Managed shaProvider = new SHA384Managed();
            return shaProvider.ComputeHash(toHash);
        }
    }
}
