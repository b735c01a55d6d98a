/*
 * Decodes the sub-channel property reply: a uint32 result code, the top sid, then a
 * SidMapProperties block that decodes itself.
 */
namespace Platforms.YY
{
    /**
    * 获取子频道属性回复
    */
    /// <summary>
    /// URI_SERVICE_PSS_GetSubChannelInfoRes
    /// </summary>
    internal class PSS_GetSubChannelInfoRes : ProtoBase
    {
        internal uint m_uResCode = 0;
        internal uint topSid = 0;
        /// <summary>
        /// 所有属性
        /// </summary>
        internal SidMapProperties sprops = new SidMapProperties();

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            this.m_uResCode = this.stream.ReadUInt32();
            this.topSid = this.stream.ReadUInt32();
            // This local sprops hides the field of the same name. The field is replaced only after
            // the nested Unmarshall returns.
            SidMapProperties sprops = new SidMapProperties();
            sprops.Unmarshall(this.stream);
            this.sprops = sprops;
        }
    }
}
