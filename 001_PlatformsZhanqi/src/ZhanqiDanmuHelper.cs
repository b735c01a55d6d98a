/*
 * Converts this platform's room session data and JSON frames into the shared platform models:
 * rooms, anchors, gifts, faces, titles, users and danmu messages. A static constructor builds
 * three fixed level-to-title tables. Lookup helpers use these tables alongside per-session maps
 * held in the RoomSession taken from an IProtocolContext. ToProtocolPreparedMessage gathers room,
 * anchor, gift, face and title lists into one prepared message, while the frame converters build
 * join, chat and gift messages through a shared user-building step that resolves grade, role and
 * titles. Property helpers report online count, fan count, power and guard totals, the latter
 * using the guard list that GetPropertyValueListFromWeb last stored on the session.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json.Linq;
using Platforms.Zhanqi.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Platforms.Zhanqi
{
    internal static class ZhanqiDanmuHelper
    {
        /// <summary>
        /// Property keys used as PropertyValue.Property; ToRoom announces this one and ToUserCount
        /// fills it, while ToAnchor announces FansNum and Power, which GetPropertyValueListFromWeb
        /// fills.
        /// </summary>
        internal static string OnlineUserCount = "UserCount";

        internal static string DefendTotal = "DefendTotal";

        internal static string FansNum = "FansNum";

        internal static string Power = "Power";

        /// <summary>
        /// Keyed by level string "1" to "37"; the empty instance here is replaced by the static
        /// constructor, and ToNewUserGradeTitle reads it.
        /// </summary>
        internal static Dictionary<string, UserTitle> newUserGrade = new Dictionary<string, UserTitle>();

        internal static Dictionary<string, UserTitle> FansGrade = new Dictionary<string, UserTitle>();

        /// <summary>
        /// Keyed by level string "1" to "8", one single-character title per level;
        /// ToGuardGradeTitle and ToProtocolPreparedMessage read it.
        /// </summary>
        internal static Dictionary<string, UserTitle> GuardGrade = new Dictionary<string, UserTitle>();

        static ZhanqiDanmuHelper()
        {
            var ranks = new[] { "青铜", "白银", "黄金", "白金", "钻石", "大师", "王者", "神", "创世神" };
            var list = new List<UserTitle>();
            for (var i = 1; i <= 37; i++)
            {
                // Levels 1 to 35 take five levels per rank, counting the digit down: level 1 gives
                // ranks[0]+"5", level 5 gives ranks[0]+"1", level 6 gives ranks[1]+"5", and level
                // 35 gives ranks[6]+"1". Levels 36 and 37 take a bare rank name, ranks[6] and
                // ranks[7].
                var title = i <= 35 ? $"{ranks[(i - 1) / 5]}{5 - (i - 1) % 5}" : ranks[i - 35 + 5];
                list.Add(new UserTitle
                {
                    Level = i.ToString(),
                    Title = title,
                    TitleType = "新用户等级",
                    Images = new List<Image>
                    {
                        new Image
                        {
                             Width=44,
                             Height=10,
                             Type=ImageType.Png,
                             Url="https://static.zhanqi.tv/assets/web/static/i/index/new-level-icon.png"
                        }
                    }
                });
            }
            // ToDictionary throws on a duplicate key, so the Level strings must stay unique; the
            // loop makes each from its own counter.
            newUserGrade = list.ToDictionary(p => p.Level, p => p);

            // The list is reused for the next table; clearing it is fine because ToDictionary has
            // already copied the entries into the dictionary.
            list.Clear();
            for (var i = 1; i <= 30; i++)
            {
                // Fans levels carry no title text, only the shared icon, so a client shows them by
                // image and level.
                list.Add(new UserTitle
                {
                    Level = i.ToString(),
                    Title = "",
                    TitleType = "粉丝等级",
                    Images = new List<Image>
                    {
                        new Image
                        {
                             Width=42,
                             Height=20,
                             Type=ImageType.Gif,
                             Url="https://static.zhanqi.tv/assets/web/static/i/index/fans-grade-icon.gif"
                        }
                    }
                });
            }
            FansGrade = list.ToDictionary(p => p.Level, p => p);

            list.Clear();
            // Indexed by i - 1, so this array must hold at least as many entries as the loop's
            // upper bound of 8.
            var guards = new[] { "平", "绅", "剑", "骑", "伯", "侯", "公", "王" };
            for (var i = 1; i <= 8; i++)
            {
                list.Add(new UserTitle
                {
                    Level = i.ToString(),
                    Title = guards[i - 1],
                    TitleType = "守护等级",
                    Images = new List<Image>
                    {
                        new Image
                        {
                             Width=20,
                             Height=20,
                             Type=ImageType.Png,
                             Url="https://static.zhanqi.tv/assets/web/static/i/index/guard-icon.png"
                        }
                    }
                });
            }
            GuardGrade = list.ToDictionary(p => p.Level, p => p);
        }

        /// <summary>
        /// Room Name is left empty; only the id and title come from the session's RoomInfo JSON.
        /// </summary>
        internal static Room ToRoom(this RoomSession session)
        {
            var room = new Room
            {
                Id = session.RoomInfo.GetValue("id").Value<string>(),
                Name = "",
                Title = session.RoomInfo.GetValue("title").Value<string>(),
                Properties = new List<String> { OnlineUserCount }
            };
            return room;
        }

        internal static Anchor ToAnchor(this RoomSession session)
        {
            // Name and NickName both come from the nickname field; the anchor gets no grade or
            // titles here.
            var anchor = new Anchor
            {
                Id = session.RoomInfo.GetValue("uid").Value<string>(),
                Name = session.RoomInfo.GetValue("nickname").Value<string>(),
                NickName = session.RoomInfo.GetValue("nickname").Value<string>(),
                Grade = null,
                Role = UserRole.None,
                Properties = new List<String> { FansNum, Power },
                Titles = new List<UserTitle>()
            };
            return anchor;
        }

        /// <summary>
        /// Expects the IProtocolContext as param[0]. The result lists the session's EmojiList
        /// first, then one Face per entry of every array in session.Expression.
        /// </summary>
        internal static List<Face> GetFaceList(params object[] param)
        {
            var context = param[0] as IProtocolContext;
            var session = context.Get<RoomSession>();
            var result = new List<Face>();
            result.AddRange(session.EmojiList);
            foreach (var pair in session.Expression)
            {
                (pair.Value as JArray).OfType<JObject>().ToList().ForEach(p =>
                {
                    var tag = p.GetValue("key").Value<String>();
                    // A tag such as "[smile]" becomes the display text "smile"; brackets anywhere
                    // in the tag are removed.
                    var displayText = tag.Replace("[", "").Replace("]", "");
                    var image = new Image
                    {
                        Height = p.GetValue("height").Value<Int32>(),
                        Width = p.GetValue("width").Value<Int32>(),
                        Url = p.GetValue("src").Value<String>(),
                        Type = ImageType.Png
                    };
                    if (image.Url.StartsWith("//")) image.Url = "http:" + image.Url;
                    // The type follows the URL's extension, case-insensitively; any extension
                    // other than gif, png or jpg leaves the Png default set above.
                    var ext = Path.GetExtension(image.Url).ToLower();
                    if (ext == ".gif") image.Type = ImageType.Gif;
                    if (ext == ".png") image.Type = ImageType.Png;
                    if (ext == ".jpg") image.Type = ImageType.Jpeg;
                    result.Add(new Face
                    {
                        Tag = tag,
                        DisplayText = displayText,
                        Images = new List<Image> { image }
                    });
                });
            }
            return result;
        }

        /// <summary>
        /// Each Medal entry's key becomes the title's Level, and medalName, pic and activeName
        /// supply title, image URL and type.
        /// </summary>
        internal static List<UserTitle> ToUserTitles(this RoomSession session)
        {
            var list = new List<UserTitle>();
            foreach (var pair in session.Medal)
            {
                var medal = pair.Value.Value<JObject>();
                var userTitle = new UserTitle
                {
                    Level = pair.Key,
                    Title = medal.GetValue("medalName").Value<String>(),
                    Images = new List<Image> { new Image { Url = medal.GetValue("pic").Value<String>() } },
                    TitleType = medal.GetValue("activeName").Value<String>()
                };
                list.Add(userTitle);
            }
            return list;
        }

        internal static List<Gift> ToGifts(this JArray data)
        {
            // Only gifts whose coinType is in this set get a price, in the configured currency.
            // All others get an empty price list, which ToGiftMessage treats as free.
            var coinTypes = new[] { 2 };
            var list = data.OfType<JObject>().Select(p =>
            {
                var gift = new Gift
                {
                    Id = p.GetValue("id").Value<String>(),
                    Name = p.GetValue("name").Value<String>(),
                    Nickname = p.GetValue("name").Value<String>(),
                    Prices = coinTypes.Contains(p.GetValue("coinType").Value<Int32>()) ?
                    new List<Money>
                    {
                        new Money
                        {
                            Current=ConfigureService.ZhanqiCurrency,
                            Value=p.GetValue("price").Value<decimal>()
                        }
                    } : new List<Money>(),
                    Images = new List<Image> {
                        new Image {
                            // A gift without an icon or bannerImg field gets an empty URL rather
                            // than a missing image.
                            Url = (p["icon"] != null) ? p.GetValue("icon").Value<String>() : string.Empty,
                            Type = ImageType.Png,
                            Height = 50,
                            Width = 50
                        }
                    },
                    EffectBackgroundImages = new List<Image> {
                        new Image {
                            Url = (p["bannerImg"] != null) ? p.GetValue("bannerImg").Value<String>() : string.Empty,
                            Type = ImageType.Gif,
                            Height = 60,
                            Width = 340
                        }
                    }
                };
                return gift;
            }).ToList();
            // When the array holds several gifts with the same id, only the first one in array
            // order is kept.
            return list.GroupBy(p => p.Id).Select(p => p.First()).ToList();
        }

        /// <summary>
        /// Shaped to be passed as a callback to DanmuHelper.GetGiftList; it returns the gifts
        /// already held in the session's GiftMap.
        /// </summary>
        static List<Gift> GetGiftList(IProtocolContext context, params Object[] parameter)
        {
            var session = context.Get<RoomSession>();
            return session.GiftMap.Select(p => p.Value).ToList();
        }

        internal static ProtocolPreparedMessage ToProtocolPreparedMessage(this IProtocolContext context)
        {
            var session = context.Get<RoomSession>();
            var grades = new List<UserTitle>();
            // Titles are listed in this order: new-user levels, the session's fans grades, the
            // session's ams titles, then the guard grades.
            grades.AddRange(newUserGrade.Select(p => p.Value));
            grades.AddRange(session.FansGradeMap.Select(p => p.Value));
            grades.AddRange(session.AmsTitleMap.Select(p => p.Value));
            grades.AddRange(GuardGrade.Select(p => p.Value));
            var args = new ProtocolPreparedEventArgs
            {
                RoomInfo = session.ToRoom(),
                AnchorInfo = session.ToAnchor(),
                Gifts = DanmuHelper.GetGiftList(context, session.show_room_id, GetGiftList),
                Faces = DanmuHelper.GetFaceList(context.Descriptor, session.show_room_id, GetFaceList, context),
                Grades = context.Descriptor.GradeList,
                Titles = grades,
                DanmuConfigure = new DanmuConfigure
                {
                    Template = context.Descriptor.Template,
                    ActionMap = context.Descriptor.ActionMap,
                    FaceTagStartWith = new List<String> { "[" }
                }
            };
            return new ProtocolPreparedMessage { Message = args };
        }

        /// <summary>
        /// Resolves the plevel number through the session's UserGradeMap; a missing token or an
        /// unknown level yields null.
        /// </summary>
        static UserGrade ToUserGrade(this JToken token, IProtocolContext context)
        {
            if (token == null) return null;
            var session = context.Get<RoomSession>();
            var level = token.Value<Int32>();
            UserGrade grade = null;
            session.UserGradeMap.TryGetValue(level, out grade);
            return grade;
        }

        /// <summary>
        /// Looks up the session's FansGradeMap with the level as a string, so a level absent from
        /// that map gives null.
        /// </summary>
        static UserTitle ToFansTitle(this JToken token, IProtocolContext context)
        {
            if (token == null) return null;
            var level = token.Value<String>();
            var session = context.Get<RoomSession>();
            UserTitle userTitle = null;
            session.FansGradeMap.TryGetValue(level, out userTitle);
            return userTitle;
        }

        static UserTitle ToNewUserGradeTitle(this JToken token, IProtocolContext context)
        {
            if (token == null) return null;
            var level = token.Value<String>();
            UserTitle userTitle = null;
            newUserGrade.TryGetValue(level, out userTitle);
            return userTitle;
        }

        /// <summary>
        /// Looks up the ams value as a string key in the session's AmsTitleMap; an unknown key
        /// gives null.
        /// </summary>
        static UserTitle ToAmsTitle(this JToken token, IProtocolContext context)
        {
            if (token == null) return null;
            var level = token.Value<String>();
            var session = context.Get<RoomSession>();
            UserTitle userTitle = null;
            session.AmsTitleMap.TryGetValue(level, out userTitle);
            return userTitle;
        }

        static UserTitle ToGuardGradeTitle(this JToken token, IProtocolContext context)
        {
            if (token == null) return null;
            var level = token.Value<String>();
            UserTitle title = null;
            GuardGrade.TryGetValue(level, out title);
            return title;
        }

        /// <summary>
        /// Permission below 10 or absent means visitor, 10 to 39 means manager, and 40 or more
        /// means anchor. For example, 25 gives Manage and 40 gives Anchor.
        /// </summary>
        static UserRole ToUserRole(this JToken token, string uid, IProtocolContext context)
        {
            var role = UserRole.Vistor;
            if (token != null)
            {
                var p = token.Value<Int32>();
                if (p >= 10 && p < 40) role = UserRole.Manage;
                if (p >= 40) role = UserRole.Anchor;
            }
            // A user whose uid equals the room owner's uid gets UserRole.None whatever the
            // permission, so permission 45 from the owner yields None.
            if (uid == context.Get<RoomSession>().RoomInfo.GetValue("uid").Value<String>()) role = UserRole.None;
            return role;
        }

        internal static PropertyValue DefendUseronline(this JToken data, IProtocolContext context)
        {
            // The frame's data array length is the second number; the first is the size of the
            // guard list stored on the session, so 12 stored and 30 in the frame give "12/30".
            var currentCount = (data["data"] as JArray).Count();
            var session = context.Get<RoomSession>();
            var pv = new PropertyValue
            {
                Owner = PropertyOwner.Room,
                Property = DefendTotal,
                Value = $"{session.DefendList.Count}/{currentCount}"
            };
            return pv;
        }

        internal static Danmu ToJoinRoom(this JObject data, IProtocolContext context)
        {
            // A join frame nests the user fields under data, while plevel and permission sit on
            // the outer object, so both objects are passed to ToUser.
            var json = data.GetValue("data").Value<JObject>();
            var join = new JoinRoomMessage
            {
                FromUser = ToUser(json, json.GetValue("uid").Value<String>(), data, context)
            };
            return join;
        }

        /// <summary>
        /// The sender: json holds fansname, level, slevel, ams and guard; data holds plevel and permission.
        /// </summary>
        static User ToUser(JObject json, string uid, JObject data, IProtocolContext context)
        {
            // Any lookup that finds no title returns null, and those entries are filtered out
            // below, so Titles may be empty.
            var titles = new List<UserTitle>
            {
                ToFansTitle(json.GetValue("level"), context),
                ToNewUserGradeTitle(json.GetValue("slevel"), context),
                ToAmsTitle(json.GetValue("ams"), context),
                ToGuardGradeTitle(json.GetValue("guard"), context)
            };
            return new User
            {
                Id = uid,
                FaceUrl=UserCacheService.GetUserFaceUrl(uid, context.Get<RoomSession>().cookies),
                Name = json.GetValue("fansname").Value<String>(),
                NickName = json.GetValue("fansname").Value<String>(),
                Grade = ToUserGrade(data.GetValue("plevel"), context),
                Role = ToUserRole(data.GetValue("permission"), uid, context),
                Titles = titles.Where(p => p != null).ToList()
            };
        }

        /// <summary>
        /// A chat frame is flat: content and fromid as in the chatmessage sent, the rest as in a join frame.
        /// </summary>
        internal static Danmu ToChatMessage(this JObject data, IProtocolContext context)
        {
            return new ChatMessage
            {
                FromUser = ToUser(data, data.GetValue("fromid").Value<String>(), data, context),
                Text = data.GetValue("content").Value<String>(),
                RecvTime = DateTime.Now
            };
        }

        internal static Danmu ToSendGift(this JObject data, IProtocolContext context)
        {
            return ToGiftMessage(data, context);
        }

        /// <summary>
        /// These entry points share one conversion, so each gift frame variant gives the same
        /// SendGiftMessage shape.
        /// </summary>
        internal static Danmu ToSendGift_1(this JObject data, IProtocolContext context)
        {
            return ToGiftMessage(data, context);
        }

        internal static Danmu ToSendGift_2(this JObject data, IProtocolContext context)
        {
            return ToGiftMessage(data, context);
        }

        /// <summary>
        /// A gift frame is shaped as a join frame, its data also holding id, count and combo. A gift without a
        /// coin price is free.
        /// </summary>
        static Danmu ToGiftMessage(JObject data, IProtocolContext context)
        {
            var json = data.GetValue("data").Value<JObject>();
            var id = json.GetValue("id").Value<String>();
            Gift gift = null;
            context.Get<RoomSession>().GiftMap.TryGetValue(id, out gift);
            return new SendGiftMessage
            {
                FromUser = ToUser(json, json.GetValue("uid").Value<String>(), data, context),
                GiftId = id,
                Count = json.GetValue("count").Value<Int32>(),
                Combo = json.GetValue("combo").Value<Int32>(),
                IsFree = gift != null && !gift.Prices.Any(),
                RecvTime = DateTime.Now
            };
        }

        /// <summary>
        /// Builds the same user as ToUser from the nested data object and the outer plevel and
        /// permission, wrapping it in a join message.
        /// </summary>
        internal static Danmu ToJoinRoomByCar(this JObject data, IProtocolContext context)
        {
            var json = data.GetValue("data").Value<JObject>();
            var uid = json.GetValue("uid").Value<String>();
            var titles = new List<UserTitle>
            {
                ToFansTitle(json.GetValue("level"), context),
                ToNewUserGradeTitle(json.GetValue("slevel"), context),
                ToAmsTitle(json.GetValue("ams"), context),
                ToGuardGradeTitle(json.GetValue("guard"), context)
            };
            var join = new JoinRoomMessage
            {
                FromUser = new User
                {
                    Id = uid,
                    FaceUrl = UserCacheService.GetUserFaceUrl(uid, context.Get<RoomSession>().cookies),
                    Name = json.GetValue("fansname").Value<String>(),
                    NickName = json.GetValue("fansname").Value<String>(),
                    Grade = ToUserGrade(data.GetValue("plevel"), context),
                    Role = ToUserRole(data.GetValue("permission"), uid, context),
                    Titles = titles.Where(p => p != null).ToList()
                }
            };
            return join;
        }

        /// <summary>
        /// Wraps a raw online count as the OnlineUserCount property, with the User owner.
        /// </summary>
        internal static PropertyValue ToUserCount(this int count)
        {
            return new PropertyValue
            {
                Owner = PropertyOwner.User,
                Property = OnlineUserCount,
                Value = count.ToString()
            };
        }

        internal static PropertyValueList GetPropertyValueListFromWeb(this IProtocolContext context)
        {
            var session = context.Get<RoomSession>();
            var result = new PropertyValueList();
            var json = WebRequestHelper.GetRoomInfo(session.show_room_id);
            // When room info cannot be fetched, FansNum and Power are omitted and the result may
            // be empty.
            if (json != null)
            {
                var follows = json.GetValue("follows").Value<int>();
                result.Add(new PropertyValue { Owner = PropertyOwner.Room, Property = FansNum, Value = follows.ToString() });

                var uid = session.RoomInfo.GetValue("uid").Value<String>();
                var popularity = WebRequestHelper.GetFirepowerFromHtml(session.show_room_id);
                result.Add(new PropertyValue { Owner = PropertyOwner.Room, Property = Power, Value = popularity.ToString() });
            }
            // The guard list is refreshed even when room info failed; DefendUseronline reads this
            // list, so its total reflects the last call here.
            session.DefendList = WebRequestHelper.GetDefendList(session);
            return result;
        }
    }
}
