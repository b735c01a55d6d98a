/*
 * Builds a request for sub-channel properties. Only Marshall is overridden, so this class only
 * sends. Fields go out as topSid, uid, the subSids list, the isAll flag and the props list. Each
 * list element is written by the lambda passed to WriteList: uint32 for sids and uint16 for props.
 */
using System.Collections.Generic;

namespace Platforms.YY
{
    /**
    * 获取子频道属性
    */
    /// <summary>
    /// URI_SERVICE_PSS_GetSubChannelInfo
    /// </summary>
    internal class PSS_GetSubChannelInfo : ProtoBase
    {
        /// <summary>
        /// 顶级频道ID； Sid
        /// </summary>
        internal uint topSid = 0;
        internal uint uid = 0;
        /// <summary>
        /// 可选，也可以传入顶级频道Sid；如果传空或者0，返回该topSid下所有的子频道属性
        /// </summary>
        internal IList<uint> subSids = new List<uint>();
        /// <summary>
        /// true表示获取全部属性，服务器会忽略props，所有属性
        /// </summary>
        internal bool isAll = false;
        /// <summary>
        /// 获取指定属性
        /// </summary>
        internal IList<ushort> props = new List<ushort>();
        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            this.stream.WriteUInt32(this.topSid);
            this.stream.WriteUInt32(this.uid);
            // The wire order follows this method, not the order of the field declarations.
            // WriteList is called even when subSids is empty.
            this.stream.WriteList<uint>(this.subSids, (x, y) => x.WriteUInt32(y));
            this.stream.WriteBoolean(this.isAll);
            this.stream.WriteList<ushort>(this.props, (x, y) => x.WriteUInt16(y));
        }
    }
}
