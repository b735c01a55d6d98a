/*
 * Turns JSON objects from the live room feed into the platform's chat, join, gift, follow and
 * notice message models, using short keys such as "ct", "nk" and "u" plus an optional nested "ex"
 * object for richer user data. Every extension method builds a guest user with empty defaults and
 * fills in more fields only when "ex" holds them. The gift path also reads and changes the shared
 * ProtocolPreparedEventArgs held in the context. It appends any gift id it has not seen and
 * broadcasts the whole list, so later messages with that id find a catalog entry.
 */
using System;
using System.Linq;
using Calabash.Platform.Model;
using Calabash.Platform.Model.Common;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json.Linq;

namespace Platforms.Iqiyi
{
    internal static class ResponeDataHelper
    {
        /// <summary>
        /// Name and NickName both come from "nk", and the numeric "u" becomes the string id. Grade
        /// and Titles start empty and are refined only when an "ex" key is present.
        /// </summary>
        internal static ChatMessage ToChatMessage(this JObject data, IProtocolContext context)
        {
            ChatMessage tDanmu = new ChatMessage
            {
                Text = data.GetValue("ct").Value<string>(),
                FromUser = new User
                {
                    Name = data.GetValue("nk").Value<string>(),
                    NickName = data.GetValue("nk").Value<string>(),
                    Grade = new UserGrade(),
                    Id = data.GetValue("u").Value<long>().ToString(),
                    FaceUrl = data.GetValue("ic").Value<string>(),
                    Role = UserRole.Guest,
                    Titles = new System.Collections.Generic.List<UserTitle>()
                },
                RecvTime = DateTime.Now,
                FromClient = ClientType.Mobile
            };
            //扩展部分数据
            if (data.GetValue("ex") != null)
            {
                JObject ex = data.GetValue("ex") as JObject;
                int usrLv = 0;
                // userLevel is read as a string and parsed, so "12" gives Level 12 with Text "12",
                // while a non-numeric value leaves both at 0.
                int.TryParse(ex.GetValue("userLevel").Value<string>(), out usrLv);
                tDanmu.FromUser.Grade = new UserGrade { Level = usrLv, Text = usrLv.ToString() };

                // A badge title is added only when badgeLevel exists, and badgeName is read
                // together with it.
                if (ex.GetValue("badgeLevel") != null)
                {
                    tDanmu.FromUser.Titles.Add(new UserTitle
                    {
                        Level = ex.GetValue("badgeLevel").Value<int>().ToString(),
                        Title = ex.GetValue("badgeName").Value<string>()
                    });
                }
            }
            return tDanmu;
        }

        /// <summary>
        /// The nested "ex" data is used only when it is a JObject. Otherwise the user id falls back
        /// to the nickname text and FaceUrl stays null.
        /// </summary>
        internal static JoinRoomMessage ToJoinRoomMessage(this JObject data, IProtocolContext context)
        {
            JObject user = null;
            if (data["ex"] != null && data["ex"] is JObject)
            {
                user = (data["ex"] as JObject);
            }

            JoinRoomMessage jmMsg = new JoinRoomMessage
            {
                FromUser = new User
                {
                    Id = user != null ? user.GetValue("uid").Value<long>().ToString() : data.GetValue("nk").Value<string>(),
                    Name = data.GetValue("nk").Value<string>(),
                    NickName = data.GetValue("nk").Value<string>(),
                    FaceUrl = user != null ? user.GetValue("icon").Value<string>().ToString() : null,
                    Grade = new UserGrade(),
                    Role = UserRole.Guest,
                    Titles = new System.Collections.Generic.List<UserTitle>()
                },
                FromClient = ClientType.QQLive,
                ActionId  = string.Empty,
                TransportId = null
            };
            return jmMsg;
        }

