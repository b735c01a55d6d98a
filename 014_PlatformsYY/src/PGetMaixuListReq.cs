/*
 * Builds the maixu list request. Only Marshall is overridden, and it writes topSid, subSid and uid
 * as three uint32 values in that order after the base part. The reply class is PGetMaixuListRes;
 * in ProtoUris the pair is 3854338 and 3854594.
 */
namespace Platforms.YY
{
    /**
     * 获取麦序列表
     */
    ///URI_SESS_PGetMaixuListReq
    internal class PGetMaixuListReq : ProtoBase
    {
        /// <summary>
        /// 顶级频道
        /// </summary>
        internal uint topSid = 0;
        /// <summary>
        /// 次级频道
        /// </summary>
        internal uint subSid = 0;
        /// <summary>
        /// 用户
        /// </summary>
        internal uint uid = 0;

        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            this.stream.WriteUInt32(this.topSid);
            this.stream.WriteUInt32(this.subSid);
            this.stream.WriteUInt32(this.uid);
        }
    }
}
