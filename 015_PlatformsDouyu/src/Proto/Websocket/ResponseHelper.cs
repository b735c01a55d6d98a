/*
 * Handles decoded server replies for the session link and the danmu link of one room connection,
 * and feeds the results into the shared RoomSession and the event message service. A login reply
 * on the session link checks the cookie user, stores the account fields and sends the H5ckreq
 * request. A repeater list then opens a single WebSocket danmu link, whose open event sends the
 * danmu login. The danmu login reply joins the user group and raises the prepared event, which
 * builds the room, anchor and gift data. Room info, keep-alive and group replies only write
 * RoomSession values that later property messages read.
 */
using Calabash.JavascriptEngine;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.Douyu.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Platforms.Douyu.Proto.Websocket
{
    static class ResponseHelper
    {
        /// <summary>
        /// Authentication counts as passed only when the acf_username cookie is non-empty and
        /// equals the username in the reply. The account fields below are stored whether or not
        /// that check passes.
        /// </summary>
        static void SessionLoginRes(Decode res, INetLink link, IProtocolContext context)
        {
            var roomSession = context.Get<RoomSession>();
            var cookies = roomSession.cookies;
            var username = string.Empty;
            var nickname = string.Empty;
            if (cookies != null)
            {
                cookies.TryGetValue("acf_username", out username);
                cookies.TryGetValue("acf_nickname", out nickname);
                if (!string.IsNullOrEmpty(username) && username == res["username"])
                {
                    var user = new User { Id = username, NickName = nickname };
                    context.ReportService.WriteLog($"身份验证通过: UserId={user.Id}, UserName={user.Name}, NickName={user.NickName}");
                    context.EventMessageService.SendMessage(new AuthSuccessedMessage { Message = user });
                    // Any earlier SendDanmuMessage handler is removed before the new one is added,
                    // so a repeated login leaves one handler. Each chat message is then sent over
                    // this session link.
                    context.EventMessageService.RemoveHandler<SendDanmuMessage>();
                    context.EventMessageService.OnMessage<SendDanmuMessage>(x =>
                    {
                        var requestContent = RequestHelper.SendChatContent(context, x.Message);
                        link.SendRequest(requestContent.ToTcpPacket());
                    });
                }
            }
            roomSession.SetValue(RoomSession.my_uid, res.GetItemAsInt("userid"));
            roomSession.SetValue(RoomSession.my_username, res["username"]);
            roomSession.SetValue(RoomSession.my_nickname, res["nickname"]);
            // The same roomgroup value is stored under two keys, roomgroup and my_roomgroup.
            roomSession.SetValue(RoomSession.roomgroup, res.GetItemAsInt("roomgroup"));
            roomSession.SetValue(RoomSession.my_roomgroup, res.GetItemAsInt("roomgroup"));
            roomSession.SetValue(RoomSession.pg, res.GetItemAsInt("pg"));
            roomSession.SetValue(RoomSession.dmva, res["dmva"]);

            // H5ckreq is sent only after the session fields above are stored, so the request can
            // use them from the context.
            link.SendRequest(RequestHelper.H5ckreq(context).ToTcpPacket());
        }

        /// <summary>
        /// The kd value from each keep-alive reply overwrites session_link_kd. The same reply is
        /// then turned into an online-count and hot-value message.
        /// </summary>
        internal static void keepLiveResponse(this Decode res, INetLink link, IProtocolContext context)
        {
            var kd = res["kd"];
            context.Get<RoomSession>().SetValue(RoomSession.session_link_kd, kd);

            DanmuHelper.Send(res.ToOnlineUserCountAndHotValue(context), context);
        }

        internal static void Frank(Decode res, INetLink link, IProtocolContext context)
        {

        }

        internal static void RoomInfoRes(Decode res, INetLink link, IProtocolContext context)
        {
            // These values are stored under the DouyuDanmu property keys. SendPreparedEvent reads
            // them back when it publishes the anchor's Weight and FansNum.
            var weight = res.GetItemAsInt("weight");
            var fansnum = res.GetItemAsInt("fans_count");

            context.Get<RoomSession>().SetValue(DouyuDanmu.Weight, weight);
            context.Get<RoomSession>().SetValue(DouyuDanmu.FansNum, fansnum);
        }

        /// <summary>
        /// Dispatches by link name, because both links receive a login reply. A link whose name
        /// matches neither constant gets no handling.
        /// </summary>
        internal static void LoginRes(Decode res, INetLink link, IProtocolContext context)
        {
            if (link.Name == ProtocolMessageHandler.SessionLinkName)
                SessionLoginRes(res, link, context);
            if (link.Name == ProtocolMessageHandler.DanmuLinkName)
                DanmuLoginRes(res, link, context);
        }

        /// <summary>
        /// The group join is sent before the prepared event, and that event is raised only from the
        /// danmu link's login reply.
        /// </summary>
        static void DanmuLoginRes(Decode res, INetLink link, IProtocolContext context)
        {
            link.SendRequest(RequestHelper.UserJoinGroup(context).ToTcpPacket());
            context.SendPreparedEvent();
        }

        /// <summary>
        /// Stores the message group id as my_gid in the room session.
        /// </summary>
        internal static void Setmsggroup(Decode res, INetLink link, IProtocolContext context)
        {
            var gid = res.GetItemAsInt("gid");
            context.Get<RoomSession>().SetValue(RoomSession.my_gid, gid);
        }

        internal static void Msgrepeaterlist(Decode res, INetLink link, IProtocolContext context)
        {
            // Returns early when a danmu link already exists, so a repeated repeater list never
            // opens a second danmu link.
            if(context.ProtocolLink.NetLinks.Any(p=>p.Name == ProtocolMessageHandler.DanmuLinkName))
                return;
            var rid = res.GetItemAsInt("rid");
            var list = res["list"];
            if (string.IsNullOrEmpty(list))
            {
                list = res["list"];
            }
            if (string.IsNullOrEmpty(list))
                return;
            var host = Decode.Parse(list).Select(p => Decode.Parse(p.Value)).Random();
            var nr = host.GetItemAsInt("nr");
            var ip = host["ip"];
            var port = host.GetItemAsInt("port");
            // The heartbeat callback sends the danmu keep-alive request on whichever link and
            // context it is handed. The OnOpen handler sends the danmu login, whose reply reaches
            // LoginRes under DanmuLinkName.
            var danmLink = context.NetLinkFactory.CreateWebSocketLink(ProtocolMessageHandler.DanmuLinkName, new WebScoketServerEndpoint { Uri = $"wss://{ip}:{port}" }, context, new NetLinkHeartbeat(45, (l, c) =>
            {
                l.SendRequest(RequestHelper.DanmuLinkKeepLive(c).ToTcpPacket());
            }));
            danmLink.OnOpen += (sender, args) =>
            {
                danmLink.SendRequest(RequestHelper.DanmuUserLogin(context).ToTcpPacket());
            };
            context.ProtocolLink.AddNetLink(danmLink);
        }

        /// <summary>
        /// Collects gifts from three sources in order: the room gift template, the shared prop gift
        /// config, and the room's batter configs. Duplicate ids are then merged at the end.
        /// </summary>
        static List<Gift> GetGiftList(IProtocolContext context, params object[] param)
        {
            var webData = context.Get<WebData>();
            var list = new List<Gift>();
            var roomGiftTempId = webData.ROOM.GetValue("giftTempId").Value<string>();
            var roomGiftHost = webData.ROOM.GetValue("giftHost").Value<string>();
            list.AddRange(GetRoomGiftList(roomGiftTempId, context.Descriptor));

            string giftList;
            using (var http = new System.Net.Http.HttpClient())
            {
                giftList = http.GetAsync("https://webconf.douyucdn.cn//resource/common/prop_gift_list/prop_gift_config.json").Result.Content.ReadAsStringAsync().Result;
            }
            // The downloaded text becomes the return expression of a JavaScript function, next to
            // a DYConfigCallback that returns jsonify of its argument. The string that JsCallBack
            // returns is parsed as JSON with a data object keyed by gift id.
            var js = $@"{JavascriptHelper.CommonFunction}function JsCallBack() {{ 
									{"function DYConfigCallback(e){ return jsonify(e);} "}
									return {giftList};}}";
            using (var engine = JavascriptEngineHelper.Create())
            {
                var json = engine.CallFunction<string>(js, "JsCallBack");
                var jdata = JsonConvert.DeserializeObject<JObject>(json);
                var jrooms = jdata.GetValue("data").Value<JObject>();
                foreach (var jroom in jrooms)
                {
                    var id = jroom.Key;
                    var jObject = jroom.Value.Value<JObject>();
                    // A type of "1" gives an empty price list. Otherwise pc is read as an integer
                    // in hundredths, so pc 600 becomes a price of 6.00 in the default currency.
                    var gift = new Gift
                    {
                        Id = id,
                        Name = jObject["name"].Value<string>(),
                        Nickname = jObject["name"].Value<string>(),
                        Prices = jObject["type"].Value<string>() == "1" ? new List<Money>() : 
                        new List<Money> { new Money { Current = context.Descriptor.DefaultCurrency, Value = Convert.ToDecimal(jObject["pc"].Value<int>()) / 100 } },
                        Images= new List<Image>
                        {
                            new Image{ Url = jObject["himg"].Value<string>(),Width = 90,Height =90,Type = ImageType.Gift},
                        },
                        EffectBackgroundImages = new List<Image>
                        {
                            new Image{ Url = jObject["pc_full_bg_icon"].Value<string>(),Width = 336, Height = 50, Type = ImageType.Background}
                        }
                    };
                    list.Add(gift);
                }
            }
            // Both batter configs must be present, or neither is read. Their gifts carry no
            // images.
            if (webData.ROOM.GetValue("giftBatterConfig") != null && webData.ROOM.GetValue("propBatterConfig") != null)
            {
                var giftBatterConfig = webData.ROOM.GetValue("giftBatterConfig").Value<JObject>();
                var propBatterConfig = webData.ROOM.GetValue("propBatterConfig").Value<JObject>();
                foreach (var kv in giftBatterConfig)
                {
                    var id = kv.Key;
                    var obj = kv.Value as JObject;
                    var gift = new Gift
                    {
                        Id = id,
                        Name = obj["name"].Value<string>(),
                        Nickname = obj["name"].Value<string>(),
                        Prices = obj["type"].Value<string>() == "1" ? new List<Money>() :
                       new List<Money> { new Money { Current = context.Descriptor.DefaultCurrency, Value = Convert.ToDecimal(obj["pc"].Value<int>()) / 100 } }
                    };
                    list.Add(gift);
                }
                foreach (var kv in propBatterConfig)
                {
                    var id = kv.Key;
                    var obj = kv.Value as JObject;
                    var gift = new Gift
                    {
                        Id = id,
                        Name = obj["name"].Value<string>(),
                        Nickname = obj["name"].Value<string>(),
                        Prices = obj["type"].Value<string>() == "1" ? new List<Money>() :
                       new List<Money> { new Money { Current = context.Descriptor.DefaultCurrency, Value = Convert.ToDecimal(obj["pc"].Value<int>()) / 100 } }
                    };
                    list.Add(gift);
                }
            }

            // GroupBy keeps the last gift added for each id. For example, an id present in both
            // the room template and the prop config keeps the prop config entry, and an id that
            // also appears in a batter config keeps that imageless entry instead.
            var results = list.GroupBy(p => p.Id).Select(p => p.Last()).ToList();
            return results;
        }

        /// <summary>
        /// Downloads the template named by giftTempId and evaluates it through the same JavaScript
        /// wrapper. Here data is read as an array of gifts that each carry their own id.
        /// </summary>
        internal static List<Gift> GetRoomGiftList(string giftTempId, PlatformDescriptor descriptor)
        {
            var results = new List<Gift> ();
            using (var http = new System.Net.Http.HttpClient())
            {
                var tempJson = http.GetAsync("https://webconf.douyucdn.cn//resource/common/gift/gift_template/" + giftTempId + ".json").Result.Content.ReadAsStringAsync().Result;
                var js = $@"{JavascriptHelper.CommonFunction}function JsCallBack() {{ 
									{"function DYConfigCallback(e){ return jsonify(e);} "}
									return {tempJson};}}";
                using (var engine = JavascriptEngineHelper.Create())
                {
                    var json = engine.CallFunction<string>(js, "JsCallBack");
                    var jdata = JsonConvert.DeserializeObject<JObject>(json);
                    var jrooms = jdata.GetValue("data");
                    foreach (var jroom in jrooms)
                    {
                        var gift = new Gift
                        {
                            Id = jroom["id"].Value<string>(),
                            Name = jroom["name"].Value<string>(),
                            Nickname = jroom["name"].Value<string>(),
                            Prices =jroom["type"].Value<int>() == 1 ? new List<Money>() : new List<Money>
                            {
                                new Money{ Current = descriptor.DefaultCurrency,Value = Convert.ToDecimal(jroom["pc"].Value<int>()) / 100 }
                            },
                            Images = new List<Image>
                            {
                                new Image{ Url = jroom["himg"].Value<string>(), Width = 90, Height = 90, Type =ImageType.Gift },
                            },
                            EffectBackgroundImages = new List<Image>
                            {
                                 new Image{ Url = jroom["pc_full_bg_icon"].Value<string>(),Width = 336, Height = 50, Type = ImageType.Background}
                            }

                        };
                        results.Add(gift);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Reads the room, owner and level fields from WebData.ROOM. It then gets the gift list
        /// through DanmuHelper.GetGiftList, passing the room id and GetGiftList as the loader.
        /// </summary>
        static void SendPreparedEvent(this IProtocolContext context)
        {
            var webData = context.Get<WebData>();
            var roomId = webData.ROOM.GetValue("room_id").Value<string>();
            var roomName = webData.ROOM.GetValue("room_name").Value<string>();
            var ownerId = webData.ROOM.GetValue("owner_uid").Value<string>();
            var ownerName = webData.ROOM.GetValue("owner_name").Value<string>();
            var level = webData.ROOM.GetValue("levelInfo").Value<JObject>().GetValue("level").Value<int>();
            var gifts = DanmuHelper.GetGiftList(context, roomId, GetGiftList, true);
            var nobleMap = context.Get<RoomSession>().Get<Dictionary<string, string>>(RoomSession.nobleMap);
            var giftTempId = webData.ROOM.GetValue("giftTempId").Value<string>();
            var preparedMessage = new ProtocolPreparedMessage
            {
                Message = new ProtocolPreparedEventArgs
                {
                    RoomInfo = new Room
                    {
                        Id = roomId,
                        Name = roomName,
                        Title = roomName,
                        Properties = new List<string>
                        {
                            DouyuDanmu.UserCount,
                        },
                    },
                    AnchorInfo = new Anchor
                    {
                        Id = ownerId,
                        Name = ownerName,
                        NickName = ownerName,
                        Role = UserRole.主播,
                        Titles = new List<UserTitle>(),
                        Properties = new List<string>
                        {
                            DouyuDanmu.Weight,
                            DouyuDanmu.FansNum
                        }
                    },
                    Faces = context.Descriptor.FaceList,
                    Gifts = gifts,
                    RoomGiftList = GetRoomGiftList(giftTempId, context.Descriptor),
                    Grades = context.Descriptor.GradeList,
                    Titles = context.Descriptor.Titles,
                    DanmuConfigure = new DanmuConfigure
                    {
                        ActionMap = context.Descriptor.ActionMap,
                        FaceTagStartWith = context.Descriptor.FaceTagStartWith,
                        Template = context.Descriptor.Template,
                    }
                }
            };
            // Replaces the follow actions with one action per noble map entry. For example, a key
            // "3" with value "X" gives Id "Noble_3" and Name "开通了贵族[X]".
            preparedMessage.Message.DanmuConfigure.ActionMap.FollowAction = nobleMap.Select(p => new Calabash.Platform.Model.Action
            {
                Id = $"Noble_{p.Key}",
                Name = $"开通了贵族[{p.Value}]",
            }).ToList();
            context.EventMessageService.SendMessage(preparedMessage);


            // After the prepared message, the current counters from RoomSession are published as
            // property values. They include the Weight and FansNum stored by RoomInfoRes.
            var roomSession = context.Get<RoomSession>();
            var userCount = roomSession.Get<int>(DouyuDanmu.UserCount);
            var weight = roomSession.Get<int>(DouyuDanmu.Weight);
            var fansNum = roomSession.Get<int>(DouyuDanmu.FansNum);
            var nobleOnlieCount = roomSession.Get<int>(DouyuDanmu.NobleOnlieCount);
            context.EventMessageService.SendMessage(new PropertyValueChangedMessage
            {
                Message = new PropertyValueList
                {
                    new PropertyValue{ Owner = PropertyOwner.Room, Property = DouyuDanmu.UserCount, Value = userCount.ToString() },
                    new PropertyValue{ Owner = PropertyOwner.Anchor, Property = DouyuDanmu.Weight, Value = weight.ToString() },
                    new PropertyValue{ Owner = PropertyOwner.Anchor, Property = DouyuDanmu.FansNum, Value = fansNum.ToString() },
                    new PropertyValue{ Owner = PropertyOwner.Room, Property = DouyuDanmu.NobleOnlieCount, Value = nobleOnlieCount.ToString() },
                }
            });
        }
    }
}
