/*
 * Generic response envelope: errno, errmsg and a payload of type T, which is deserialized into
 * whatever type the caller supplies.
 */
namespace Platforms.Panda.DTO
{
    internal class JsonData<T>
    {
        [Newtonsoft.Json.JsonProperty("errno")]
        internal int errno;
        [Newtonsoft.Json.JsonProperty("errmsg")]
        internal string errmsg;
        [Newtonsoft.Json.JsonProperty("data")]
        internal T data;
    }
}
