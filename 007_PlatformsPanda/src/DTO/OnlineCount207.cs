/*
 * Online-count message whose content arrives as a plain string, unlike OnlineCount205.
 */
using Newtonsoft.Json.Linq;
using System.Linq;

namespace Platforms.Panda.DTO
{
    class OnlineCount207
    {
        [Newtonsoft.Json.JsonProperty("from")]
        internal FromBase from;
        [Newtonsoft.Json.JsonProperty("to")]
        internal ToBase to;
        [Newtonsoft.Json.JsonProperty("content")]
        internal string content;
    }
}
