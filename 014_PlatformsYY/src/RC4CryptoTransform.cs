/*
 * Runs the RC4 stream cipher. Init does key scheduling on the 256-byte state, next advances i and
 * j and yields one keystream byte, and encrypt XORs each input byte with the next keystream byte.
 * State carries over between calls, so each call continues the same keystream. Decrypt is the same
 * XOR.
 */
using System;
using System.Linq;
namespace Platforms.YY
{
    /// <summary>
    /// YY的RC4加密算法实现
    /// </summary>
    sealed class RC4CryptoTransform
    {
        byte[] S = null;
        int i = 0;
        int j = 0;
        uint psize = 0x100;
        /// <summary>
        /// Without a key, S stays all zeros until init is called.
        /// </summary>
        internal RC4CryptoTransform(byte[] key = null)
        {
            S = new byte[psize];
            if (key != null)
            {
                init(key);
            }
        }

        internal uint getPoolSize()
        {
            return this.psize;
        }

        internal void init(byte[] key)
        {
            for (int i = 0; i < 0x100; ++i)
            {
                S[i] = Convert.ToByte(i);
            }
            for (int i = 0, temp = 0; i < 0x100; ++i)
            {
                // An empty key makes key.Length zero, and the modulo throws DivideByZeroException.
                temp = ((temp + S[i] + key[i % key.Length])) % 0x100;
                byte swap = S[i];
                S[i] = S[temp];
                S[temp] = swap;
            }
            // Resetting i and j restarts the keystream, so the first byte comes from i = 1.
            this.i = 0;
            this.j = 0;
        }

        internal byte next()
        {
            i = (++i) % 0x100;
            j = (j + S[i]) % 0x100;
            byte swap = S[i];
            S[i] = S[j];
            S[j] = swap;
            int t = (S[i] + S[j]) % 0x100;
            return S[t];
        }

        internal uint getBlockSize()
        {
            return 1U;
        }

        internal byte[] encrypt(byte[] block)
        {
            // ToArray copies the input, so the caller's array is left unchanged.
            byte[] result = block.ToArray();
            uint start = 0;
            while (start < block.Length)
                result[start++] ^= next();
            return result;
        }

        internal byte[] decrypt(byte[] block)
        {
            return encrypt(block);
        }

    }
}
