/*
 * Extension methods that turn raw JSON payloads into the platform's message and property objects.
 * User fields come from "nname", used for both Name and NickName, and "f" for the id, with further
 * details under a nested "bd" object. Counts are emitted as PropertyValue strings owned by either
 * the star or the room, with the property names taken from DanmuHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calabash.Platform.Model;
using Newtonsoft.Json.Linq;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Platforms.Momo.Model;

namespace Platforms.Momo
{
    /// <summary>
    /// 解析response data的帮助类
    /// </summary>
    internal static class ResponeDataHelper
    {
        /// <summary>
        /// The fortune value is read twice, as an int for Level and as a string for Text, so it
        /// must be numeric.
        /// </summary>
        internal static JoinRoomMessage ToJoinRoomMessage(this JObject data, IProtocolContext context)
        {
            var bd = data.GetValue("bd") as JObject;
            var user = new User
            {
                Name = data.GetValue("nname").Value<string>(),
                NickName = data.GetValue("nname").Value<string>(),
                Grade = new UserGrade()
                {
                    Level = bd.GetValue("fortune").Value<int>(),
                    Text = bd.GetValue("fortune").Value<string>(),
                },
                Id = data.GetValue("f").Value<string>(),
                Role = UserRole.GeneralUser,
                Titles = null,
            };
            // Join messages carry no transport id and an empty action id.
            return new JoinRoomMessage
            {
                FromClient = ClientType.Momo,
                TransportId = null,
                FromUser = user,
                ActionId = "",
            };
        }
        /// <summary>
        /// Star thumbs may arrive abbreviated with the 万 (ten thousand) unit: "1.2万" becomes 1.2 ×
        /// 10000 = 12000.0, and because decimal keeps the scale the Value string is "12000.0". A
        /// plain "350" passes through as "350".
        /// </summary>
        internal static PropertyValue ToStarThumbs(this JObject data, IProtocolContext context)
        {
            var bd = data.GetValue("bd") as JObject;
            var startThumbs = "";
            if (bd != null)
            {
                startThumbs = bd.GetValue("starThumbs").Value<string>();
            }

            decimal startThumbsNumber = 0;
            if (startThumbs.Contains("万"))
            {
                startThumbs = startThumbs.Replace("万", "");
                startThumbsNumber = decimal.Parse(startThumbs) * 10000;
            }
            else
            {
                startThumbsNumber = decimal.Parse(startThumbs);
            }

            return new PropertyValue
            {
                Owner = PropertyOwner.Star,
                Property = DanmuHelper.StarThumbs,
                Value = startThumbsNumber.ToString()
            };
        }
        /// <summary>
        /// The online count is passed on as the raw string from bd, or as an empty string when bd
        /// is missing.
        /// </summary>
        internal static PropertyValue ToOnline(this JObject data, IProtocolContext context)
        {
            var bd = data.GetValue("bd") as JObject;
            var online = "";
            if (bd != null)
            {
                online = bd.GetValue("online").Value<string>();
            }

            return new PropertyValue
            {
                Owner = PropertyOwner.Room,
                Property = DanmuHelper.UserCount,
                Value = online
            };
        }
        /// <summary>
        /// Serves both the per-star entries and the top-level snotice payload, and always reports
        /// the value as a star-owned fan count.
        /// </summary>
        internal static PropertyValue ToFansNumber(this JObject data, IProtocolContext context)
        {
            var follows = data.GetValue("follows").Value<string>();
            return new PropertyValue
            {
                Owner = PropertyOwner.Star,
                Property = DanmuHelper.FansNum,
                Value = follows
            };
        }
        internal static SendGiftMessage ToSendGiftMessage(this JObject data, IProtocolContext context)
        {
            // CheckGift runs before any field of the payload is read.
            DanmuHelper.CheckGift(data, context);

            var bd = data.GetValue("bd") as JObject;
            var user = new User
            {
                Name = data.GetValue("nname").Value<string>(),
                NickName = data.GetValue("nname").Value<string>(),
                Id = data.GetValue("f").Value<string>(),
                Grade = new UserGrade(),
                Titles = new List<UserTitle>(),
                Role = UserRole.GeneralUser,
            };

            // Without bd the gift id falls back to an empty string and IsFree to false; Count
            // comes from "tp", and Combo is always 0.
            return new SendGiftMessage
            {
                FromClient = ClientType.Momo,
                GiftId = bd == null ? "" : bd.GetValue("productId").Value<string>(),
                Combo = 0,
                Count = data.GetValue("tp").Value<int>(),
                IsFree = bd == null ? false : bd.GetValue("isAggGift").Value<bool>(),
                FromUser = user,
                SendActionId = null,
            };
        }
        internal static ChatMessage ToChatMessage(this JObject data, IProtocolContext context)
        {
            var chatMessage = new ChatMessage();

            chatMessage.Text = data.GetValue("txt").Value<string>();
            var grade = new UserGrade();
            // "fl" is optional; when it is absent the user gets a default UserGrade.
            if (data.GetValue("fl") != null)
            {
                grade = new UserGrade
                {
                    Level = data.GetValue("fl").Value<int>(),
                    Text = data.GetValue("fl").Value<int>().ToString(),
                };
            }
            var user = new User
            {
                Name = data.GetValue("nname").Value<string>(),
                NickName = data.GetValue("nname").Value<string>(),
                Grade = grade,
                Id = data.GetValue("f").Value<string>(),
                Role = UserRole.GeneralUser,
                Titles = new List<UserTitle>()
            };
            chatMessage.FromUser = user;
            // "tt" is parsed as a long and used as DateTime ticks (100-nanosecond units since year
            // 1), not as a Unix timestamp in seconds or milliseconds.
            chatMessage.RecvTime = new DateTime(long.Parse(data.GetValue("tt").Value<string>()));
            chatMessage.FromClient = ClientType.Momo;
            return chatMessage;
        }
    }
}
