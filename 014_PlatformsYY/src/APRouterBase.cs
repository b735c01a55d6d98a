namespace Platforms.YY
{
    /// <summary>
    /// Router body: result code, the inner URI, then the inner body; PAPRouterHdrBase writes its headers after these.
    /// </summary>
    internal class APRouterBase : ProtoBase
    {
        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            this.stream.WriteUInt32(m_uResCode);   // ITE-U
            this.stream.WriteUInt32(m_ururi);   // ITE-U
            this.stream.WriteBytes32(m_strLoad);   // ITE-S
        }

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            m_uResCode = this.stream.ReadUInt32();   // FTE-U
            m_ururi = this.stream.ReadUInt32();   // FTE-U
            m_strLoad = this.stream.ReadBytes32();   // FTE-S
        }

        internal uint m_uResCode = 200;   // FT-V
        internal uint m_ururi = 0;   // FT-V
        internal byte[] m_strLoad = new byte[0];   // FT-V
    }
}
