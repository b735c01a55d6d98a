/*
 * Dispatches the decoded objects of each incoming message to per-type handlers and sends the bind
 * request when a link opens. The constructor fills handlerDic through AddMessageHandler, one entry
 * per WebSocketResult payload type; Handler then looks up each list item's exact runtime type and
 * calls the matching entry, ignoring items without one. Most handlers convert the payload with
 * ResponeDataHelper and pass the result to DanmuHelper.Send, while some only log and some do
 * nothing. OnLinkOpend writes a framed bind string to the link, raises the auth and prepared
 * events, and pushes the room's starting property values.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json.Linq;
using Platforms.Panda.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Platforms.Panda
{
    class ProtocolMessageHandler : IProtocolMessageHandler
    {
        /// <summary>
        /// Keys are exact closed generic types such as WebSocketResult&lt;Gift206&gt;; a lookup
        /// does not match base classes or interfaces, so a subclass instance finds no handler.
        /// </summary>
        private Dictionary<Type, Action<object, INetLink, IProtocolContext>> handlerDic = new Dictionary<Type, Action<object, INetLink, IProtocolContext>>();

        /// <summary>
        /// Each payload type gets one entry; registering the same type twice would keep the first,
        /// since AddMessageHandler skips existing keys.
        /// </summary>
        private ProtocolMessageHandler()
        {
            //处理获取到的分发消息
            AddMessageHandler<WebSocketResult<JObject>>(jobjectHandler);
            AddMessageHandler<WebSocketResult<DTO.Danmu>>(danmuHandler);

            AddMessageHandler<WebSocketResult<OnlineCount205>>(onlineDetailHandler);
            AddMessageHandler<WebSocketResult<Gift206>>(gift206Handler);
            AddMessageHandler<WebSocketResult<OnlineCount207>>(onlineHandler);
            AddMessageHandler<WebSocketResult<Height>>(heightHandler);
            AddMessageHandler<WebSocketResult<Class212>>(class212Handler);
            AddMessageHandler<WebSocketResult<Gift306>>(gif306Handler);
            AddMessageHandler<WebSocketResult<Gift311>>(gift311Handler);
            AddMessageHandler<WebSocketResult<Gift331>>(gift331Handler);
            AddMessageHandler<WebSocketResult<Class1006>>(class1006Handler);
            AddMessageHandler<WebSocketResult<InRoom>>(InRoomHandler);
        }

        private void InRoomHandler(WebSocketResult<InRoom> arg1, INetLink arg2, IProtocolContext arg3)
        {
            // Forwards the room-entry payload as a join-room message built with the context.
            DanmuHelper.Send(ResponeDataHelper.ToSendJoinRoomMessage(arg1, arg3), arg3);
        }
        private void class1006Handler(WebSocketResult<Class1006> arg1, INetLink arg2, IProtocolContext arg3)
        {
        }

        private void gift331Handler(WebSocketResult<Gift331> arg1, INetLink arg2, IProtocolContext arg3)
        {
            // Only logs; nothing is sent on.
            arg3.ReportService.WriteLog(arg1.data.from.nickName + " 陪 " + arg1.data.to.nickName + "看了一场流星雨");
        }

        private void gift311Handler(WebSocketResult<Gift311> arg1, INetLink arg2, IProtocolContext arg3)
        {
            arg3.ReportService.WriteLog(" 请 " + arg1.data.to.nickName + "吃" + arg1.data.content.times + "个佛跳墙");
        }

        private void gif306Handler(WebSocketResult<Gift306> arg1, INetLink arg2, IProtocolContext arg3)
        {
            // Gifts not yet in the prepared room info are added on first sight, so later Gift306
            // payloads with the same id reuse the entry and raise no GiftChangedMessage.
            var roomInfo = arg3.Get<ProtocolPreparedEventArgs>();
            var gift = roomInfo.Gifts.FirstOrDefault(x => x.Id == arg1.data.content.id);
            if (gift == null)
            {
                List<Money> prices = new List<Money>();
                // price arrives as a string; decimal.Parse throws on text that is not a number,
                // which stops this handler before the gift is added or the message sent. Each
                // currency unit is valued at 0.1 RMB.
                prices.Add(new Money() { Current = new PlatformCurrency() { Name = "猫币", RMB = 0.1m }, Value = decimal.Parse(arg1.data.content.price) });
                roomInfo.Gifts.Add(new Gift()
                {
                    Id = arg1.data.content.id,
                    Name = arg1.data.content.name,
                    Nickname = arg1.data.content.name,
                    EffectBackgroundImages = new List<Image>(),
                    Images = new List<Image>()
                    {
                        new Image(){Url=arg1.data.content.pic.pc.chat},
                        new Image(){Url=arg1.data.content.pic.pc.effect}
                    },
                    Prices = prices
                });
                // The event carries the whole gift list, not only the new entry.
                arg3.EventMessageService.SendMessage(new GiftChangedMessage() { Message = roomInfo.Gifts });
            }
            // Runs for known and new gifts alike, after any list update.
            DanmuHelper.Send(ResponeDataHelper.ToSendGiftMessage(arg1, arg3), arg3);
        }

        private void class212Handler(WebSocketResult<Class212> arg1, INetLink arg2, IProtocolContext arg3)
        {

        }
        private void heightHandler(WebSocketResult<Height> arg1, INetLink arg2, IProtocolContext arg3)
        {
            DanmuHelper.Send(ResponeDataHelper.ToHeight(arg1, arg3), arg3);
        }
        private void onlineHandler(WebSocketResult<OnlineCount207> arg1, INetLink arg2, IProtocolContext arg3)
        {

        }
        private void gift206Handler(WebSocketResult<Gift206> arg1, INetLink arg2, IProtocolContext arg3)
        {
            DanmuHelper.Send(ResponeDataHelper.ToSendGiftMessage(arg1, arg3), arg3);
        }
        private void onlineDetailHandler(WebSocketResult<OnlineCount205> arg1, INetLink arg2, IProtocolContext arg3)
        {
            var userCountMessage = ResponeDataHelper.ToUserCount(arg1, arg3);
            // Each count is sent only when its value is not the string "0", so zero readings are
            // not passed on.
            if (userCountMessage.Value != "0")
                DanmuHelper.Send(userCountMessage, arg3);
            var userSumCountMessage = ResponeDataHelper.ToUserSumCount(arg1, arg3);
            if (userSumCountMessage.Value != "0")
                DanmuHelper.Send(userSumCountMessage, arg3);
        }
        private void jobjectHandler(WebSocketResult<JObject> arg1, INetLink arg2, IProtocolContext arg3)
        {
            // Handles payloads decoded as plain JObject by logging type and raw data; the
            // null-conditional keeps a missing data from throwing.
            arg3.ReportService.WriteLog("type:" + arg1.type + " " + arg1.data?.ToString());
        }
        private void danmuHandler(WebSocketResult<DTO.Danmu> arg1, INetLink arg2, IProtocolContext arg3)
        {
            DanmuHelper.Send(ResponeDataHelper.ToChatMessage(arg1, arg3), arg3);
        }

        private void Handler<T>(T message, IProtocolContext context) where T : IProtocolMessage
        {
            // Messages that are not IProtocolMessage<List<object>>, or carry a null list, are only
            // logged; an empty list does nothing.
            var response = (message as IProtocolMessage<List<object>>)?.Data;
            if (response == null)
            {
                context.ReportService.WriteLog("消息处理失败");
            }
            else
            {
                foreach (var item in response)
                {
                    // Matching is by exact runtime type; items of unregistered types are skipped
                    // without a log entry.
                    var t = item.GetType();
                    if (handlerDic.ContainsKey(t))
                    {
                        handlerDic[t](item, message.Link, context);
                    }
                }
            }
        }
        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            Handler(message, context);
        }

        internal void OnLinkOpend(INetLink link, IProtocolContext context)
        {
            // RoomInfoRespone from the context supplies the fields of the bind text.
            var roomInfo = context.Get<RoomInfoRespone>();
            StringBuilder builder = new StringBuilder();
            var rid = roomInfo.rid;
            var appId = roomInfo.appid;
            var rts = roomInfo.ts;
            var sign = roomInfo.sign;
            var authType = roomInfo.authType;
            var plat = "jssdk_pc_web";
            var version = "0.5.9";
            //字段 关键字 字段值
            builder.Append(string.Format("{0}:{1}", "u", rid));
            builder.Append(string.Format("{0}{1}", "@", appId));
            builder.Append(string.Format("{0}{1}:{2}", "\n", "ts", rts));
            builder.Append(string.Format("{0}{1}:{2}", "\n", "sign", sign));
            builder.Append(string.Format("{0}{1}:{2}", "\n", "authtype", authType));
            builder.Append(string.Format("{0}{1}:{2}", "\n", "plat", plat));
            builder.Append(string.Format("{0}{1}:{2}", "\n", "version", version));
            builder.Append(string.Format("{0}{1}:{2}", "\n", "pdft", ""));
            builder.Append(string.Format("{0}{1}:{2}", "\n", "network", "unknown"));
            // The convertor decides on decompression only from a c:zlib line in the bind
            // acknowledgement, not from this request line.
            builder.Append(string.Format("{0}{1}:{2}", "\n", "compress", "zlib"));
            int op = 6;
            int protocolVer = 2;
            // headerLen counts characters and is written below as a single byte; Convert.ToByte
            // throws OverflowException above 255, so the bind text must stay under 256 characters.
            int headerLen = builder.Length;
            var bindStr = builder.ToString();
            var messageProto = new List<byte>();
            // Six-byte header of three two-byte fields with a zero high byte holding op (6),
            // protocolVer (2) and headerLen, followed by the UTF-8 text. For example, a
            // 180-character bind text gives the header bytes 0, 6, 0, 2, 0, 180.
            messageProto.Add((new Byte()));
            messageProto.Add(Convert.ToByte(op));
            messageProto.Add((new Byte()));
            messageProto.Add(Convert.ToByte(protocolVer));
            messageProto.Add((new Byte()));
            messageProto.Add(Convert.ToByte(headerLen));
            messageProto.AddRange(Encoding.UTF8.GetBytes(bindStr));
            link.Send(new ByteArrayLinkData() { Data = messageProto.ToArray() });
            // Built before the auth event but sent after it, so listeners get AuthSuccessedMessage
            // first when a User is present.
            var preparedMessage = new ProtocolPreparedMessage() { Message = context.Get<ProtocolPreparedEventArgs>() };

            var user = context.Get<User>();
            if (user != null)
            {
                context.EventMessageService.SendMessage(new AuthSuccessedMessage() { Message = user });
            }
            context.EventMessageService.SendMessage(preparedMessage);
            var roomInfoHelper = context.Get<RoomInfoHelper>();
            // Each room property is fetched in its own try block, so a failed lookup is logged and
            // the remaining properties are still sent.
            try
            {
                DanmuHelper.Send(new PropertyValue() { Owner = PropertyOwner.Room, Property = PandaDanmu.FansNum, Value = roomInfoHelper.GetFansNumber() }, context);
            }
            catch (Exception)
            {
                context.ReportService.WriteLog("获取粉丝数失败");
            }
            try
            {
                DanmuHelper.Send(new PropertyValue() { Owner = PropertyOwner.Room, Property = PandaDanmu.Height, Value = roomInfoHelper.GetHeight() }, context);
            }
            catch (Exception)
            {
                context.ReportService.WriteLog("获取身高失败");
            }
            try
            {
                DanmuHelper.Send(new PropertyValue() { Owner = PropertyOwner.User, Property = PandaDanmu.UserCount, Value = roomInfoHelper.GetCount() }, context);
            }
            catch (Exception)
            {
                context.ReportService.WriteLog("获取在线人数失败");
            }
            try
            {
                DanmuHelper.Send(new PropertyValue() { Owner = PropertyOwner.User, Property = PandaDanmu.UserSumCount, Value = roomInfoHelper.GetSumCount() }, context);
            }
            catch (Exception)
            {
                context.ReportService.WriteLog("获取累计在线人数失败");
            }
        }

        /// <summary>
        /// Wraps a typed handler as an object-taking action; the as cast drops items that are not
        /// T, and a second registration for the same type is ignored.
        /// </summary>
        private void AddMessageHandler<T>(Action<T, INetLink, IProtocolContext> handler) where T : class
        {
            Type type = typeof(T);
            if (!handlerDic.ContainsKey(type))
            {
                handlerDic.Add(type, (o, n, p) =>
                {
                    var t = o as T;
                    if (t != null)
                        handler(t, n, p);
                });
            }
        }
    }
}
