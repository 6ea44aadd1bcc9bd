using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GalraVex
{
    public class CryptUtil
    {
        /// <summary>
        /// MD5 of the rest of the stream, as 32 lowercase hex digits.
        /// </summary>
        public static string ToMD5(Stream s)
        {
            using (MD5 md5 = MD5.Create())
            {
                return ToHex(md5.ComputeHash(s));
            }
        }

        /// <summary>
        /// MD5 of the string's UTF-8 bytes, as 32 lowercase hex digits.
        /// </summary>
        public static string ToMD5(string s)
        {
            using (MD5 md5 = MD5.Create())
            {
                return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(s)));
            }
        }

        private static string ToHex(byte[] hash)
        {
            return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
        }
    }
}
