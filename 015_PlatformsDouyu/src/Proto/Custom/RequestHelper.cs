/*
 * Builds the text of outgoing requests for a live room's chat and session links. Each extension
 * method reads what it needs from the RoomSession held by the protocol context, adds named fields
 * to an Encode builder in a fixed order and returns the encoded string. The two signed requests,
 * session login and session keep-alive, hash a ticket from ProtoHelperExt.CustomTicket and send
 * that same ticket alongside the hash. The helpers keep no state of their own, so any of them can
 * be called in any order once the session holds the values it reads.
 */
using System;

using Platforms.Douyu.Model;
using Calabash.Platform.Protocol.ServerContract;

namespace Platforms.Douyu.Proto.Custom
{
    static class RequestHelper
    {
        /// <summary>
        /// Builds the session login request from the room id and device id in the session plus four
        /// login cookies. When the session has no cookies, those four fields go out as empty
        /// strings.
        /// </summary>
        internal static string SessionUserLogin(this IProtocolContext context)
        {
            var session = context.Get<RoomSession>();
            var cookies = session.cookies;
            int roomid = session.Get<int>(RoomSession.roomId) ;
            string device_id = session.Get<string>(RoomSession.device_id);

            string username = string.Empty, ltkid = string.Empty, biz = string.Empty, stk = string.Empty;
            if (cookies != null)
            {
                cookies.TryGetValue("acf_username", out username);
                cookies.TryGetValue("acf_ltkid", out ltkid);
                cookies.TryGetValue("acf_biz", out biz);
                cookies.TryGetValue("acf_stk", out stk);
            }

            // The ticket is computed once and used both as the rt field and inside the vk hash, so
            // the two always agree. For a ticket of 1500 the hashed text is "1500", then the
            // constant, then the device id.
            int rt = ProtoHelperExt.CustomTicket(DateTime.Now);
            string vk = MD5String.MD5(rt.ToString() + "LOGIN_SIGN_SALT_PLACEHOLDER" + device_id);

            // Fields are written in the order of these calls, so reordering them changes the
            // encoded string.
            var StypeEncode = new Encode();
            StypeEncode.AddItem("type", "loginreq");
            StypeEncode.AddItem("username", username);
            StypeEncode.AddItem_int("ct", 0);
            StypeEncode.AddItem("password", "");
            StypeEncode.AddItem_int("roomid", roomid);
            StypeEncode.AddItem("devid", device_id);
            StypeEncode.AddItem_int("rt", rt);
            StypeEncode.AddItem("vk", vk);
            StypeEncode.AddItem("ver", GlobalData.VERSION);
            StypeEncode.AddItem("aver", GlobalData.SWF_VERSION);
            StypeEncode.AddItem("ltkid", ltkid);
            StypeEncode.AddItem("biz", biz);
            StypeEncode.AddItem("stk", stk);

            return StypeEncode.SttString;
        }

        /// <summary>
        /// Builds a chat message carrying msg as its content, with the other fields fixed at zero
        /// or empty.
        /// </summary>
        internal static string SendChatContent(this IProtocolContext context, string msg)
        {
            var session = context.Get<RoomSession>();
            var cookies = session.cookies;

            string acfr = string.Empty;
            if (cookies != null)
            {
                cookies.TryGetValue("acf_username", out acfr);
            }

            // Without an acf_username cookie, or with no cookies at all, the method returns null
            // instead of a request, so callers must check for null before sending.
            if (string.IsNullOrEmpty(acfr))
                return null;
            string device_id = session.Get<string>(RoomSession.device_id);

            var StypeEncode = new Encode();
            StypeEncode.AddItem("type", "chatmessage");
            StypeEncode.AddItem_int("receiver", 0);
            StypeEncode.AddItem("content", msg);
            StypeEncode.AddItem("scope", "");
            StypeEncode.AddItem_int("col", 0);
            StypeEncode.AddItem("pid", "");
            StypeEncode.AddItem_int("p2p", 0);
            StypeEncode.AddItem_int("nc", 0);
            StypeEncode.AddItem_int("rev", 0);
            StypeEncode.AddItem_int("ifs", 0);
            return StypeEncode.SttString;
        }

