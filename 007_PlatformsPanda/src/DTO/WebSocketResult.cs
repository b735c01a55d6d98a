using Newtonsoft.Json.Linq;

namespace Platforms.Panda.DTO
{
    /// <summary>
    /// Generic socket message envelope with type and time as strings. The class constraint limits
    /// data to reference-type DTOs.
    /// </summary>
    class WebSocketResult<T>
        where T : class
    {
        [Newtonsoft.Json.JsonProperty("type")]
        internal string type;
        [Newtonsoft.Json.JsonProperty("time")]
        internal string time;
        [Newtonsoft.Json.JsonProperty("data")]
        internal T data;



    }
}
