/*
 * Turns Bilibili live-room JSON into the platform's shared model and sends the results through the
 * protocol context's event service. Room and anchor JSON kept on the RoomSession become Room and
 * Anchor objects. Raw danmu packets become join, chat and gift messages. Gift lists from the
 * platform-wide gift config and from the room JSON are merged and de-duplicated by id.
 * ToProtocolPreparedMessage stores the merged gifts in session.Gifts, which ToSendGift reads to
 * resolve gift ids, so it has to run before gift packets are converted.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.Bilibili.Model;
using Protocol = Calabash.Platform.Protocol.ServerContract;
using CPM = Calabash.Platform.Model;
using CPU = Calabash.Platform.Utility;


namespace Platforms.Bilibili
{
    /// <summary>
    /// Keeps no per-room state of its own; every room-specific value is read from the RoomSession
    /// fetched from the protocol context.
    /// </summary>
    internal static class BilibiliDanmu
    {
        /// <summary>
        /// Property keys listed by ToRoom and ToAnchor and reused as the Property names of later
        /// PropertyValue updates, so a declared key and its update only meet if both use these same
        /// strings.
        /// </summary>
        internal static string OnlineCount = "UserCount";
        internal static string FansNum = "FansNum";
        internal static string GiftScore = "GiftScore";
        /// <summary>
        /// Upper bound on characters SendDanmu posts; a 25-character message keeps only its first
        /// 20.
        /// </summary>
        private static int SendMaxLength = 20;
        /// <summary>
        /// Internal keys for the two VIP kinds; VipName turns them into display titles, and a key
        /// not in the map is used as it stands.
        /// </summary>
        private static readonly string monthVip = "vip";
        private static readonly string yearVip = "svip";
        private static readonly Dictionary<string, string> VipName = new Dictionary<string, string>
        {
            { monthVip, "老爷" },
            { yearVip, "年费老爷" }
        };

        /// <summary>
        /// Adds one image for each key present among img, gif and gif_url, in that order, with
        /// fixed sizes: 50×50 and 140×140 as still pictures, 80×80 as an animation. An object with
        /// none of these keys yields an empty list, not null.
        /// </summary>
        private static List<CPM.Image> ToImageList(this JObject p)
        {
            List<CPM.Image> images = new List<CPM.Image>();

            if (p["img"] != null) images.Add(new CPM.Image() { Url = p.GetValue("img").Value<string>(), Type = CPM.ImageType.图片, Height = 50, Width = 50 });
            if (p["gif"] != null) images.Add(new CPM.Image() { Url = p.GetValue("gif").Value<string>(), Type = CPM.ImageType.图片, Height = 140, Width = 140 });
            if (p["gif_url"] != null) images.Add(new CPM.Image() { Url = p.GetValue("gif_url").Value<string>(), Type = CPM.ImageType.动画, Height = 80, Width = 80 });



            return images;
        }

        /// <summary>
        /// Looks the level up in session.UserGradeMap; an unmapped level leaves grade null, so
        /// callers must accept a null Grade.
        /// </summary>
        internal static CPM.UserGrade ToUserGrade(this int level, RoomSession session)
        {
            CPM.UserGrade grade = null;
            session.UserGradeMap.TryGetValue(level, out grade);

            return grade;
        }

        internal static CPM.Room ToRoom(this RoomSession session)
        {
            // Name and Title both come from the "title" field of session.roomInfo. Only the
            // OnlineCount property is declared for the room, and ToUserCount supplies its values.
            CPM.Room roomInfo = new CPM.Room
            {
                Id = session.show_room_id,
                Name = session.roomInfo.GetValue("title").Value<string>(),
                Title = session.roomInfo.GetValue("title").Value<string>(),
                Properties = new List<string> { OnlineCount },

            };



            return roomInfo;
        }

        internal static CPM.Anchor ToAnchor(this RoomSession session)
        {
            // Fallback anchor with only role and property keys. It is kept when any lookup in the
            // try block fails.
            CPM.Anchor anchor = new CPM.Anchor
            {
                Role = CPM.UserRole.主人,
                Properties = new List<System.String> { FansNum, GiftScore }
            };



            // The whole object is replaced only if info.uid, info.uname and
            // level.master_level.level can all be read; any missing field throws, the exception is
            // swallowed, and the fallback without Id, Name or Grade is returned.
            try
            {
                anchor = new CPM.Anchor
                {
                    Id = session.Anchor.GetValue("info").Value<JObject>().GetValue("uid").Value<string>(),
                    Name = session.Anchor.GetValue("info").Value<JObject>().GetValue("uname").Value<string>(),
                    NickName = session.Anchor.GetValue("info").Value<JObject>().GetValue("uname").Value<string>(),
                    Grade = session.Anchor.GetValue("level").Value<JObject>().GetValue("master_level").Value<JObject>().GetValue("level").Value<int>().ToUserGrade(session),
                    Role = CPM.UserRole.主人,
                    Properties = new List<System.String> { FansNum, GiftScore },
                    Titles = new List<CPM.UserTitle>(),

                };
            }
            catch { }


            return anchor;
        }

        internal static List<CPM.Gift> ToRoomGifts(this JObject roomInfo, CPM.PlatformDescriptor descriptor)
        {
            List<CPM.Gift> gifts = new List<CPM.Gift>();

            // Without a "roomgifts" entry nothing is read, and the result is an empty list.
            if (roomInfo.GetValue("roomgifts") != null)
            {

                // 礼物信息
                var jArray = roomInfo.GetValue("roomgifts").Value<JArray>();
                // OfType<JObject> skips array elements that are not objects; each gift is priced
                // once in the descriptor's default currency.
                gifts = jArray.OfType<JObject>().Select(p =>
                {
                    return new CPM.Gift
                    {
                        Id = p.GetValue("id").Value<string>(),
                        Name = p.GetValue("name").Value<string>(),
                        Nickname = p.GetValue("name").Value<string>(),
                        Prices = new List<CPM.Money>() { new CPM.Money { Current = descriptor.DefaultCurrency, Value = p.GetValue("price").Value<decimal>() } },
                        Images = ToImageList(p),
                    };
                }).ToList();


                // 活动小礼物
                var jArray2 = roomInfo.GetValue("activity_gift").Value<JArray>();
                // Activity gifts are appended after the room gifts and always priced at 0.
                gifts.AddRange(jArray2.OfType<JObject>().Select(p =>
                {
                    return new CPM.Gift
                    {
                        Id = p.GetValue("id").Value<string>(),
                        Name = p.GetValue("name").Value<string>(),
                        Nickname = p.GetValue("name").Value<string>(),
                        Prices = new List<CPM.Money>() { new CPM.Money { Current = descriptor.DefaultCurrency, Value = 0 } },
                        Images = ToImageList(p),
                    };
                }).ToList());
            }

            return gifts;
        }

        /// <summary>
        /// 取平台上定义的所有礼物列表
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        internal static List<CPM.Gift> GetPlatfromGiftList(Protocol.IProtocolContext context)
        {
            List<CPM.Gift> images = new List<CPM.Gift>();
            // Any failure (network, JSON, or a missing id, name, coin_type or price) is swallowed,
            // and the gifts collected before it are returned, possibly none.
            try
            {
                var url = "https://api.live.bilibili.com/gift/v3/live/gift_config";

                using (HttpClient client = new HttpClient())
                {
                    string content = client.GetAsync(url).Result.Content.ReadAsStringAsync().Result;

                    JObject json = JsonConvert.DeserializeObject<JObject>(content);

                    // The data is used only when code is 0 and data is an array; otherwise the
                    // result stays empty.
                    if (json["code"] != null && json["code"].Value<int>() == 0 && json["data"] != null && json["data"].Type == JTokenType.Array)
                    {
                        var currency = context.Descriptor;
                        // Currencies are matched by name in the descriptor. If one is missing,
                        // gifts of that coin type get no price.
                        var gold = currency.CurrencyList.Where(p => p.Name.ToLower() == "金瓜子").FirstOrDefault();
                        var silver = currency.CurrencyList.Where(p => p.Name.ToLower() == "银瓜子").FirstOrDefault();


                        var datas = json["data"] as JArray;
                        foreach (JToken token in datas)
                        {
                            JObject p = token.Value<JObject>();

                            var gift = new CPM.Gift
                            {
                                Id = p.GetValue("id").Value<string>(),
                                Name = p.GetValue("name").Value<string>(),
                                Nickname = p.GetValue("name").Value<string>(),
                                Prices = new List<CPM.Money>() { },
                                Images = ToImageList(p),
                            };

                            // The coin type is trimmed and lower-cased, so " Gold " becomes
                            // "gold". A type that is neither gold nor silver leaves Prices empty.
                            var coin_type = p["coin_type"].Value<string>().Trim().ToLower();
                            var price = p["price"].Value<decimal>();

                            if (coin_type == "gold" && gold != null)
                            {
                                gift.Prices.Add(new CPM.Money() { Current = gold, Value = price });
                            }

                            if (coin_type == "silver" && silver != null)
                            {
                                gift.Prices.Add(new CPM.Money() { Current = silver, Value = price });
                            }

                            // The gift is added even when Prices stayed empty.
                            images.Add(gift);

                        }
                    }
                }

            }
            catch { }


            return images;
        }

        /// <summary>
        /// Has the GetGiftListAction delegate shape so that ToProtocolPreparedMessage can hand it
        /// to CPU.DanmuHelper.GetGiftList as the loader.
        /// </summary>
        internal static List<Calabash.Platform.Model.Gift> GetGiftList(
            Calabash.Platform.Protocol.ServerContract.IProtocolContext context,
            params object[] param)
        {
            var session = context.Get<Platforms.Bilibili.Model.RoomSession>();
            List<CPM.Gift> gifts = new List<CPM.Gift>();
            // Order matters: the platform config comes first, then room-specific gifts, then gifts
            // from roomInfo.
            gifts.AddRange(GetPlatfromGiftList(context));
            gifts.AddRange(GetRoomGiftList(session.room_id, context.Descriptor));
            gifts.AddRange(ToRoomGifts(session.roomInfo, context.Descriptor));


            // Keeps the first gift for each Id. If id "1" appears in both the platform config and
            // roomInfo, the config entry with its gold or silver price wins.
            var res = gifts.GroupBy(p => p.Id).Select(p => p.FirstOrDefault()).ToList();



            return res;
        }

        /// <summary>
        /// 创建一个消息包
        /// </summary>
        /// <returns></returns>
        internal static Protocol.ProtocolPreparedMessage ToProtocolPreparedMessage(this Protocol.IProtocolContext context)
        {
            var session = context.Get<Platforms.Bilibili.Model.RoomSession>();
            // The gift list for the show room is obtained through CPU.DanmuHelper, with
            // GetGiftList passed as the loader.
            List<CPM.Gift> gifts = CPU.DanmuHelper.GetGiftList(context, session.show_room_id, new CPU.DanmuHelper.GetGiftListAction(GetGiftList), false);

            // The platform gift config is fetched again separately and sent as RoomGiftList next
            // to the merged Gifts.
            var platformGifts = GetPlatfromGiftList(context);

            // ToDictionary throws on a duplicate or null Id. This assignment is the table
            // ToSendGift later uses to resolve gift ids.
            session.Gifts = gifts.ToDictionary(p => p.Id, p => p);

            // Faces, grades, titles and the danmu template settings are copied straight from the
            // platform descriptor.
            Protocol.ProtocolPreparedMessage message = new Protocol.ProtocolPreparedMessage()
            {
                Message = new CPM.ProtocolPreparedEventArgs
                {
                    RoomInfo = session.ToRoom(),
                    AnchorInfo = session.ToAnchor(),
                    Gifts = gifts,
                    RoomGiftList = platformGifts,
                    Faces = context.Descriptor.FaceList,
                    Grades = context.Descriptor.GradeList,
                    Titles = context.Descriptor.Titles,
                    DanmuConfigure = new CPM.DanmuConfigure
                    {
                        Template = context.Descriptor.Template,
                        ActionMap = context.Descriptor.ActionMap,
                        FaceTagStartWith = context.Descriptor.FaceTagStartWith,
                    }
                }
            };

            return message;
        }

        internal static void Send(this CPM.Danmu dm, Protocol.IProtocolContext context)
        {
            // A null danmu is ignored, so a converter's result can be passed on without checking
            // it.
            if (dm == null) return;

            context.EventMessageService.SendMessage(
                new Protocol.DanmuReceivedMessage() { Message = dm }
                );
        }

        internal static void Send(this IEnumerable<CPM.Danmu> dms, Protocol.IProtocolContext context)
        {
            // Sends each element separately and in order; null elements are dropped by the
            // single-item Send.
            foreach (var dm in dms) Send(dm, context);
        }


        #region 属性变更

        internal static void Send(this CPM.PropertyValueList values, Protocol.IProtocolContext context)
        {
            // A null or empty list sends nothing.
            if (values == null || values.Count == 0) return;

            context.EventMessageService.SendMessage(
                new Protocol.PropertyValueChangedMessage { Message = values }
                );
        }

        internal static void Send(this CPM.PropertyValue value, Protocol.IProtocolContext context)
        {
            // Wraps the single value in a one-element list, so receivers always get a
            // PropertyValueList.
            if (value == null) return;

            context.EventMessageService.SendMessage(
                new Protocol.PropertyValueChangedMessage
                {
                    Message = new CPM.PropertyValueList { value }
                }
                );
        }

        #endregion



        internal static CPM.Danmu ToJoinRoom(this JObject data, Protocol.IProtocolContext context)
        {


            // Join and gift packets carry the user under the "data" object.
            var j = data.GetValue("data").Value<JObject>();

            var uid = j.GetValue("uid").Value<string>();

            var role = CPM.UserRole.路人;
            // Either admin flag marks an admin: "isadmin" as the string "1" or "is_admin" as true.
            // A uid equal to the anchor's then overrides this with the owner role.
            if (j["isadmin"] != null && j["isadmin"].Value<string>() == "1") role = CPM.UserRole.管理员;
            if (j["is_admin"] != null && j["is_admin"].Value<bool>()) role = CPM.UserRole.管理员;

            if (uid == context.Get<RoomSession>().anchorId.ToString()) role = CPM.UserRole.主人;


            string vip = string.Empty;
            // Only the presence of a key counts, not its value. "svip" is checked last, so a
            // packet with both becomes a yearly VIP.
            if (j.GetValue("vip") != null) vip = monthVip;
            if (j.GetValue("svip") != null) vip = yearVip;


            // Join packets give no level here, so Grade is null and Titles is empty.
            var user = new CPM.User
            {
                Id = uid,
                FaceUrl = UserCacheService.GetUserFaceUrl(uid),
                Name = j.GetValue("uname").Value<string>(),
                NickName = j.GetValue("uname").Value<string>(),
                Grade = null,
                Role = role,
                Titles = new List<CPM.UserTitle>(),
                Vip = VipName.ContainsKey(vip) ? VipName[vip] : vip,
            };



            // Returned as the Danmu base type; ToSendGift casts it back to read FromUser.
            return new CPM.JoinRoomMessage { FromUser = user };
        }

        internal static CPM.Danmu ToChatMessage(this JObject data, Protocol.IProtocolContext context)
        {
            var session = context.Get<RoomSession>();
            // The InfoType indexes are uint; the JArray indexer needs an int.
            var info = data.GetValue("info").Value<JArray>();
            // Each field's position in the info array and in its nested arrays is taken from
            // InfoType.
            var sender = info[(int)InfoType.SENDER].Value<JArray>();
            var badge = info[(int)InfoType.BADGE].Value<JArray>();
            var rank = info[(int)InfoType.RANK].Value<JArray>();
            var uid = sender[(int)InfoType.SENDER_ID].Value<string>();

            var role = CPM.UserRole.路人;
            // The admin flag is 1 for admins. The anchor uid check comes second, so the anchor is
            // always the owner even if flagged admin.
            if (sender[(int)InfoType.IS_ADMIN].Value<int>() == 1) role = CPM.UserRole.管理员;
            if (uid == session.anchorId.ToString()) role = CPM.UserRole.主人;

            string vip = string.Empty;
            // As in joins, the yearly flag is checked last and wins when both are 1.
            if (sender[(int)InfoType.IS_VIP].Value<int>() == 1) vip = monthVip;
            if (sender[(int)InfoType.IS_SVIP].Value<int>() == 1) vip = yearVip;

            // A viewer without a badge or a rank title has an empty array there.
            var titles = new List<CPM.UserTitle>();
            // A badge gives both a level and a name, while a rank gives only a title, so Level
            // stays unset for it.
            if (badge.HasValues) titles.Add(new CPM.UserTitle { Level = badge[(int)InfoType.BADGE_LEVEL].Value<string>(), Title = badge[(int)InfoType.BADGE_NAME].Value<string>() });
            if (rank.HasValues) titles.Add(new CPM.UserTitle { Title = rank[(int)InfoType.RANK_TITLE].Value<string>() });

            // Grade comes from the nested array at InfoType.VIP, element VIP_LEVEL, mapped through
            // the session's grade table; an unknown level yields null.
            var user = new CPM.User
            {
                Id = uid,
                FaceUrl = UserCacheService.GetUserFaceUrl(uid),
                Name = sender[(int)InfoType.SENDER_NAME].Value<string>(),
                NickName = sender[(int)InfoType.SENDER_NAME].Value<string>(),
                Grade = info[(int)InfoType.VIP][(int)InfoType.VIP_LEVEL].Value<int>().ToUserGrade(session),
                Role = role,
                Titles = titles,
                Vip = VipName.ContainsKey(vip) ? VipName[vip] : vip,
            };

            return new CPM.ChatMessage { FromUser = user, Text = info[(int)InfoType.CONTENT].Value<string>() };
        }

        internal static CPM.Danmu ToSendGift(this JObject data, Protocol.IProtocolContext context)
        {
            var j = data.GetValue("data").Value<JObject>();
            var giftId = j.GetValue("giftId").Value<string>();
            CPM.Gift gift = null;
            // session.Gifts must already have been filled by ToProtocolPreparedMessage. An unknown
            // gift id leaves gift null, which makes IsFree false.
            context.Get<RoomSession>().Gifts.TryGetValue(giftId, out gift);

            return new CPM.SendGiftMessage
            {
                // The sender sits in data.uid and data.uname, as in a join.
                FromUser = ((CPM.JoinRoomMessage)ToJoinRoom(data, context)).FromUser,
                GiftId = giftId,
                Count = j.GetValue("num").Value<int>(),
                // A gift priced in silver seeds (银瓜子) is free.
                IsFree = gift != null && gift.Prices.Any(p => p.Current.Name == "银瓜子"),
            };
        }


        internal static CPM.PropertyValue ToUserCount(this int count)
        {
            // Packs the online count as a room-owned property under the key declared by ToRoom;
            // 1234 becomes Value "1234".
            return new CPM.PropertyValue
            {
                Owner = CPM.PropertyOwner.房间,
                Property = OnlineCount,
                Value = count.ToString()
            };
        }


        /// <summary>
        /// 取直播间基本信息
        /// </summary>
        /// <param name="show_room_id"></param>
        /// <returns></returns>
        internal static JObject GetRoomBaseInfo(string show_room_id)
        {
            // Fixed device query parameters. show_room_id "123" gives
            // get_info?device=phone&platform=ios&scale=3&build=10000&room_id=123.
            string url = "device=phone&platform=ios&scale=3&build=10000";
            string api = string.Format("http://api.live.bilibili.com/room/v1/Room/get_info?{0}&room_id={1}", url, show_room_id);

            using (HttpClient client = new HttpClient())
            {
                // Blocks until the body arrives. The parsed JSON is returned without checking its
                // code, so callers inspect "data" themselves.
                string content = client.GetAsync(api).Result.Content.ReadAsStringAsync().Result;

                JObject json = JsonConvert.DeserializeObject<JObject>(content);

                return json;
            }
        }




        /// <summary>
        /// 取直播间专属礼物信息
        /// </summary>
        /// <param name="room_id"></param>
        /// <returns></returns>
        internal static List<CPM.Gift> GetRoomGiftList(int room_id, CPM.PlatformDescriptor descriptor)
        {
            List<CPM.Gift> list = new List<CPM.Gift>();



            return list;
        }

        internal static JObject get_anchor_in_room(int room_id)
        {
            // Returns the raw JSON; GetPropertyValues reads data.level.anchor_score from it.
            string api = string.Format("https://api.live.bilibili.com/live_user/v1/UserInfo/get_anchor_in_room?roomid={0}", room_id);

            using (HttpClient client = new HttpClient())
            {
                string content = client.GetAsync(api).Result.Content.ReadAsStringAsync().Result;

                JObject json = JsonConvert.DeserializeObject<JObject>(content);


                return json;
            }
        }

        /// <summary>
        /// 取直播间扩展信息
        /// </summary>
        /// <param name="room_id"></param>
        /// <returns></returns>
        internal static JObject GetRoomExtInfo(int room_id)
        {
            // Returns the parsed response as is, without checking its code.
            string api = string.Format("https://api.live.bilibili.com/live/getRoomInfoExt?roomid={0}", room_id);

            using (HttpClient client = new HttpClient())
            {
                string content = client.GetAsync(api).Result.Content.ReadAsStringAsync().Result;

                JObject json = JsonConvert.DeserializeObject<JObject>(content);

                return json;
            }
        }



        internal static CPM.PropertyValueList GetPropertyValues(this Protocol.IProtocolContext context)
        {
            // Makes two blocking HTTP requests, one keyed by room_id and one by show_room_id.
            var session = context.Get<Platforms.Bilibili.Model.RoomSession>();

            var roomJson = get_anchor_in_room(session.room_id);

            var baseInfoJson = GetRoomBaseInfo(session.show_room_id);

            var baseData = baseInfoJson.GetValue("data");
            // A response without "data" yields "0" for each value, so a failed lookup still
            // produces a numeric string.
            var fans = baseData == null ? "0" : baseData["attention"].Value<string>();
            var roomData = roomJson["data"];
            var gifts = roomData == null ? "0" : roomData["level"]["anchor_score"].Value<string>();
            var onlines = baseData == null ? "0" : baseData["online"].Value<string>();

            // Both values are anchor-owned and use the FansNum and GiftScore keys declared by
            // ToAnchor.
            return new CPM.PropertyValueList
            {
                new CPM.PropertyValue
                {
                    Owner = CPM.PropertyOwner.主播,
                    Property = FansNum,
                    Value = fans
                },
                new CPM.PropertyValue
                {
                    Owner = CPM.PropertyOwner.主播,
                    Property = GiftScore,
                    Value = gifts
                }
            };
        }

        /// <summary>
        /// Posts chat text to the room as the logged-in user whose cookies are in the session.
        /// Returns false when an exception occurs or when a reply that lacks success parses as JSON
        /// with a msg field.
        /// </summary>
        internal static bool SendDanmu(this Protocol.IProtocolContext context, string message)
        {
            var session = context.Get<Platforms.Bilibili.Model.RoomSession>();
            try
            {
                // Text is cut to SendMaxLength before sending, so a 25-character message loses its
                // last 5 characters.
                if (message.Length > SendMaxLength)
                {
                    message = message.Substring(0, SendMaxLength);
                }
                // The form's roomid uses room_id, while the Referer below uses show_room_id.
                string msg = session.room_id.ToString();
                string url = string.Format("http://api.live.bilibili.com/msg/send");

                // Every session cookie is attached for the API host, which carries the login with
                // the request.
                CookieContainer cookieContainer = new CookieContainer();
                HttpClient httpClient = new HttpClient(new HttpClientHandler { CookieContainer = cookieContainer });


                // Cookie设置
                foreach (var token in session.cookies)
                {
                    cookieContainer.Add(new Uri("http://api.live.bilibili.com"), new Cookie(token.Key.Trim(), token.Value.Trim()));
                }


                // The bili_jct cookie value is sent as both csrf_token and csrf; if the cookie is
                // absent, both are empty.
                string csrf_token = session.cookies.ContainsKey("bili_jct") ? session.cookies["bili_jct"] : string.Empty;


                var values = new Dictionary<string, string>
                    {
                        {"color", "16777215"},
                        {"fontsize", "25"},
                        {"mode", "1"},
                        {"msg", message},
                        {"rnd", ((long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString()},
                        {"roomid", msg },
                        {"csrf_token", csrf_token },
                        {"csrf", csrf_token }
                    };



                // Sent as a URL-encoded form body with an extra charset header.
                var formUrlEncodedContent = new FormUrlEncodedContent(values);
                formUrlEncodedContent.Headers.Add("charset", "UTF-8");

                HttpRequestMessage httpRequestMessage = new HttpRequestMessage();
                httpRequestMessage.Method = HttpMethod.Post;

                httpRequestMessage.Content = formUrlEncodedContent;

                httpRequestMessage.Headers.Add("Host", "api.live.bilibili.com");
                httpRequestMessage.Headers.Add("Origin", "http://live.bilibili.com");
                httpRequestMessage.Headers.Add("Referer", "http://live.bilibili.com/neptune/" + session.show_room_id);
                httpRequestMessage.Headers.Add("User-Agent", "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/62.0.3202.75 Safari/537.36");


                // Posts the form body and blocks for the reply text.
                var content = httpClient.PostAsync(url, formUrlEncodedContent).Result.Content.ReadAsStringAsync().Result;

                // Success is found by looking for the literal text "code":0 in the body, without
                // parsing it. {"code":0,...} passes, but "code": 0 with a space would not match.
                if (content.IndexOf("\"code\":0") == -1)
                {
                    try
                    {
                        JObject msgJson = null;

                        msgJson = (JObject)JsonConvert.DeserializeObject(content);
                        var statusMsg = msgJson["msg"].ToString();
                        return false;

                    }
                    catch (Exception)
                    {

                    }
                }

            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
