/*
 * Turns each text frame from the socket into a protocol message. The first character is the frame
 * type. Everything from the fifth character on, when present, is parsed as a JSON object. Example:
 * 3:::{"cid":2} yields type 3 and body {"cid":2}.
 */
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Platforms.Look
{
    class ProtocolMessageConvertor : IProtocolMessageConvertor
    {
        IProtocolMessage IProtocolMessageConvertor.ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            // Every frame is written to the log before it is parsed.
            string msg = (linkData as StringLinkData).Data;

            context.ReportService.WriteLog(msg);
            string msgType = msg.Substring(0, 1);
            string body = null;
            // Frames of four characters or fewer, such as 2::, carry no body, so the message data
            // is null.
            if (msg.Length > 4) {
                body = msg.Substring(4);
            }
            ProtocolMessage<JObject> stringJsonMessage = new ProtocolMessage<JObject>(link, msgType,
                !string.IsNullOrEmpty(body) ? JsonConvert.DeserializeObject<JObject>(body) : null);

            return stringJsonMessage;
        }
    }
}
