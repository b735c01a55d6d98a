/*
 * Turns JSON frames from two live connections into host chat, gift, room-entry and follow
 * messages, and passes each one to DanmuHelper.Send. Every handler reads the RoomSession from the
 * context and uses its map to turn the sender's liveLevel into a Grade; Grade stays null when the
 * level is not a key. Each handler builds sender titles the same way: a nobility title from
 * GetUserTitle when nobleInfo is present, then a fan-club title when fanClubType equals 2. Some
 * payloads carry a nested JSON string in a numbered field, and that string is parsed a second time
 * before the user object can be read.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Platforms.Look
{
    /// <summary>
    /// Holds no fields; all per-room data comes from the IProtocolContext passed to each handler.
    /// </summary>
    internal class MessageHelper
    {

        /// <summary>
        /// 解析第一个连接收到的弹幕
        /// </summary>
        /// <param name="danmu"></param>
        /// <param name="context"></param>
        internal void FirstDanmuHandler(JObject danmu, IProtocolContext context)
        {
            RoomSession session = context.Get<RoomSession>();
            // The first connection can deliver many chat lines in one frame. They are collected
            // here and sent only after the whole frame has been parsed, so an exception partway
            // through sends none of them.
            List<ChatMessage> chatMsgs = new List<ChatMessage>();
            // Field r is an array of arrays whose elements are objects keyed by numbers. Field 3
            // gives the text and field 4 a JSON string describing the sender.
            JArray r = danmu.GetValue("r") as JArray;
            if (r != null)
            {
                foreach (JToken item in r)
                {
                    JArray array = (JArray)item;
                    if (array != null)
                    {
                        foreach (JToken item2 in array)
                        {
                            var item3 = (JObject)item2;
                            // Only entries whose field 2 reads as the string "0" become chat.
                            // Value<string>() turns a numeric 0 token into "0", so that form
                            // matches as well.
                            if (item3.GetValue("2").Value<string>() == "0")
                            {
                                string content = item3.GetValue("4").Value<string>();
                                // Field 4 holds JSON text, not an object, so it is parsed again.
                                // The displayed text still comes from field 3 of the outer entry.
                                JObject json = JsonConvert.DeserializeObject<JObject>(content);
                                if (json != null)
                                {
                                    JObject content1 = json["content"].Value<JObject>();
                                    if (content1 != null)
                                    {
                                        JObject user = content1["user"].Value<JObject>();
                                        int liveLevel = user.GetValue("liveLevel").Value<int>();

                                        // Worked example: liveLevel 12 with key 12 in session.map
                                        // gives map[12] as the Grade; without that key the Grade
                                        // is null.
                                        ChatMessage msg = new ChatMessage
                                        {
                                            FromUser = new User()
                                            {
                                                Id = user.GetValue("userId").Value<string>(),
                                                NickName = user.GetValue("nickname").Value<string>(),
                                                FaceUrl = user.GetValue("avatarUrl").Value<string>(),
                                                Role = UserRole.Guest,
                                                Grade = session.map.ContainsKey(liveLevel) ? session.map[liveLevel] : null,
                                                Titles = new List<UserTitle>(),
                                            },
                                            Text = item3.GetValue("3").Value<string>(),
                                        };
                                        // nobleInfo is looked up twice; this first read only
                                        // decides whether a nobility title is added.
                                        JToken nobleInfo = user["nobleInfo"].Value<JObject>();
                                        if (nobleInfo != null)
                                        {
                                            JObject noble = user["nobleInfo"].Value<JObject>();
                                            int nobleLevel = noble.GetValue("nobleLevel").Value<int>();
                                            // GetUserTitle returns a title object for any level,
                                            // so an unrecognized level still adds a title, one
                                            // with no Title text.
                                            msg.FromUser.Titles.Add(GetUserTitle(nobleLevel));
                                        }

                                        // Only fanClubType 2 adds the fan-club title, with
                                        // fanClubName as its text; any other value adds nothing.
                                        if (user.GetValue("fanClubType").Value<int>() == 2)
                                        {
                                            msg.FromUser.Titles.Add(new UserTitle { Title = user.GetValue("fanClubName").Value<string>(), TitleType = "粉团" });
                                        }
                                        chatMsgs.Add(msg);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Messages go out in the order they appeared in r and its inner arrays.
            foreach (ChatMessage chatMsg in chatMsgs)
            {
                DanmuHelper.Send(chatMsg, context);
            }
        }

        /// <summary>
        /// 解析第二个连接中的弹幕
        /// </summary>
        /// <param name="body"></param>
        /// <param name="context"></param>
        internal void SecondDanmuHandler(JObject body, IProtocolContext context)
        {
            RoomSession session = context.Get<RoomSession>();
            // Uses the same numbered fields as FirstDanmuHandler: 4 is the sender JSON string and
            // 3 is the text. There is no field 2 filter, so every body passed in is treated as
            // chat.
            string payload = body.GetValue("4").Value<string>();
            // A null or empty payload sends nothing.
            if ((payload != null) && (payload != ""))
            {
                JObject json = JsonConvert.DeserializeObject<JObject>(payload);
                if (json != null)
                {
                    // Here content and user are read with as casts, so a missing or non-object
                    // value skips the message without sending.
                    JObject content = json["content"] as JObject;
                    if (content != null)
                    {
                        JObject user = content["user"] as JObject;
                        if (user != null)
                        {
                            int liveLevel = user.GetValue("liveLevel").Value<int>();
                            ChatMessage danmu = new ChatMessage
                            {
                                FromUser = new User()
                                {
                                    Id = user.GetValue("userId").Value<string>(),
                                    NickName = user["nickname"].Value<string>(),
                                    FaceUrl = user["avatarUrl"].Value<string>(),
                                    Role = UserRole.Guest,
                                    Grade = session.map.ContainsKey(liveLevel) ? session.map[liveLevel] : null,
                                    Titles = new List<UserTitle>(),
                                },
                                Text = body.GetValue("3").Value<string>(),
                            };

                            if (user["nobleInfo"].Value<JObject>() != null)
                            {
                                JObject noble = user["nobleInfo"].Value<JObject>();
                                int nobleLevel = noble.GetValue("nobleLevel").Value<int>();
                                danmu.FromUser.Titles.Add(GetUserTitle(nobleLevel));
                            }
                            if (user.GetValue("fanClubType").Value<int>() == 2)
                            {
                                danmu.FromUser.Titles.Add(new UserTitle { Title = user.GetValue("fanClubName").Value<string>(), TitleType = "粉团" });
                            }

                            DanmuHelper.Send(danmu, context);
                        }
                    }                 
                }
            }
        }

        /// <summary>
        /// 解析第二个连接中的礼物
        /// </summary>
        /// <param name="body"></param>
        /// <param name="context"></param>
        internal void SecondGiftHandler(JObject body, IProtocolContext context)
        {
            RoomSession session = context.Get<RoomSession>();
            // The gift body is already an object holding content, so no nested string is parsed.
            JObject content = body.GetValue("content") as JObject;
            if (content != null)
            {
                JObject user = content["user"] as JObject;
                // giftWorth is read before the user check and is used only to set IsFree.
                int price = content["giftWorth"].Value<int>();

                if (user != null)
                {                
                    int liveLevel = user.GetValue("liveLevel").Value<int>();
                    // The display name is read from the key nickName here and in
                    // FollowMessageHandler, while the chat and entry handlers read nickname. JSON
                    // key lookup is case-sensitive.
                    SendGiftMessage gift = new SendGiftMessage
                    {
                        FromUser = new User()
                        {
                            Id = user.GetValue("userId").Value<string>(),
                            NickName = user.GetValue("nickName").Value<string>(),
                            FaceUrl = user.GetValue("avatarUrl").Value<string>(),
                            Grade = session.map.ContainsKey(liveLevel) ? session.map[liveLevel] : null,
                            Role = UserRole.Guest,
                            Titles = new List<UserTitle>(),
                        },
                        GiftId = content["giftId"].Value<string>(), 
                        Count = content["number"].Value<int>(),
                        IsFree = false,
                    };

                    // Replaces the initializer's false: giftWorth 0 gives IsFree true, while
                    // giftWorth 10 or any other non-zero value gives false.
                    gift.IsFree = (price == 0);

                    if (user["nobleInfo"].Value<JObject>() != null)
                    {
                        JObject noble = user["nobleInfo"].Value<JObject>();
                        int nobleLevel = noble.GetValue("nobleLevel").Value<int>();
                        gift.FromUser.Titles.Add(GetUserTitle(nobleLevel));
                    }

                    if (user.GetValue("fanClubType").Value<int>() == 2)
                    {
                        gift.FromUser.Titles.Add(new UserTitle { Title = user.GetValue("fanClubName").Value<string>(), TitleType = "粉团" });
                    }


                    // Count comes from number; the gift's price is not attached, so the host sees
                    // only GiftId, Count and IsFree.
                    DanmuHelper.Send(gift, context);                    
                }
            }
        }

        /// <summary>
        /// 解析第二个连接中的进入消息
        /// </summary>
        /// <param name="enter"></param>
        /// <param name="context"></param>
        internal void SecondEnterHandler(JObject enter, IProtocolContext context)
        {
            RoomSession session = context.Get<RoomSession>();
            // Entry frames keep their JSON in field 9 rather than 4, and the parsed document holds
            // user at its top level, not under content.
            string payload = enter.GetValue("9").Value<string>();
            if ((payload != null) && (payload != ""))
            {
                JObject json = JsonConvert.DeserializeObject<JObject>(payload);
                // Only an entry whose showIn is present and true becomes a JoinRoomMessage; false
                // or absent sends nothing.
                if (json["showIn"] != null)
                {
                    bool show = json["showIn"].Value<bool>();
                    if (show)
                    {
                        JObject user = json["user"] as JObject;
                        if (user != null)
                        {
                            int liveLevel = user.GetValue("liveLevel").Value<int>();
                            // The join message carries only the sender, with no text.
                            JoinRoomMessage message = new JoinRoomMessage
                            {
                                FromUser = new User
                                {
                                    Id = user.GetValue("userId").Value<string>(),
                                    NickName = user.GetValue("nickname").Value<string>(),
                                    FaceUrl = user.GetValue("avatarUrl").Value<string>(),
                                    Role = UserRole.Guest,
                                    Grade = session.map.ContainsKey(liveLevel) ? session.map[liveLevel] : null,
                                    Titles = new List<UserTitle>(),
                                },
                            };

                            if (user["nobleInfo"].Value<JObject>() != null)
                            {
                                JObject noble = user["nobleInfo"].Value<JObject>();
                                int nobleLevel = noble.GetValue("nobleLevel").Value<int>();
                                message.FromUser.Titles.Add(GetUserTitle(nobleLevel));
                            }

                            if (user.GetValue("fanClubType").Value<int>() == 2)
                            {
                                message.FromUser.Titles.Add(new UserTitle { Title = user.GetValue("fanClubName").Value<string>(), TitleType = "粉团" });
                            }

                            DanmuHelper.Send(message, context);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 解析第二个连接中的关注消息
        /// </summary>
        /// <param name="followmessage"></param>
        /// <param name="context"></param>
        internal void FollowMessageHandler(JObject followmessage, IProtocolContext context)
        {
            RoomSession session = context.Get<RoomSession>();

            // The follow body is already an object, so content is read directly with no nested
            // string to parse.
            JObject content = followmessage.GetValue("content").Value<JObject>();
            if (content != null)
            {
                JObject user = content.GetValue("user").Value<JObject>();
                int liveLevel = user.GetValue("liveLevel").Value<int>();
                // ActionId is a fixed text that is the same for every follower.
                FollowMessage danmu = new FollowMessage
                {
                    FromUser = new User()
                    {
                        Id = user.GetValue("userId").Value<string>(),
                        NickName = user.GetValue("nickName").Value<string>(),
                        FaceUrl = user.GetValue("avatarUrl").Value<string>(),
                        Role = UserRole.Guest,
                        Grade = session.map.ContainsKey(liveLevel) ? session.map[liveLevel] : null,
                        Titles = new List<UserTitle>(),
                    },
                    ActionId = "关注了直播间",
                };

                if (user["nobleInfo"].Value<JObject>() != null)
                {
                    JObject noble = user["nobleInfo"].Value<JObject>();
                    int nobleLevel = noble.GetValue("nobleLevel").Value<int>();
                    danmu.FromUser.Titles.Add(GetUserTitle(nobleLevel));
                }

                if (user.GetValue("fanClubType").Value<int>() == 2)
                {
                    danmu.FromUser.Titles.Add(new UserTitle { Title = user.GetValue("fanClubName").Value<string>(), TitleType = "粉团" });
                }

                DanmuHelper.Send(danmu, context);
            }
        }

        /// <summary>
        /// Maps noble levels 10, 20, 30, 40 and 50 to five fixed names; for example, 30 gives the
        /// third name. Any other value, such as 0 or 25, leaves Title null but still returns an
        /// object with the nobility TitleType.
        /// </summary>
        internal UserTitle GetUserTitle(int nobleLevel)
        {
            UserTitle ut = new UserTitle { TitleType = "爵位" };
            switch (nobleLevel)
            {
                case 10:
                    ut.Title = "骑士";
                    break;
                case 20:
                    ut.Title = "男爵";
                    break;
                case 30:
                    ut.Title = "子爵";
                    break;
                case 40:
                    ut.Title = "伯爵";
                    break;
                case 50:
                    ut.Title = "侯爵";
                    break;
            }
            return ut;
        }


    }
}
