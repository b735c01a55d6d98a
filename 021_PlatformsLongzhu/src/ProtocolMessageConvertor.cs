/*
 * Turns one incoming string frame into a protocol message carrying a list of id/type/msg records.
 * Text starting with '[' is parsed as a JSON array, giving one record per element; any other text
 * is parsed as a single object, giving a one-item list. The explicit interface method forwards to
 * the private ToProtocolMessage, which logs the record count and wraps the list with an empty
 * second argument.
 */
#region
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
#endregion


namespace Platforms.Longzhu
{
    class ProtocolMessageConvertor : IProtocolMessageConvertor
    {
        IProtocolMessage ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            // A frame that is not string link data gives null here, and reading frame.Data then
            // throws.
            var frame = linkData as IStringLinkData;
            var datalist = DataHandler(frame.Data, context);
            context.ReportService.WriteLog("ProtocolMessageConvertor:" + datalist.Count.ToString());
            return new ProtocolMessage<List<WebSocketData<JObject>>>(link, "", datalist);
        }

        private List<WebSocketData<JObject>> DataHandler(String data, IProtocolContext context)
        {
            List<WebSocketData<JObject>> JArrayData = new List<WebSocketData<JObject>>();

            // Only the first character is checked to pick between the array and single-object
            // parse.
            if (data.StartsWith("["))
            {
                var aa = JsonConvert.DeserializeObject(data) as JArray;
                // Each element is read by its id, type and msg keys, with msg taken as a JSON
                // object.
                JArrayData = aa.Select(p => new WebSocketData<JObject>
                {
                    id = p["id"].Value<String>(),
                    type = p["type"].Value<String>(),
                    msg = p["msg"].Value<JObject>()
                }).ToList();
            }
            else
            {
                var obj = JsonConvert.DeserializeObject<JObject>(data);
                JArrayData.Add(new WebSocketData<JObject>
                {
                    id = obj["id"].Value<String>(),
                    type = obj["type"].Value<String>(),
                    msg = obj["msg"].Value<JObject>()
                });
            }
            return JArrayData;
        }

        IProtocolMessage IProtocolMessageConvertor.ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            return ToProtocolMessage(link, linkData, context);
        }
    }
}
