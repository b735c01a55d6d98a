/*
 * Turns websocket text frames into Packet objects and builds the first packet sent after the
 * socket opens. Decode returns null for a missing link or empty data. FirstPacket reads the
 * RoomSession filled during initialization, so cookies, did, scid and token must already be set.
 */
using System;
using System.Collections.Generic;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json.Linq;
using Platforms.Yizhibo.Model;

namespace Platforms.Yizhibo
{
    /// <summary>
    /// This is the outer frame shape; body is itself a JSON string that the handlers parse a second
    /// time.
    /// </summary>
    class Packet
    {
        [Newtonsoft.Json.JsonProperty("clientVersion")]
        internal string clientVersion;
        [Newtonsoft.Json.JsonProperty("cmdId")]
        internal int cmdId;
        [Newtonsoft.Json.JsonProperty("msgId")]
        internal string msgId;
        [Newtonsoft.Json.JsonProperty("body")]
        internal string body;

    }

    static class ProtocolHelper
    {
        internal static Packet Decode(this IStringLinkData linkData)
        {
            Packet packet = null;
            if (linkData != null && !String.IsNullOrEmpty(linkData.Data))
            {
                packet = Newtonsoft.Json.JsonConvert.DeserializeObject<Packet>(linkData.Data);               
            }

            return packet;
        }

        internal static object FirstPacket(this IProtocolContext context)
        {
            var session = context.Get<RoomSession>();
            // The member id comes from the visitor_id cookie and falls back to an empty string
            // when the page did not set it.
            var mid = session.cookies.ContainsKey("visitor_id") ? session.cookies["visitor_id"] : string.Empty;
            var did = session.did;
            var body = new Dictionary<string, object>
            {
                { "did_",       did },
                { "isAnchor_",  "0" },
                { "memberId_",  mid },
                { "token_",     session.token["data"]["imToken"].Value<string>()},
                { "scid_",      session.scid }
            };
            // The inner body is serialized to a string before it goes into the outer packet,
            // matching the nested form that Packet reads on the way in; cmdId is fixed at 2 here.
            var packet = new Dictionary<string, object>
            {
                { "body",           Newtonsoft.Json.JsonConvert.SerializeObject(body) },
                { "clientVersion",  101 },
                { "cmdId",          2 },
                { "isZip",          0 }
            };            

            return packet;
        }
    }
}
