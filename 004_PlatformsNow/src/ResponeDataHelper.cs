/*
 * Turns JSON objects from the platform into chat, join-room, gift and follow messages, and wraps
 * plain text as a notice. Each builder reads "nick_name" and "now_id" with Value<T> and stamps the
 * message with local time. The gift builder also uses shared state from the context. It adds
 * unseen gifts to the prepared gift list and broadcasts that list before it builds the message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Platforms;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Model;
using Calabash.Platform.Utility;
using Newtonsoft.Json.Linq;

namespace Platforms.Now
{
    static class ResponeDataHelper
    {
        /// <summary>
        /// Reads "text", "nick_name" and "now_id". The id is read as a long and then turned into a
        /// string, so 123 becomes "123". Name and NickName both take the nickname, and the context
        /// argument is not used.
        /// </summary>
        internal static ChatMessage ToChatMessage(this JObject data, IProtocolContext context)
        {
            var danmu = new ChatMessage
            {
                Text = data.GetValue("text").Value<string>(),
                FromUser = new User
                {
                    Name = data.GetValue("nick_name").Value<string>(),
                    NickName = data.GetValue("nick_name").Value<string>(),
                    Grade = new UserGrade(),
                    Id = data.GetValue("now_id").Value<long>().ToString(),
                    Role = UserRole.Normal,
                    Titles = new List<UserTitle>(),
                },
                RecvTime = DateTime.Now,
                FromClient = ClientType.Now,
            };

            return danmu;
        }

        internal static JoinRoomMessage ToJoinRoomMessage(this JObject data, IProtocolContext context)
        {
            // Unlike the chat builder, this one reads the id directly as a string rather than
            // through a numeric conversion.
            var user = new User
            {
                Name = data.GetValue("nick_name").Value<string>(),
                NickName = data.GetValue("nick_name").Value<string>(),
                Grade = new UserGrade(),
                Id = data.GetValue("now_id").Value<string>(),
                Role = UserRole.Normal,
                Titles = new List<UserTitle>(),
            };

            var msg = new JoinRoomMessage
            {
                ActionId = "",
                FromClient = ClientType.Live,
                TransportId = null,
                FromUser = user,
            };

            return msg;
        }

        internal static SendGiftMessage ToSendGiftMessage(this JObject data, IProtocolContext context)
        {
            // CheckGift runs on the raw data before the gift list is consulted.
            DanmuHelper.CheckGift(data, context);
            var eps = context.Get<ProtocolPreparedEventArgs>();
            // The incoming gift_id is read as an int and turned into a string before comparison,
            // so 42 matches a listed gift whose Id is "42".
            var gift = eps.Gifts.FirstOrDefault(x => x.Id == data.GetValue("gift_id").Value<int>().ToString());
            // An unknown gift is added to the shared list using the name, picture and price from
            // this message. Later messages with the same id then find it in the list.
            if (gift == null)
            {
                var g = new Gift
                {
                    Id = data.GetValue("gift_id").Value<int>().ToString(),
                    Name = data.GetValue("gift_name").Value<string>(),
                    Nickname = data.GetValue("gift_name").Value<string>(),
                    Images = new List<Image> { new Image { Url = data.GetValue("gift_pic").Value<string>() } },
                    Prices = new List<Money> { new Money {
                        Current = new PlatformCurrency{ RMB = 0, Name = "金币" }, 
                        Value = data.GetValue("gift_price").Value<decimal>() 
                    } },
                    EffectBackgroundImages = new List<Image> { }
                };
                eps.Gifts.Add(g);
            }
            // The whole list is broadcast on every gift message, whether or not a gift was just
            // added.
            context.EventMessageService.SendMessage(new GiftChangedMessage { Message = eps.Gifts });

            var sendGiftMsg = new SendGiftMessage
            {
                FromClient = ClientType.Now,
                SendActionId = null,
                Count = data.GetValue("gift_num").Value<int>(),
                Combo = 1,
                GiftId = data.GetValue("gift_id").Value<uint>().ToString(),
                IsFree = data.GetValue("gift_price").Value<int>() > 0 ? false : true,
                RecvTime = DateTime.Now,
            };
            // The sender id goes through ulong here, whereas the chat builder uses long.
            var uId = data.GetValue("now_id").Value<ulong>().ToString();
            var user = new User
            {
                Id =uId,
                Name = data.GetValue("nick_name").Value<string>(),
                NickName = data.GetValue("nick_name").Value<string>(),
                Grade = new UserGrade(),
                Titles = new List<UserTitle>(),
                Role = UserRole.Normal,
            };
            sendGiftMsg.FromUser = user;
            return sendGiftMsg;
        }


        /// <summary>
        /// Unlike the other builders, this one sets a fixed ActionId text and leaves Grade and
        /// Titles unset on the user.
        /// </summary>
        internal static FollowMessage ToFollowMessage(this JObject data, IProtocolContext context)
        {
            var danmu = new FollowMessage
            {
                ActionId = "关注了主播",
                FromClient = ClientType.Live,
                FromUser = new User
                {
                    Role = UserRole.Normal,
                    Id = data.GetValue("now_id").Value<ulong>().ToString(),
                    Name = data.GetValue("nick_name").Value<string>(),
                    NickName = data.GetValue("nick_name").Value<string>()
                },
                RecvTime = DateTime.Now
            };
            return danmu;
        }
        /// <summary>
        /// This is a plain static method, not an extension. It only sets the content and receive
        /// time.
        /// </summary>
        internal static NoticeMessage ToNoticeMessage(string msg) {
            var danmu = new NoticeMessage
            {
                Content = msg,
                RecvTime = DateTime.Now,
            };
            return danmu;

        }


    }
}
