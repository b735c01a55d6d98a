/*
 * Applies an RC4-style stream cipher to a byte array with a string key. The output is the input
 * XORed with a keystream that depends only on the key, so a second call with the same key restores
 * the original bytes.
 */
using System.Collections.Generic;
using System.Linq;

namespace Platforms.Yingke
{
    static class Util
    {
        /// <summary>
        /// RC4加密算法
        /// </summary>
        /// <param name="data">加密内容</param>
        /// <param name="key">加密key</param>
        /// <returns></returns>
        internal static byte[] RC4(byte[] data, string key)
        {
            List<byte> ret = new List<byte>();
            int x, y, t;
            int j = 0;
            int[] s = new int[256];

            for (int i = 0; i < 256; i++)
                s[i] = i;

            for (int i = 0; i < 256; i++)
            {
                // Key characters enter as their UTF-16 values, and an empty key throws
                // DivideByZeroException here.
                j = (key[i % key.Length] + s[i] + j) % 256;
                x = s[i];
                s[i] = s[j];
                s[j] = x;
            }

            for (int i = 0; i < data.Length; i++)
            {
                int m = i % 256;
                // j continues from its value after the key schedule, and m is 0 for the first data
                // byte.
                j = (s[m] + j) % 256;
                x = s[m];
                s[m] = s[j];
                s[j] = x;
                t = ((s[m] + s[j]) % 256);
                ret.Add((byte)(data[i] ^ s[t]));
            }

            return ret.ToArray();
        }
    }
}
