using System.Text;

namespace Platforms
{
    static class MD5String
    {
        /// <summary>
        /// Lowercase hex MD5 of the UTF-8 text, 32 characters.
        /// </summary>
        internal static string MD5(string s)
        {
            byte[] r = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(s));
            StringBuilder sb = new StringBuilder();
            foreach (byte item in r)
            {
                sb.Append(item.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
