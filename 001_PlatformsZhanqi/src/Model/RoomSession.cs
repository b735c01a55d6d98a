/*
 * Holds the per-room state that initialization gathers from the web and stores in the protocol
 * context, where the request builders, the connect hook and the message handlers read it. Raw JSON
 * parts stay as JObject or JArray, and the lookup maps are rebuilt from them on each
 * initialization.
 */
namespace Platforms.Zhanqi.Model
{
    using HtmlAgilityPack;
    using Newtonsoft.Json;
    using Calabash.Platform.Model;
    using Calabash.Platform.Protocol.ServerContract;
    using Calabash.Platform.Utility;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using Newtonsoft.Json.Linq;

    internal class RoomSession
    {
        internal string WebSocketUrl;

        internal JObject RoomInfo;

        internal JObject RoomViewer;

        internal JArray Gifts;

        internal JObject Expression;

        internal int Power;

        internal JObject Medal;

        internal int roomId;

        internal string FansTitle;

        internal JArray EndPointList;

        /// <summary>
        /// Object with "ip" and "port" entries, which are resolved and used each time the TCP link
        /// connects.
        /// </summary>
        internal JToken EndPoint;

        internal string show_room_id;

        internal Dictionary<string, string> cookies;

        internal Calabash.Platform.Model.User LoginUser;

        internal Dictionary<int, UserGrade> UserGradeMap = new Dictionary<int, UserGrade>();

        internal Dictionary<string, Gift> GiftMap = new Dictionary<string, Gift>();

        internal Dictionary<string, UserTitle> FansGradeMap = new Dictionary<string, UserTitle>();

        internal Dictionary<string, UserTitle> AmsTitleMap = new Dictionary<string, UserTitle>();

        /// <summary>
        /// Set by the first getuc message, so that the one-time prepared work runs once per session
        /// object.
        /// </summary>
        internal bool IsPrepared = false;

        internal List<JObject> DefendList = new List<JObject>();

        internal List<Face> EmojiList = new List<Face>();
    }
}
