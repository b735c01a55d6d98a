namespace Platforms.YY
{
    /// <summary>
    /// Uplink service message: carries an app request (msg) to the service of serviceType.
    /// </summary>
    internal class PULServiceMsgHash2 : ProtoBase
    {
        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            this.stream.WriteUInt32(serviceType);   // ITE-U
            this.stream.WriteUInt32(uid);   // ITE-U
            this.stream.WriteUInt32(sid);   // ITE-U
            this.stream.WriteUInt32(subsid);   // ITE-U
            this.stream.WriteUInt32(statType);   // ITE-U
            this.stream.WriteUInt32(suid);   // ITE-U
            this.stream.WriteBytes32(msg);   // ITE-S
        }

        internal uint serviceType = 0;   // FT-V
        internal uint uid = 0;   // FT-V
        internal uint sid = 0;   // FT-V
        internal uint subsid = 0;   // FT-V
        internal uint statType = 0;   // FT-V
        internal uint suid = 0;   // FT-V
        internal byte[] msg = new byte[0];   // FT-V
    }
}
