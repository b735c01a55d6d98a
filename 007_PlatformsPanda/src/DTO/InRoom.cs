/*
 * Room-entry message that keeps from and content as untyped JObject, so any JSON shape is accepted
 * and values must be read by key.
 */
using Newtonsoft.Json.Linq;
using System.Linq;

namespace Platforms.Panda.DTO
{
    class InRoom
    {
 
        [Newtonsoft.Json.JsonProperty("from")] 
        internal JObject from;
        [Newtonsoft.Json.JsonProperty("to")] 
        internal ToBase to;
        [Newtonsoft.Json.JsonProperty("content")] 
        internal JObject content;



    }
}
