/*
 * Wraps DES in ECB mode and MD5 for byte-level encryption and hashing; each call builds its own
 * provider and streams, so no state is shared between calls.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Platforms.Quarevio.Helper
{
    static class EncryptHelper
    {
        /// <summary>
        /// Only the first 8 bytes of key are used, so key must hold at least 8 or Array.Copy
        /// throws. Output is padded to whole 8-byte blocks, so 5 input bytes give 8 and 16 give 24.
        /// </summary>
        internal static byte[] DESEncrypt(byte[] data, byte[] key, string iv)
        {
            byte[] keys = new byte[8];
            Array.Copy(key, 0, keys, 0, 8);
            byte[] ivBytes = string.IsNullOrEmpty(iv) ? null : Encoding.UTF8.GetBytes(iv);
            var provider = new DESCryptoServiceProvider();
            provider.Mode = CipherMode.ECB;
            var stream = new MemoryStream();
            var cryptoStream = new CryptoStream(stream, provider.CreateEncryptor(keys, ivBytes), CryptoStreamMode.Write);
            var binaryWriter = new BinaryWriter(cryptoStream);
            binaryWriter.Write(data);
            binaryWriter.Flush();
            // FlushFinalBlock writes the padded last block; without it the MemoryStream would lack
            // the trailing bytes.
            cryptoStream.FlushFinalBlock();
            binaryWriter.Flush();
            return stream.ToArray();
        }

        internal static byte[] DESDecrypt(byte[] data, byte[] key, string iv)
        {
            byte[] keys = new byte[8];
            Array.Copy(key, 0, keys, 0, 8);
            byte[] ivBytes = string.IsNullOrEmpty(iv) ? null : Encoding.UTF8.GetBytes(iv);
            var provider = new DESCryptoServiceProvider();
            provider.Mode = CipherMode.ECB;
            var stream = new MemoryStream(data);
            var cryptoStream = new CryptoStream(stream, provider.CreateDecryptor(keys, ivBytes), CryptoStreamMode.Read);
            var binaryReader = new BinaryReader(cryptoStream);
            // The ciphertext length bounds the plaintext length after padding removal; ReadBytes
            // stops early when the stream ends, giving the exact plaintext.
            return binaryReader.ReadBytes((int)stream.Length);
        }

        internal static byte[] MD5Encrypt(byte[] input)
        {
            var md5 = new MD5CryptoServiceProvider();
            return md5.ComputeHash(input);
        }
    }
}
