using System.Net;

namespace MihaZupan.Dns
{
    /// <summary>
    /// Resolves a proxy's host name; null when it cannot.
    /// </summary>
    interface IDnsResolver
    {
        IPAddress TryResolve(string hostname);
    }
}
