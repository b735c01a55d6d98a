namespace Platforms.Panda.DTO
{
    /// <summary>
    /// Sender of a type 331 message.
    /// </summary>
    class From331 : FromBase
    {
        [Newtonsoft.Json.JsonProperty("nickName")]
        internal string nickName;
        [Newtonsoft.Json.JsonProperty("rid")]
        internal string rid;
        [Newtonsoft.Json.JsonProperty("avatar")]
        internal string avatar;
    }
}
