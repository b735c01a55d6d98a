namespace Platforms.Panda.DTO
{
    /// <summary>
    /// Payload of a type 1 chat message.
    /// </summary>
    class Danmu
    {
        [Newtonsoft.Json.JsonProperty("from")]
        internal FromDanmu from;
        [Newtonsoft.Json.JsonProperty("to")]
        internal ToBase to;
        [Newtonsoft.Json.JsonProperty("content")]
        internal string content;
    }

    /// <summary>
    /// Sender of a chat line: a gift sender's fields and more; level is numeric text, badge a JSON integer when set.
    /// </summary>
    class FromDanmu : FromGift
    {
        [Newtonsoft.Json.JsonProperty("level")]
        internal string level;
        [Newtonsoft.Json.JsonProperty("__plat")]
        internal string __plat;
        [Newtonsoft.Json.JsonProperty("badge")]
        internal object badge;
        [Newtonsoft.Json.JsonProperty("vipCate")]
        internal string vipCate;
        [Newtonsoft.Json.JsonProperty("vipLevel")]
        internal string vipLevel;
    }
}
