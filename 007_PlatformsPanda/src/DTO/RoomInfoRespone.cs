/*
 * Room info holding the values needed to connect to chat: appid, authType, sign, a chat address
 * list, a room id and a timestamp.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Platforms.Panda.DTO
{
    class RoomInfoRespone
    {
        [Newtonsoft.Json.JsonProperty("appid")]
        internal string appid;
        [Newtonsoft.Json.JsonProperty("authType")]
        internal string authType;
        /// <summary>
        /// Stays null if the key is absent, so check it before indexing into the list.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("chat_addr_list")]
        internal List<string> chat_addr_list;
        /// <summary>
        /// rid is int and ts is long. A non-numeric JSON value for either makes deserialization
        /// throw instead of yielding a default.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("rid")]
        internal int rid;
        [Newtonsoft.Json.JsonProperty("sign")]
        internal string sign;
        [Newtonsoft.Json.JsonProperty("ts")]
        internal long ts;
    }
}
