/*
 * Decodes the queue-state block that PGetMaixuListRes builds on: two flags, three uint32 counters
 * and a uid list, read after the base part.
 */
using System.Collections.Generic;

namespace Platforms.YY
{
    /**
     * 麦序相关协议
     */
    ///<remarks>麦序的相应中返回的相应部分</remarks>
    internal class ChannelQueueMar : ProtoBase
    {
        internal bool mute = false;
        internal bool disable = false;
        internal uint ring = 0;
        internal uint count = 0;
        internal uint validring = 0;
        internal IList<uint> userlist = new List<uint>();

        /// <summary>
        /// Reads go through the inherited stream field after base.Unmarshall. The order of reads is
        /// the wire layout, so reordering them misreads every later field.
        /// </summary>
        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            this.mute = this.stream.ReadBoolean();
            this.disable = this.stream.ReadBoolean();
            this.ring = this.stream.ReadUInt32();
            this.count = this.stream.ReadUInt32();
            this.validring = this.stream.ReadUInt32();
            this.userlist = this.stream.ReadList<uint>(x => x.ReadUInt32());
        }
    }
}
