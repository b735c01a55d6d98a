/*
 * Mutable per-room state shared through the protocol context; ProtocolMessageHandler reads
 * LoginUser, roomInfo and Anchor from it on the first type-8 packet and flips IsPrepared so that
 * preparation runs once.
 */
using Calabash.Platform.Utility;
using System.Collections.Generic;
using Calabash.Platform.Model;
using System.Xml;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Platforms.Bilibili.Model {
    class RoomSession {
        /// <summary>
        /// Starts false and is set to true inside ProtocolMessageHandler's lock on the first type-8
        /// packet.
        /// </summary>
        internal bool IsPrepared = false;
        internal int anchorId;
        internal string show_room_id;
        internal int room_id;
        internal JObject roomInfo;
        internal XmlDocument serverConfigure;
        internal JObject Anchor;
        internal Dictionary<int, UserGrade> UserGradeMap;
        internal Dictionary<string, GiftItem> allItem;
        /// <summary>
        /// Gifts and cookies start empty; the other references stay null until something assigns
        /// them.
        /// </summary>
        internal Dictionary<string, Gift> Gifts = new Dictionary<string, Gift>();
        internal User LoginUser;
        internal IEnumerable<string> wssurl;
        internal string webSocketToken;
        internal Dictionary<string, string> cookies = new Dictionary<string, string>();
    }
}
