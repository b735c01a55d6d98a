/*
 * Decodes a message addressed by sid: a service type, the sid, and a byte payload read with
 * ReadBytes.
 */
namespace Platforms.YY
{
    ///URI_SERVICE_PDLServiceMsgBySid
    internal class PDLServiceMsgBySid : ProtoBase
    {
        internal uint serviceType = 0;
        ///<remarks>sid to dlt</remarks>
        internal uint sid = 0;
        internal byte[] msg = new byte[] { };

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            // serviceType is a uint, but only 16 bits are read, so it stays within 0..65535.
            // PDlUserGroupMsg reads its serviceType as a full uint32.
            this.serviceType = this.stream.ReadUInt16();
            this.sid = this.stream.ReadUInt32();
            this.msg = this.stream.ReadBytes();
        }
    }
}
