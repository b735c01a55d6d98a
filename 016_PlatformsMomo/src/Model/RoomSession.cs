/*
 * Plain data holders for a room connection and its configuration, with no methods of their own;
 * RoomSession keeps an HttpClient and a CookieContainer alongside the ids and the parsed room
 * JSON.
 */
using Newtonsoft.Json.Linq;
using System.Net;
using System.Net.Http;

namespace Platforms.Momo.Model
{
    class RoomSession
    {
        internal string s_id;
        internal string io;
        internal string cId;
        internal JObject RoomInfo;
        internal HttpClient Client;
        internal CookieContainer cookieContainer;

    }

    class SConfig
    {
        internal string cId;
        internal string liveId;
        internal string showId;
        internal string starId;
    }
    /// <summary>
    /// LConfig holds the same live, show and star ids that SConfig keeps flat, nested under
    /// LiveInfo, plus a Data block carrying a rank flag.
    /// </summary>
    class LConfig
    {
        internal string cId;
        internal LiveInfo liveInfo;
        internal Data data;
    }
    class LiveInfo
    {
        internal string liveId;
        internal string showId;
        internal string starId;
    }
    class Data
    {
        internal bool rank;
    }
}
