/*
 * Wraps each websocket text frame as a ProtocolMessage whose type key is the packet's cmdId as a
 * string; for example, cmdId 300 becomes "300".
 */
using System;
using Calabash.Platform.Protocol.ServerContract;
using Platforms.Yizhibo.Model;
using Calabash.Platform.Utility;


namespace Platforms.Yizhibo
{
    class ProtocolMessageConvertor : IProtocolMessageConvertor
    {
        private IProtocolMessage Convert(INetLink link, IStringLinkData linkData,IProtocolContext context)
        {
            var packet = linkData.Decode();
            return packet == null ? null : new ProtocolMessage<Packet>(link,packet.cmdId.ToString(), packet);
        }


        IProtocolMessage IProtocolMessageConvertor.ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            IProtocolMessage result = null;
            // Frames that are not text, and text that decodes to no packet, produce a null
            // message.
            if (linkData is IStringLinkData)
            {
                result = Convert(link, linkData as IStringLinkData, context);            
            }

            return result;
        }

    }
}
