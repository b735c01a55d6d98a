/*
 * Turns each received byte frame into a protocol message. Frames of 16 bytes or fewer pass through
 * raw under a default type name. Longer frames carry a 16-byte header whose integer at offset 8
 * selects a decoder from ReceiveType.TypeDic, which is applied to the remaining bytes. The message
 * name comes from ReceiveType.NameDic, and unregistered types are logged and returned raw.
 */
using System.Linq;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using La.Ralvovel.Live.Proto.Gateway;
using Platforms.Callarel.Util;

namespace Platforms.Callarel
{
    class ProtocolMessageConvertor : IProtocolMessageConvertor
    {
        public IProtocolMessage ToProtocolMessage(INetLink link,
            INetLinkData linkData, IProtocolContext context)
        {
            // The cast assumes byte-array data; any other link data type yields null and fails
            // inside UnPacket.
            return UnPacket((linkData as ByteArrayLinkData).Data, link, context);
        }

        private ProtocolMessage<object> UnPacket(byte[] data, INetLink link, IProtocolContext context)
        {
            var messageType = "未知类型";
            if (data.Length <= 16)
                return new ProtocolMessage<object>(link, messageType, data);

            var length = Reader.getInt32(data, 4);
            var type = Reader.getInt32(data, 8);

            // A type registered with a null decoder falls through to the raw return without being
            // logged.
            if (ReceiveType.TypeDic.ContainsKey(type))
            {
                if (ReceiveType.TypeDic[type] != null)
                {
                    var content_length = data.Length - 16;
                    // The body is everything after the header, so a 40-byte frame yields a 24-byte
                    // body.
                    var content = data.Skip(16).ToArray();
                    var model = ReceiveType.TypeDic[type](content);
                    if (ReceiveType.NameDic.ContainsKey(type))
                    {
                        messageType = ReceiveType.NameDic[type];
                    }
                    return new ProtocolMessage<object>(link, messageType, model);
                }

            }
            else
            {
                context.ReportService.WriteLog("TypeNumber：" + type.ToString());
            }

            return new ProtocolMessage<object>(link, messageType, data);
        }
    }
}
