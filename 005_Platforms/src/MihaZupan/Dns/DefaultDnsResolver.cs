/*
 * Resolves a hostname to one IP address: a literal IP string is returned as parsed, and anything
 * else gets the first DNS result.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace MihaZupan.Dns
{
    class DefaultDnsResolver : IDnsResolver
    {
        public IPAddress TryResolve(string hostname)
        {
            IPAddress address = null;
            if (IPAddress.TryParse(hostname, out IPAddress parsedaddress))
                return parsedaddress;
            try
            {
                // A SocketException leaves address null, and an empty lookup result also gives
                // null through FirstOrDefault.
                address = System.Net.Dns.GetHostAddresses(hostname).FirstOrDefault();
            }
            catch (SocketException)
            { }
            return address;
        }
    }
}
