namespace Platforms.YY
{
    /// <summary>
    /// The anonymous login's answer (rescode 0 = ok): the uid and credentials the AP logins use.
    /// </summary>
    internal class PUDBLoginAnonymousRes : ProtoBase
    {
        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            rescode = this.stream.ReadUInt32();   // FTE-U
            uid = this.stream.ReadUInt32();   // FTE-U
            passport = this.stream.ReadBytes();   // FTE-S
            password = this.stream.ReadBytes();   // FTE-S
            ticket = this.stream.ReadBytes();   // FTE-S
            cookie = this.stream.ReadBytes();   // FTE-S
        }

        internal uint rescode = 0;   // FT-V
        internal uint uid = 0;   // FT-V
        internal byte[] passport = new byte[0];   // FT-V
        internal byte[] password = new byte[0];   // FT-V
        internal byte[] ticket = new byte[0];   // FT-V
        internal byte[] cookie = new byte[0];   // FT-V
    }
}
