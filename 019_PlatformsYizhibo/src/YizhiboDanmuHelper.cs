/*
 * Turns JSON room messages into chat, join, gift and follow events, and prepares the room and
 * posts comments to it. Each converter reads the underscore-suffixed fields memberid_, nickname_,
 * level_, avatar_ and nobleName_ and builds a member User with a level grade and a title list.
 * ToSendGift also depends on the RoomSession's scid and GiftMap. Prepared fills GiftMap, so it has
 * to run before gift conversion. It reads the session's anchor info, loads the gifts, sends the
 * prepared event and then the first room and anchor property values. SendDanmu posts a comment
 * form with the session's cookies and reports whether the reply's result is 1.
 */
namespace Platforms.Yizhibo
{
    using Newtonsoft.Json.Linq;
    using Platforms.Yizhibo.Model;
    using Calabash.Platform.Model;
    using Calabash.Platform.Protocol.ServerContract;
    using Calabash.Platform.Utility;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Gift = Calabash.Platform.Model.Gift;

    internal static class YizhiboDanmuHelper
    {
        /// <summary>
        /// A null token gives a null grade; otherwise the integer becomes both Level and display
        /// text, e.g. 12 gives Level 12 and Text "LV12".
        /// </summary>
        private static UserGrade ToUserGrade(this JToken token)
        {
            if (token == null) return null;
            var level = token.Value<int>();
            return new UserGrade { Level = level, Text = "LV" + level.ToString() };
        }

        internal static List<UserTitle> ToUserTitleList(this IEnumerable<JToken> tokens)
        {
            var titleList = new List<UserTitle>();
            if (tokens != null) {
                // Tokens that are absent, or whose string is null or empty, are skipped and the
                // rest are trimmed, so a message without nobleName_ yields an empty list rather
                // than null.
                titleList.AddRange(tokens.Where(p => p != null).Select(p => p.Value<string>()).Where(p => !string.IsNullOrEmpty(p)).Select(p => new UserTitle { Level = string.Empty, Title = p.Trim() }));
            }
            return titleList;
        }

        internal static Danmu ToChatMessage(this JObject data, IProtocolContext context)
        {
            Danmu result = null;
            // memberid_, nickname_ and content_ are read as required fields, while avatar_ falls
            // back to an empty string.
            var memberid = data.GetValue("memberid_").Value<string>();
            var nickname = data.GetValue("nickname_").Value<string>();
            var content = data.GetValue("content_").Value<string>();
            var levelToken = data.GetValue("level_");
            var avatar = data["avatar_"] != null ? data["avatar_"].Value<string>() : string.Empty;
            // level_ is passed as a token, so a missing level gives a null Grade instead of
            // failing.
            result = new ChatMessage { Text = content, FromUser = new User { Id = memberid, FaceUrl = avatar, Name = nickname, NickName = nickname, Role = UserRole.Member, Grade = levelToken.ToUserGrade(), Titles = ToUserTitleList(new JToken[] { data["nobleName_"] }) } };
            return result;
        }

        internal static Danmu ToJoinRoomMessage(this JObject data, IProtocolContext context)
        {
            Danmu result = null;
            // Joins are filtered only when nobleLevel_ is present and equals 0. Such a join is
            // dropped when the level is below 6, or when it is exactly 6 and online_ exceeds 1507.
            // For example, level 3 gives null, level 6 with online_ 2000 gives null, and level 6
            // with online_ 1000 gives a message.
            if (data["nobleLevel_"] != null) {
                if (data["nobleLevel_"].Value<int>() == 0) {
                    var level = data["level_"].Value<int>();
                    if (level < 6 || (level == 6 && data["online_"] != null && data["online_"].Value<int>() > 1507)) return null;
                }
            }
            var memberid = data.GetValue("memberid_").Value<string>();
            var avatar = data["avatar_"] != null ? data["avatar_"].Value<string>() : string.Empty;
            var levelToken = data.GetValue("level_");
            var nickname = data.GetValue("nickname_").Value<string>();
            result = new JoinRoomMessage { FromUser = new User { Id = memberid, FaceUrl = avatar, Name = nickname, NickName = nickname, Role = UserRole.Member, Grade = levelToken.ToUserGrade(), Titles = ToUserTitleList(new JToken[] { data["nobleName_"] }) } };
            return result;
        }

