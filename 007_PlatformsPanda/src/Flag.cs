/*
 * Holds one boolean that serializes under the JSON name IsZlib.
 */
using Newtonsoft.Json;

namespace Platforms.Panda
{
    class Flag
    {
        [JsonProperty("IsZlib")]
        internal bool IsZlib;
    }
}
