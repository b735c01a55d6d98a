/*
 * Sender record that extends FromBase with nickName and userName, each mapped by its JSON key.
 */
namespace Platforms.Panda.DTO
{
    internal class From1006 : FromBase
    {
        [Newtonsoft.Json.JsonProperty("nickName")]
        internal string nickName;
        [Newtonsoft.Json.JsonProperty("userName")]
        internal string userName;
    }
}
