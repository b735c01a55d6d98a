/*
 * Builds the text of each client request. Each method adds named string and integer items to a new
 * Encode and returns the encoded string, which ToTcpPacket can frame. Most read room id, device
 * id, user id or login cookies from the context's RoomSession. The keep-alive, task query and
 * DmodelNotify requests read nothing from the context. Login and session keep-alive requests carry
 * a CustomTicket timestamp.
 */
using Calabash.Platform.Protocol.ServerContract;
using Platforms.QQ.Live.Model;
using System;
using System.Collections.Generic;

namespace Platforms.QQ.Live.Proto
{
    internal static class RequestHelper
    {
        internal static string SessionUserLogin(this IProtocolContext context)
        {
            RoomSession session = context.Get<RoomSession>();

            IDictionary<String, String> cookies = session.cookies;
            Int32 roomId = session.Get<int>(RoomSession.roomId);
            String device_id = session.Get<String>(RoomSession.device_id);

            // rt is computed once and used both inside vk and as the rt item, so the two always
            // agree. Reading the clock twice could cross a second boundary and make them differ.
            Int32 rt = System.DateTime.Now.CustomTicket();

            // vk hashes the concatenation of the decimal rt, the fixed string and device_id.
            String vk = MD5String.MD5(rt + "YOUR_VK_SALT" + device_id);

            String username = String.Empty;
            String ltkid = String.Empty;
            String biz = String.Empty;
            String stk = String.Empty;

            // Without a cookie dictionary the four values stay empty strings. TryGetValue sets its
            // out argument to null for a missing key, so an absent cookie such as acf_ltkid sends
            // null for that item, not the empty default.
            if (cookies != null)
            {
                cookies.TryGetValue("acf_username", out username);
                cookies.TryGetValue("acf_ltkid", out ltkid);
                cookies.TryGetValue("acf_biz", out biz);
                cookies.TryGetValue("acf_stk", out stk);
            }

            Encode en = new Encode();
            en.AddItem("type", "loginreq");
            en.AddItem("username", username);
            en.AddItem_int("ct", 0);
            en.AddItem("password", "");
            en.AddItem_int("roomid", roomId);
            en.AddItem("devid", device_id);
            en.AddItem_int("rt", rt);
            en.AddItem("vk", vk);
            // ver and aver come from the shared GlobalData fields, so reassigning those changes
            // every later login.
            en.AddItem("ver", GlobalData.VERSION);
            en.AddItem("aver", GlobalData.SWF_VERSION);
            en.AddItem("ltkid", ltkid);
            en.AddItem("biz", biz);
            en.AddItem("stk", stk);
            return en.SttString;
        }
        /// <summary>
        /// 发送聊天内容
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        internal static string SendChatContent(this IProtocolContext context,String msg)
        {
            RoomSession session = context.Get<RoomSession>();

            IDictionary<String, String> cookies = session.cookies;

            String username = string.Empty;
            if (cookies != null)
            {
                cookies.TryGetValue("acf_username", out username);
            }

            // A missing dictionary, a missing cookie and an empty cookie all end here with null.
            // ToTcpPacket turns that null into null again, so no frame is built.
            if(string.IsNullOrEmpty(username))
                return null;

            String device_id = session.Get<String>(RoomSession.device_id);

            Encode code = new Encode();
            code.AddItem("type", "chatmessage");
            code.AddItem_int("receiver", 0);
            // msg goes into content unchanged; every other item is a fixed zero or empty string.
            code.AddItem("content", msg);
            code.AddItem("scope", "");
            code.AddItem_int("col", 0);
            code.AddItem("pid", "");
            code.AddItem_int("p2p", 0);
            code.AddItem_int("nc", 0);
            code.AddItem_int("rev", 0);
            code.AddItem_int("ifs", 0);
            return code.SttString;
        }

