/*
 * Decodes a message addressed to one uid: a 16-bit service type widened to uint, the uid, then a
 * payload.
 */
namespace Platforms.YY
{
    /**
     * 代理-客户端报文
     */
    ///URI_SERVICE_PDLServiceMsgByUid2
    internal class PDLServiceMsgByUid2 : ProtoBase
    {
        internal uint serviceType = 0;
        ///<remarks>uid to dlt</remarks>
        internal uint uid = 0;
        internal byte[] msg = new byte[] { };

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            this.serviceType = this.stream.ReadUInt16();
            this.uid = this.stream.ReadUInt32();
            // This payload is read with ReadBytes32, whereas PDLServiceMsgBySid uses ReadBytes, so
            // the two layouts are not interchangeable.
            this.msg = this.stream.ReadBytes32();
        }
    }
}
