/*
 * Gift message whose content is a plain string, unlike Gift306, where content is parsed into a
 * nested object.
 */
using Newtonsoft.Json.Linq;
using System.Linq;

namespace Platforms.Panda.DTO
{
    class Gift206
    {
        [Newtonsoft.Json.JsonProperty("from")]
        internal FromGift from;
        [Newtonsoft.Json.JsonProperty("to")]
        internal ToBase to;
        [Newtonsoft.Json.JsonProperty("content")]
        internal string content;
    }
}
