/*
 * Turns text frames from the danmaku link into chat, gift and join messages. Handler takes each
 * string in a message's string array and checks it for a JSON opening key in a fixed order. It
 * sends the string to the handler registered under that key. Each handler pulls fields out by
 * plain substring search through InterceptString, builds a platform message and passes it to
 * DanmuHelper.Send. Gift frames come in two shapes, keyed by rid or sid, and ToSendGiftMessage
 * picks its field names by which one is present.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Platforms.QQ.Live.Model;
using Platforms.QQ.Live.Proto;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Platforms.QQ.Live
{
    class ProtocolMessageHandler : IProtocolMessageHandler
    {
        /// <summary>
        /// ProtocolInitializer uses this name when it creates the WebSocket link.
        /// </summary>
        internal static readonly string SessionLinkName = "session";
        internal static readonly string DanmuLinkName = "Danmu";

        /// <summary>
        /// Keyed by the text a frame's JSON object starts with; the rid and sid keys share
        /// GiftHandler.
        /// </summary>
        Dictionary<string, Action<string, INetLink, IProtocolContext>> Handlers = new Dictionary<string, Action<string, INetLink, IProtocolContext>>();

        HashSet<string> responTypes = new HashSet<string>();

        private ProtocolMessageHandler()
        {
            Handlers.Add("{\"status", ResponseHelper.LoginRes);
            Handlers.Add("{\"from", DanmuHandler);
            Handlers.Add("{\"rid", GiftHandler);
            Handlers.Add("{\"sid", GiftHandler);    //免费礼物的before消息
            Handlers.Add("{\"lv", JoinHandler);    //用户进入直播间消息
        }

        private void Handler<T>(T message, IProtocolContext context) where T : IProtocolMessage
        {
            // The cast requires the message to carry a string array; for any other message msg is
            // null and reading Data throws.
            var msg = message as IProtocolMessage<string[]>;
            var data = msg.Data;
            foreach (var d in data)
            {
                // Contains is used, not StartsWith, so a key anywhere in the string matches. The
                // first branch that matches wins, and strings that match none are ignored.
                if (d.Contains("{\"status"))  //进入房间消息回馈
                {
                    Handlers["{\"status"].Invoke(d, msg.Link, context);
                }
                else if (d.Contains("{\"from"))  //弹幕消息
                {
                    Handlers["{\"from"].Invoke(d, msg.Link, context);
                }
                else if (d.Contains("{\"rid") && d.Contains("gfid"))  //礼物消息
                {
                    Handlers["{\"rid"].Invoke(d, msg.Link, context);
                }
                else if (d.Contains("{\"sid"))
                {
                    Handlers["{\"sid"].Invoke(d, msg.Link, context);
                }
                else if (d.Contains("{\"lv"))
                {
                    Handlers["{\"lv"].Invoke(d, msg.Link, context);
                }
            }

        }

        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            this.Handler(message, context);
        }

        private void DanmuHandler(string arg1, INetLink arg2, IProtocolContext arg3)
        {
            DanmuHelper.Send(ToChatMessage(arg1, arg2, arg3), arg3);
        }

        /// <summary>
        /// 礼物处理
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        /// <param name="arg3"></param>
        private void GiftHandler(string arg1, INetLink arg2, IProtocolContext arg3)
        {
            DanmuHelper.Send(ToSendGiftMessage(arg1, arg2, arg3), arg3);
        }

        /// <summary>
        /// 用户进入房间消息
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        /// <param name="arg3"></param>
        private void JoinHandler(string arg1, INetLink arg2, IProtocolContext arg3)
        {
            DanmuHelper.Send(ToJoinRoom(arg1, arg2, arg3), arg3);
        }
        internal Calabash.Platform.Model.SendGiftMessage ToSendGiftMessage(string arg1, INetLink arg2, IProtocolContext context)
        {
            // Only rid frames reach here with that key present; sid frames take the else branch
            // and use the sn, gc, gb, sid and dn fields instead.
            if (arg1.Contains("{\"rid"))
            {
                // Each value runs from just after its key to the next end marker; numeric fields
                // end at a comma, so a field followed directly by a closing brace makes
                // InterceptString throw.
                var nn = InterceptString(arg1, "nn\":\"", "\"");
                var gfid = InterceptString(arg1, "gfid\":", ",");
                var cnt = InterceptString(arg1, "bcnt\":", ",");
                var uid = InterceptString(arg1, "uid\":", ",");
                var arg = context.Get<ProtocolPreparedEventArgs>();
                User fa = new User()
                {
                    Id = uid,
                    FaceUrl = "",
                    Name = nn,
                    NickName = nn,
                    Grade = null,
                    Role = UserRole.None,
                    Titles = new List<UserTitle>()
                };
                return new Calabash.Platform.Model.SendGiftMessage()
                {
                    FromUser = fa,
                    GiftId = gfid,
                    Count = int.Parse(cnt),
                    Combo = int.Parse(cnt),
                    IsFree = false
                };
            }
            else
            {
                var name = InterceptString(arg1, "sn\":\"", "\"");
                var gfid = InterceptString(arg1, "gfid\":", ",");
                var dn = InterceptString(arg1, "dn\":\"", "\"");
                var cnt = InterceptString(arg1, "gc\":", ",");
                var gb = InterceptString(arg1, "gb\":", ",");  //连击
                var sid = InterceptString(arg1, "sid\":", ",");
                var arg = context.Get<ProtocolPreparedEventArgs>();
                User fa = new User()
                {
                    Id = sid,
                    FaceUrl = "",
                    Name = name,
                    NickName = name,
                    Grade = null,
                    Role = UserRole.None,
                    Titles = new List<UserTitle>()
                };
                return new Calabash.Platform.Model.SendGiftMessage()
                {
                    FromUser = fa,
                    GiftId = gfid,
                    IsFree = false,
                    Count = int.Parse(cnt),
                    Combo = int.Parse(gb),
                    ToUserName = dn
                };
            }
        }
        internal Calabash.Platform.Model.ChatMessage ToChatMessage(string arg1, INetLink arg2, IProtocolContext arg3)
        {
            // Because the search is a plain substring, the name comes from the first key in the
            // string that ends in n followed by a quoted value.
            var name = InterceptString(arg1, "n\":\"", "\"");
            var content = InterceptString(arg1, "content\":\"", "\"");
            var lv = InterceptString(arg1, "lv\":", ",");
            // Only an r value of exactly "2" gives Administrator; anything else gives None.
            UserRole rolr = InterceptString(arg1, "r\":", ",") == "2" ? UserRole.Administrator : UserRole.None;

            // The sender's name is folded into Text, while FromUser carries only grade and role.
            return new Calabash.Platform.Model.ChatMessage()
            {
                Text = name + " : " + content,
                FromUser = new User()
                {
                    Grade = new UserGrade() { Level = int.Parse(lv), Text = "" },
                    Role = rolr
                }
            };
        }
        internal JoinRoomMessage ToJoinRoom(string arg1, INetLink arg2, IProtocolContext arg3)
        {
            var name = InterceptString(arg1, "n\":\"", "\"");
            // The u value is read up to the closing brace, so it must be the last key in the
            // object.
            var id = InterceptString(arg1, "u\":", "}");

            return new JoinRoomMessage
            {
                FromUser = new User()
                {
                    Id = id,
                    Name = name,
                    NickName = name,
                    Grade = null,
                    Role = UserRole.None,
                    Titles = new List<UserTitle>()
                }
            };
        }

        /// <summary>  
        /// 截取需要的字符串  
        /// </summary>  
        /// <param name="content"></param>内容  
        /// <param name="headstr"></param>需要截取字符串的头部部分  
        /// <param name="endstr"></param>需要截取字符串的尾部部分  
        /// <returns></returns>返回截取结果  
        static string InterceptString(string content, string headstr, string endstr)
        {
            // With empty entries removed, m[1] is the text after the first occurrence of headstr
            // when the content does not start with it. For example, content {"x":5,"y":1} with
            // head x": and end , gives "5". A missing headstr leaves m with one element, so m[1]
            // throws; a missing endstr makes IndexOf return -1, so Substring throws.
            string[] m = content.Split(new string[] { headstr }, StringSplitOptions.RemoveEmptyEntries);

            return m[1].Substring(0, m[1].IndexOf(endstr));
        }
    }
}
