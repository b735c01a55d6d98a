namespace Platforms.Panda.DTO
{
    /// <summary>
    /// Sender of a gift message.
    /// </summary>
    class FromGift : FromBase
    {
        [Newtonsoft.Json.JsonProperty("nickName")]
        internal string nickName;
        [Newtonsoft.Json.JsonProperty("rid")]
        internal string rid;
        [Newtonsoft.Json.JsonProperty("identity")]
        internal string identity;
        [Newtonsoft.Json.JsonProperty("sp_identity")]
        internal string sp_identity;
    }
}
