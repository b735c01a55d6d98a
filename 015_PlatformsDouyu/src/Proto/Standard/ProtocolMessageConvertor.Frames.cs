using System.Collections.Generic;
using Calabash.Platform.Protocol.ServerContract;

namespace Platforms.Douyu.Proto.Standard
{
    partial class ProtocolMessageConvertor
    {
        /// <summary>
        /// Each link keeps its own buffer of partial frames; the result is never null, only empty.
        /// </summary>
        private IProtocolMessage ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            var convertors = context.Get<Dictionary<INetLink, ConvertorContext>>();
            ConvertorContext convertor;
            lock (convertors)
            {
                if (!convertors.TryGetValue(link, out convertor))
                    convertors.Add(link, convertor = new ConvertorContext());
            }
            List<Decode> list = convertor.parse((linkData as ByteArrayLinkData).Data, context);
            return new ProtocolMessage<List<Decode>>(link, "", list);
        }
    }
}
