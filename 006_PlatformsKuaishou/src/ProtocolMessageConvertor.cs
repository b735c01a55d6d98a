/*
 * Wraps each binary WebSocket frame as a ProtocolMessage holding the decoded SocketMessage, keyed
 * by its payload type name. Any other frame type yields null.
 */
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;

namespace Platforms.Kuaishou
{
    class ProtocolMessageConvertor : IProtocolMessageConvertor
    {
        IProtocolMessage IProtocolMessageConvertor.ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            if (linkData is ByteArrayLinkData)
            {
                var data = (ByteArrayLinkData)linkData;

                var socketMessage = KuaishouMessage.SocketMessage.Deserialize(data.Data);

                return new ProtocolMessage<KuaishouMessage.SocketMessage>(link, socketMessage.PayloadType.ToString(), socketMessage);
            }
            return null;
        }
    }
}
