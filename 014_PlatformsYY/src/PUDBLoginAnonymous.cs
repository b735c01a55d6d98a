namespace Platforms.YY
{
    /// <summary>
    /// Anonymous login, carried as the payload of PCS_CliAPLoginAuth2.
    /// </summary>
    internal class PUDBLoginAnonymous : ProtoBase
    {
        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            this.stream.WriteBytes(macAddr);   // ITE-S
            this.stream.WriteBytes(clientExtension);   // ITE-S
            this.stream.WriteBytes(pcInfo);   // ITE-S
            this.stream.WriteUInt32(_subsid);   // ITE-U
        }

        internal byte[] macAddr = new byte[0];   // FT-V
        internal byte[] clientExtension = new byte[0];   // FT-V
        internal byte[] pcInfo = new byte[0];   // FT-V
        internal uint _subsid = 0;   // FT-V
    }
}
