/*
 * Turns batches of decoded Bilibili packets into platform messages. Handler takes a list of
 * packets and passes each to Dispatch in order. Dispatch branches on the packet type: 8 runs
 * one-time room preparation from the RoomSession held in the context, 3 reads a big-endian user
 * count, and 5 parses a JSON payload and routes it by its cmd field through the messageHandlers
 * table. Packets of any other type are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Platforms.Bilibili.Model;
using Newtonsoft.Json.Linq;

namespace Platforms.Bilibili {
    class ProtocolMessageHandler : IProtocolMessageHandler {

        /// <summary>
        /// Maps a cmd value to the converter that builds and sends the matching platform message;
        /// the lookup is case-sensitive.
        /// </summary>
        Dictionary<string, Action<JObject, IProtocolContext>> messageHandlers;

        /// <summary>
        /// Registers the cmd routes: both DANMU_MSG spellings go to the chat converter, and WELCOME
        /// and INTERACT_WORD both go to the join-room converter; Add throws on a duplicate key.
        /// </summary>
        private ProtocolMessageHandler () {
            messageHandlers = new Dictionary<string, Action<JObject, IProtocolContext>> ();
            messageHandlers.Add ("DANMU_MSG", (JObject data, IProtocolContext context) => BilibiliDanmu.Send (BilibiliDanmu.ToChatMessage (data, context), context));
            messageHandlers.Add ("DANMU_MSG:4:0:2:2:2:0", (JObject data, IProtocolContext context) => BilibiliDanmu.Send (BilibiliDanmu.ToChatMessage (data, context), context));
            messageHandlers.Add ("SEND_GIFT", (JObject data, IProtocolContext context) => BilibiliDanmu.Send (BilibiliDanmu.ToSendGift (data, context), context));
            messageHandlers.Add ("WELCOME", (JObject data, IProtocolContext context) => BilibiliDanmu.Send (BilibiliDanmu.ToJoinRoom (data, context), context));
            messageHandlers.Add ("INTERACT_WORD", (JObject data, IProtocolContext context) => BilibiliDanmu.Send (BilibiliDanmu.ToJoinRoom (data, context), context));
        }

        /// <summary>
        /// Ignores any message whose payload is not a list of BilibiliPacket; otherwise each packet
        /// is dispatched in list order with the message's link.
        /// </summary>
        public void Handler<T> (T message, IProtocolContext context) where T : IProtocolMessage {
            var msg = message as IProtocolMessage<List<BilibiliPacket>>;
            if (msg == null) return;
            msg.Data.ForEach (p => Dispatch (p, msg.Link, context));
        }

        private void Dispatch (BilibiliPacket packet, INetLink link, IProtocolContext context) {
            switch (packet.MsgType) {
                // Type 8 uses double-checked locking: the outer check skips the lock once the
                // session is prepared, and the inner one stops a second thread that waited on the
                // lock.
                case 8:RoomSession session = context.Get<RoomSession>();
                if (!session.IsPrepared) {
                    lock (this) {
                        if (!session.IsPrepared) {
                            // Without a logged-in user, the auth report and the danmu sender are
                            // skipped, but the room is still marked prepared.
                            if(session.LoginUser != null){
                                context.ReportService.WriteLog($"身份验证通过: UserId={session.LoginUser.Id}, UserName={session.LoginUser.Name}, NickName={session.LoginUser.NickName}");
                                context.EventMessageService.SendMessage(new AuthSuccessedMessage{ Message = session.LoginUser });
                                // Removing any earlier SendDanmuMessage handler first leaves only
                                // this one subscribed.
                                context.EventMessageService.RemoveHandler<SendDanmuMessage>();
                                context.EventMessageService.OnMessage<SendDanmuMessage>(x => {
                                    var result = BilibiliDanmu.SendDanmu(context, x.Message);
                                });
                            }
                            // Set inside the lock before the messages go out, so a later type-8
                            // packet reaching the inner check skips preparation.
                            session.IsPrepared = true;
                            context.EventMessageService.SendMessage (BilibiliDanmu.ToProtocolPreparedMessage (context));
                            JObject roomInfo = session.roomInfo;
                            JObject Anchor = session.Anchor;
                            // Each value falls back to "0" when no roomInfo is stored.
                            string OnlineCount = roomInfo == null ? "0" : roomInfo["online"].Value<string> ();
                            string FansNum = roomInfo == null ? "0" : roomInfo["attention"].Value<string> ();
                            string GiftScore = roomInfo == null ? "0" : Anchor["level"]["anchor_score"].Value<string> ();
                            // The three values go out together as one list: online count for the
                            // room, fan count and gift score for the anchor.
                            PropertyValueList props = new PropertyValueList ();
                            props.Add (new PropertyValue { Owner = PropertyOwner.Room, Property = BilibiliDanmu.OnlineCount, Value = OnlineCount });
                            props.Add (new PropertyValue { Owner = PropertyOwner.Anchor, Property = BilibiliDanmu.FansNum, Value = FansNum });
                            props.Add (new PropertyValue { Owner = PropertyOwner.Anchor, Property = BilibiliDanmu.GiftScore, Value = GiftScore });
                            BilibiliDanmu.Send (props, context);
                        }
                    }
                }
                    break;
                case 3:
                    // Type 3: the first four bytes hold a big-endian int, reversed for
                    // BitConverter on a little-endian host, e.g. 00 00 01 2C gives 300; shorter
                    // payloads are ignored.
                    if (packet.Content.Length >= 4) {
                        int count = BitConverter.ToInt32 (packet.Content.Take (4).Reverse ().ToArray (), 0);
                        BilibiliDanmu.Send (BilibiliDanmu.ToUserCount (count), context);
                    }
                    break;
                // Type 5: the payload is UTF-8 JSON; the "cmd" key is found case-insensitively,
                // but its value must match a table key exactly.
                case 5:var json = System.Text.Encoding.UTF8.GetString (packet.Content);
                    var jsonObj = Newtonsoft.Json.JsonConvert.DeserializeObject<JObject> (json);
                    var cmd = jsonObj.GetValue ("cmd", StringComparison.OrdinalIgnoreCase).Value<string> ();
                    Action<JObject, IProtocolContext> handler = null;
                    if(messageHandlers.TryGetValue(cmd, out handler)) {
                        handler(jsonObj, context);
                    } else {
                        // Commands without a route are logged as their raw JSON, not raised as
                        // errors.
                        context.ReportService.WriteLog(json);
                    }
                    break;
            }

        }
    }
}
