namespace Platforms.Panda.DTO
{
    /// <summary>
    /// Sender fields shared by every message: fan medal and group.
    /// </summary>
    class FromBase
    {
        [Newtonsoft.Json.JsonProperty("medal")]
        internal Medal medal;
        [Newtonsoft.Json.JsonProperty("group")]
        internal Group group;
    }

    class Medal
    {
        [Newtonsoft.Json.JsonProperty("level")]
        internal int level;
        [Newtonsoft.Json.JsonProperty("medal")]
        internal string medal;
    }

    class Group
    {
        [Newtonsoft.Json.JsonProperty("sp_name")]
        internal string sp_name;
    }
}
