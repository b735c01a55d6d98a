/*
 * Turns each incoming text frame into a ProtocolMessage with an empty name whose data is the frame
 * parsed as a JSON array of objects. The handler then walks that array.
 */
using System.Collections.Generic;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Platforms.Iqiyi
{
    class ProtocolMessageConvertor : IProtocolMessageConvertor
    {
        private ProtocolMessage<List<JObject>> Parse(string data, INetLink link, IProtocolContext context)
        {
            var obj = JsonConvert.DeserializeObject<List<JObject>>(data);
            return new ProtocolMessage<List<JObject>>(link, "", obj);
        }

        IProtocolMessage IProtocolMessageConvertor.ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            // The link data is expected to be string data; its Data text is what gets parsed.
            return Parse((linkData as IStringLinkData).Data, link, context);
        }
    }
}
