/*
 * Gift message with a typed recipient (To311) and content (Content311). The sender uses the shared
 * FromGift type.
 */
using Newtonsoft.Json.Linq;
using System.Linq;

namespace Platforms.Panda.DTO
{
    class Gift311
    {
        /// <summary>
        /// The field is named form, but the attribute binds it to the JSON key "from", so code must
        /// read it as form.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("from")]
        internal FromGift form;
        [Newtonsoft.Json.JsonProperty("to")]
        internal To311 to;
        [Newtonsoft.Json.JsonProperty("content")]
        internal Content311 content;
    }

    /// <summary>
    /// All event fields, including begintime, countdown and times, stay strings, and any conversion
    /// is up to the caller.
    /// </summary>
    class Content311
    {
        [Newtonsoft.Json.JsonProperty("begintime")]
        internal string begintime;
        [Newtonsoft.Json.JsonProperty("countdown")]
        internal string countdown;
        [Newtonsoft.Json.JsonProperty("eventid")]
        internal string eventid;
        [Newtonsoft.Json.JsonProperty("group")]
        internal string group;
        [Newtonsoft.Json.JsonProperty("platshow")]
        internal string platshow;
        [Newtonsoft.Json.JsonProperty("position")]
        internal string position;
        [Newtonsoft.Json.JsonProperty("roomshow")]
        internal string roomshow;
        [Newtonsoft.Json.JsonProperty("times")]
        internal string times;
        [Newtonsoft.Json.JsonProperty("usercombo")]
        internal string usercombo;
    }

    /// <summary>
    /// Inherits toroom from ToBase and adds nickName, rid and roomid, so a single to object carries
    /// all four keys.
    /// </summary>
    class To311 : ToBase
    {
        [Newtonsoft.Json.JsonProperty("nickName")]
        internal string nickName;
        [Newtonsoft.Json.JsonProperty("rid")]
        internal string rid;
        [Newtonsoft.Json.JsonProperty("roomid")]
        internal string roomid;

    }
}