        internal static Danmu ToSendGift(this JObject data, IProtocolContext context)
        {
            DanmuHelper.CheckGift(data, context);
            var session = context.Get<RoomSession>();
            // A gift whose scid_ differs from the session's scid is discarded as null, so only
            // gifts for this room are emitted.
            if (data["scid_"].Value<string>() != session.scid) {
                return null;
            }
            Danmu result = null;
            var memberid = data.GetValue("memberid_").Value<string>();
            var levelToken = data.GetValue("level_");
            var nickname = data.GetValue("nickname_").Value<string>();
            var giftid = data.GetValue("giftid_").Value<string>();
            var amount = data.GetValue("amount_").Value<int>();
            var avatar = data["avatar_"] != null ? data["avatar_"].Value<string>() : string.Empty;
            var combo = data["combonum_"].Value<int>();
            // A gift counts as free unless it has a price above zero in the platform's default
            // currency; a giftid missing from GiftMap is not free.
            var isFree = session.GiftMap.TryGetValue(giftid, out var gift) && !gift.Prices.Any(p => p.Current.Name == context.Descriptor.DefaultCurrency.Name && p.Value > 0M);
            // Count comes from amount_, and GiftId is the raw giftid_ that is also used for the
            // GiftMap lookup.
            result = new SendGiftMessage { Count = amount, IsFree = isFree, GiftId = giftid, Combo = 0, SendActionId = "Send", FromUser = new User { Id = memberid, FaceUrl = avatar, Name = nickname, NickName = nickname, Role = UserRole.Member, Grade = levelToken.ToUserGrade(), Titles = ToUserTitleList(new JToken[] { data["nobleName_"] }) } };
            return result;
        }

        internal static Danmu ToUserAttention(this JObject data, IProtocolContext context)
        {
            var memberid = data.GetValue("memberid_").Value<string>();
            var nickname = data.GetValue("nickname_").Value<string>();
            var avatar = data["avatar_"] != null ? data["avatar_"].Value<string>() : string.Empty;
            // Follow messages carry the fixed "attention" action id.
            return new FollowMessage { ActionId = attentionAction, FromUser = new User { Id = memberid, FaceUrl = avatar, Name = nickname, NickName = nickname, Role = UserRole.Member, Grade = data.GetValue("level_").ToUserGrade(), Titles = ToUserTitleList(new JToken[] { data["nobleName_"] }) } };
        }

        internal static PropertyValueList ToUserCountChanged(this JObject data)
        {
            // The online_ integer is published as the room's UserCount text, e.g. 350 becomes
            // "350".
            var count = data.GetValue("online_").Value<int>();
            var result = new PropertyValueList();
            result.Add(new PropertyValue { Owner = PropertyOwner.Room, Property = YizhiboDanmuHelper.UserCount, Value = count.ToString() });
            return result;
        }

        private static readonly string attentionAction = "attention";

        /// <summary>
        /// Property names shared by Prepared and the update converters: the room declares
        /// UserCount, and the anchor declares FansNum and Goldcoin.
        /// </summary>
        internal static string UserCount = "UserCount";
        internal static string FansNum = "FansNum";
        internal static string Goldcoin = "Goldcoin";

        internal static PropertyValueList ToQueryFromWeb(this JObject data)
        {
            // This payload uses goldcoin and follow_count without underscores, the same names
            // Prepared reads from anchorInfo; both are kept as strings.
            var goldcoin = data.GetValue("goldcoin").Value<string>();
            var fansNum = data.GetValue("follow_count").Value<string>();
            PropertyValueList result = new PropertyValueList();
            result.Add(new PropertyValue { Owner = PropertyOwner.Anchor, Property = YizhiboDanmuHelper.Goldcoin, Value = goldcoin.ToString() });
            result.Add(new PropertyValue { Owner = PropertyOwner.Anchor, Property = YizhiboDanmuHelper.FansNum, Value = fansNum.ToString() });
            return result;
        }

        /// <summary>
        /// Callback handed to DanmuHelper.GetGiftList in Prepared; it ignores its parameters and
        /// returns the session's gift list.
        /// </summary>
        private static List<Gift> GetGiftList(IProtocolContext context, params object[] parameter)
        {
            var session = context.Get<RoomSession>();
            return session.GetGiftList();
        }

