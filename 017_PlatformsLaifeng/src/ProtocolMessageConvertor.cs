/*
 * Turns raw text frames received on a link into protocol messages. Text whose first four
 * characters are one of three known frame types is split into that type and a JSON body. The body
 * is parsed into a JObject and wrapped together with the link. Other link data, blank text and
 * unknown types yield null, and unknown frames or parse failures are written to the report log.
 */
using System;
using System.Linq;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Platforms.Laifeng
{
    class ProtocolMessageConvertor : IProtocolMessageConvertor
    {
        IProtocolMessage IProtocolMessageConvertor.ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            IProtocolMessage message = null;

            if (linkData is IStringLinkData)
                message = Convert(link, linkData as IStringLinkData, context);
            return message;
        }

        /// <summary>
        /// The four-character frame prefixes that are accepted; ProtocolMessageHandler registers an
        /// action under each of them.
        /// </summary>
        private static string[] msgTypes = new string[] { "1:::", "2:::", "5:::" };

        IProtocolMessage Convert(INetLink link, IStringLinkData linkData, IProtocolContext context)
        {
            IProtocolMessage message = null;
            var data = linkData.Data;

            if (string.IsNullOrWhiteSpace(data))
                return null;
            try
            {
                // "5:::{...}" gives type "5:::" and the rest as JSON; text shorter than four
                // characters throws here, is logged by the catch and yields null.
                var type = data.Substring(0, 4);
                var json = data.Substring(4);
                if (msgTypes.Contains(type))
                {
                    var obj = string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<JObject>(json);
                    message = new JObjectMessage(link, type, obj);
                }
                else
                {
                    context.ReportService.WriteLog(linkData.Data);
                }
            }
            catch (Exception ex)
            {
                context.ReportService.WriteLog(ex.Message);
                context.ReportService.WriteLog(ex.StackTrace);
            }
            return message;
        }
    }

    sealed class JObjectMessage : ProtocolMessage<JObject>
    {
        internal JObjectMessage(INetLink link, string msgType, JObject data)
            : base(link, msgType, data)
        { }
    }

}
