/*
 * Builds the binary frames sent to the chat server, each one a JSON command keyed by cmdid and
 * wrapped by ToPacket in a fixed 12-byte header. The login and user-list requests read ids and
 * tokens from the RoomSession stored in the protocol context. They can only run after
 * initialization has stored a session with RoomInfo and RoomViewer filled in.
 */
namespace Platforms.Zhanqi.Tcp
{
    using Calabash.Platform.Protocol.ServerContract;
    using Calabash.Platform.Utility;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Platforms.Zhanqi.Model;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Runtime.CompilerServices;

    internal static class RequestHelper
    {
        /// <summary>
        /// Gives whole seconds since the fixed date below. That date has unspecified kind, so
        /// ToLocalTime treats it as UTC and shifts it to local time to match a local argument such
        /// as DateTime.Now. The cast drops any fraction of a second.
        /// </summary>
        internal static int CustomTicket(this DateTime param)
        {
            DateTime epoch = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(0x7b2, 1, 1));
            return (int)(param - epoch).TotalSeconds;
        }
        internal static byte[] svrisokreq(this IProtocolContext context)
        {
            var json = new Dictionary<string, object>()
            {
                { "cmdid", "svrisokreq" },
            };
            // Reading the two bytes into a ushort and writing it back with BitConverter.GetBytes
            // in ToPacket uses the same machine byte order, so these exact two bytes reach the
            // wire in this order.
            ushort type1 = BitConverter.ToUInt16(new byte[] { 0xbb, 0xcc }, 0);
            ushort type2 = BitConverter.ToUInt16(new byte[] { 0xe8, 0x03 }, 0);
            byte[] bytes = json.ToPacket(type1, type2);
            return bytes;
        }

        internal static byte[] loginreq(this IProtocolContext context)
        {
            // The room id comes from RoomInfo, and gid, uid, sid and timestamp come from
            // RoomViewer; sid is sent under both sid and ssid.
            var roomSession = context.Get<RoomSession>();
            int roomId = roomSession.RoomInfo.GetValue("id").Value<int>();
            int gid = roomSession.RoomViewer.GetValue("gid").Value<int>();
            int uid = roomSession.RoomViewer.GetValue("uid").Value<int>();
            string sid = roomSession.RoomViewer.GetValue("sid").Value<string>();
            long timestamp = roomSession.RoomViewer.GetValue("timestamp").Value<long>();
            var json = new Dictionary<string, object>()
            {
                { "cmdid", "loginreq" },
				{"develop_date", "2015-06-07"},
				{"fhost", "zhanqi.tool"},
				{"fx", 0},
				{"gid", gid},
				{"nickname", ""},
				{"roomid", roomId},
				{"sid", sid},
				{"ssid", sid},
				{"t", 0},
				{"thirdacount", ""},
				{"timestamp", timestamp},
				{"uid", uid},
				{"ver", 2},
				{"vod", 0},
            };
            ushort type1 = BitConverter.ToUInt16(new byte[] { 0xbb, 0xcc }, 0);
            ushort type2 = BitConverter.ToUInt16(new byte[] { 0x10, 0x27 }, 0);
            byte[] bytes = json.ToPacket(type1, type2);
            return bytes;
        }

        internal static byte[] ToSendDanmuPacket(this string danmu, IProtocolContext context)
        {
            // Only the sender uid comes from the session. The time field is the current second
            // count from CustomTicket, and the text goes into content unchanged.
            var roomSession = context.Get<RoomSession>();
            int uid = roomSession.RoomViewer.GetValue("uid").Value<int>();
            var json = new Dictionary<string, object>
            {
				{ "cmdid", "chatmessage" },
                { "useemot", "" },
                { "style", null },
                { "msgs", 0 },
                { "content", danmu },
                { "permission", 1 },
                { "msgc", 0 },
                { "time", DateTime.Now.CustomTicket() },
                { "fromid", uid },
                { "vdesc", "" },
                { "speakinroom", 0 },
                { "msgm", 0 },
                { "toid", 0 },
                { "slevel", 0 },
                { "pos", 0 },
                { "vod", 0 },
            };
            ushort type1 = BitConverter.ToUInt16(new byte[] { 0xbb, 0xcc }, 0);
            ushort type2 = BitConverter.ToUInt16(new byte[] { 0x10, 0x27 }, 0);
            byte[] bytes = json.ToPacket(type1, type2);
            return bytes;
        }

        internal static byte[] getdefaultuc(this IProtocolContext context)
        {
            var roomSession = context.Get<RoomSession>();
            int roomId = roomSession.RoomInfo.GetValue("id").Value<int>();
            var json = new Dictionary<string, object>()
            {
				{ "cmdid", "getdefaultuc" },
				{"roomid", roomId},
				{"vod", 0}
            };
            ushort type1 = BitConverter.ToUInt16(new byte[] { 0xbb, 0xcc }, 0);
            ushort type2 = BitConverter.ToUInt16(new byte[] { 0x10, 0x27 }, 0);
            byte[] bytes = json.ToPacket(type1, type2);
            return bytes;
        }

        /// <summary>
        /// Layout: two bytes of type1, four zero bytes, the body length as a four-byte int, two
        /// bytes of type2, then the UTF-8 JSON body. For a 20-byte body the frame is 2 + 4 + 4 + 2
        /// + 20 = 32 bytes, and the length field holds 20, not the full size.
        /// </summary>
        static byte[] ToPacket(this object msg, ushort type1, ushort type2)
        {
            // The length is taken from the encoded bytes and not from the string, so each
            // multi-byte character in non-ASCII text counts in full.
            byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg));
            byte[] buffer = null;
            using (MemoryStream stream = new MemoryStream())
            {
                byte[] fieldBytes = BitConverter.GetBytes(type1);
                stream.Write(fieldBytes, 0, fieldBytes.Length);
                stream.WriteByte(0);
                stream.WriteByte(0);
                stream.WriteByte(0);
                stream.WriteByte(0);
                fieldBytes = BitConverter.GetBytes(data.Length);
                stream.Write(fieldBytes, 0, fieldBytes.Length);
                fieldBytes = BitConverter.GetBytes(type2);
                stream.Write(fieldBytes, 0, fieldBytes.Length);
                stream.Write(data, 0, data.Length);
                buffer = stream.ToArray();
                stream.Close();
            }
            return buffer;
        }

        public static int keepalive = 10;
    }
}
