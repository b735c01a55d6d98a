using System;
using System.Text;

namespace MihaZupan
{
    static class Socks5
    {
        /// <summary>
        /// The username/password request of RFC 1929: version 1, then each field after its length byte.
        /// </summary>
        internal static byte[] BuildAuthenticationMessage(string username, string password)
        {
            byte[] user = Encoding.UTF8.GetBytes(username), pass = Encoding.UTF8.GetBytes(password);
            if (user.Length > 255) throw new ArgumentOutOfRangeException("username");
            if (pass.Length > 255) throw new ArgumentOutOfRangeException("password");
            var message = new byte[3 + user.Length + pass.Length];
            message[0] = 1;
            message[1] = (byte)user.Length;
            user.CopyTo(message, 2);
            message[2 + user.Length] = (byte)pass.Length;
            pass.CopyTo(message, 3 + user.Length);
            return message;
        }
    }
}
