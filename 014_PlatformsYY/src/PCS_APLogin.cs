namespace Platforms.YY
{
    /// <summary>
    /// Login to an access point (app 259 on the Session link, 260 on the Service link).
    /// </summary>
    internal class PCS_APLogin : ProtoBase
    {
        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            this.stream.WriteUInt32(m_uAppID);   // ITE-U
            this.stream.WriteUInt32(m_uUid);   // ITE-U
            this.stream.WriteBytes(m_strAccount);   // ITE-S
            this.stream.WriteBytes(m_strPassword);   // ITE-S
            this.stream.WriteBytes(m_strTicket);   // ITE-S
            this.stream.WriteBytes(m_strCookie);   // ITE-S
            this.stream.WriteBoolean(m_bRelogin);   // ITE-B
            this.stream.WriteUInt32(m_uCliType);   // ITE-U
            this.stream.WriteBytes(m_strCliInfo);   // ITE-S
            this.stream.WriteBytes(m_strFrom);   // ITE-S
            this.stream.WriteBytes(m_strCliVer);   // ITE-S
        }

        internal uint m_uAppID = 0;   // FT-V
        internal uint m_uUid = 0;   // FT-V
        internal byte[] m_strAccount = new byte[0];   // FT-V
        internal byte[] m_strPassword = new byte[0];   // FT-V
        internal byte[] m_strTicket = new byte[0];   // FT-V
        internal byte[] m_strCookie = new byte[0];   // FT-V
        internal bool m_bRelogin = false;   // FT-V
        internal uint m_uCliType = 0;   // FT-V
        internal byte[] m_strCliInfo = new byte[0];   // FT-V
        internal byte[] m_strFrom = new byte[0];   // FT-V
        internal byte[] m_strCliVer = new byte[0];   // FT-V
    }
}
