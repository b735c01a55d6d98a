/*
 * Online-count message whose content is an object holding numeric counts.
 */
using Newtonsoft.Json.Linq;
using System.Linq;

namespace Platforms.Panda.DTO
{
    class OnlineCount205
    {
        [Newtonsoft.Json.JsonProperty("from")]
        internal FromBase from;
        [Newtonsoft.Json.JsonProperty("to")]
        internal ToBase to;
        [Newtonsoft.Json.JsonProperty("content")]
        internal Content205 content;
    }

    /// <summary>
    /// show_num and total are double, so JSON numbers bind directly and no string parsing is
    /// needed.
    /// </summary>
    class Content205
    {
        [Newtonsoft.Json.JsonProperty("show_num")]
        internal double show_num;
        [Newtonsoft.Json.JsonProperty("total")]
        internal double total;
    }
}
