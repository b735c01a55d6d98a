/*
 * Turns platform JSON items into the shared message model: chat, gift, follow, join and notice
 * messages plus three room or person properties. Chat and gift conversion build a User from the
 * item's "user" object and its top-level isManager code, and ParseJSON unwraps chat text that
 * arrives as an embedded JSON segment. Gift conversion also maintains the gift list kept in the
 * context, adding gifts it does not know and announcing the changed list. Follow, join and notice
 * messages are built from plain strings that ProtocolMessageHandler has already extracted.
 */
using System.Collections.Generic;

using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;

namespace Platforms.Quadaren
{
    static class ResponeDataHelper
    {

        internal static ChatMessage ToChatMessage(this JObject data, IProtocolContext context)
        {
            // Chat text may arrive wrapped as an embedded JSON segment; ParseJSON returns its
            // "content" or else the raw string.
            var sessionMessage = new ChatMessage()
            {
                Text = ParseJSON(data.GetValue("content").Value<string>())
            };

            var grade = new UserGrade();

            // Without a "user" object the message is still returned, with FromUser null.
            var userData = data.GetValue("user") as JObject;
            User user = null;
            if (userData != null)
            {
                // isManager is read from the item, not the user: 1 maps to Master, 2 to
                // DarkMaster, and an absent or other value to General.
                var isManager = data.GetValue("isManager") == null ? 0 : data.GetValue("isManager").Value<int>();

                // A missing nickname becomes an empty name; avatar and uid have no such fallback.
                var name = userData.GetValue("nickname") == null ? "" : userData.GetValue("nickname").Value<string>();
                name = ParseJSON(name);

                user = new User()
                {
                    Name = name,
                    NickName = name,
                    FaceUrl = userData.GetValue("avatar").Value<string>(),
                    Grade = grade,
                    Id = userData.GetValue("uid").Value<string>(),
                    Role = isManager == 1 ? UserRole.Master : (isManager == 2 ? UserRole.DarkMaster : UserRole.General),
                    Titles = new List<UserTitle>()
                };


                // Each medal with a non-empty url becomes an image title holding that one url;
                // medals without a url are skipped.
                var medalList = data.GetValue("medalList") as JArray;
                if (medalList != null)
                {
                    foreach (var item in medalList)
                    {
                        var title = (JObject)item;
                        var url = title.GetValue("url").Value<string>();
                        if (!string.IsNullOrEmpty(url))
                        {
                            user.Titles.Add(new UserTitle()
                            {
                                Title = "图",
                                TitleType = "图片头衔",
                                Images = new List<Image>()
                                {
                                    new Image
                                    {
                                        Url = url
                                    }
                                }
                            });
                        }
                    }
                }
            }

            sessionMessage.FromUser = user;
            // RecvTime is the local time of conversion, and the client type is fixed to Android.
            sessionMessage.RecvTime = System.DateTime.Now;
            sessionMessage.FromClient = ClientType.Android;
            return sessionMessage;
        }

        internal static SendGiftMessage ToSendGiftMessage(this JObject data, IProtocolContext context)
        {
            DanmuHelper.CheckGift(data, context);
            var gifts = context.Get<ProtocolPreparedEventArgs>();

            var grade = new UserGrade();

            // Same user mapping as ToChatMessage, except that the nickname is neither unwrapped
            // nor defaulted when missing.
            var userData = data.GetValue("user") as JObject;
            User user = null;
            if (userData != null)
            {
                var isManager = data.GetValue("isManager") == null ? 0 : data.GetValue("isManager").Value<int>();
                user = new User()
                {
                    Name = userData.GetValue("nickname").Value<string>(),
                    NickName = userData.GetValue("nickname").Value<string>(),
                    FaceUrl = userData.GetValue("avatar").Value<string>(),
                    Grade = grade,
                    Id = userData.GetValue("uid").Value<string>(),
                    Role = isManager == 1 ? UserRole.Master : (isManager == 2 ? UserRole.DarkMaster : UserRole.General),
                    Titles = new List<UserTitle>()
                };
            }

            SendGiftMessage gift = null;

            // The result stays null unless the item carries metaInfo.gift, and that null is what
            // the caller sends on.
            var metaInfo = data.GetValue("metaInfo") as JObject;
            if (metaInfo != null)
            {
                var giftItem = metaInfo.GetValue("gift") as JObject;
                if (giftItem != null)
                {
                    // Ids are compared as strings of the integer id, so gift id 7 matches a list
                    // entry with Id "7".
                    var gid = gifts.Gifts.FirstOrDefault(x => x.Id == giftItem.GetValue("id").Value<int>().ToString());
                    if (gid == null)
                    {
                        //礼物列表未找到需要触发更新
                        var prices = new List<Money>();
                        // The price is the gift's point value in a currency worth 0.001 RMB per
                        // unit, so 100 points is 0.1 RMB.
                        prices.Add(new Money
                        {
                            Current = new PlatformCurrency
                            {
                                Name = "触手币",
                                RMB = 0.001m
                            },
                            Value = giftItem.GetValue("point").Value<decimal>()
                        });

                        // Adding the gift to the context list means later sends with the same id
                        // find it and skip this branch; the whole list is then announced as
                        // changed.
                        gifts.Gifts.Add(new Gift()
                        {
                            Id = giftItem.GetValue("id").Value<int>().ToString(),
                            Name = giftItem.GetValue("name").Value<string>(),
                            Nickname = giftItem.GetValue("name").Value<string>(),
                            EffectBackgroundImages = new List<Image>(),
                            Images = new List<Image>()
                            {
                                new Image
                                {
                                    Url = giftItem.GetValue("icon").Value<string>(),
                                    Type = ImageType.GIF
                                }
                            },
                            Prices = prices

                        });
                        context.EventMessageService.SendMessage(new GiftChangedMessage { Message = gifts.Gifts });
                    }
                    // Count is fixed at 1 and Combo at 0; a gift counts as free only when its
                    // point value is 0.
                    gift = new SendGiftMessage()
                    {
                        GiftId = giftItem.GetValue("id").Value<int>().ToString(),
                        Combo = 0,
                        Count = 1,
                        FromClient = ClientType.Android,
                        FromUser = user,
                        IsFree = giftItem.GetValue("point").Value<int>() != 0 ? false : true,
                        SendActionId = null
                    };
                }
            }
            return gift;
        }

