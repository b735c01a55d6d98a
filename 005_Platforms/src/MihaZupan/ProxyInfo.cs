/*
 * Holds a proxy's host and port, plus optional credentials turned into a prebuilt message by
 * Socks5.BuildAuthenticationMessage. Authenticate is true only when that message was built.
 */
using System;

namespace MihaZupan
{
    public class ProxyInfo
    {
        public readonly string Hostname;
        public readonly int Port;
        internal readonly byte[] AuthenticationMessage;

#pragma warning disable IDE1006 // Naming Styles
        public readonly bool Authenticate = false;
#pragma warning restore IDE1006 // Naming Styles

        public ProxyInfo(string hostname, int port)
        {
            if (string.IsNullOrEmpty(hostname))
                throw new ArgumentNullException("hostname");
            // The port must lie between 0 and 65535 inclusive, so zero is accepted.
            if (port < 0 || port > 65535)
                throw new ArgumentOutOfRangeException("port");

            Hostname = hostname;
            Port = port;
        }
        /// <summary>
        /// Chains to the two-argument constructor, so host and port are checked before the
        /// credentials, and a null or empty username or password throws.
        /// </summary>
        public ProxyInfo(string hostname, int port, string username, string password) : this(hostname, port)
        {
            if (string.IsNullOrEmpty(username))
                throw new ArgumentNullException("username");
            if (string.IsNullOrEmpty(password))
                throw new ArgumentNullException("password");
            Authenticate = true;
            AuthenticationMessage = Socks5.BuildAuthenticationMessage(username, password);
        }
    }
}
