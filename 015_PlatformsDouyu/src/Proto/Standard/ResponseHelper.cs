/*
 * Turns Douyu server replies into room state and the initial "prepared" event for the client.
 * LoginRes and RoomInfoRes copy reply fields into the RoomSession held by the context. After
 * login, LoginRes sends the keep-alive and join-group requests and then raises the prepared event.
 * That event carries room, anchor, gift and configuration data, followed by the current property
 * values. The gift list is merged from three JSON sources: the room's gift template, the global
 * prop gift config, and the batter configs in the page's room data. When the same Id appears more
 * than once, the later source wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.Douyu.Model;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using System.Security.Cryptography;
using System.Web;
using Platforms.Douyu.Proto.Custom;
using System.Net.Http;
using Calabash.JavascriptEngine;

namespace Platforms.Douyu.Proto.Standard
{
    internal static class ResponseHelper
    {
        /// <summary>
        /// 登录请求回复的处理
        /// </summary>
        internal static void LoginRes(Decode res, INetLink link, IProtocolContext context)
        {
            // Expects a RoomSession already set on the context, as DouyuAuthService.SetAuth does.
            var session = context.Get<RoomSession>();
            session.SetValue(RoomSession.my_uid, res.GetItemAsInt("userid"));
            session.SetValue(RoomSession.my_username, res["username"]);
            session.SetValue(RoomSession.my_nickname, res["nickname"]);
            // The same roomgroup field is stored under two keys, roomgroup and my_roomgroup.
            session.SetValue(RoomSession.roomgroup, res.GetItemAsInt("roomgroup"));
            session.SetValue(RoomSession.my_roomgroup, res.GetItemAsInt("roomgroup"));
            session.SetValue(RoomSession.pg, res.GetItemAsInt("pg"));
            // Keep-alive and group join are sent before the prepared event is raised, and in this
            // order.
            link.SendRequest(RequestHelper.SessionLinkKeepLive(context).ToTcpPacket(), 0);
            link.SendRequest(RequestHelper.UserJoinGroup(context).ToTcpPacket(), 0);
            context.SendPreparedEvent();
        }

        internal static void RoomInfoRes(Decode res, INetLink link, IProtocolContext context)
        {
            // Weight and fan count are kept in the session so SendPreparedEvent can publish them
            // as anchor properties.
            int weight = res.GetItemAsInt("weight");
            int fans = res.GetItemAsInt("fans_count");
            context.Get<RoomSession>().SetValue(DouyuDanmu.Weight, weight);
            context.Get<RoomSession>().SetValue(DouyuDanmu.FansNum, fans);
        }

        /// <summary>
        /// 获取礼物列表
        /// </summary>
        private static List<Gift> GetGiftList(IProtocolContext context, params object[] param)
        {
            // WebData.ROOM holds the room JSON. It supplies the gift template id, the gift host
            // and the optional batter configs.
            WebData jsObject = context.Get<WebData>();
            List<Gift> gifts = new List<Gift>();
            List<Gift> result;
            string giftTempId = jsObject.ROOM.GetValue("giftTempId").Value<string>();
            string giftHost = jsObject.ROOM.GetValue("giftHost").Value<string>();

            #region 获得当前房间礼物列表

            // Room template gifts go in first so that same-Id entries from the later sources
            // replace them in the final grouping.
            gifts.AddRange(GetRoomGiftList(giftTempId, context.Descriptor));

            #endregion

            #region 获得全局部落鱼翅配置信息

            using (HttpClient client = new HttpClient())
            {
                // Blocks on the request and on reading the body. The reply is parsed by
                // ParseConfigCallback, so a callback-wrapped body is accepted.
                string response = client.GetAsync("https://webconf.douyucdn.cn//resource/common/prop_gift_list/prop_gift_config.json").Result.Content.ReadAsStringAsync().Result;
                {
                    // The data object is keyed by gift id. Each value carries name, type and pc.
                    var data = ParseConfigCallback(response);
                    // 将礼物列表结果作为可迭代对象添加到数据集
                    JObject giftDataJsonSingle = data.GetValue("data").Value<JObject>();
                    // 遍历获得的每个礼物项，添加并转换
                    foreach (var item in giftDataJsonSingle)
                    {
                        #region Nickname参数

                        string key1 = item.Key;
                        JObject singleGift = item.Value.Value<JObject>();
                        // Type "1" gets an empty price list. Any other type is priced at pc
                        // divided by 100 in the platform's default currency, e.g. pc 600 gives 6.
                        gifts.Add(new Gift
                        {
                            Id = key1,
                            Name = singleGift["name"].Value<string>(),
                            Nickname = singleGift["name"].Value<string>(),
                            Prices = singleGift["type"].Value<string>() != "1" ? new List<Money>()
                            {
                                new Money
                                {
                                    Current=context.Descriptor.DefaultCurrency,
                                    Value= Decimal.Divide(singleGift["pc"].Value<int>(),100)
                                }
                            }
                            : new List<Money>()
                        });
                        #endregion
                    }
                }
            }

            #endregion

            #region 猫粮与补给配置信息

            // Both batter configs must be present, otherwise neither is read and only the first
            // two sources are used.
            if (jsObject.ROOM.GetValue("giftBatterConfig") != null && jsObject.ROOM.GetValue("propBatterConfig") != null)
            {
                var giftBatterConfig = jsObject.ROOM.GetValue("giftBatterConfig").Value<JObject>();
                var propBatterConfig = jsObject.ROOM.GetValue("propBatterConfig").Value<JObject>();

                #region 猫粮

                foreach (var item in giftBatterConfig)
                {
                    #region Nickname参数

                    string key1 = item.Key;
                    // Each value is cast with as JObject, and its name, type and pc are read the
                    // same way as for the global config.
                    JObject singleGift = item.Value as JObject;
                    gifts.Add(new Gift
                    {
                        Id = key1,
                        Name = singleGift["name"].Value<string>(),
                        Nickname = singleGift["name"].Value<string>(),
                        Prices = singleGift["type"].Value<string>() != "1" ? new List<Money>()
                        {
                            new Money
                            {
                                Current=context.Descriptor.DefaultCurrency,
                                Value= Decimal.Divide(singleGift["pc"].Value<int>(),100)
                            }
                        }
                        : new List<Money>()
                    });
                    #endregion
                }
                #endregion

                #region 补给

                // Added after the cat food entries, so a prop entry wins over a cat food entry
                // with the same Id.
                foreach (var item in propBatterConfig)
                {
                    #region Nickname参数

                    string key1 = item.Key;
                    JObject singleGift = item.Value as JObject;
                    gifts.Add(new Gift
                    {
                        Id = key1,
                        Name = singleGift["name"].Value<string>(),
                        Nickname = singleGift["name"].Value<string>(),
                        Prices = singleGift["type"].Value<string>() != "1" ? new List<Money>()
                        {
                            new Money
                            {
                                Current=context.Descriptor.DefaultCurrency,
                                Value= Decimal.Divide(singleGift["pc"].Value<int>(),100)
                            }
                        }
                        : new List<Money>()
                    });
                    #endregion
                }
                #endregion

            }

            #endregion

            // GroupBy keeps groups in the order each Id first appeared, and Last() takes the most
            // recently added entry. So if Id "824" is both in the room template and in the global
            // config, the global config entry is kept, at the room template position.
            result = gifts.GroupBy(p => p.Id).Select(p => p.Last()).ToList();

            return result;
        }

        /// <summary>
        /// 获取当前房间礼物列表
        /// </summary>
        internal static List<Gift> GetRoomGiftList(string giftTempId, PlatformDescriptor descriptor)
        {
            // Fetches the template JSON named by giftTempId. A null id is escaped as an empty
            // name.
            List<Gift> gifts = new List<Gift>();
            using (HttpClient client = new HttpClient())
            {
                string response = client.GetAsync($"https://webconf.douyucdn.cn//resource/common/gift/gift_template/{Uri.EscapeDataString(giftTempId ?? string.Empty)}.json").Result.Content.ReadAsStringAsync().Result;
                {
                    var data = ParseConfigCallback(response);
                    // Here data is iterated item by item, and each item carries its own id field,
                    // unlike the keyed object in the global config.
                    JToken giftDataJson = data.GetValue("data");
                    // 将礼物列表结果作为可迭代对象添加到数据集
                    foreach (var item in giftDataJson)
                    {
                        #region Nickname参数

                        JToken giftDataJsonSingle = item;
                        gifts.Add(new Gift
                        {
                            Id = giftDataJsonSingle["id"].Value<string>(),
                            Name = giftDataJsonSingle["name"].Value<string>(),
                            Nickname = giftDataJsonSingle["name"].Value<string>(),
                            Prices = giftDataJsonSingle["type"].Value<string>() != "1" ? new List<Money>()
                            {
                                new Money
                                {
                                    Current=descriptor.DefaultCurrency,
                                    Value= Decimal.Divide(giftDataJsonSingle["pc"].Value<int>(),100)
                                }
                            }
                            : new List<Money>()
                        });
                        #endregion
                    }
                }
            }
            return gifts;
        }

        private static JObject ParseConfigCallback(string response)
        {
            // Strips a JSONP-style wrapper. For example, cb({"data":[]}) becomes {"data":[]}. A
            // body already starting with "{" or lacking a parenthesis pair is parsed as is, and a
            // null response becomes an empty string, which JObject.Parse rejects by throwing.
            string body = (response ?? string.Empty).Trim();
            int start = body.IndexOf('(');
            int end = body.LastIndexOf(')');
            // end > start keeps Substring's length non-negative. Taking the last ')' keeps
            // parentheses nested inside the JSON.
            if (!body.StartsWith("{") && start >= 0 && end > start)
                body = body.Substring(start + 1, end - start - 1);
            return JObject.Parse(body);
        }

        /// <summary>
        /// 发送初始化包
        /// </summary>
        private static void SendPreparedEvent(this IProtocolContext context)
        {
            // Room and owner fields come from the page room JSON. The owner is used as the anchor.
            var web = context.Get<WebData>();
            string roomId = web.ROOM.GetValue("room_id").Value<string>();
            string roomName = web.ROOM.GetValue("room_name").Value<string>();
            string chatId = web.ROOM.GetValue("owner_uid").Value<string>();
            string chatName = web.ROOM.GetValue("owner_name").Value<string>();
            // The anchor grade is read from the nested levelInfo.level value.
            int chatGrade = web.ROOM.GetValue("levelInfo").Value<JObject>().GetValue("level").Value<int>();

            // Passes roomId and the GetGiftList builder to DanmuHelper.GetGiftList, which returns
            // the gift list used in the event.
            List<Gift> Gifts = DanmuHelper.GetGiftList(context, roomId, GetGiftList);
            // The noble map from the session turns into follow actions below.
            Dictionary<string, string> NobleMap = context.Get<RoomSession>().Get<Dictionary<string, string>>(RoomSession.nobleMap);

            var preparedMessage = new ProtocolPreparedMessage
            {
                Message = new ProtocolPreparedEventArgs
                {
                    RoomInfo = new Room
                    {
                        Id = roomId,
                        Name = roomName,
                        Title = roomName,
                        Properties = new List<string> { DouyuDanmu.UserCount }
                    },
                    AnchorInfo = new Anchor
                    {
                        Id = chatId,
                        Name = chatName,
                        NickName = chatName,
                        Role = UserRole.User,
                        Titles = new List<UserTitle>(),
                        Properties = new List<string> { DouyuDanmu.Weight, DouyuDanmu.FansNum }
                    },
                    Faces = context.Descriptor.FaceList,
                    Gifts = Gifts,
                    Grades = context.Descriptor.GradeList,
                    Titles = context.Descriptor.Titles,
                    DanmuConfigure = new DanmuConfigure
                    {
                        ActionMap = context.Descriptor.ActionMap,
                        FaceTagStartWith = context.Descriptor.FaceTagStartWith,
                        Template = context.Descriptor.Template
                    }
                }
            };
            // Each noble entry becomes an action. For example, key "3" with value V gives Id
            // "Noble_3" and Name "开通了贵族[V]". This replaces any FollowAction list already on the
            // descriptor's ActionMap.
            preparedMessage.Message.DanmuConfigure.ActionMap.FollowAction = NobleMap.Select(p => new Calabash.Platform.Model.Action
            {
                Id = string.Format("Noble_{0}", p.Key),
                Name = string.Format("开通了贵族[{0}]", p.Value)
            }).ToList();
            // The prepared event goes out first, so receivers know the room, anchor and property
            // names before the values arrive.
            context.EventMessageService.SendMessage(preparedMessage);
            // Publishes the current session values for user count, weight, fans and noble online
            // count, each read as int and sent as a string.
            context.EventMessageService.SendMessage(
                new PropertyValueChangedMessage
                {
                    Message = new PropertyValueList
                    {
                        new PropertyValue
                        {
                            Owner = Calabash.Platform.Model.PropertyOwner.Room,
                            Property = DouyuDanmu.UserCount,
                            Value = context.Get<RoomSession>().Get<int>(DouyuDanmu.UserCount).ToString()
                        },
                        new PropertyValue
                        {
                            Owner = Calabash.Platform.Model.PropertyOwner.Anchor,
                            Property = DouyuDanmu.Weight,
                            Value = context.Get<RoomSession>().Get<int>(DouyuDanmu.Weight).ToString()
                        },
                        new PropertyValue
                        {
                            Owner = Calabash.Platform.Model.PropertyOwner.Anchor,
                            Property = DouyuDanmu.FansNum,
                            Value = context.Get<RoomSession>().Get<int>(DouyuDanmu.FansNum).ToString()
                        },
                        new PropertyValue
                        {
                            Owner = Calabash.Platform.Model.PropertyOwner.Room,
                            Property = DouyuDanmu.NobleOnlieCount,
                            Value = context.Get<RoomSession>().Get<int>(DouyuDanmu.NobleOnlieCount).ToString()
                        }
                    }
                });
        }
    }
}
