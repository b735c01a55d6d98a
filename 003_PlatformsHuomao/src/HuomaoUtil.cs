/*
 * Converts parsed JSON push messages from a live-streaming chat connection into the platform's
 * model messages: chat lines, room joins, free bean gifts, paid gifts, viewer counts and notices.
 * Each converter reads one sub-object of the payload (speak, join, beans, gift or hot). When that
 * sub-object has a user, the sender is built the same way each time: a fan-badge title, an
 * optional noble title from GetNoble, a grade from the user level, and a role from GetUserRole.
 * Paid-gift conversion also reads and extends the gift list kept in the context's
 * ProtocolPreparedEventArgs, then announces that list through the context's event message service.
 * RoomInfo is a separate holder for room details.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Platforms.Huomao
{
    /// <summary>
    /// These are extension methods, so a parsed payload converts itself, as in
    /// payload.ToChatMessage(context).
    /// </summary>
    static class ResponeDataHelper
    {
        #region public method

        internal static ChatMessage ToChatMessage(this Newtonsoft.Json.Linq.JObject data, IProtocolContext context)
        {
            var renderData = data.GetValue("speak") as Newtonsoft.Json.Linq.JObject;
            // The text comes from speak.barrage.msg before any null check, so a chat payload is
            // expected to carry both the speak and barrage objects.
            var result = new ChatMessage() { Text = (renderData.GetValue("barrage") as Newtonsoft.Json.Linq.JObject).GetValue("msg").Value<string>() };
            // Without a user object, the message still gets its text, time and client, but
            // FromUser stays null.
            if (renderData.GetValue("user") as Newtonsoft.Json.Linq.JObject != null)
            {
                var tempFans = renderData.GetValue("fans") as Newtonsoft.Json.Linq.JObject;
                var titles = new List<UserTitle>();
                // A fan badge becomes a title only when its name is present and non-empty, and its
                // level is kept as text. For example, fans {name:"A", level:"5"} gives Title "A"
                // and Level "5".
                if (tempFans != null && tempFans.GetValue("name") != null && tempFans.GetValue("name").Value<string>() != string.Empty)
                {
                    titles.Add(new UserTitle() { Level = tempFans.GetValue("level").Value<string>(), Title = tempFans.GetValue("name").Value<string>() });
                }
                var tempExtend = renderData.GetValue("extend") as Newtonsoft.Json.Linq.JObject;
                if (tempExtend != null)
                {
                    var tempNoble = tempExtend.GetValue("noble_info") as Newtonsoft.Json.Linq.JObject;
                    // is_noble is read through Value<string>, so a JSON 1 and a JSON "1" both
                    // compare equal to "1". When extend is present, is_noble must be present too.
                    var isNoble = tempExtend.GetValue("is_noble").Value<string>();
                    if (tempNoble != null && isNoble == "1")
                    {
                        // The noble title keeps the raw level and takes its text from GetNoble for
                        // that same level. For example, level "3" gives the third fixed title
                        // string.
                        titles.Add(new UserTitle() { Level = tempNoble.GetValue("level").Value<string>(), Title = GetNoble(tempNoble.GetValue("level").Value<string>()) });
                    }
                }
                var grade = new UserGrade() { Level = (renderData.GetValue("user") as Newtonsoft.Json.Linq.JObject).GetValue("level").Value<int>() };
                // The grade text mirrors the numeric level, so level 12 gives Text "12".
                grade.Text = grade.Level.ToString();
                // Name and NickName both take user.name. Role is worked out from the whole speak
                // object, because GetUserRole reads extend as well as user.
                result.FromUser = new User()
                {
                    Name = (renderData.GetValue("user") as Newtonsoft.Json.Linq.JObject).GetValue("name").Value<string>(),
                    NickName = (renderData.GetValue("user") as Newtonsoft.Json.Linq.JObject).GetValue("name").Value<string>(),
                    Grade = grade,
                    Id = (renderData.GetValue("user") as Newtonsoft.Json.Linq.JObject).GetValue("uid").Value<string>(),
                    Role = renderData.GetUserRole(),
                    Titles = titles,
                    FaceUrl = (renderData.GetValue("user") as Newtonsoft.Json.Linq.JObject).GetValue("avatar").Value<string>()
                };
            }
            // time is Unix seconds held as a string. Adding it to the epoch plus 8 hours gives
            // UTC+8 wall-clock time with an unspecified DateTimeKind. For example, "3600" gives
            // 09:00 on the epoch day. double.Parse throws on a non-numeric value.
            result.RecvTime = new DateTime(1970, 1, 1).AddHours(8).AddSeconds(double.Parse(data.GetValue("time").Value<string>()));
            // Only platform "2" maps to WebSite. Every other value, including an unknown one, is
            // treated as MobileApp.
            result.FromClient = data.GetValue("platform").Value<string>() == "2" ? ClientType.WebSite : ClientType.MobileApp;
            return result;
        }

        internal static JoinRoomMessage ToJoinRoomMessage(this Newtonsoft.Json.Linq.JObject data, IProtocolContext context)
        {
            var renderData = data.GetValue("join") as Newtonsoft.Json.Linq.JObject;
            User fromUser = null;
            // If join or join.user is missing, a message is still returned with its time and
            // client, but FromUser is null.
            if (renderData != null)
            {
                var renderUser = renderData.GetValue("user") as Newtonsoft.Json.Linq.JObject;
                if (renderUser != null)
                {
                    var tempFans = renderData.GetValue("fans") as Newtonsoft.Json.Linq.JObject;
                    var titles = new List<UserTitle>();
                    if (tempFans != null && tempFans.GetValue("name") != null && tempFans.GetValue("name").Value<string>() != string.Empty)
                    {
                        titles.Add(new UserTitle() { Level = tempFans.GetValue("level").Value<string>(), Title = tempFans.GetValue("name").Value<string>() });
                    }

                    var tempExtend = renderData.GetValue("extend") as Newtonsoft.Json.Linq.JObject;
                    if (tempExtend != null)
                    {
                        var tempNoble = tempExtend.GetValue("noble_info") as Newtonsoft.Json.Linq.JObject;
                        var isNoble = tempExtend.GetValue("is_noble").Value<string>();
                        if (tempNoble != null && isNoble == "1")
                        {
                            titles.Add(new UserTitle() { Level = tempNoble.GetValue("level").Value<string>(), Title = GetNoble(tempNoble.GetValue("level").Value<string>()) });
                        }
                    }
                    // Unlike ToChatMessage, the grade text is read straight from the level token
                    // as a string rather than formatted from the integer.
                    fromUser = new User()
                    {
                        Name = renderUser.GetValue("name").Value<string>(),
                        NickName = renderUser.GetValue("name").Value<string>(),
                        Grade = new UserGrade() { Level = renderUser.GetValue("level").Value<int>(), Text = renderUser.GetValue("level").Value<string>() },
                        Id = renderUser.GetValue("uid").Value<string>(),
                        Role = renderData.GetUserRole(),
                        Titles = titles,
                        FaceUrl = renderUser.GetValue("avatar").Value<string>()
                    };
                }
            }
            var joinUser = new JoinRoomMessage() { ActionId = "", FromClient = data.GetValue("platform").Value<string>() == "2" ? ClientType.WebSite : ClientType.MobileApp, TransportId = null, FromUser = fromUser };
            joinUser.RecvTime = new DateTime(1970, 1, 1).AddHours(8).AddSeconds(double.Parse(data.GetValue("time").Value<string>()));
            return joinUser;
        }

        internal static SendGiftMessage ToSendGiftMessage_Bean(this Newtonsoft.Json.Linq.JObject data, IProtocolContext context)
        {
            // A bean gift has no gift id in its payload, so it is reported under the fixed id
            // "beans", with Combo 0 and IsFree true. Count comes from beans.bean.count, or is 0
            // when that object is missing. No RecvTime is set here.
            var renderData = data.GetValue("beans") as Newtonsoft.Json.Linq.JObject;
            User fromUser = null;
            var sendItemCount = 0;
            if (renderData != null)
            {
                var renderUser = renderData.GetValue("user") as Newtonsoft.Json.Linq.JObject;
                if (renderUser != null)
                {
                    var tempFans = renderData.GetValue("fans") as Newtonsoft.Json.Linq.JObject;
                    var titles = new List<UserTitle>();
                    if (tempFans != null && tempFans.GetValue("name") != null && tempFans.GetValue("name").Value<string>() != string.Empty)
                    {
                        titles.Add(new UserTitle() { Level = tempFans.GetValue("level").Value<string>(), Title = tempFans.GetValue("name").Value<string>() });
                    }
                    var tempExtend = renderData.GetValue("extend") as Newtonsoft.Json.Linq.JObject;
                    if (tempExtend != null)
                    {
                        var tempNoble = tempExtend.GetValue("noble_info") as Newtonsoft.Json.Linq.JObject;
                        var isNoble = tempExtend.GetValue("is_noble").Value<string>();
                        if (tempNoble != null && isNoble == "1")
                        {
                            titles.Add(new UserTitle() { Level = tempNoble.GetValue("level").Value<string>(), Title = GetNoble(tempNoble.GetValue("level").Value<string>()) });
                        }
                    }
                    fromUser = new User()
                    {
                        Name = renderUser.GetValue("name").Value<string>(),
                        NickName = renderUser.GetValue("name").Value<string>(),
                        Grade = new UserGrade() { Level = renderUser.GetValue("level").Value<int>(), Text = renderUser.GetValue("level").Value<string>() },
                        Id = renderUser.GetValue("uid").Value<string>(),
                        Role = renderData.GetUserRole(),
                        Titles = titles,
                        FaceUrl = renderUser.GetValue("avatar").Value<string>()
                    };
                }
                var beans = renderData.GetValue("bean") as Newtonsoft.Json.Linq.JObject;
                if (beans != null)
                {
                    sendItemCount = beans.GetValue("count").Value<int>();
                }
            }
            return new SendGiftMessage() { GiftId = "beans", Combo = 0, Count = sendItemCount, FromClient = data.GetValue("platform").Value<string>() == "2" ? ClientType.WebSite : ClientType.MobileApp, FromUser = fromUser, IsFree = true, SendActionId = null };
        }

        internal static SendGiftMessage ToSendGiftMessage(this Newtonsoft.Json.Linq.JObject data, IProtocolContext context)
        {
            // CheckGift runs on the raw payload and context before the shared gift list is read
            // below.
            DanmuHelper.CheckGift(data, context);
            // BaseInfoHelper from the context decides IsFree for the returned message.
            var helper = context.Get<BaseInfoHelper>();
            var renderData = data.GetValue("gift") as Newtonsoft.Json.Linq.JObject;

            User fromUser = null;
            var sendItemCount = 0;
            if (renderData != null)
            {
                var renderUser = renderData.GetValue("user") as Newtonsoft.Json.Linq.JObject;
                if (renderUser != null)
                {
                    var tempFans = renderData.GetValue("fans") as Newtonsoft.Json.Linq.JObject;
                    var titles = new List<UserTitle>();
                    if (tempFans != null && tempFans.GetValue("name") != null && tempFans.GetValue("name").Value<string>() != string.Empty)
                    {
                        titles.Add(new UserTitle() { Level = tempFans.GetValue("level").Value<string>(), Title = tempFans.GetValue("name").Value<string>() });
                    }
                    var tempExtend = renderData.GetValue("extend") as Newtonsoft.Json.Linq.JObject;
                    if (tempExtend != null)
                    {
                        var tempNoble = tempExtend.GetValue("noble_info") as Newtonsoft.Json.Linq.JObject;
                        var isNoble = tempExtend.GetValue("is_noble").Value<string>();
                        if (tempNoble != null && isNoble == "1")
                        {
                            titles.Add(new UserTitle() { Level = tempNoble.GetValue("level").Value<string>(), Title = GetNoble(tempNoble.GetValue("level").Value<string>()) });
                        }
                    }
                    fromUser = new User()
                    {
                        Name = renderUser.GetValue("name").Value<string>(),
                        NickName = renderUser.GetValue("name").Value<string>(),
                        Grade = new UserGrade() { Level = renderUser.GetValue("level").Value<int>(), Text = renderUser.GetValue("level").Value<string>() },
                        Id = renderUser.GetValue("uid").Value<string>(),
                        Role = renderData.GetUserRole(),
                        Titles = titles,
                        FaceUrl = renderUser.GetValue("avatar").Value<string>()
                    };
                }
                // The nested gift.gift object supplies gift_id, name, effect, send_count and word.
                // send_count becomes Count, which stays 0 when the object is absent.
                var renderGift = renderData.GetValue("gift") as Newtonsoft.Json.Linq.JObject;
                if (renderGift != null)
                {
                    sendItemCount = renderGift.GetValue("send_count").Value<int>();
                }
                // The gift list is shared through the context. An id seen for the first time is
                // added to it, so later gifts with that id find the entry and are not added again.
                var preparedEventArgs = context.Get<ProtocolPreparedEventArgs>();
                var giftForSend = preparedEventArgs.Gifts.FirstOrDefault(x => x.Id == renderGift.GetValue("gift_id").Value<string>());
                if (giftForSend == null)
                {
                    var moneyList = new List<Money>();
                    // The payload carries no price, so a gift learned this way gets one price of
                    // value 0 in a currency with an RMB rate of 1. Its small square image URL is a
                    // fixed host prefix followed by the effect value.
                    moneyList.Add(new Money() { Current = new PlatformCurrency() { Name = "猫币", RMB = 1 }, Value = 0 });
                    preparedEventArgs.Gifts.Add(new Gift() { Id = renderGift.GetValue("gift_id").Value<string>(), Name = renderGift.GetValue("name").Value<string>(), Nickname = renderGift.GetValue("name").Value<string>(), EffectBackgroundImages = new List<Image>(), Images = new List<Image>() { new Image() { Type = ImageType.SmallSquare, Url = "http://static.huomao.com/" + renderGift.GetValue("effect") } }, Prices = moneyList });
                }
                // The whole gift list is announced after every paid gift, whether or not an entry
                // was just added.
                context.EventMessageService.SendMessage(new GiftChangedMessage() { Message = preparedEventArgs.Gifts });
                // The gift's word field is passed on as SendActionId.
                return new SendGiftMessage() { GiftId  = renderGift.GetValue("gift_id").Value<string>(), Combo = 0, Count = sendItemCount, FromClient = data.GetValue("platform").Value<string>() == "2" ? ClientType.WebSite : ClientType.MobileApp, FromUser = fromUser, IsFree = helper.GiftIsFree(renderGift.GetValue("gift_id").Value<string>()), SendActionId = renderGift.GetValue("word").Value<string>() };
            }
            // When there is no gift object, a SendGiftMessage with all default fields is returned.
            return new SendGiftMessage();
        }

        internal static PropertyValue ToOnline(this Newtonsoft.Json.Linq.JObject data, IProtocolContext context)
        {
            // The viewer count is passed on as the raw hot.viewNum string without parsing. A
            // missing hot object gives an empty string. The value is published as a room property
            // keyed by DanmuHelper.UserCount.
            var renderData = data.GetValue("hot") as Newtonsoft.Json.Linq.JObject;
            var viewNum = "";
            if (renderData != null)
            {
                viewNum = renderData.GetValue("viewNum").Value<string>();
            }
            return new PropertyValue() { Owner = PropertyOwner.Room, Property = DanmuHelper.UserCount, Value = viewNum };
        }

        /// <summary>
        /// Wraps an already extracted string as notice content. Unlike the JSON converters, it
        /// stamps the local time from DateTime.Now.
        /// </summary>
        internal static NoticeMessage ToNoble(this string data, IProtocolContext context)
        {
            var result = new NoticeMessage() { Content = data, RecvTime = DateTime.Now };

            return result;
        }

        #endregion

        #region private method

        /// <summary>
        /// Checks are made in priority order: extend.is_fg equal to 1 gives OfficialAcc, then
        /// extend.is_zb equal to 1 gives Allowner, then a uid in the fixed list gives MediaStar,
        /// and anything else gives Common. A user flagged with both is_fg and is_zb therefore
        /// counts as OfficialAcc. When extend exists, is_fg must be present, and is_zb must be
        /// present whenever is_fg is not 1.
        /// </summary>
        private static UserRole GetUserRole(this Newtonsoft.Json.Linq.JObject data)
        {
            var medias = new List<string>() { "1870709", "1870755", "1870769", "1870824", "1870856", "1870889", "1870906", "15188171", "15188174", "15188178", "15188186", "15188196", "15188206", "15188211", "15188222", "15188229", "15188166" };
            var extend = data.GetValue("extend") as Newtonsoft.Json.Linq.JObject;
            if (extend != null)
            {
                var isOfficial = extend.GetValue("is_fg").Value<int>();
                if (isOfficial == 1)
                {
                    return UserRole.OfficialAcc;
                }
                var isAlluser = extend.GetValue("is_zb").Value<int>();
                if (isAlluser == 1)
                {
                    return UserRole.Allowner;
                }
            }
            var user = data.GetValue("user") as Newtonsoft.Json.Linq.JObject;
            if (user != null)
            {
                // Matching is an exact string comparison of the uid against each list entry.
                if (medias.IndexOf(user.GetValue("uid").Value<string>()) != -1)
                {
                    return UserRole.MediaStar;
                }
            }
            return UserRole.Common;
        }

        /// <summary>
        /// Maps noble levels "1" through "7" to fixed title strings. Any other level, including
        /// null, falls through every case and returns an empty string, so the caller still adds a
        /// title that keeps its level but has empty text.
        /// </summary>
        private static string GetNoble(string lvl)
        {
            var title = "";
            switch (lvl)
            {
                case "1":
                    title = "侠客";
                    break;
                case "2":
                    title = "骑士";
                    break;
                case "3":
                    title = "子爵";
                    break;
                case "4":
                    title = "伯爵";
                    break;
                case "5":
                    title = "公爵";
                    break;
                case "6":
                    title = "国王";
                    break;
                case "7":
                    title = "皇帝";
                    break;
            }
            return title;
        }

        #endregion
    }

    /// <summary>
    /// Holds room details in internal get/set properties, so it can only be filled and read from
    /// inside this assembly.
    /// </summary>
    internal class RoomInfo
    {
        internal int Uid { get; set; }
        internal int Rid { get; set; }
        internal int Subscribe { get; set; }
        /// <summary>
        /// 直播间名
        /// </summary>
        internal string RoomName { get; set; }
        /// <summary>
        /// 主播名
        /// </summary>
        internal string AnchorName { get; set; }
        /// <summary>
        /// 火猫房间id
        /// </summary>
        internal string RoomId { get; set; }
    }
}
