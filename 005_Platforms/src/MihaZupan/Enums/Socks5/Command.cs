namespace MihaZupan.Enums.Socks5
{
    /// <summary>
    /// Values are the SOCKS5 request command byte sent on the wire; renumbering breaks proxy
    /// requests.
    /// </summary>
    internal enum Command : int
    {
        /// <summary>
        /// Connect
        /// </summary>
        Connect = 1,

        /// <summary>
        /// Bind
        /// </summary>
        Bind = 2,

        /// <summary>
        /// UDP Associate
        /// </summary>
        UdpAssociate = 3
    }
}