        internal static void Prepared(this IProtocolContext context)
        {
            var session = context.Get<RoomSession>();
            var room = new Room { Id = session.roomId, Properties = new List<string> { UserCount } };
            // The anchor's id is anchorInfo's scid, its nickname fills both Name and NickName, and
            // it starts with an empty title list.
            var anchor = new Anchor { Id = session.anchorInfo.GetValue("scid").Value<string>(), Name = session.anchorInfo.GetValue("nickname").Value<string>(),
                Grade = session.anchorInfo.GetValue("level").ToUserGrade(), NickName = session.anchorInfo.GetValue("nickname").Value<string>(),
                Role = UserRole.Anchor, Titles = new List<UserTitle>(), Properties = new List<string> { YizhiboDanmuHelper.FansNum, YizhiboDanmuHelper.Goldcoin } };
            var gifts = DanmuHelper.GetGiftList(context, room.Id, new DanmuHelper.GetGiftListAction(GetGiftList), false);

            // ToDictionary throws on a duplicate gift id, so gift ids must be unique; ToSendGift
            // looks gifts up here by giftid_.
            session.GiftMap = gifts.ToDictionary(p => p.Id, p => p);
            // Gifts are keyed by the URL of their first image, and gifts without images are left
            // out. When several gifts share a URL the first in list order wins, e.g. A and B both
            // starting with image u gives u → A.
            session.GiftMap2 = gifts.Select(p => new { gift = p, Image = p.Images.FirstOrDefault() }).Where(p => p.Image != null).GroupBy(p => p.Image.Url).ToDictionary(p => p.Key, p => p.First().gift);
            var preparedMessage = new ProtocolPreparedMessage { Message = new ProtocolPreparedEventArgs { RoomInfo = room, AnchorInfo = anchor, Faces = context.Descriptor.FaceList, Grades = context.Descriptor.GradeList, Titles = context.Descriptor.Titles, DanmuConfigure = new DanmuConfigure { ActionMap = context.Descriptor.ActionMap, Template = context.Descriptor.Template, FaceTagStartWith = context.Descriptor.FaceTagStartWith }, Gifts = gifts } };
            // The prepared event, with its declared room and anchor properties, is sent before the
            // initial values below.
            context.EventMessageService.SendMessage(preparedMessage);
            // Starting values come from anchorInfo's online, goldcoin and follow_count; later
            // changes arrive through ToUserCountChanged and ToQueryFromWeb.
            var personCount = session.anchorInfo.GetValue("online").Value<string>();
            var goldcoin = session.anchorInfo.GetValue("goldcoin").Value<string>();
            var fansNum = session.anchorInfo.GetValue("follow_count").Value<string>();
            var properties = new PropertyValueList();
            properties.Add(new PropertyValue { Owner = PropertyOwner.Room, Property = UserCount, Value = personCount.ToString() });
            properties.Add(new PropertyValue { Owner = PropertyOwner.Anchor, Property = Goldcoin, Value = goldcoin.ToString() });
            properties.Add(new PropertyValue { Owner = PropertyOwner.Anchor, Property = FansNum, Value = fansNum.ToString() });
            DanmuHelper.Send(properties, context);
        }
        internal static bool SendDanmu(this IProtocolContext context, string content)
        {
            // Null or empty content returns false without sending any request.
            if (string.IsNullOrEmpty(content))
            {
                return false;
            }

            var uri = new Uri("http://www.yizhibo.com");
            var url = "http://www.yizhibo.com/www/live/send_live_comment?p_from=pRoom.Chat";
            var session = context.Get<RoomSession>();
            var scid = session.anchorInfo.GetValue("scid").Value<string>();
            var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            request.Host = "www.yizhibo.com";
            // The Referer is the room's page path built from the anchor's scid, the same scid sent
            // in the form body.
            request.Referer = string.Format("http://www.yizhibo.com/l/{0}.html", scid);
            request.Headers.Add("Origin", "http://www.yizhibo.com");
            request.Headers.Add("UserAgent", "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko)  Safari/537.36");
            // The session's container, filled by SetAuth, supplies the login cookies.
            request.CookieContainer = session.AuthCookieContainer;
            request.Method = "POST";
            // Both values are URL-encoded, so content "hi there" is sent as comment=hi+there.
            string postData = string.Format("scid={0}&comment={1}&is_carousel=false", System.Web.HttpUtility.UrlEncode(scid), System.Web.HttpUtility.UrlEncode(content));
            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(postData);
            // The body is written before GetResponse sends the request; a network failure or error
            // status throws out of this method rather than returning false.
            request.GetRequestStream().Write(byteArray, 0, byteArray.Length);
            var response = (System.Net.HttpWebResponse)request.GetResponse();
            var sr = new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8);
            var result = sr.ReadToEnd();
            response.Close();

            var jo = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(result);
            // True only when the reply has a result field equal to 1.
            return jo["result"] != null && jo["result"].Value<int>() == 1;
        }
    }
}
