/*
 * Parses text frames in two layers, each keyed by the first character. For a raw frame, that digit
 * picks a packet type from a fixed set. For a message packet's data, a second leading digit picks
 * a message type, and the rest is a JSON array holding an event name and its payload. Both
 * decoders return null when the first character is not a number or is not in the allowed set. For
 * example, "42[...]" gives packet type 4 with data "2[...]", which then gives message type 2 with
 * the text "[...]".
 */
using System;
using System.Linq;
using Calabash.Platform.Protocol.ServerContract;
using Platforms.Yizhibo.Model.Old;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Platforms.Yizhibo.Old
{
    static class ProtocolHelper
    {

        /// <summary>
        /// Allowed first digits for raw frames; Decode(IStringLinkData) returns null for any other
        /// digit.
        /// </summary>
        static short[] PacketTypes = new short[] {PacketType.OPEN,
                PacketType.CLOSE,
                PacketType.PING,
                PacketType.PONG,
                PacketType.MESSAGE,
                PacketType.UPGRADE,
                PacketType.NOOP};

        /// <summary>
        /// Built once from every value of MessagePacketType, so adding an enum member also makes
        /// the message decoder accept that digit.
        /// </summary>
        static short[] MessageTypes = Enum.GetValues(typeof(MessagePacketType))
            .OfType<MessagePacketType>()
            .Select(p => (short)p)
            .ToArray();

        /// <summary>
        /// 数据包解码过程
        /// </summary>
        /// <param name="linkData"></param>
        /// <returns></returns>
        internal static Packet Decode(this IStringLinkData linkData)
        {
            var text = linkData.Data;
            Packet packet = null;
            short packetType = -1;
            // Only the first character is parsed as the type; everything after it, trimmed,
            // becomes the packet data.
            if (short.TryParse(text.Substring(0, 1), out packetType))
            {
                if (PacketTypes.Contains(packetType))
                    packet = new Packet()
                    {
                        type = packetType,
                        data = text.Substring(1).Trim()
                    };
            }
            return packet;
        }

        /// <summary>
        /// 消息包数据解码过程
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        internal static MessagePacket Decode(this string data)
        {
            MessagePacket messagePacket = null;
            short messageType = -1;
            if (short.TryParse(data.Substring(0, 1), out messageType))
            {
                if (MessageTypes.Contains(messageType))
                {
                    var text = data.Substring(1).Trim();
                    messagePacket = new MessagePacket()
                    {
                        type = (MessagePacketType)messageType,
                    };

                    // An empty remainder still yields a MessagePacket of the right type, but its
                    // data stays null.
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        // Element 0 is read as the event name and element 1 as a string holding
                        // JSON text; e.g. ["comment","{\"a\":1}"] becomes {name:"comment",
                        // data:{"a":1}}.
                        var packetData = (JsonConvert.DeserializeObject(text) as JArray);

                        string message = string.Format(@"{{name:""{0}"", data:{1}}}",
                            packetData[0].Value<string>(), packetData[1].Value<string>());

                        // The built text has an unquoted property name, which Json.NET's reader
                        // accepts; "data" keeps the parsed token, whether object or array.
                        var jsonObejct = JsonConvert.DeserializeObject<JObject>(message);

                        messagePacket.data = new Message()
                        {
                            messageName = jsonObejct.GetValue("name").Value<string>(),
                            data = jsonObejct.GetValue("data")
                        };
                    }
                }
            }
            return messagePacket;
        }
    }
}
