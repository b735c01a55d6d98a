/*
 * Turns raw bytes from a network link into one protocol message carrying a list of packets. The
 * packets are parsed by the MessageConvertor that ProtocolInitializer stores in the context.
 */
using System.Collections.Generic;

using Calabash.Platform.Protocol.ServerContract;
using Platforms.Quarevio.Model;
using Platforms.Quarevio.Helper;
using Calabash.Platform.Utility;

namespace Platforms.Quarevio
{
    class ProtocolMessageConvertor : IProtocolMessageConvertor
    {
        #region IProtocolMessageConvertor 成员

        IProtocolMessage IProtocolMessageConvertor.ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {

            IProtocolMessage ret = null;
            // Link data of any other type yields null instead of a message.
            if (linkData is ByteArrayLinkData)
            {
                byte[] buffer = (linkData as ByteArrayLinkData).Data;

                MessageConvertor convertor = context.Get<MessageConvertor>();

                List<Packet> packets = convertor.parse(buffer, context);

                ret = new ProtocolMessage<List<Packet>>(link, "", packets);

            }
            return ret;
        }

        #endregion
    }
}
