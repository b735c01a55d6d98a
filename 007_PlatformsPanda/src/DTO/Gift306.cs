/*
 * Gift message whose content is deserialized into a typed tree, Content306 → Picture → Pc,
 * following the JSON nesting content.pic.pc. Newtonsoft.Json populates these internal fields
 * because each one carries a JsonProperty attribute. A key missing from the JSON leaves its field
 * null.
 */
using Newtonsoft.Json.Linq;
using System.Linq;

namespace Platforms.Panda.DTO
{
    class Gift306
    {
        [Newtonsoft.Json.JsonProperty("from")]
        internal FromGift from;
        [Newtonsoft.Json.JsonProperty("to")]
        internal ToBase to;
        [Newtonsoft.Json.JsonProperty("content")]
        internal Content306 content;
    }


    /// <summary>
    /// Every field is declared as a string, including numeric-looking ones such as count, combo,
    /// price, newBamboos and newExp, so callers must parse them before doing arithmetic or
    /// comparisons.
    /// </summary>
    class Content306
    {
        [Newtonsoft.Json.JsonProperty("avatar")]
        internal string avatar;
        [Newtonsoft.Json.JsonProperty("combo")]
        internal string combo;
        [Newtonsoft.Json.JsonProperty("count")]
        internal string count;
        [Newtonsoft.Json.JsonProperty("effective")]
        internal string effective;
        [Newtonsoft.Json.JsonProperty("group")]
        internal string group;
        [Newtonsoft.Json.JsonProperty("id")]
        internal string id;
        [Newtonsoft.Json.JsonProperty("name")]
        internal string name;
        [Newtonsoft.Json.JsonProperty("newBamboos")]
        internal string newBamboos;
        [Newtonsoft.Json.JsonProperty("newExp")]
        internal string newExp;
        /// <summary>
        /// pic is an object rather than a string, so it needs the Picture and Pc classes below to
        /// match its shape.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("pic")]
        internal Picture pic;
        [Newtonsoft.Json.JsonProperty("position")]
        internal string position;
        [Newtonsoft.Json.JsonProperty("price")]
        internal string price;
    }

    /// <summary>
    /// Wrapper that exists only so the "pc" key nested under "pic" can be reached.
    /// </summary>
    class Picture
    {
        [Newtonsoft.Json.JsonProperty("pc")]
        internal Pc pc;
    }

    class Pc
    {
        [Newtonsoft.Json.JsonProperty("chat")]
        internal string chat;
        [Newtonsoft.Json.JsonProperty("effect")]
        internal string effect;
    }
}
