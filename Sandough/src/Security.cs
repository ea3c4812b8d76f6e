/*
 * Returns the uppercase hex MD5 digest of a string. The text is first turned into bytes with
 * Encoding.Default.
 */
using System;

namespace Sandough
{
    class Security
    {
        public static string Hash(string Data)
        {
            byte[] BufData = System.Text.Encoding.Default.GetBytes(Data);
            string hash = "";
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();

            BufData = md5.ComputeHash(BufData);
            for (int i = 0; i < BufData.Length; i++)
                hash += BufData[i].ToString("x2").ToUpper();
            return hash;
        }
    }
}
