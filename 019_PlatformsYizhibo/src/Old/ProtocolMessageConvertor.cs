/*
 * Turns incoming string frames into protocol messages that carry the decoded Packet, keyed by its
 * numeric type as text. Non-string link data and frames with an unrecognised leading digit produce
 * null.
 */
using System;
using System.Text;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Platforms.Yizhibo.Model.Old;

namespace Platforms.Yizhibo.Old
{
    class ProtocolMessageConvertor : IProtocolMessageConvertor
    {

        IProtocolMessage Convert(INetLink link, IStringLinkData linkData, IProtocolContext context)
        {
            var packet = ProtocolHelper.Decode(linkData);

            // Decode returns null for an unknown type digit; such frames give a null message.
            if (packet == null)
            {
                return null;
            }
            // The type is turned into a decimal string, so a packet of type 4 gets the key "4".
            return new ProtocolMessage<Packet>(link, packet.type.ToString(), packet);
        }

        /// <summary>
        /// 装换为ProtocolMessage
        /// </summary>
        /// <param name="link"></param>
        /// <param name="linkData"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        IProtocolMessage IProtocolMessageConvertor.ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            IProtocolMessage message = null;

            // Only string link data is decoded; any other kind of link data returns the initial
            // null.
            if (linkData is IStringLinkData)
            {
                message = this.Convert(link, linkData as IStringLinkData, context);
            }

            return message;
        }
    }
}
