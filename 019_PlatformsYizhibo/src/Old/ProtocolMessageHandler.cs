/*
 * Routes decoded packets through three tables: raw packet type to an action, message type to an
 * action, and event name to a list of actions. A MESSAGE packet's data is decoded a second time. A
 * CONNECT message joins the room using the scid from the session's anchor info and, when a user is
 * logged in, wires up danmu sending. An EVENT message reduces its payload to one JObject and runs
 * every action registered for its name. The handlers expect a RoomSession with anchor info already
 * set in the context, and exceptions thrown inside packet actions are logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Platforms.Yizhibo.Model;
using Platforms.Yizhibo.Model.Old;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Platforms.Yizhibo.Old
{
    class ProtocolMessageHandler : IProtocolMessageHandler
    {
        /// <summary>
        /// 原始数据包解析
        /// </summary>
        Dictionary<short, Action<INetLink, IProtocolContext, string>> PacketHandler =
            new Dictionary<short, Action<INetLink, IProtocolContext, string>>();

        /// <summary>
        /// 已解析过后的数据包
        /// </summary>
        Dictionary<MessagePacketType, Action<INetLink, IProtocolContext, Message>> MessagePacketHandler =
            new Dictionary<MessagePacketType, Action<INetLink, IProtocolContext, Message>>();

        /// <summary>
        /// 具体的数据包
        /// </summary>
        private Dictionary<string, List<Action<JObject, IProtocolContext>>> MessageHandler
            = new Dictionary<string, List<Action<JObject, IProtocolContext>>>();

        /// <summary>
        /// 构造函数
        /// </summary>
        private ProtocolMessageHandler()
        {
            // The OPEN payload is JSON whose sid, pingInterval and pingTimeout are matched
            // case-insensitively and stored on the session; any failure here is caught and logged
            // by Handler.
            PacketHandler.Add(PacketType.OPEN, (link, context, x) =>
            {
                var session = context.Get<RoomSession>();

                var data = JsonConvert.DeserializeObject<JObject>(x);
                var sid = data.GetValue("sid", StringComparison.OrdinalIgnoreCase).Value<string>();
                var pingInterval = data.GetValue("pingInterval", StringComparison.OrdinalIgnoreCase).Value<long>();
                var pingTimeout = data.GetValue("pingTimeout", StringComparison.OrdinalIgnoreCase).Value<long>();

                session.sid = sid;
                session.pingInterval = pingInterval;
                session.pingTimeout = pingTimeout;
            });

            // PONG frames are recognised and deliberately do nothing.
            PacketHandler.Add(PacketType.PONG, (link, context, x) =>
            {

            });

            PacketHandler.Add(PacketType.MESSAGE, (link, context, x) =>
            {
                // Second-level decode, e.g. the data "2[...]" of a message packet gives message
                // type 2.
                var message = x.Decode();

                if (message != null && MessagePacketHandler.ContainsKey(message.type))
                {
                    MessagePacketHandler[message.type].Invoke(link, context, message.data);
                }
                else
                {
                    // Message types without a registered action fall through to logging the
                    // payload.
                    context.ReportService.WriteLog(message.data.data.ToString());
                }
            });

            #region 处理事件路由MessagePacket
            MessagePacketHandler.Add(MessagePacketType.CONNECT, (link, context, x) =>
            {
                var session = context.Get<RoomSession>();

                var scid = session.anchorInfo.GetValue("scid").Value<string>();
                // Produces "42" followed by a JSON array; for scid "abc" that is
                // 42["joinRoom","abc"], i.e. packet digit 4 and message digit 2 for the two
                // decoders.
                var packet = string.Format("42{0}", JsonConvert.SerializeObject(new List<string>() { "joinRoom", scid }));

                link.Send(new StringLinkData() { Data = packet });

                if (session.AuthCookies.Any() && session.LoginUser != null)
                {
                    var user = session.LoginUser;
                    context.ReportService.WriteLog(string.Format(@"身份验证通过: UserId={0}, UserName={1}, NickName={2}", user.Id, user.Name, user.NickName));
                    context.EventMessageService.SendMessage(new AuthSuccessedMessage() { Message = user });

                    // Any earlier SendDanmuMessage handler is removed first, so a reconnect does
                    // not leave two senders posting each danmu twice.
                    context.EventMessageService.RemoveHandler<SendDanmuMessage>();
                    context.EventMessageService.OnMessage<SendDanmuMessage>((t) =>
                    {
                        YizhiboDanmuHelper.SendDanmu(context, t.Message);
                    });
                }

                // Called on every CONNECT, whether or not a user is logged in.
                YizhiboDanmuHelper.Prepared(context);
            });

            MessagePacketHandler.Add(MessagePacketType.EVENT, (link, context, x) =>
            {
                var jToken = x.data;

                JObject data = null;

                // An array payload uses its first JObject element, and First throws if there is
                // none. An object payload is used as is, and any other token leaves data null.
                if (jToken is JArray)
                    data = ((jToken as JArray).OfType<JObject>()).First();

                if (jToken is JObject)
                    data = jToken as JObject;

                // The indexer throws for an event name with no registered list; Handler's catch
                // logs that.
                MessageHandler[x.messageName].ForEach(p => p.Invoke(data, context));

            });
            #endregion

            #region 处理Handler
            AddMessageHandler("live_info", (data, context) => DanmuHelper.Send(data.ToUserCountChanged(), context));
            // "login" is registered twice; both run in registration order, first the user-count
            // update and then the join-room message.
            AddMessageHandler("login", (data, context) => DanmuHelper.Send(data.ToUserCountChanged(), context));
            AddMessageHandler("comment", (data, context) => DanmuHelper.Send(data.ToChatMessage(context), context));
            AddMessageHandler("login", (data, context) => DanmuHelper.Send(data.ToJoinRoomMessage(context), context));
            AddMessageHandler("message", (data, context) => DanmuHelper.Send(data.ToUserAttention(context), context));
            AddMessageHandler("gift", (data, context) => DanmuHelper.Send(data.ToSendGift(context), context));
            #endregion
        }

        /// <summary>
        /// 添加具体的消息解析
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="handler"></param>
        private void AddMessageHandler(string msgType, Action<JObject, IProtocolContext> handler)
        {
            // The list is created on first use, so later registrations for the same name add to it
            // instead of replacing it.
            if (!MessageHandler.ContainsKey(msgType))
                MessageHandler.Add(msgType, new List<Action<JObject, IProtocolContext>>());

            MessageHandler[msgType].Add(handler);
        }

        /// <summary>
        /// ProtocolMessageHandler
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="message"></param>
        /// <param name="context"></param>
        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            // Messages that do not carry a Packet are ignored.
            var msg = message as IProtocolMessage<Packet>;
            if (msg == null) return;
            //route
            var link = msg.Link;
            var type = msg.Data.type;
            var data = msg.Data.data;



            //处理message数据包
            if (PacketHandler.ContainsKey(type))
            {
                // Packet types without an entry are dropped silently. An exception from an action
                // is logged with its message and stack trace and then swallowed, so later frames
                // are still processed.
                try
                {
                    PacketHandler[type].Invoke(link, context, data);
                }
                catch (Exception ex)
                {
                    context.ReportService.WriteLog(ex.Message);
                    context.ReportService.WriteLog(ex.StackTrace);
                }
            }
        }
    }
}
