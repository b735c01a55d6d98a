/*
 * Turns the platform's JSON push messages into danmu objects (chat, room entry, gift, online count
 * and anchor figures) and posts chat text back over HTTP. Each converter reads fields from a
 * JObject and builds a User whose grade and titles come from the same "level" and "noble_name"
 * keys. The converters share the RoomSession held by the context. Prepared reads its anchorInfo,
 * fills its GiftMap and announces the room. ToSendGift checks messages against that scid and map,
 * and adds unknown gifts to the map. SendDanmu posts with the session's auth cookies.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.Yizhibo.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Gift = Calabash.Platform.Model.Gift;

namespace Platforms.Yizhibo.Old
{
    static class YizhiboDanmuHelper
    {
        /// <summary>
        /// Returns null for a missing token, so an absent level stays distinguishable from a real
        /// one; a value of 12 gives Level 12 and Text "LV12".
        /// </summary>
        static UserGrade ToUserGrade(this JToken token)
        {
            if (token == null) return null;
            int level = token.Value<int>();
            return new UserGrade()
            {
                Level = level,
                Text = "LV" + level
            };
        }

        /// <summary>
        /// Keeps only non-null tokens whose string value is non-empty, trims each and gives it an
        /// empty Level; a null sequence yields an empty list, never null. Callers wrap
        /// data["noble_name"] in a one-element array, so a missing key means no title.
        /// </summary>
        internal static List<UserTitle> ToUserTitleList(this IEnumerable<JToken> tokens)
        {
            List<UserTitle> result = new List<UserTitle>();
            if (tokens != null)
            {
                result.AddRange(tokens.Where(p => p != null).Select(p => p.Value<string>()).Where(p => !string.IsNullOrEmpty(p))
                    .Select(p => new UserTitle() { Level = string.Empty, Title = p.Trim() }));
            }
            return result;
        }

        /// <summary>
        /// Every chat message is kept whatever the sender's level; a missing avatar becomes an
        /// empty URL and a missing level leaves Grade null.
        /// </summary>
        internal static Danmu ToChatMessage(this JObject data, IProtocolContext context)
        {
            ChatMessage result = null;
            string memberId = data.GetValue("memberid").Value<string>();
            string nickname = data.GetValue("nickname").Value<string>();
            string content = data.GetValue("content").Value<string>();
            JToken level = data.GetValue("level");
            string faceUrl = data["avatar"] != null ? data["avatar"].Value<string>() : string.Empty;

            result = new ChatMessage() { Text = content, FromUser = new User() { Id = memberId, FaceUrl = faceUrl, Name = nickname, NickName = nickname, Role = UserRole.Audience, Grade = ToUserGrade(level), Titles = ToUserTitleList(new JToken[] { data["noble_name"] }) } };
            return result;
        }

        internal static Danmu ToJoinRoomMessage(this JObject data, IProtocolContext context)
        {
            Danmu result = null;
            string memberId = data.GetValue("memberid").Value<string>();
            string faceUrl = data["avatar"] != null ? data["avatar"].Value<string>() : string.Empty;
            UserGrade grade = data.GetValue("level").ToUserGrade();
            // Only users above level 6 produce an entry message; a missing level or a level of 6
            // or below returns null, so the entrance is not reported.
            if (grade == null || grade.Level <= 6)
            {
                return null;
            }
            string nickname = data.GetValue("nickname").Value<string>();
            result = new JoinRoomMessage() { FromUser = new User() { Id = memberId, FaceUrl = faceUrl, Name = nickname, NickName = nickname, Role = UserRole.Audience, Grade = grade, Titles = ToUserTitleList(new JToken[] { data["noble_name"] }) } };
            return result;
        }

        internal static Danmu ToSendGift(this JObject data, IProtocolContext context)
        {
            DanmuHelper.CheckGift(data, context);
            var roomSession = context.Get<RoomSession>();
            // Gift pushes carry their own scid, which is compared with the anchor's scid from the
            // session.
            string scid = roomSession.anchorInfo.GetValue("scid").Value<string>();
            if (data["scid"].Value<string>() != scid)
            {
                //礼物消息与房间不匹配
                return null;
            }
            Danmu result = null;
            string memberId = data.GetValue("memberid").Value<string>();
            JToken level = data.GetValue("level");
            string nickname = data.GetValue("nickname").Value<string>();
            string giftId = data.GetValue("giftid").Value<string>();
            int giftCount = data.GetValue("amount").Value<int>();
            string giftTitle = data.GetValue("name").Value<string>();
            string faceUrl = data["avatar"] != null ? data["avatar"].Value<string>() : string.Empty;
            int comboNumber = data["combonum"].Value<int>();

            // An unknown gift id is registered from the message's own fields so the GiftMap lookup
            // below finds it; a message with no non-empty name adds nothing.
            if (!roomSession.GiftMap.ContainsKey(giftId))
            {
                //尚未收到赠送礼物指令
                //补发赠送礼物指令
                string giftName = data["name"] != null ? data["name"].Value<string>() : string.Empty;
                if (!string.IsNullOrEmpty(giftName))
                {
                    Gift add = new Gift() { Id = giftId, Name = giftName, Nickname = giftName, Images = new List<Image>(), Prices = new List<Money>() };
                    if (data["cover"] != null)
                    {
                        // The cover becomes one default image with a fixed 185 by 185 size.
                        add.Images.Add(new Image() { Width = 185, Height = 185, Url = data["cover"].Value<string>(), Type = ImageType.Default });
                    }
                    if (data["goldcoins"] != null)
                    {
                        // goldcoins becomes the gift's only price, in the descriptor's default
                        // currency.
                        add.Prices.Add(new Money() { Current = context.Descriptor.DefaultCurrency, Value = data["goldcoins"].Value<decimal>() });
                    }
                    roomSession.GiftMap.Add(giftId, add);
                    // The whole updated map is broadcast, so listeners receive the new gift
                    // together with the known ones.
                    context.EventMessageService.SendMessage(new GiftChangedMessage() { Message = roomSession.GiftMap.Select(p => p.Value).ToList() });
                }
            }
            // A gift is free when none of its prices in the default currency (matched by name) is
            // above zero; for example, goldcoins 10 makes it paid, while 0 or no price makes it
            // free.
            bool isFree = !roomSession.GiftMap[giftId].Prices.Any(p => p.Current.Name == context.Descriptor.DefaultCurrency.Name && p.Value > 0);
            result = new SendGiftMessage()
            {
                FromUser = new User() { Id = memberId, FaceUrl = faceUrl, Name = nickname, NickName = nickname, Role = UserRole.Audience, Grade = level.ToUserGrade(), Titles = ToUserTitleList(new JToken[] { data["noble_name"] }) },
                Count = giftCount,
                IsFree = isFree,
                GiftId = giftId,
                Combo = 0,
                SendActionId = "Send"
            };
            return result;
        }

        /// <summary>
        /// Reports the room's online count, sent as a string, under the UserCount property.
        /// </summary>
        internal static PropertyValueList ToUserCountChanged(this JObject data)
        {
            int value = data.GetValue("online").Value<int>();
            return new PropertyValueList() { new PropertyValue() { Owner = PropertyOwner.Room, Property = UserCount, Value = value.ToString() } };
        }

        /// <summary>
        /// Reads goldcoin and follow_count as strings and reports them as the viewer-anchor's
        /// Goldcoin and FansNum properties, the same pair Prepared sends first.
        /// </summary>
        internal static PropertyValueList ToQueryFromWeb(this JObject data)
        {
            string goldcoinvalue = data.GetValue("goldcoin").Value<string>();
            string followcountvalue = data.GetValue("follow_count").Value<string>();
            return new PropertyValueList() { new PropertyValue() { Owner = PropertyOwner.ViewerAnchor, Property = Goldcoin, Value = goldcoinvalue.ToString() }, new PropertyValue() { Owner = PropertyOwner.ViewerAnchor, Property = FansNum, Value = followcountvalue.ToString() } };
        }

        /// <summary>
        /// Handed to DanmuHelper.GetGiftList by Prepared; the extra parameters are ignored and the
        /// list comes from the RoomSession.
        /// </summary>
        static List<Gift> GetGiftList(IProtocolContext context, params object[] parameter)
        {
            var roomSession = context.Get<RoomSession>();
            return roomSession.GetGiftList();
        }

        /// <summary>
        /// Builds Room and Anchor from the session's anchorInfo, with the anchor's Id taken from
        /// its scid. It then loads the gift list, stores it keyed by gift Id and sends
        /// ProtocolPreparedMessage with the descriptor's faces, grades, titles and templates. Last,
        /// it pushes the first property values.
        /// </summary>
        internal static void Prepared(this IProtocolContext context)
        {

            var roomSession = context.Get<RoomSession>();
            // The room declares only UserCount, the property ToUserCountChanged later updates.
            Room room = new Room() { Id = roomSession.roomId, Properties = new List<string>() { UserCount } };
            Anchor anchor = new Anchor()
            {
                Id = roomSession.anchorInfo.GetValue("scid").Value<string>(),
                Name = roomSession.anchorInfo.GetValue("nickname").Value<string>(),
                Grade = roomSession.anchorInfo.GetValue("level").ToUserGrade(),
                NickName = roomSession.anchorInfo.GetValue("nickname").Value<string>(),
                Role = UserRole.Anchor,
                Titles = new List<UserTitle>(),
                Properties = new List<string>() { FansNum, Goldcoin, }
            };
            // ToDictionary throws ArgumentException if two gifts share an Id, so the list's ids
            // must be unique; the map replaces any earlier one in the session.
            var _Gifts = DanmuHelper.GetGiftList(context, room.Id, GetGiftList);
            //存储礼物列表
            roomSession.GiftMap = _Gifts.ToDictionary(p => p.Id, p => p);
            context.EventMessageService.SendMessage(new ProtocolPreparedMessage()
            {
                Message = new ProtocolPreparedEventArgs()
                {
                    RoomInfo = room,
                    AnchorInfo = anchor,
                    Faces = context.Descriptor.FaceList,
                    Grades = context.Descriptor.GradeList,
                    Titles = context.Descriptor.Titles,
                    DanmuConfigure = new DanmuConfigure() { ActionMap = context.Descriptor.ActionMap, Template = context.Descriptor.Template, FaceTagStartWith = context.Descriptor.FaceTagStartWith },
                    Gifts = _Gifts
                }
            });
            // The first values come from anchorInfo under the same keys that later updates use, so
            // every declared property has a value before any change message arrives.
            string value = roomSession.anchorInfo.GetValue("online").Value<string>();
            string goldcoinvalue = roomSession.anchorInfo.GetValue("goldcoin").Value<string>();
            string followcountvalue = roomSession.anchorInfo.GetValue("follow_count").Value<string>();
            DanmuHelper.Send(new PropertyValueList() {
                new PropertyValue() { Owner = PropertyOwner.Room, Property = UserCount, Value = value.ToString() },
                new PropertyValue() { Owner = PropertyOwner.ViewerAnchor, Property = Goldcoin, Value = goldcoinvalue.ToString() },
                new PropertyValue() { Owner = PropertyOwner.ViewerAnchor, Property = FansNum, Value = followcountvalue.ToString() }
            }, context);
        }

        static readonly string attentionAction = "attention";

        /// <summary>
        /// Property names used both in the Room and Anchor declarations and in every PropertyValue
        /// sent here; a sent name must match a declared one.
        /// </summary>
        internal static string UserCount = "UserCount";
        internal static string FansNum = "FansNum";
        internal static string Goldcoin = "Goldcoin";

        /// <summary>
        /// Posts the text as a form to the site's comment endpoint with the session's auth cookies.
        /// It returns true only when the JSON reply has result 1. Null or empty content returns
        /// false without any request.
        /// </summary>
        internal static bool SendDanmu(this IProtocolContext context, string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return false;
            }
            Uri uri = new Uri("http://www.yizhibo.com");
            string requestUrl = "http://www.yizhibo.com/www/live/send_live_comment?p_from=pRoom.Chat";
            var roomSession = context.Get<RoomSession>();
            string scid = roomSession.anchorInfo.GetValue("scid").Value<string>();
            var request = HttpWebRequest.Create(requestUrl) as HttpWebRequest;
            request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            request.Host = "www.yizhibo.com";
            request.Referer = string.Format("http://www.yizhibo.com/l/{0}.html", scid);
            request.Headers.Add("Origin", "http://www.yizhibo.com");
            request.Headers.Add("UserAgent", "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko)  Safari/537.36");
            request.CookieContainer = roomSession.AuthCookieContainer;
            request.Method = "POST";
            // Both scid and the text are URL-encoded, so characters such as & or = in a message
            // cannot split the form fields; the UTF-8 bytes are written to the body before the
            // response is requested.
            var postdata = string.Format("scid={0}&comment={1}&is_carousel=false", HttpUtility.UrlEncode(scid), HttpUtility.UrlEncode(content));
            var encoding = Encoding.UTF8;
            byte[] postdatabytes = encoding.GetBytes(postdata);
            request.GetRequestStream().Write(postdatabytes, 0, postdatabytes.Length);
            HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse();
            System.IO.StreamReader reader = new System.IO.StreamReader(httpResponse.GetResponseStream(), Encoding.UTF8);
            var responseResult = reader.ReadToEnd();
            httpResponse.Close();
            JObject jobject = JsonConvert.DeserializeObject<JObject>(responseResult);
            // A missing result field or any value other than 1 counts as failure.
            if (jobject["result"] != null && jobject["result"].Value<int>() == 1)
            {
                return true;
            }
            return false;
        }
    }
}
