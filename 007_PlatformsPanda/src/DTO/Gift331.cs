/*
 * Gift message with its own sender, recipient and content types, From331, To331 and Content331.
 */
using Newtonsoft.Json.Linq;
using System.Linq;

namespace Platforms.Panda.DTO
{
    class Gift331
    {
        [Newtonsoft.Json.JsonProperty("from")]
        internal From331 from;
        [Newtonsoft.Json.JsonProperty("to")]
        internal To331 to;
        [Newtonsoft.Json.JsonProperty("content")]
        internal Content331 content;
    }

    /// <summary>
    /// A smaller content shape than Content306: only combo, count, id and name, all as strings.
    /// </summary>
    class Content331
    {
        [Newtonsoft.Json.JsonProperty("combo")]
        internal string combo;
        [Newtonsoft.Json.JsonProperty("count")]
        internal string count;
        [Newtonsoft.Json.JsonProperty("id")]
        internal string id;
        [Newtonsoft.Json.JsonProperty("name")]
        internal string name;
    }

    /// <summary>
    /// Extends ToBase, so toroom is read together with nickName, rid and xid.
    /// </summary>
    class To331 : ToBase
    {
        [Newtonsoft.Json.JsonProperty("nickName")]
        internal string nickName;
        [Newtonsoft.Json.JsonProperty("rid")]
        internal string rid;
        [Newtonsoft.Json.JsonProperty("xid")]
        internal string xid;
    }
}
