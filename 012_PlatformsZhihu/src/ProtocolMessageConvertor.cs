/*
 * Turns each text frame from a link into a JObject message tagged with a type. A frame with a
 * statistics member yields only that inner object, typed statistics. A frame with a type member
 * keeps its whole root under that type. Any other frame yields null, so no message is produced.
 * The raw text is logged after parsing.
 */
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Platforms.Zhihu
{
    class ProtocolMessageConvertor : IProtocolMessageConvertor
    {
        IProtocolMessage IProtocolMessageConvertor.ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            IStringLinkData msg = linkData as IStringLinkData;
            string type = null;
            JObject jo = DataHandler(msg.Data, context, out type);
            context.ReportService.WriteLog(msg.Data);
            return jo == null ? null : new ProtocolMessage<JObject>(link, type, jo);
        }

        private JObject DataHandler(string data, IProtocolContext context, out string type)
        {
            type = null;
            JObject root = JsonConvert.DeserializeObject(data) as JObject;
            JToken stataTkn = null;

            // statistics is checked first, so it wins even when the frame also carries a type
            // field.
            if (root.TryGetValue("statistics", out stataTkn))
            {
                type = "statistics";

                return stataTkn as JObject;
            }
            else
            {
                JToken typeTkn = null;
                if (root.TryGetValue("type", out typeTkn))
                {
                    type = typeTkn.Value<string>();

                    return root;
                }
                else
                    return null;
            }
        }
    }
}
