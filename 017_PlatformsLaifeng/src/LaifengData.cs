/*
 * Holds the per-room Laifeng state that the converters and Prepared read from the protocol
 * context: raw JSON sections, parsed medals, grades, faces, cookies, the login user and the
 * websocket host. The static members are socket.io connection settings shared by every instance;
 * port is not readonly, so changing it affects all rooms.
 */
using System.Collections.Generic;
using Calabash.Platform.Model;
using Calabash.Platform.Utility;
using Newtonsoft.Json.Linq;

namespace Platforms.Laifeng
{
    internal class LaifengData
    {
        internal JObject DDS;
        internal JObject AnchorInfo;
        internal JObject BaseInfo;
        internal JObject EnterEffect;
        internal Dictionary<int, UserTitle> Medal;
        internal JObject Gift;
        internal Dictionary<string, string> LinkCookies;
        internal Dictionary<string, string> Cookies;
        internal  User LoginUser;
        internal int[] RoomAdminMedals = new int[0];
        internal Dictionary<int, UserGrade> Grades;
        internal List<Face> Faces;
        internal string wsHost;

        internal static int port = 80;
        internal static readonly string resource = "socket.io";
        internal static readonly int io_protocol = 1;
        internal static readonly string WS_name = "websocket";
    }
}
