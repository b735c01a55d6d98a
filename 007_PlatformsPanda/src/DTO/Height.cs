/*
 * Message whose content is a raw string. The sender is read through the shared FromBase type.
 */
using Newtonsoft.Json.Linq;
using System.Linq;

namespace Platforms.Panda.DTO
{
    class Height
    {
        /// <summary>
        /// The field is named form but bound to the JSON key "from".
        /// </summary>
        [Newtonsoft.Json.JsonProperty("from")]
        internal FromBase form;
        [Newtonsoft.Json.JsonProperty("to")]
        internal ToBase to;
        [Newtonsoft.Json.JsonProperty("content")]
        internal string content;
    }
}
