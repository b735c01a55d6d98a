/*
 * Holds one 512-bit RSA key pair for the whole process, made when the instance is first created.
 * The modulus and exponent of the public half are exposed so a peer can encrypt to it, and Decrypt
 * undoes that with the private key.
 */
using System.Security.Cryptography;

namespace Platforms.YY
{
    sealed class RSAUtil
    {
        static object lockThis = new object();
        static RSAUtil _instance = null;
        byte[] mPublicKey = null;
        byte[] mExponent = null;
        RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(512);

        private RSAUtil()
        {
            Initialize();
        }
        /// <summary>
        /// Double-checked locking, so concurrent first calls still create only one instance.
        /// </summary>
        internal static RSAUtil GetInstance()
        {
            if (_instance == null)
            {
                lock (lockThis)
                {
                    if (_instance == null)
                    {
                        _instance = new RSAUtil();
                    }
                }
            }
            return _instance;
        }

        void Initialize()
        {
            // false exports only the public parts, the modulus and the exponent.
            RSAParameters rsap = rsa.ExportParameters(false);
            this.mPublicKey = rsap.Modulus;
            mExponent = rsap.Exponent;
        }

        internal byte[] getPublicKey()
        {
            return this.mPublicKey;
        }

        internal byte[] getExponent()
        {
            return this.mExponent;
        }

        internal byte[] Decrypt(byte[] info)
        {
            // false selects PKCS#1 v1.5 padding rather than OAEP.
            byte[] ret = rsa.Decrypt(info, false);
            return ret;
        }


    }
}