        /// <summary>
        /// DanmuHelper.CheckGift runs on the raw data before conversion. Without an "ex" object,
        /// the result has a bare guest user with no id and stays free.
        /// </summary>
        internal static SendGiftMessage ToSendGiftMessage(this JObject data, IProtocolContext context)
        {
            DanmuHelper.CheckGift(data, context);
            SendGiftMessage gift = new SendGiftMessage
            {
                FromClient = ClientType.Mobile,
                SendActionId = null,
            };
            
            JObject ex = data.GetValue("ex") as JObject;
            // A gift counts as free unless its first price yields a positive amount in RMB.
            bool isFree = true;
            User user = new User
            {
                Grade = new UserGrade(),
                Titles = new System.Collections.Generic.List<UserTitle>(),
                Role = UserRole.Guest
            };
            if (ex != null)
            {
                gift.GiftId = ex.GetValue("gd").Value<int>().ToString();
                // Combo is always 1, and the quantity comes from "gr".
                gift.Combo = 1;
                gift.Count = ex.GetValue("gr").Value<int>();
                user.Id = ex.GetValue("uid").Value<long>().ToString();
                user.NickName = user.Name = ex.GetValue("nickname").Value<string>();
                user.FaceUrl = ex.GetValue("icon").Value<string>();
                
                user.Grade = new UserGrade
                {
                    Level = ex.GetValue("userLevel").Value<int>(),
                    Text = ex.GetValue("userLevel").Value<int>().ToString()
                };
                if (ex.GetValue("fanName") != null)
                {
                    user.Titles.Add(new UserTitle
                    {
                        Level = ex.GetValue("fanGrade").Value<int>().ToString(),
                        Title = ex.GetValue("fanName").Value<string>()
                    });
                }

                // The gift id from "gd" is matched as a string against the gift list prepared
                // earlier and stored in the context.
                var previewArgs = context.Get<ProtocolPreparedEventArgs>();
                Gift usedGift = previewArgs.Gifts.FirstOrDefault(x => x.Id == ex.GetValue("gd").Value<int>().ToString());
                // For an unknown id, a catalog entry is built from the message's "ge" name and
                // "dh" image. It is added to the shared list, and the full list is broadcast so
                // that listeners can refresh their gift catalog.
                if (usedGift == null)
                {
                    Gift fake = new Gift 
                    { 
                        Id = ex.GetValue("gd").Value<int>().ToString(), 
                        Name = ex.GetValue("ge").Value<string>(),
                        Nickname = ex.GetValue("ge").Value<string>()
                    };
                    fake.Images = new System.Collections.Generic.List<Image> 
                    { 
                        new Image 
                        { 
                            Url = ex.GetValue("dh").Value<string>() 
                        }
                    };
                    fake.Prices = new System.Collections.Generic.List<Money> 
                    { 
                        new Money
                        {
                            // The entry is priced at Value 0, with 0.01 RMB per unit of the
                            // platform currency.
                            Current = new PlatformCurrency{ Name = "奇币", RMB = 0.01M},
                            Value = 0M
                        } 
                    };
                    fake.EffectBackgroundImages = new System.Collections.Generic.List<Image>();
                    previewArgs.Gifts.Add(fake);
                    
                    context.EventMessageService.SendMessage(new GiftChangedMessage
                    {
                        Message = previewArgs.Gifts
                    });
                    
                    // Because the new entry's Value is 0, the product is 0.01 × 0 = 0, so a gift
                    // first seen in a message is always reported as free.
                    if (fake.Prices.Count > 0 && fake.Prices[0].Current.RMB * fake.Prices[0].Value > 0)
                    {
                        isFree = false;
                    }
                }
                else
                {
                    // Only the first price is checked. For example, RMB 0.01 × Value 100 = 1.00,
                    // which is greater than 0, so the gift is marked paid.
                    if (usedGift.Prices.Count > 0 && usedGift.Prices[0].Current.RMB * usedGift.Prices[0].Value > 0)
                    {
                        isFree = false;
                    }
                }
            }
            gift.FromUser = user;
            gift.IsFree = isFree;
            return gift;
        }

        /// <summary>
        /// Without "ex", the follower has only the Guest role, and Id, name, grade and titles
        /// remain unset.
        /// </summary>
        internal static FollowMessage ToFollowMessage(this JObject data, IProtocolContext context)
        {
            var fMsg = new FollowMessage
            {
                FromClient = ClientType.QQLive,
                FromUser = new User { Role = UserRole.Guest }
            };
            // The fixed text "关注了主播" ("followed the streamer") is stored as the ActionId.
            fMsg.ActionId = "关注了主播";
            var ex = data.GetValue("ex") as JObject;
            if (ex != null)
            {
                fMsg.FromUser.Id = ex.GetValue("uid").Value<long>().ToString();
                fMsg.FromUser.Name = fMsg.FromUser.NickName = ex.GetValue("nickname").Value<string>();
                int usrLv = 0;
                // The level is parsed the same way as in chat messages, so a non-numeric level
                // becomes 0.
                int.TryParse(ex.GetValue("userLevel").Value<string>(), out usrLv);

                fMsg.FromUser.Grade = new UserGrade { Level = usrLv, Text = usrLv.ToString() };

                // The titles list exists only when "ex" was present. A fan title is added only if
                // fanName exists.
                fMsg.FromUser.Titles = new System.Collections.Generic.List<UserTitle>();

                if (ex.GetValue("fanName") != null)
                {
                    fMsg.FromUser.Titles.Add(new UserTitle
                    {
                        Level = ex.GetValue("fanGrade").Value<int>().ToString(),
                        Title = ex.GetValue("fanName").Value<string>()
                    });
                }
            }
            // The receive time is the local time at conversion, not a timestamp from the payload.
            fMsg.RecvTime = DateTime.Now;

            return fMsg;
        }

        /// <summary>
        /// This is a plain static helper rather than an extension, and it stamps the given text
        /// with the local receive time.
        /// </summary>
        internal static NoticeMessage ToNoticeMessage(string msg)
        {
            NoticeMessage nMsg = new NoticeMessage
            {
                Content = msg,
                RecvTime = DateTime.Now
            };

            return nMsg;
        }
    }
}
