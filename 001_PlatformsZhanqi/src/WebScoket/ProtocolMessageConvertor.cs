/*
 * Turns raw websocket frames into protocol messages carrying the parsed JSON object. Frames that
 * are too short produce null, and parse failures are logged and also produce null rather than
 * throwing.
 */
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json.Linq;
using System;

namespace Platforms.Zhanqi.WebScoket
{
    class ProtocolMessageConvertor : IProtocolMessageConvertor
    {
        IProtocolMessage ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            IProtocolMessage message = null;

            try
            {
                // Assumes byte-array link data; any other type raises an exception here, which is
                // caught and logged below.
                JObject msg = (linkData as ByteArrayLinkData).Data.ToMessage();

                if (msg != null)
                {
                    // An empty string is passed as the message's second argument.
                    message = new ProtocolMessage<JObject>(link, "", msg);
                }
            }
            catch (Exception e)
            {
                context.ReportService.WriteLog(e.Message);
                context.ReportService.WriteLog(e.StackTrace);
            }
            return message;
        }

        IProtocolMessage IProtocolMessageConvertor.ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            return ToProtocolMessage(link, linkData, context);
        }
    }
}
