/*
 * Holds a message type string and its JSON payload object.
 */
using Newtonsoft.Json.Linq;

namespace Platforms.Look.Model
{
    class Message
    {
        internal string type;
        internal JObject data;
    }
   
}
