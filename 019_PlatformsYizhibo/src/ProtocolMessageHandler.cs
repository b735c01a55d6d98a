/*
 * Dispatches decoded packets by cmdId to handlers registered once in the constructor, turning
 * chat, user-attention, gift and room-entry packets into danmu messages. The first packet on a
 * connection also completes login: it announces the authenticated user, routes outgoing danmu
 * through YizhiboDanmuHelper.SendDanmu, and calls Prepared. All shared state lives in the
 * RoomSession filled by the initializer and the auth service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json.Linq;
using Platforms.Yizhibo.Model;

namespace Platforms.Yizhibo
{
    class ProtocolMessageHandler : IProtocolMessageHandler
    {


        /// <summary>
        /// The map is keyed by Packet.cmdId. Ids without an entry are ignored, and the entries for
        /// 601, 21, 1102 and 1103 have empty bodies, so those packets are accepted and dropped the
        /// same way.
        /// </summary>
        Dictionary<int, Action<INetLink, Packet, IProtocolContext>> messageHandler = new Dictionary<int, Action<INetLink, Packet, IProtocolContext>>();

        private ProtocolMessageHandler()
        {

            messageHandler.Add(601, (link, packet, context) =>
            {
            });

            messageHandler.Add(21, (link, packet, context) =>
            {
            });

            //发送消息
            messageHandler.Add(300, (link, packet, context) =>
            {
                // For cmdId 300 the kind of message comes from body.type_: 300 is chat, 4 is user
                // attention, and 5 is a gift identified by suffix_. Any other value produces
                // nothing.
                var body = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(packet.body);        //间接转换
                if (body != null && body["type_"] != null)
                {
                    if (body["type_"].Value<int>() == 300)
                    {
                        DanmuHelper.Send(body.ToChatMessage(context), context);
                    }

                    if (body["type_"].Value<int>() == 4)
                    {
                        DanmuHelper.Send(body.ToUserAttention(context), context);
                    }

                    if (body["type_"].Value<int>() == 5)
                    {
                        if (body["suffix_"] != null)
                        {
                            var suffix_ = body["suffix_"].Value<string>();
                            var session = context.Get<RoomSession>();
                            // A type 5 gift is sent only when suffix_ matches an entry in
                            // GiftMap2. The body is then given that gift's id, amount 1 and
                            // combonum 0 before ToSendGift reads it. An unknown suffix is dropped.
                            if (session.GiftMap2.ContainsKey(suffix_))
                            {
                                var gift = session.GiftMap2[suffix_];
                                body.Add("giftid_", gift.Id);
                                body.Add("amount_", 1);
                                body.Add("combonum_", 0);
                                DanmuHelper.Send(body.ToSendGift(context), context);
                            }
                        }
                    }
                }




            });

            //进入房间
            messageHandler.Add(600, (link, packet, context) =>
            {
                var session = context.Get<RoomSession>();
                var body = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(packet.body);    //间接转换
                if (body != null)
                {
                    // One room-entry packet yields two messages from the same body: the join
                    // notice and an updated user count.
                    DanmuHelper.Send(body.ToJoinRoomMessage(context), context);
                    DanmuHelper.Send(body.ToUserCountChanged(), context);
                }
            });


            //赠送礼物
            messageHandler.Add(200, (link, packet, context) =>
            {
                // The raw gift packet is written to the log before it is converted.
                context.ReportService.WriteLog(Newtonsoft.Json.JsonConvert.SerializeObject(packet));
                var session = context.Get<RoomSession>();
                var body = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(packet.body);    //间接转换
                if (body != null)
                {
                    DanmuHelper.Send(body.ToSendGift(context), context);
                }
            });


            messageHandler.Add(1102, (link, packet, context) =>
            {

            });

            messageHandler.Add(1103, (link, packet, context) =>
            {

            });


        }

        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            var msg = message as IProtocolMessage<Packet>;
            if (msg == null) return;

            var link = msg.Link;

            var pt = msg.Data.cmdId;

            var session = context.Get<RoomSession>();

            // isConnect becomes true on the first packet of any cmdId, so the authentication
            // announcement and Prepared run only once per session.
            if (!session.isConnect)
            {
                session.isConnect = true;

                if (session.AuthCookies.Any() && session.LoginUser != null)
                {
                    var authUser = session.LoginUser;

                    context.ReportService.WriteLog(String.Format("身份验证通过: UserId={0}, UserName={1}, NickName={2}",
                        authUser.Id,
                        authUser.Name,
                        authUser.NickName));

                    context.EventMessageService.SendMessage(new AuthSuccessedMessage { Message = authUser });

                    // The earlier SendDanmuMessage handler is removed before the new one is
                    // attached, so the Yizhibo sender replaces whatever was registered before.
                    context.EventMessageService.RemoveHandler<SendDanmuMessage>();

                    context.EventMessageService.OnMessage<SendDanmuMessage>(t => YizhiboDanmuHelper.SendDanmu(context, t.Message));
                }

                YizhiboDanmuHelper.Prepared(context);

            }

            if (messageHandler.ContainsKey(pt))
            {
                // A handler exception is logged with its message and stack trace and is not
                // rethrown, so one bad packet does not throw out of Handler.
                try
                {
                    messageHandler[pt].Invoke(link, msg.Data, context);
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
