/*
 * Converts event JSON objects into the platform's message models as extension methods on JObject.
 * Every user-bearing converter reads the same fields, nick, level, uid and (except joins) url, and
 * fixes the role to User, the titles to an empty list and the client to Android. The gift
 * converter also reads and extends the shared gift catalogue held in the context and broadcasts
 * it, so it has side effects beyond its return value. The notice converter writes its text to the
 * report log.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using static Calabash.Platform.Model.ClientType;

namespace Platforms.Meipai
{
    static class ResponeDataHelper
    {
        internal static ChatMessage ToChatMessage(this JObject data, IProtocolContext context)
        {
            // 'nick' fills both Name and NickName, and 'level' is read twice, once as the number
            // and once as its text, e.g. level 12 gives Level 12 and Text "12". The 'uid' is read
            // as an integer and turned into a string id, so a uid that cannot convert to an
            // integer makes this throw.
            var result = new ChatMessage
            {
                Text = data.GetValue("content").Value<string>(),
                FromUser = new User
                {
                    Name = data.GetValue("nick").Value<string>(),
                    NickName = data.GetValue("nick").Value<string>(),
                    FaceUrl = data.GetValue("url").Value<string>(),
                    Grade = new UserGrade
                    {
                        Level = data.GetValue("level").Value<int>(),
                        Text = data.GetValue("level").Value<int>() + ""
                    },
                    Id = data.GetValue("uid").Value<int>() + "",
                    Role = UserRole.User,
                    Titles = new List<UserTitle>()
                },
                RecvTime = DateTime.Now,
                FromClient = ClientType.Android
            };
            return result;

        }

        internal static SendGiftMessage ToSendGiftMessage(this JObject data, IProtocolContext context)
        {
            // Fetches the prepared-room data from the context; its Gifts list is shared across
            // calls and is read and appended to below.
            var roomsession = context.Get<ProtocolPreparedEventArgs>();

            var grade = new UserGrade
            {
                Level = data.GetValue("level").Value<int>(),
                Text = data.GetValue("level").Value<int>() + ""
            };

            var user = new User
            {
                Name = data.GetValue("nick").Value<string>(),
                NickName = data.GetValue("nick").Value<string>(),
                FaceUrl = data.GetValue("url").Value<string>(),
                Grade = grade,
                Id = data.GetValue("uid").Value<int>() + "",
                Role = UserRole.User,
                Titles = new List<UserTitle>()
            };

            // Looks up the catalogue by the string 'gift_id'; the first match wins, and a known
            // gift keeps its stored name and price even if this event carries others.
            var gift = roomsession.Gifts.FirstOrDefault(x => x.Id == data.GetValue("gift_id").Value<string>());
            if (gift == null)
            {
                // An unknown id gets a catalogue entry built from this event: the name comes from
                // 'gift_name', there are no images, and a single price whose Value is the event's
                // 'price' in a fixed coin currency. Adding it means the next event with the same
                // id takes the lookup path.
                gift = new Gift
                {
                    Id = data.GetValue("gift_id").Value<string>(),
                    Name = data.GetValue("gift_name").Value<string>(),
                    Nickname = data.GetValue("gift_name").Value<string>(),
                    EffectBackgroundImages = new List<Image>(),
                    Images = new List<Image>(),
                    Prices = new List<Money>
                    {
                        new  Money {
                            Current = new PlatformCurrency
                            {
                                Name="金币",
                                RMB = 0.14m
                            },
                            Value = data.GetValue("price").Value<decimal>()
                        }
                    }
                };

                roomsession.Gifts.Add(gift);
            }

            // The whole catalogue is broadcast on every gift event, whether or not an entry was
            // just added.
            context.EventMessageService.SendMessage(new GiftChangedMessage
            {
                Message = roomsession.Gifts
            });

            // Each event counts as one gift with no combo. IsFree compares this event's price, not
            // the stored one, with zero: price 0 gives true and 50 gives false.
            var result = new SendGiftMessage
            {
                GiftId = data.GetValue("gift_id").Value<string>(),
                Combo = 0,
                Count = 1,
                ActualCount = 1,
                FromClient = ClientType.Android,
                FromUser = user,
                IsFree = data.GetValue("price").Value<decimal>() == 0 ? true : false,
                SendActionId = null
            };

            return result;
        }

        internal static FollowMessage ToFollowMessage(this JObject data, IProtocolContext context)
        {
            var message = new FollowMessage();

            var user = new User()
            {
                Name = data.GetValue("nick").Value<string>(),
                NickName = data.GetValue("nick").Value<string>(),
                Grade = new UserGrade
                {
                    Level = data.GetValue("level").Value<int>(),
                    Text = data.GetValue("level").Value<int>() + ""
                },
                FaceUrl = data.GetValue("url").Value<string>(),
                Id = data.GetValue("uid").Value<int>() + "",
                Role = UserRole.User,
                Titles = new List<UserTitle>()
            };

            message.FromUser = user;
            // ActionId is a fixed label, not taken from the event.
            message.ActionId = "路转粉";
            message.FromClient = ClientType.Android;

            return message;
        }

        internal static JoinRoomMessage ToJoinRoomMessage(this JObject data, IProtocolContext context)
        {
            // Unlike the other converters, this one reads no FaceUrl, so a join event without
            // 'url' can still convert.
            var user = new User
            {
                Name = data.GetValue("nick").Value<string>(),
                NickName = data.GetValue("nick").Value<string>(),
                Grade = new UserGrade
                {
                    Level = data.GetValue("level").Value<int>(),
                    Text = data.GetValue("level").Value<int>() + ""
                },
                Id = data.GetValue("uid").Value<int>() + "",
                Role = UserRole.User,
                Titles = new List<UserTitle>()
            };

            // Event 1 yields the entering label and event 2 the leaving label; any other value
            // leaves ActionId empty.
            string text = "";
            if (data.GetValue("event").Value<int>() == 1)
            {
                text = "进入";
            }
            if (data.GetValue("event").Value<int>() == 2)
            {
                text = "离开";
            }
            var result = new JoinRoomMessage
            {
                ActionId = text,
                FromClient = ClientType.Android,
                TransportId = null,
                FromUser = user
            };
            return result;
        }

        internal static NoticeMessage ToNoticeMessage(string msg, IProtocolContext context)
        {
            // Every notice is also written to the report log before it is wrapped.
            context.ReportService.WriteLog(msg);
            var result = new NoticeMessage
            {
                Content = msg,
                RecvTime = DateTime.Now,
            };
            return result;
        }

        internal static List<PropertyValue> ToRoomInfo(this JObject data, IProtocolContext context)
        {
            // Builds eight properties in a fixed order: the first five are owned by Self and the
            // last three by Room. Each value is an integer field rendered as a string, e.g.
            // 'userNum' 37 becomes "37". A field that cannot be read as an integer throws, and no
            // list is returned.
            var resultList = new List<PropertyValue>
            { 
                 new PropertyValue
                 {
                     Owner = PropertyOwner.Self,
                     Property = "commentNum",
                     Value = data.GetValue("commentNum").Value<int>()+""
                 },
                 new PropertyValue
                 {
                     Owner = PropertyOwner.Self,
                     Property = "smallLikeNum",
                     Value = data.GetValue("smallLikeNum").Value<int>()+""
                 },
                  new PropertyValue
                 {
                     Owner = PropertyOwner.Self,
                     Property = "bigLikeNum",
                     Value = data.GetValue("bigLikeNum").Value<int>()+""
                 },
                  new PropertyValue
                 {
                     Owner = PropertyOwner.Self,
                     Property = "likeNum",
                     Value = data.GetValue("likeNum").Value<int>()+""
                 },
                   new PropertyValue
                 {
                     Owner = PropertyOwner.Self,
                     Property = "meiBean",
                     Value = data.GetValue("meiBean").Value<int>()+""
                 },
                  new PropertyValue
                 {
                     Owner = PropertyOwner.Room,
                     Property = "totalUserNum",
                     Value = data.GetValue("totalUserNum").Value<int>()+""
                 },
                  new PropertyValue
                 {
                     Owner = PropertyOwner.Room,
                     Property = "userNum",
                     Value = data.GetValue("userNum").Value<int>()+""
                 },
                new PropertyValue
                 {
                     Owner = PropertyOwner.Room,
                     Property = "tourist",
                     Value = data.GetValue("tourist").Value<int>()+""
                 }
            };

            return resultList;
        }
    }
}
