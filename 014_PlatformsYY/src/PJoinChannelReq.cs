using System.Collections.Generic;

namespace Platforms.YY
{
    /// <summary>
    /// Joins the channel through the channelAuther router; props keyed by ushort tags.
    /// </summary>
    internal class PJoinChannelReq : ProtoBase
    {
        internal static ushort JOIN_INFO_LOGIN_MODE = 1;   // FT-C

        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            this.stream.WriteUInt32(uid);   // ITE-U
            this.stream.WriteUInt32(topsid);   // ITE-U
            this.stream.WriteUInt32(subSid);   // ITE-U
            this.stream.WriteDictionary(props, (x, y) => x.WriteUInt16(y), (x, y) => x.WriteBytes(y));   // ITE-F
        }

        internal uint uid = 0;   // FT-V
        internal uint topsid = 0;   // FT-V
        internal uint subSid = 0;   // FT-V
        internal IDictionary<ushort, byte[]> props = new Dictionary<ushort, byte[]>();   // FT-V
    }
}
