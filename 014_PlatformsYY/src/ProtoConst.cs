/*
 * Holds fixed protocol numbers and byte strings, and builds three 64-bit values from pairs of
 * 32-bit halves with Create.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Platforms.YY
{
    static class ProtoConst
    {
        internal const UInt32 PROTO_TCP_BUFFER_SIZE = 256 * 1024;
        internal const UInt32 PROTO_UDP_BUFFER_SIZE = 32 * 1024;

        internal const UInt32 PROTO_PACKET_SIZE = 8192;
        internal const UInt32 PROTO_VERSION = 0;
        internal const UInt32 INVALID_UID = 0xffffffff;
        internal const UInt32 INVALID_SID = 0xffffffff;
        internal const UInt32 ENUM_APP_SESSION = 259;
        internal const UInt32 ENUM_APP_SERVICE = 260;

        internal const int CODEC_NONE = -1;
        internal const int VOICE_MID = 0;
        internal const int MUSIC_MID = 1;
        internal const int VOICE_HIGHER = 2;
        internal const int VOICE_HIGH = 3;
        /// <summary>
        /// These restart at 0, so FREE and VOICE_MID, CHAIRMAN and MUSIC_MID, and MICQUEUE and
        /// VOICE_HIGHER are equal numbers.
        /// </summary>
        internal const int FREE = 0;
        internal const int CHAIRMAN = 1;
        internal const int MICQUEUE = 2;

        internal static byte[] CLIENT_FROM_WEBYY = Encoding.UTF8.GetBytes("yymwebflsh");
        internal static byte[] CLIENT_FROM_ANONY = Encoding.UTF8.GetBytes("yymwebn");
        internal const uint TYPE_WD_GAME = 0x01;
        internal const uint TYPE_WD_HD = 0x02;
        internal const uint TYPE_ID_WD = 0x01;

        //登录模式(Login Mode)
        internal const uint LOGIN_ANONYMOUS = 0;
        internal const uint LOGIN_3RD = 1;
        internal const uint LOGIN_NORMAL = 2;

        /// <summary>
        /// Joins two 32-bit values into one 64-bit value through BitConverter, low bytes first. On
        /// a little-endian machine this is low + high * 2^32, so Create(256, 259) = 259 *
        /// 4294967296 + 256 = 1112396529920.
        /// </summary>
        static internal ulong Create(uint low, uint high)
        {
            List<byte> buff = new List<byte>();
            buff.AddRange(BitConverter.GetBytes(low));
            buff.AddRange(BitConverter.GetBytes(high));
            UInt64 sub_id = BitConverter.ToUInt64(buff.ToArray(), 0);
            return sub_id;
        }

        /// <summary>
        /// All three share the high half 259, equal to ENUM_APP_SESSION, and differ only in the low
        /// half.
        /// </summary>
        static internal ulong ENUM_BC_AUTHER = Create(256, 259);
        static internal ulong ENUM_BC_MAIXU = Create(1024, 259);
        static internal ulong ENUM_BC_CHAN_ONLINE = Create(768, 259);

        //游客属性
        internal const uint PROP_ACCESS_WAITING_TIME = 1;
        internal const uint PROP_INTERVAL_LEFT_TIME = 2;
        internal const uint PROP_TEXT_LIMIT_LENGTH = 3;
    }
}
