/*
 * Turns Laifeng socket messages into platform model objects, and builds the gift list and the
 * prepared event for a room. Convert looks up the message type in ConvertHandler, which the static
 * constructor fills once, and runs the matching converter against the JSON data and the protocol
 * context. Converters read shared per-room state from the context, mainly LaifengData (grades,
 * medals, gifts, admin medal ids), Room and Anchor, so that state must be loaded before messages
 * are converted. Prepared builds the gift list from the same state and sends everything to the
 * host in one event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json.Linq;
using Calabash.Platform.Utility;

namespace Platforms.Laifeng
{
    internal static partial class LaifenDanmu
    {
        /// <summary>
        /// Property keys shared with the descriptor in ConfigureService; each value converter below
        /// tags its PropertyValue with one of these.
        /// </summary>
        internal static string UserCount = "UserCount";
        internal static string FansNum = "FansNum";
        internal static string PopularScreen = "PopularScreen";
        internal static string RoomHot = "RoomHot";
        private static readonly string attentionAction = "attention";
        private static readonly string psAction = "ps";

        internal static string start1Id = "Free_Star1";
        internal static string start2Id = "Free_Star2";
        internal static string start3Id = "Free_Star3";

        /// <summary>
        /// Maps a star count to the id of a synthetic star gift that ToGiftList appends. For
        /// example, 10 stars map to Free_Star2, which is priced at 10 in the default currency.
        /// </summary>
        internal readonly static Dictionary<int, string> Stars = new Dictionary<int, string>
        {
            {1,start1Id },
            {10,start2Id },
            {50,start3Id }
        };

        /// <summary>
        /// Maps a message type to its converter. A converter may return a model object, a
        /// PropertyValueList, null, or another IProtocolMessage&lt;JObject&gt;, which Convert then
        /// converts again.
        /// </summary>
        private static Dictionary<string, Func<JObject, IProtocolContext, object>> ConvertHandler = new Dictionary<string, Func<JObject, IProtocolContext, object>>();

        static LaifenDanmu()
        {
            ConvertHandler.Add("chatMessage", ToChatMessage);
            ConvertHandler.Add("enterMessage", ToJoinRoomMessage);
            ConvertHandler.Add("sendStar", ToSendStar);
            ConvertHandler.Add("sendGift", ToSendGift);
            ConvertHandler.Add("psNotice", TopsNotice);
            ConvertHandler.Add("attention_user_update", ToUserAttention);
            ConvertHandler.Add("usercount", ToUserCountChanged);
            ConvertHandler.Add("popular_screen", ToPopularChanged);
            ConvertHandler.Add("room_hot", ToRoomHotChanged);
            ConvertHandler.Add("attention", ToAttentionChanged);
        }

        /// <summary>
        /// Returns null when the message has no JObject payload or its type has no converter. When
        /// a converter returns another JSON protocol message, that result goes back through Convert
        /// until a non-message value comes out.
        /// </summary>
        internal static object Convert(this IProtocolMessage msg, IProtocolContext context)
        {
            object convertedMsg = null;
            var typeMsg = msg as IProtocolMessage<JObject>;
            if (typeMsg != null)
            {
                var type = typeMsg.MsgType;
                if (ConvertHandler.ContainsKey(type))
                {
                    var result = ConvertHandler[type](typeMsg.Data, context);
                    if (result != null && result is IProtocolMessage<JObject>) convertedMsg = Convert(result as IProtocolMessage<JObject>, context);
                    else convertedMsg = result;
                }
            }

            return convertedMsg;
        }

        /// <summary>
        /// Builds the room's gift list from a JSON object whose property values are gift entries;
        /// the property names are ignored. The local Gift here is the Laifeng Gift class, not the
        /// model type. Absent fields fall back to defaults, so an entry without an id still yields
        /// a Gift with id 0, which the filter below drops.
        /// </summary>
        internal static List<Calabash.Platform.Model.Gift> ToGiftList(this JObject giftMap, PlatformDescriptor descriptor)
        {
            var giftList = new List<Gift>();
            foreach (var pair in giftMap)
            {

                var gift = pair.Value;
                giftList.Add(new Gift
                {
                    id = (gift["id"] != null ? gift["id"].Value<int>() : 0),
                    name = (gift["name"] != null ? gift["name"].Value<string>() : string.Empty),
                    value = (gift["value"] != null ? gift["value"].Value<int>() : 0),
                    bigicon = (gift["bigicon"] != null ? gift["bigicon"].Value<string>() : string.Empty),
                    middleicon = (gift["middleicon"] != null ? gift["middleicon"].Value<string>() : string.Empty),
                    smallicon = (gift["smallicon"] != null ? gift["smallicon"].Value<string>() : string.Empty),
                    gificon = (gift["gificon"] != null ? gift["gificon"].Value<string>() : string.Empty),
                    type = (gift["type"] != null ? gift["type"].Value<int>() : 0),
                    desc = (gift["desc"] != null ? gift["desc"].Value<string>() : string.Empty),
                    isTop = (gift["isTop"] != null ? gift["isTop"].Value<bool>() : false),
                    isLucky = (gift["isLucky"] != null ? gift["isLucky"].Value<bool>() : false),
                    isEvent = (gift["isEvent"] != null ? gift["isEvent"].Value<bool>() : false),
                    isJinku = (gift["isJinku"] != null ? gift["isJinku"].Value<bool>() : false),
                    isTimeLimit = (gift["isTimeLimit"] != null ? gift["isTimeLimit"].Value<bool>() : false)
                });
            }
            // Drops ids of 0 or below and keeps the first entry for each id, so a map that lists
            // id 12 twice yields one gift 12. Each remaining gift is priced in 星币 at 0.01 RMB per
            // unit; for example, value 500 becomes 5 RMB.
            var map = giftList.Where(p => p.id > 0).GroupBy(p => p.id).ToDictionary(p => p.Key, p => p.First());
            var list = map.Select(p => new Calabash.Platform.Model.Gift
            {
                Id = p.Value.id.ToString(),
                Name = p.Value.name,
                Nickname = p.Value.name,
                Prices = new List<Money>
                {
                    new Money{Current= new PlatformCurrency{Name="星币",RMB=0.01m}, Value=p.Value.value }
                }
            }).ToList();

            // The three star gifts are not in the gift map. They are appended with fixed ids and
            // prices of 1, 10 and 50 in the descriptor's default currency, matching the Stars
            // table.
            var star1 = new Calabash.Platform.Model.Gift
            {
                Id = start1Id,
                Name = "小星星",
                Prices = new List<Money>
                {
                    new Money{Current= descriptor.DefaultCurrency, Value= 1m }
                }
            };

            var star2 = new Calabash.Platform.Model.Gift
            {
                Id = start2Id,
                Name = "星动(星星*10)",
                Prices = new List<Money>
                {
                    new Money{Current= descriptor.DefaultCurrency, Value= 10m }
                }
            };

            var star3 = new Calabash.Platform.Model.Gift
            {
                Id = start3Id,
                Name = "满天星(星星*50)",
                Prices = new List<Money>
                {
                    new Money{Current= descriptor.DefaultCurrency, Value= 50m }
                }
            };

            list.Add(star1);
            list.Add(star2);
            list.Add(star3);

            return list;
        }

        /// <summary>
        /// Callback handed to DanmuHelper.GetGiftList; it builds the list from the gift JSON
        /// already stored in the context's LaifengData.
        /// </summary>
        private static List<Calabash.Platform.Model.Gift> getGiftList(IProtocolContext context, params object[] param)
        {
            var data = context.Get<LaifengData>();
            return data.Gift.ToGiftList(context.Descriptor);
        }

        /// <summary>
        /// Collects room, anchor, danmu configuration, faces, gifts, grades and titles from the
        /// context and sends them in one ProtocolPreparedMessage. Grades and Medal must be non-null
        /// here, because Select on a null source throws.
        /// </summary>
        internal static void Prepared(IProtocolContext context)
        {
            var data = context.Get<LaifengData>();
            var roomInfo = context.Get<Room>();
            var giftList = DanmuHelper.GetGiftList(context, roomInfo.Id, getGiftList, false);
            context.EventMessageService.SendMessage(new ProtocolPreparedMessage
            {
                Message = new ProtocolPreparedEventArgs
                {
                    RoomInfo = roomInfo,
                    AnchorInfo = context.Get<Anchor>(),
                    DanmuConfigure = context.Get<DanmuConfigure>(),
                    Faces = data.Faces,
                    Gifts = giftList,
                    Grades = data.Grades.Select(p => p.Value).ToList(),
                    Titles = data.Medal.Select(p => p.Value).ToList()
                }
            });
        }

        private static DateTime ToDateTime(this long ts)
        {
            var baseTime = new DateTime(1970, 1, 1, 8, 0, 0);
            return baseTime.AddMilliseconds(ts);
        }

        /// <summary>
        /// Reads an "HH:mm" string as that time today; for example, "21:05" gives today at 21:05.
        /// Any other shape, such as three parts, a non-number or null, leaves the result at
        /// DateTime.Now, because the parse error is swallowed.
        /// </summary>
        private static DateTime ToDateTime(this string hm)
        {
            var result = DateTime.Now;
            try
            {
                var times = hm.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries).Select(p => int.Parse(p)).ToArray();
                if (times.Length == 2)
                {
                    result = DateTime.Today;
                    result = result.AddHours(times[0]);
                    result = result.AddMinutes(times[1]);
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Counts whole seconds from the Unix epoch base written here to dt, with no time zone
        /// conversion; a time one minute after that base gives 60. Convert.ToInt32 rounds
        /// fractional seconds and throws once the count exceeds int range.
        /// </summary>
        internal static int ToTimeSpan(this DateTime dt)
        {
            return System.Convert.ToInt32((dt - new DateTime(1970, 1, 1)).TotalSeconds);
        }

        /// <summary>
        /// Looks up the platform level in LaifengData.Grades; an unknown level yields null rather
        /// than throwing.
        /// </summary>
        private static UserGrade ToUserGrade(this int grade, IProtocolContext context)
        {
            UserGrade userGrade = null;
            var laifeng = context.Get<LaifengData>();
            laifeng.Grades.TryGetValue(grade, out userGrade);
            return userGrade;
        }

        /// <summary>
        /// Reads body fields i as the user id, l as the level, n as the name and t as an "HH:mm"
        /// time. The sender starts as a plain User, and SetUserGradeInfo then adds titles and may
        /// raise the role to RoomAdmin or Anchor.
        /// </summary>
        private static Calabash.Platform.Model.Danmu ToJoinRoomMessage(JObject data, IProtocolContext context)
        {
            UserDanmu danmu = null;

            var body = data.GetValue("body").Value<JObject>();
            var id = body.GetValue("i").Value<string>();
            var level = body.GetValue("l").Value<int>();
            var name = body.GetValue("n").Value<string>();
            var time = body.GetValue("t").Value<string>();

            danmu = new JoinRoomMessage
            {
                RecvTime = time.ToDateTime(),
                FromUser = new User
                {
                    Id = id,
                    FaceUrl = UserCacheService.GetUserFaceUrl(id),
                    Name = name,
                    NickName = name,
                    Role = UserRole.User,
                    Grade = level.ToUserGrade(context)
                }
            };

            SetUserGradeInfo(danmu, body, context);

            return danmu;
        }

        /// <summary>
        /// Reads the follower count from body.an and reports it as the room's FansNum property.
        /// </summary>
        private static PropertyValueList ToAttentionChanged(JObject arg, IProtocolContext context)
        {
            var attention = new PropertyValueList();
            var body = arg.Value<JObject>("body");
            var count = body.Value<long>("an");
            attention.Add(new PropertyValue { Owner = PropertyOwner.Room, Property = FansNum, Value = count.ToString() });
            return attention;
        }

        /// <summary>
        /// Room heat is read from body.tht as an int and reported under RoomHot.
        /// </summary>
        private static PropertyValueList ToRoomHotChanged(JObject arg, IProtocolContext context)
        {
            var hots = new PropertyValueList();
            var body = arg.Value<JObject>("body");
            var hot = body.Value<int>("tht");
            hots.Add(new PropertyValue { Owner = PropertyOwner.Room, Property = RoomHot, Value = hot.ToString() });
            return hots;
        }

        /// <summary>
        /// Popularity comes from body.pms and is reported under PopularScreen.
        /// </summary>
        private static PropertyValueList ToPopularChanged(JObject arg, IProtocolContext context)
        {
            var popularList = new PropertyValueList();
            var body = arg.Value<JObject>("body");
            var popular = body.Value<int>("pms");
            popularList.Add(new PropertyValue { Owner = PropertyOwner.Room, Property = PopularScreen, Value = popular.ToString() });
            return popularList;
        }

        /// <summary>
        /// Unlike the other value messages, the online count sits at the top level of the data
        /// under usercount, not inside body, and is owned by User, which matches its descriptor
        /// entry.
        /// </summary>
        private static PropertyValueList ToUserCountChanged(JObject arg, IProtocolContext context)
        {
            var counts = new PropertyValueList();
            var count = arg.GetValue("usercount").Value<int>();
            counts.Add(new PropertyValue { Owner = PropertyOwner.User, Property = UserCount, Value = count.ToString() });
            return counts;
        }

        /// <summary>
        /// Applies medals to the sender. Medal ids come from the array under medalPropertyName (oms
        /// by default), and a missing array means no medals. Ids listed in RoomAdminMedals are left
        /// out of the titles and instead make the user RoomAdmin, and ids unknown to the medal map
        /// are skipped. For example, medals [3, 7] with admin medal 7 give titles [Medal[3]] and
        /// role RoomAdmin. The anchor check runs last, so the anchor keeps role Anchor even when
        /// also holding an admin medal.
        /// </summary>
        private static void SetUserGradeInfo(UserDanmu danmu, JObject body, IProtocolContext context, string medalPropertyName = "oms")
        {
            var data = context.Get<LaifengData>();
            var medalMap = data.Medal;
            if (danmu != null && danmu != null && danmu.FromUser != null && body != null)
            {
                var medal = new int[0];
                JToken JAry;
                if (body.TryGetValue(medalPropertyName, out JAry))
                    medal = JAry.Values<int>().ToArray();

                var newMedal = medal
                    .Where(p => !data.RoomAdminMedals.Contains(p))
                    .Where(p => medalMap.ContainsKey(p))
                    .Select(p => medalMap[p])
                    .ToList();
                danmu.FromUser.Titles = newMedal;

                if (medal.Intersect(data.RoomAdminMedals).Any())
                {
                    danmu.FromUser.Role = UserRole.RoomAdmin;
                }

                if (danmu.FromUser.Id == context.Get<Anchor>().Id) danmu.FromUser.Role = UserRole.Anchor;
            }
        }
    }
}
