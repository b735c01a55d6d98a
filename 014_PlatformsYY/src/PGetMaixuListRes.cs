/*
 * Decodes the maixu list reply on top of ChannelQueueMar. base.Unmarshall first reads mute,
 * disable, ring, count, validring and userlist, then topSid, subSid and choruslist follow.
 */
using System.Collections.Generic;

namespace Platforms.YY
{
    ///URI_SESS_PGetMaixuListRes
    internal class PGetMaixuListRes : ChannelQueueMar
    {
        internal uint topSid = 0;
        internal uint subSid = 0;
        /// <summary>
        /// Uid 列表
        /// </summary>
        internal IList<uint> choruslist = new List<uint>();

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            this.topSid = this.stream.ReadUInt32();
            this.subSid = this.stream.ReadUInt32();
            this.choruslist = this.stream.ReadList<uint>(x => x.ReadUInt32());
        }
    }
}
