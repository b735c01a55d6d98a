namespace Platforms.YY
{
    /// <summary>
    /// The name of the server a routed packet goes to.
    /// </summary>
    internal class CClientInfo : ProtoBase
    {
        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            this.stream.WriteBytes(m_serverName);   // ITE-S
        }

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            m_serverName = this.stream.ReadBytes();   // FTE-S
        }

        internal byte[] m_serverName = new byte[0];   // FT-V
    }
}
