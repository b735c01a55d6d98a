/*
 * Converts deserialized websocket results into the platform's chat, gift, join-room and
 * room-property messages. Each converter builds a User from the sender fields, pulls grades from
 * the UserGradeDic of the RoomInfoHelper stored in the context, and fills titles through the
 * private helpers below. Avatar URLs come from UserCacheService for every message type except
 * join-room, which reads the avatar from the payload. The gift converters call
 * DanmuHelper.CheckGift with the raw result before building anything.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json.Linq;
using Platforms.Panda.DTO;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace Platforms.Panda
{
    internal static class ResponeDataHelper
    {
        static ConcurrentDictionary<string, string> FaceDictionary = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Keys are a VIP category followed by a level digit, matching how GetVip concatenates
        /// vipCate and vipLevel; for example "qishi" and 3 give "qishi3". Values are the display
        /// titles.
        /// </summary>
        static Dictionary<string, string> VipDic = new Dictionary<string, string>() {
            {"fashi1","学者"},
            {"fashi2","法师"},
            {"fashi3","高阶法师"},
            {"fashi4","大法师"},
            {"fashi5","大魔导师"},
            {"fashi6","法神"},

            {"mushi1","修士"},
            {"mushi2","牧师"},
            {"mushi3","祭司"},
            {"mushi4","大祭司"},
            {"mushi5","主教"},
            {"mushi6","教皇"},

            {"qishi1","剑士"},
            {"qishi2","骑士"},
            {"qishi3","骑士长"},
            {"qishi4","骑士统帅"},
            {"qishi5","圣殿骑士"},
            {"qishi6","亚瑟王"},

            {"jueshi1","侠士"},
            {"jueshi2","男爵"},
            {"jueshi3","侯爵"},
            {"jueshi4","公爵"},
            {"jueshi5","君主"},
            {"jueshi6","帝王"}
        };

        /// <summary>
        /// Builds a chat message from a danmu payload. A sender level that is not an integer makes
        /// int.Parse throw, so the whole conversion fails instead of falling back to a default
        /// grade.
        /// </summary>
        internal static ChatMessage ToChatMessage(this WebSocketResult<DTO.Danmu> data, IProtocolContext context)
        {
            ChatMessage ret = new ChatMessage() { Text = data.data.content };

            // Stays an empty UserGrade when the level has no entry in the room's grade dictionary.
            UserGrade grade = new UserGrade();
            var gradeDic = context.Get<RoomInfoHelper>().UserGradeDic;
            if (gradeDic.ContainsKey(int.Parse(data.data.from.level)))
            {
                grade = gradeDic[int.Parse(data.data.from.level)];
            }

            User frmuser = new User()
            {
                Name = data.data.from.nickName,
                NickName = data.data.from.nickName,
                Grade = grade,
                Id = data.data.from.rid,
                Role = UserRoleConvert.GetUserRole(data.data.from.identity, data.data.from.sp_identity, data.data.from.rid),
                Titles = new List<UserTitle>()
            };
            // Titles are appended in a fixed order: medal, group, badge, then VIP. Consumers see
            // them in that order.
            GetUserTitle(frmuser.Titles, data.data.from);
            GetBadge(frmuser.Titles, data.data.from, context);
            GetVip(frmuser.Titles, data.data.from);
            frmuser.FaceUrl = UserCacheService.GetUserFaceUrl(data.data.from.rid);
            ret.FromUser = frmuser;
            // The time field is read as Unix milliseconds; a non-numeric value
            // throws FormatException here.
            ret.RecvTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(long.Parse(data.time)).ToLocalTime();
            // The client type is resolved from the sender's platform field, unlike the gift and
            // join messages, which always report WEB.
            ret.FromClient = Platform.GetClient(data.data.from.__plat);
            return ret;
        }

        /// <summary>
        /// Reports the shown viewer count from show_num as a room-level property.
        /// </summary>
        internal static PropertyValue ToUserCount(this WebSocketResult<OnlineCount205> data, IProtocolContext context)
        {
            return new PropertyValue()
            {
                Owner = PropertyOwner.ROOM,
                Property = PandaDanmu.UserCount,
                Value = data.data.content.show_num.ToString(),
            };
        }

        /// <summary>
        /// Reports the total count from total as a room-level property, built from the same payload
        /// type as ToUserCount.
        /// </summary>
        internal static PropertyValue ToUserSumCount(this WebSocketResult<OnlineCount205> data, IProtocolContext context)
        {
            return new PropertyValue()
            {
                Owner = PropertyOwner.ROOM,
                Property = PandaDanmu.UserSumCount,
                Value = data.data.content.total.ToString(),
            };
        }

        /// <summary>
        /// A non-numeric height is left at 0 by TryParse. Integer division then truncates toward
        /// zero, so "12345" gives "12" and anything below 1000 gives "0".
        /// </summary>
        internal static PropertyValue ToHeight(this WebSocketResult<Height> data, IProtocolContext context)
        {
            int height = 0;
            int.TryParse(data.data.content, out height);
            return new PropertyValue()
            {
                Owner = PropertyOwner.PLATFORM,
                Property = PandaDanmu.Height,
                Value = (height / 1000).ToString(),
            };
        }

        /// <summary>
        /// Combo and count must be integer strings, or Int32.Parse throws. This gift type is always
        /// marked paid, and its action id comes from the sender's avatar field rather than from the
        /// gift content.
        /// </summary>
        internal static SendGiftMessage ToSendGiftMessage(this WebSocketResult<Gift331> data, IProtocolContext context)
        {
            DanmuHelper.CheckGift(data, context);

            User fromUser = new User() { Name = data.data.from.nickName, NickName = data.data.from.nickName, Id = data.data.from.rid, Grade = new UserGrade(), Titles = new List<UserTitle>() };
            GetUserTitle(fromUser.Titles, data.data.from);
            fromUser.FaceUrl = UserCacheService.GetUserFaceUrl(data.data.from.rid);

            var danmu = new SendGiftMessage()
            {
                GiftId = data.data.content.id,
                Combo = Int32.Parse(data.data.content.combo),
                Count = Int32.Parse(data.data.content.count),
                FromClient = ClientType.WEB,
                FromUser = fromUser,
                IsFree = false,
                SendActionId = data.data.from.avatar,
            };

            return danmu;
        }

        /// <summary>
        /// In this payload, content holds only the count, so the gift id is fixed to "bamboo". It
        /// is marked free with combo 0 and no action id.
        /// </summary>
        internal static SendGiftMessage ToSendGiftMessage(this WebSocketResult<Gift206> data, IProtocolContext context)
        {
            DanmuHelper.CheckGift(data, context);

            User fromUser = new User()
            {
                Name = data.data.from.nickName,
                NickName = data.data.from.nickName,
                Id = data.data.from.rid,
                Grade = new UserGrade(),
                Titles = new List<UserTitle>(),
                Role = UserRoleConvert.GetUserRole(data.data.from.identity, data.data.from.sp_identity, data.data.from.rid),
            };
            GetUserTitle(fromUser.Titles, data.data.from);
            fromUser.FaceUrl = UserCacheService.GetUserFaceUrl(data.data.from.rid);

            var danmu = new SendGiftMessage()
            {
                GiftId = "bamboo",
                Combo = 0,
                Count = Int32.Parse(data.data.content),
                FromClient = ClientType.WEB,
                FromUser = fromUser,
                IsFree = true,
                SendActionId = null,
            };


            return danmu;
        }

        internal static SendGiftMessage ToSendGiftMessage(this WebSocketResult<Gift306> data, IProtocolContext context)
        {
            DanmuHelper.CheckGift(data, context);

            User fromUser = new User()
            {
                Name = data.data.from.nickName,
                NickName = data.data.from.nickName,
                Id = data.data.from.rid,
                Grade = new UserGrade(),
                Titles = new List<UserTitle>(),
                Role = UserRoleConvert.GetUserRole(data.data.from.identity, data.data.from.sp_identity, data.data.from.rid),
            };
            GetUserTitle(fromUser.Titles, data.data.from);
            fromUser.FaceUrl = UserCacheService.GetUserFaceUrl(data.data.from.rid);

            var isFree = false;
            double price = 0;
            // A price that fails to parse leaves price at 0, so it is treated the same as a zero
            // price.
            double.TryParse(data.data.content.price, out price);

            // An exact zero marks the gift free. For example, "0" and "abc" are free, but "0.5" is
            // paid.
            if (price == 0)
            {
                isFree = true;
            }

            var danmu = new SendGiftMessage()
            {
                GiftId = data.data.content.id,
                Combo = Int32.Parse(data.data.content.combo),
                Count = Int32.Parse(data.data.content.count),
                FromClient = ClientType.WEB,
                FromUser = fromUser,
                IsFree = isFree,
                SendActionId = data.data.content.avatar,
            };

            return danmu;
        }

        /// <summary>
        /// Produces a join message whose FromUser stays null when content or its "info" object is
        /// missing. Missing nickName, avatar or rid fields become empty strings rather than null.
        /// </summary>
        internal static JoinRoomMessage ToSendJoinRoomMessage(this WebSocketResult<InRoom> data, IProtocolContext context)
        {
            User fromUser = null;
            var content = data.data.content;
            if (content != null)
            {
                var info = content.GetValue("info") as JObject;
                if (info != null)
                {
                    fromUser = new User();
                    fromUser.Name = info.GetValue("nickName") == null ? "" : info.GetValue("nickName").Value<String>();
                    fromUser.NickName = info.GetValue("nickName") == null ? "" : info.GetValue("nickName").Value<String>();
                    fromUser.FaceUrl = info.GetValue("avatar") == null ? "" : info.GetValue("avatar").Value<String>();
                    fromUser.Id = info.GetValue("rid") == null ? "" : info.GetValue("rid").Value<String>();
                    fromUser.Role = UserRole.OTHER;
                    fromUser.Grade = new UserGrade();
                    fromUser.Titles = new List<UserTitle>();

                    JObject style = info.GetValue("style") as JObject;

                    // An occupation title is added only when style carries occupation_name. Its
                    // level is read from the same style object.
                    if (style != null)
                    {
                        var occupationName = style.GetValue("occupation_name");
                        if (occupationName != null)
                        {
                            fromUser.Titles.Add(new UserTitle()
                            {
                                Title = occupationName.Value<String>(),
                                Level = style.GetValue("level").Value<String>()

                            });
                        }
                    }

                    var gradeDic = context.Get<RoomInfoHelper>().UserGradeDic;
                    // The grade lookup needs info to hold a numeric "level" value; otherwise the
                    // parse throws and the message is not produced.
                    if (gradeDic.ContainsKey(Int32.Parse(info.GetValue("level").Value<String>())))
                    {
                        fromUser.Grade = gradeDic[Int32.Parse(info.GetValue("level").Value<String>())];
                    }
                }
            }

            var danmu = new JoinRoomMessage()
            {
                ActionId = "",
                FromClient = ClientType.WEB,
                TransportId = null,
                FromUser = fromUser,
                RecvTime = DateTime.Now,
            };

            return danmu;
        }

        /// <summary>
        /// Adds a medal title with its level when a medal is present, and a level-less group title
        /// when a group is present. Either may be absent, giving zero to two entries.
        /// </summary>
        private static void GetUserTitle(List<UserTitle> list, FromBase from)
        {
            if (from.medal != null)
            {
                list.Add(new UserTitle()
                {
                    Level = from.medal.level.ToString(),
                    Title = from.medal.medal,
                });
            }

            if (from.group != null)
            {
                list.Add(new UserTitle()
                {
                    Title = from.group.sp_name,
                });
            }
        }

        private static void GetBadge(List<UserTitle> list, FromDanmu from, IProtocolContext context)
        {
            // The badge counts only when it is boxed as a 64-bit integer, which is how Json.NET
            // stores JSON integers in an object-typed field. Other shapes, such as strings, are
            // ignored.
            if (from.badge is Int64)
            {
                // Badge definitions come from a List<BadgeItem> held in the protocol context. The
                // first entry with a matching id is used, and an unknown id adds nothing.
                var badges = context.Get<List<BadgeItem>>();
                // Convert.ToInt32 throws OverflowException for a badge value outside the Int32
                // range.
                int id = Convert.ToInt32(from.badge);
                var badge = badges.FirstOrDefault(x => x.id == id);
                if (badge != null)
                {
                    list.Add(new UserTitle()
                    {
                        Title = badge.title,
                        Images = new List<Image>() { new Image() { Url = badge.icon, Type = ImageType.BIG } }
                    });
                }
            }
        }

        private static void GetVip(List<UserTitle> list, FromDanmu from)
        {
            // An empty or whitespace category skips the lookup. A combination with no entry in
            // VipDic also adds no title.
            if (!String.IsNullOrWhiteSpace(from.vipCate))
            {
                if (VipDic.ContainsKey(from.vipCate + from.vipLevel))
                {
                    list.Add(new UserTitle()
                    {
                        Title = VipDic[from.vipCate + from.vipLevel],
                    });
                }
            }
        }
    }
}