        /// <summary>
        /// Unlike SessionUserLogin, this login takes the username stored in the session, sends a
        /// fixed password string and is not signed.
        /// </summary>
        internal static string DanmuUserLogin(this IProtocolContext context)
        {
            var session = context.Get<RoomSession>();
            int roomid = session.Get<int>(RoomSession.roomId) ;
            string username = session.Get<string>(RoomSession.my_username);
            string lpw = "1234567890123456";

            var StypeEncode = new Encode();
            StypeEncode.AddItem("type", "loginreq");
            StypeEncode.AddItem("username", username);
            StypeEncode.AddItem("password", lpw);
            StypeEncode.AddItem_int("roomid", roomid);
            return StypeEncode.SttString;
        }

        /// <summary>
        /// The room id comes from the session, while gid is always the fixed value -9999.
        /// </summary>
        internal static string UserJoinGroup(this IProtocolContext context)
        {
            var session = context.Get<RoomSession>();
            int my_roomid = session.Get<int>(RoomSession.roomId);
            var my_gid = -9999;
            var StypeEncode = new Encode();
            StypeEncode.AddItem("type", "joingroup");
            StypeEncode.AddItem_int("rid", my_roomid);
            StypeEncode.AddItem_int("gid", my_gid);
            return StypeEncode.SttString;
        }

        /// <summary>
        /// Only the uid read from the session is sent with the type.
        /// </summary>
        internal static string OnlineGift(this IProtocolContext context)
        {
            int my_roomgroup = context.Get<RoomSession>().Get<int>(RoomSession.my_roomgroup);
            var my_uid = context.Get<RoomSession>().Get<int>(RoomSession.my_uid);
            var StypeEncode = new Encode();
            StypeEncode.AddItem("type", "reqog");
            StypeEncode.AddItem_int("uid", my_uid);
            return StypeEncode.SttString;
        }

        /// <summary>
        /// The hash covers the ticket text, an ampersand and "0", so a ticket of 1500 hashes
        /// "1500&amp;0". vbw is sent as the integer 0 but hashed as the text "0", and changing one
        /// without the other breaks the match.
        /// </summary>
        internal static string SessionLinkKeepLive(this IProtocolContext context)
        {
            int tick = ProtoHelperExt.CustomTicket(DateTime.Now);
            string vbw = "0";
            string k = MD5String.MD5(tick.ToString() + "&" + vbw);

            var StypeEncode = new Encode();
            StypeEncode.AddItem("type", "keeplive");
            StypeEncode.AddItem_int("tick", tick);
            StypeEncode.AddItem_int("vbw", 0);
            StypeEncode.AddItem("k", k);
            return StypeEncode.SttString;
        }

        /// <summary>
        /// This helper, QueryTaskNum and QueryTask send only a type field and never read the
        /// session. They return through Get_SttString, not the SttString property.
        /// </summary>
        internal static string DanmuLinkKeepLive(this IProtocolContext context)
        {
            var StypeEncode = new Encode();
            StypeEncode.AddItem("type", "mrkl");
            return StypeEncode.Get_SttString();
        }

        internal static string QueryTaskNum(this IProtocolContext context)
        {
            var StypeEncode = new Encode();
            StypeEncode.AddItem("type", "qtlnq");
            return StypeEncode.Get_SttString();
        }

        internal static string QueryTask(this IProtocolContext context)
        {
            var StypeEncode = new Encode();
            StypeEncode.AddItem("type", "qtlq");
            return StypeEncode.Get_SttString();
        }

        /// <summary>
        /// Requests the online noble list for the room id held in the session.
        /// </summary>
        internal static string GetNoble(this IProtocolContext context)
        {
            var my_roomid = context.Get<RoomSession>().Get<int>(RoomSession.roomId);
            var StypeEncode = new Encode();
            StypeEncode.AddItem("type", "get_online_noble_list");
            StypeEncode.AddItem_int("rid", my_roomid);
            return StypeEncode.Get_SttString();
        }

        /// <summary>
        /// Sends the session's room id along with an et field that is always 0.
        /// </summary>
        internal static string RequestRewardList(this IProtocolContext context)
        {
            var my_roomid = context.Get<RoomSession>().Get<int>(RoomSession.roomId);
            var StypeEncode = new Encode();
            StypeEncode.AddItem("type", "qrl");
            StypeEncode.AddItem_int("rid", my_roomid);
            StypeEncode.AddItem_int("et", 0);
            return StypeEncode.SttString;
        }

        /// <summary>
        /// The op field is always 1 because signInfo is a constant here.
        /// </summary>
        internal static string DmodelNotify(this IProtocolContext context)
        {
            var signInfo = 1;

            var StypeEncode = new Encode();
            StypeEncode.AddItem("type", "jfdg");
            StypeEncode.AddItem_int("op", signInfo);
            return StypeEncode.Get_SttString();
        }
    }
}
