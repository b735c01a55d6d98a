/*
 * Adapts the RC4 cipher to ICryptoTransform for a link. It keeps one RC4 instance per direction,
 * both keyed alike, so sent and received bytes each follow their own keystream. The string
 * overloads return their input unchanged.
 */
using Calabash.Platform.Protocol.ServerContract;

namespace Platforms.YY
{
    sealed class YYLinkCryptoTransform : ICryptoTransform
    {
        RC4CryptoTransform rc4Enc;
        RC4CryptoTransform rc4Dec;
        internal YYLinkCryptoTransform(byte[] key)
        {
            this.rc4Enc = new RC4CryptoTransform(key);
            this.rc4Dec = new RC4CryptoTransform(key);
        }
        byte[] ICryptoTransform.Encrypt(byte[] source)
        {
            return rc4Enc.encrypt(source);
        }

        byte[] ICryptoTransform.Decrypt(byte[] source)
        {
            return rc4Dec.decrypt(source);
        }

        string ICryptoTransform.Encrypt(string source)
        {
            return source;
        }

        string ICryptoTransform.Decrypt(string source)
        {
            return source;
        }
    }
}
