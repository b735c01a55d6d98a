/*
 * Turns each raw byte chunk from a link into a protocol message holding the frames decoded from
 * it. One DataHandler is created lazily and kept in the context, so partial frames carry over
 * between chunks.
 */
using Calabash.Platform.Protocol.ServerContract;
using System.Collections.Generic;
using Calabash.Platform.Utility;

namespace Platforms.MomoClient
{
    internal class ProtocolMessageConvertor : IProtocolMessageConvertor
    {
        internal ProtocolMessageConvertor()
        {
        }

        IProtocolMessage IProtocolMessageConvertor.ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            var data = linkData as IByteArrayLinkData;
            var handler = context.Get<DataHandler>();
            if (handler == null)
            {
                handler = new DataHandler();
                context.Set<DataHandler>(handler);
            }
            var result = handler.Handler(data.Data, context);
            // The message name is empty; ProtocolMessageHandler dispatches on each frame's Type
            // instead.
            return new ProtocolMessage<List<MoMoMessage>>(link, "", result);
        }


    }
}
