namespace Platforms.YY
{
    /// <summary>
    /// Asks the aplbs router for the access points of an app (260: the Service link).
    /// </summary>
    internal class PCS_GetAPInfo : ProtoBase
    {
        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            this.stream.WriteUInt32(m_uAppId);   // ITE-U
            this.stream.WriteUInt32(m_uUid);   // ITE-U
        }

        internal uint m_uAppId = 0;   // FT-V
        internal uint m_uUid = 0;   // FT-V
    }
}
