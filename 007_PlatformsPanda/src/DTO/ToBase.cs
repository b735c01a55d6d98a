using Newtonsoft.Json.Linq;

namespace Platforms.Panda.DTO
{
    /// <summary>
    /// Base recipient block carrying toroom. To311 and To331 extend it.
    /// </summary>
    class ToBase
    {
        [Newtonsoft.Json.JsonProperty("toroom")]
        internal string toroom;

    }
}
