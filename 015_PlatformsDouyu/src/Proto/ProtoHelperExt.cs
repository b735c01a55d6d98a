using System;

namespace Platforms.Douyu.Proto
{
    /// <summary>
    /// Tick and TCP framing shared with the QQ Live copy of the STT codec.
    /// </summary>
    static class ProtoHelperExt
    {
        internal static int CustomTicket(this DateTime time)
        {
            return Platforms.QQ.Live.Proto.ProtoHelper.CustomTicket(time);
        }

        internal static byte[] ToTcpPacket(this string str)
        {
            return Platforms.QQ.Live.Proto.ProtoHelper.ToTcpPacket(str);
        }
    }
}
