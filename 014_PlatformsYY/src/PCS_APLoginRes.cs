namespace Platforms.YY
{
    /// <summary>
    /// The access point's answer to PCS_APLogin (200 = ok).
    /// </summary>
    internal class PCS_APLoginRes : ProtoBase
    {
        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            m_uResCode = this.stream.ReadUInt32();   // FTE-U
        }

        internal uint m_uResCode = 0;   // FT-V
    }
}
