/*
 * Builds and reads the 12-byte framed packets sent over the websocket and produces the two JSON
 * requests the client sends. Outgoing text is framed by ToSocketPacket, and incoming frames are
 * turned back into JSON objects by ToMessage. Loginresp depends on a RoomSession already stored in
 * the context.
 */
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.Zhanqi.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Platforms.Zhanqi.WebScoket
{
    static class ProtocolHelper
    {
        /// <summary>
        /// Header layout: 2-byte magic code, 4-byte zero reserved field, 4-byte body length at
        /// offset 6, 2-byte version, then the UTF-8 body. A 5-byte message therefore yields 17
        /// bytes.
        /// </summary>
        internal static byte[] ToSocketPacket(this string msg)
        {
            byte[] result = null;
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                byte[] msgBytes = System.Text.Encoding.UTF8.GetBytes(msg);
                // The length is the UTF-8 byte count, not the character count, so multi-byte
                // characters are measured correctly.
                int msgLength = msgBytes.Length;

                // 1.write magicCode
                byte[] buffer = BitConverter.GetBytes((ushort)52411);
                stream.Write(buffer, 0, buffer.Length);

                // 2.写入预留字段
                buffer = BitConverter.GetBytes((int)0);
                stream.Write(buffer, 0, buffer.Length);

                // 3.写入数据长度
                buffer = BitConverter.GetBytes(msgLength);
                stream.Write(buffer, 0, buffer.Length);

                // 4.写入数据协议版本
                buffer = BitConverter.GetBytes((ushort)10000);
                stream.Write(buffer, 0, buffer.Length);

                // 6.写入数据
                stream.Write(msgBytes, 0, msgBytes.Length);

                result = stream.ToArray();
            }
            return result;
        }
        /// <summary>
        /// Returns null for null input or input shorter than a header. Otherwise the body is every
        /// byte after offset 12, whatever the length field says. Invalid JSON throws.
        /// </summary>
        internal static JObject ToMessage(this byte[] data)
        {

            if (data == null || data.Length < 12) return null;

            int msgLength = BitConverter.ToInt32(data.Skip(6).Take(4).ToArray(), 0);

            byte[] body = data.Skip(12).ToArray();

            string msg = Encoding.UTF8.GetString(body);

            JObject jsonObj = JsonConvert.DeserializeObject<JObject>(msg);

            return jsonObj;
        }

        /// <summary>
        /// Serialises the login request from the room id and the viewer's gid, sid, uid and
        /// timestamp. It throws if the session or any of those fields is missing.
        /// </summary>
        internal static string Loginresp(this IProtocolContext context)
        {
            RoomSession roomSession = context.Get<RoomSession>();
            long roomid = roomSession.RoomInfo.GetValue("id").Value<long>();
            long gid = roomSession.RoomViewer.GetValue("gid").Value<long>();
            string sid = roomSession.RoomViewer.GetValue("sid").Value<string>();
            long uid = roomSession.RoomViewer.GetValue("uid").Value<long>();
            long timestamp = roomSession.RoomViewer.GetValue("timestamp").Value<long>();

            // The fields other than the five read from the session are fixed values.
            Dictionary<string, object> param = new Dictionary<string, object>()
            {
                { "cmdid","loginreq"},
                { "roomid",roomid},
                { "chatroomid",0},
                { "gid",gid},
                { "sid",sid},
                { "t",0},
                { "r",0},
                { "device",1},
                { "fhost","mzhanqi"},
                { "uid",uid},
                { "timestamp",timestamp},
            };

            return JsonConvert.SerializeObject(param);
        }

        /// <summary>
        /// Fixed heartbeat payload, framed by the caller before sending.
        /// </summary>
        internal static string keepAlive(this IProtocolContext context)
        {
            return "{\"cmdid\": \"keeplive\"}";
        }
    }
}