        /// <summary>
        /// The user is built from the display name alone, which also serves as Id; isManager
        /// chooses between Master and General.
        /// </summary>
        internal static FollowMessage ToFollowMessage(string userName, bool isManager, IProtocolContext context)
        {

            var follow = new FollowMessage();
            var grade = new UserGrade();

            var user = new User()
            {
                Name = userName,
                NickName = userName,
                Grade = grade,
                Id = userName,
                Role = isManager ? UserRole.Master : UserRole.General,
                Titles = new List<UserTitle>()
            };

            follow.FromUser = user;

            //开始关注主播
            follow.ActionId = "关注";
            follow.FromClient = ClientType.Android;

            return follow;
        }

        internal static JoinRoomMessage ToJoinRoomMessage(string userName, bool isManager, IProtocolContext context)
        {
            var grade = new UserGrade();

            var user = new User()
            {
                Name = userName,
                NickName = userName,
                Grade = grade,
                Id = userName,
                Role = isManager ? UserRole.Master : UserRole.General,
                Titles = new List<UserTitle>()
            };

            // Unlike follow messages, which carry a fixed action text, join messages have an empty
            // ActionId and a null TransportId.
            var join = new JoinRoomMessage()
            {
                ActionId = "",
                FromClient = ClientType.Android,
                TransportId = null,
                FromUser = user
            };

            return join;
        }

        internal static NoticeMessage ToNoticeMessage(string msg)
        {

            var notice = new NoticeMessage()
            {
                Content = msg
            };

            // RecvTime is stamped with the local time of conversion.
            notice.RecvTime = System.DateTime.Now;

            return notice;
        }

        internal static PropertyValue ToUserCount(this JObject data, IProtocolContext context)
        {
            // The online count becomes a Room property, stored as text, so 1234 becomes "1234".
            var count = data.GetValue("onlineCount").Value<int>();

            return new PropertyValue()
            {
                Owner = PropertyOwner.Room,
                Property = DanmuHelper.UserCount,
                Value = count.ToString()
            };
        }

        internal static PropertyValue ToFansNum(this JObject data, IProtocolContext context)
        {
            // Follower count and points are Person properties, unlike the Room-owned online count.
            var count = data.GetValue("subscriberCount").Value<int>();

            return new PropertyValue()
            {
                Owner = PropertyOwner.Person,
                Property = DanmuHelper.FansNum,
                Value = count.ToString()
            };
        }

        internal static PropertyValue ToPoint(this JObject data, IProtocolContext context)
        {
            var point = data.GetValue("currentPoint").Value<int>();
            return new PropertyValue()
            {
                Owner = PropertyOwner.Person,
                Property = DanmuHelper.Point,
                Value = point.ToString()
            };
        }

        /// <summary>
        /// Parses only strings containing the "&lt;![JSON[" marker: both markers are removed, text
        /// before the first '{' is cut, and the object's "content" replaces the input, so
        /// "&lt;![JSON[{\"content\":\"hi\"}]]&gt;" becomes "hi"; any other string returns
        /// unchanged.
        /// </summary>
        private static string ParseJSON(string data)
        {
            if (data.Contains("<![JSON["))
            {
                var i = data.Replace("<![JSON[", "").Replace("]]>", "");
                var j= i.IndexOf('{');
                i = i.Substring(j);
                var json = JsonConvert.DeserializeObject<JObject>(i);
                if (json != null)
                {
                    data = json.GetValue("content").Value<string>();
                }
            }
            return data;
        }
    }
}
