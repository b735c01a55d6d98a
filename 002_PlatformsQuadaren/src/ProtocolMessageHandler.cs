/*
 * Receives batches of JSON items, publishes the prepared event once per room session on the first
 * batch, then routes each item by its integer "type" field to a handler. The isInit flag of the
 * RoomSession held in the context gates that event, so the session must be in the context before
 * the first batch. Each handler builds its message through ResponeDataHelper and forwards it with
 * DanmuHelper.Send. Type 4 items are the most involved: their content is a run of embedded JSON
 * segments whose flags and text are gathered first, and the follow, join and notice messages are
 * sent only after the loop.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using Platforms.Quadaren.Model;

namespace Platforms.Quadaren
{
    class ProtocolMessageHandler : IProtocolMessageHandler
    {
        /// <summary>
        /// Maps the item "type" value to its handler; Handler skips types with no entry.
        /// </summary>
        private Dictionary<int, Action<JObject, INetLink, IProtocolContext>> Dic = new Dictionary<int, Action<JObject, INetLink, IProtocolContext>>();

        private ProtocolMessageHandler()
        {
            // Type codes: 1 chat, 3 gift, 4 segmented system text, 10001 room statistics; a new
            // type needs one entry here with the same delegate signature.
            Dic.Add(1, DanmuHandler);
            Dic.Add(3, GiftHandler);
            Dic.Add(4, MsgHandler);
            Dic.Add(10001, RoomInfoHandler);
        }

        /// <summary>
        /// 处理房间信息回传
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        /// <param name="arg3"></param>
        private void RoomInfoHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            // One room-info item yields three property updates, sent in this order: follower
            // count, online count, then points.
            var fans = ResponeDataHelper.ToFansNum(arg1, arg3);
            DanmuHelper.Send(fans, arg3);

            var userCount = ResponeDataHelper.ToUserCount(arg1, arg3);
            DanmuHelper.Send(userCount, arg3);

            var point = ResponeDataHelper.ToPoint(arg1, arg3);
            DanmuHelper.Send(point, arg3);
        }

        /// <summary>
        /// The body may not contain '&gt;', so a greedy match stops before the '&gt;' that closes
        /// each "&lt;![JSON[...]]&gt;" segment, giving one match per segment.
        /// </summary>
        private Regex Regex = new Regex(@"\[JSON\[[^>]+\]\]");

        /// <summary>
        /// 处理垂直信息
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        /// <param name="arg3"></param>
        private void MsgHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            
            var content = arg1.GetValue("content").Value<string>();
            var text = "";
            var isMag = false;

            var joinRoomText = "";
            var isFollow = false;
            var isJoinRoom = false;
            var isNotice = false;
            var noticeTT = "";
            var matches = Regex.Matches(content);
            foreach (Match match in matches)
            {   
                // TrimStart/TrimEnd strip characters from a set, not a prefix:
                // "[JSON[{\"style\":1,\"content\":\"U\"}]]" loses its leading '[','J','S','O','N'
                // run up to '{' and its trailing ']' characters, leaving the object text.
                var json = match.Value.TrimStart("[JSON[".ToArray()).TrimEnd("]]".ToArray());
                var obj = JsonConvert.DeserializeObject<JObject>(json);
                if (obj!=null)
                {
                    // Only the first matching rule of the else-if chain applies to a segment;
                    // style 1 segments supply the user name, and only the first non-blank one is
                    // kept.
                    var style = obj["style"];
                    if (style != null && style.Value<int>() == 1)
                    {
                        if (string.IsNullOrWhiteSpace(text))
                        {
                            text = obj["content"].Value<string>();
                        }
                        continue;
                    }
                    else if (obj["content"] != null && obj["content"].Value<string>() == "关注了主播")
                    {
                        isFollow = true;
                        continue;
                    }
                    else if (obj["type"] != null && obj["type"].Value<int>() == 2)
                    {
                        isMag = true;
                        continue;
                    }
                    else if (style == null && obj["content"]!=null&&(obj["content"].Value<string>().Contains("进入房间") || obj["content"].Value<string>().Contains("闪亮登场")
                        || obj["content"].Value<string>().Contains("入直播间") || obj["content"].Value<string>().Contains("进直播间") || obj["content"].Value<string>().Contains("亮相")
                        || obj["content"].Value<string>().Contains("驾临直播间")))
                    {
                        // Kept with the room-entry phrase removed, as a fallback name when no
                        // style 1 segment gave one.
                        joinRoomText = obj["content"].Value<string>().Replace("进入房间", "");
                        isJoinRoom = true;
                    }
                    else if (obj["content"]!=null && obj["content"].Value<string>().Contains("欢迎新宝宝"))
                    {
                        isNotice = true;
                        isMag = true;
                        // Notice prefixes are appended, and with isMag set the name is added after
                        // the loop: {style:1,content:"U"} followed by the welcome segment gives
                        // the welcome prefix plus "U".
                        noticeTT += "欢迎新宝宝:";
                    }
                    else if (obj["content"] != null && obj["content"].Value<string>().Contains("禁言"))
                    {
                        isNotice = true;
                        // Only a name seen in an earlier segment is included here.
                        noticeTT += text + obj["content"].Value<string>();
                    }
                    else if (obj["content"] != null && obj["content"].Value<string>().Contains("超管提醒"))
                    {
                        isNotice = true;
                        // Replaces, rather than appends to, any notice text gathered so far.
                        noticeTT = obj["content"].Value<string>();
                    }
                    else if (obj["content"] != null && obj["content"].Value<string>().Contains("开启围观模式"))
                    {
                        isNotice = true;
                        isMag = true;
                        noticeTT += "分享:";
                    }

                }
            }
            // One content string can produce a follow, a join and a notice; each is sent
            // independently, in that order.
            if (isFollow)
            {
                var follow = ResponeDataHelper.ToFollowMessage(text, isMag, arg3);
                DanmuHelper.Send(follow, arg3);
            }
            if (isJoinRoom)
            {
                if (string.IsNullOrEmpty(text))
                    text = joinRoomText;
                var join = ResponeDataHelper.ToJoinRoomMessage(text, isMag, arg3);
                DanmuHelper.Send(join, arg3);
            }
            if (isNotice)
            {
                // isMag is also set by a type 2 segment, so that segment appends the name to any
                // notice too.
                if (isMag)
                    noticeTT += text;
                var noticeMsg = ResponeDataHelper.ToNoticeMessage(noticeTT);
                DanmuHelper.Send(noticeMsg, arg3);
                arg3.ReportService.WriteLog(noticeTT);
            }
        }

        /// <summary>
        /// 处理礼物信息
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        /// <param name="arg3"></param>
        private void GiftHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            var gift = arg1.ToSendGiftMessage(arg3);
            DanmuHelper.Send(gift, arg3);
        }

        /// <summary>
        /// 处理弹幕信息
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        /// <param name="arg3"></param>
        private void DanmuHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            var chat = arg1.ToChatMessage(arg3);
            DanmuHelper.Send(chat, arg3);
        }

        private int GetType(JObject data)
        {
            return data.GetValue("type").Value<int>();
        }

        private void OnLinkOpend(INetLink link, IProtocolContext context)
        {
            // Publishes the ProtocolPreparedEventArgs held in the context, the same type
            // ToSendGiftMessage reads as the gift list.
            var message = new ProtocolPreparedMessage { Message = context.Get<ProtocolPreparedEventArgs>() };
            context.EventMessageService.SendMessage(message);
        }

        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            this.Handler<T>(message, context);
        }

        private void Handler<T>(T message, IProtocolContext context) where T : IProtocolMessage
        {
            if (message == null)
            {
                context.ReportService.WriteLog("消息处理失败");
                return;
            }
            var msg = message as IProtocolMessage<List<JObject>>;
            var items = msg.Data;

            // The session flag is cleared before OnLinkOpend runs, so the prepared event is
            // published once per session.
            if (items.Count >= 0)
            {
                var session = context.Get<RoomSession>();
                if (session.isInit)
                {
                    session.isInit = false;
                    this.OnLinkOpend(msg.Link, context);
                }
            }
            
            // Items are dispatched in list order.
            foreach (var item in items)
            {
                var action = GetType(item);
                if (Dic.ContainsKey(action))
                {
                    Dic[action](item, msg.Link, context);
                }
            }

        }
    }
}