        internal static string DanmuUserLogin(this IProtocolContext context)
        {
            RoomSession session = context.Get<RoomSession>();
            Int32 roomId = session.Get<int>(RoomSession.roomId);
            // Unlike SessionUserLogin, this login takes the name from the session's my_username
            // entry instead of cookies. It sends only type, username, password and roomid, with no
            // timestamp or hash.
            String my_username = session.Get<String>(RoomSession.my_username);

            Encode code = new Encode();
            code.AddItem("type", "loginreq");
            code.AddItem("username", my_username);
            code.AddItem("password", "1234567890123456");
            code.AddItem_int("roomid", roomId);
            return code.SttString;
        }
        internal static string UserJoinGroup(this IProtocolContext context)
        {
            RoomSession session = context.Get<RoomSession>();
            int rid = session.Get<int>(RoomSession.roomId);
            // gid is always -9999; only rid varies with the session.
            int gid = -9999;
            Encode code = new Encode();
            code.AddItem("type", "joingroup");
            code.AddItem_int("rid", rid);
            code.AddItem_int("gid", gid);

            return code.SttString;
        }

        internal static string OnlineGift(this IProtocolContext context)
        {
            RoomSession session = context.Get<RoomSession>();
            Int32 roomgroup = session.Get<Int32>(RoomSession.my_roomgroup);
            Int32 uid = session.Get<Int32>(RoomSession.my_uid);
            Encode code = new Encode();
            code.AddItem("type", "reqog");
            // The request carries just its type and the session's my_uid value.
            code.AddItem_int("uid", uid);
            return code.SttString;
        }

        internal static string SessionLinkKeepLive(this IProtocolContext context)
        {
            Int32 rand = System.DateTime.Now.CustomTicket();
            // k hashes the decimal tick followed by "&0"; for example, tick 1000 hashes "1000&0".
            // The same value also fills the tick item, so the two match.
            String k = MD5String.MD5(rand.ToString() + "&0");

            Encode encode = new Encode();
            encode.AddItem("type", "keeplive");
            encode.AddItem_int("tick", rand);
            encode.AddItem_int("vbw", 0);
            encode.AddItem("k", k);
            return encode.SttString;
        }
        internal static string DanmuLinkKeepLive(this IProtocolContext context)
        {
            Encode code = new Encode();
            code.AddItem("type", "mrkl");
            // Only a type item is sent.
            return code.Get_SttString();
        }


        /// <summary>
        /// 请求获得专属鱼翅豪礼次数，每次进入、重连、关播再开播、关闭或打开专属鱼翅豪礼开关的时候请求
        /// </summary>
        /// <returns></returns>
        internal static string QueryTaskNum(this IProtocolContext context)
        {
            Encode code = new Encode();
            code.AddItem("type", "qtlnq");
            // Carries only its type item; the context is not read.
            return code.Get_SttString();
        }

        /// <summary>
        /// 请求专属鱼翅豪礼
        /// </summary>
        /// <returns></returns>
        internal static string QueryTask(this IProtocolContext context)
        {
            Encode code = new Encode();
            code.AddItem("type", "qtlq");
            return code.Get_SttString();
        }

        internal static string GetNoble(this IProtocolContext context)
        {
            RoomSession session = context.Get<RoomSession>();
            int rid = session.Get<int>(RoomSession.roomId);

            Encode code = new Encode();
            code.AddItem("type", "get_online_noble_list");
            // The room id comes from the session, so RoomSession must hold roomId before this is
            // built.
            code.AddItem_int("rid", rid);
            return code.Get_SttString();
        }

        /// <summary>
        /// 请求奖励状态记录
        /// </summary>
        /// <returns></returns>
        internal static string RequestRewardList(this IProtocolContext context)
        {
            RoomSession session = context.Get<RoomSession>();
            int rid = session.Get<int>(RoomSession.roomId);

            Encode code = new Encode();
            code.AddItem("type", "qrl");
            code.AddItem_int("rid", rid);
            // et is always 0, sent alongside the room id.
            code.AddItem_int("et", 0);
            return code.SttString;
        }

        /// <summary>
        /// 道具弹幕通知
        /// </summary>
        /// <returns></returns>
        internal static string DmodelNotify(this IProtocolContext context)
        {
            Int32 value = 1;
            Encode code = new Encode();
            code.AddItem("type", "jfdg");
            // op is fixed at 1, so this request can carry no other value.
            code.AddItem_int("op", value);
            return code.Get_SttString();
        }
    }
}
