/*
 * Converts decoded room business messages into the platform's model messages through extension
 * methods on BusinessMessage, one per kind: chat, gift, room entry, online count, like, system
 * notice and follow. Every method that carries a sender builds its User from FromUser the same
 * way. The nickname serves as name, display name and id, the numeric level becomes the grade, and
 * a fixed title is added when Fans is set. Receive times, where assigned, come from the local
 * clock at conversion. A further helper picks a random server entry from a list through one shared
 * Random.
 */
using Calabash.Platform.Utility;
using Platforms.Yingke.InkeMessage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Platforms.Yingke
{
    static class ResponeDataHelper
    {
        /// <summary>
        /// Text is the raw Content. The sender comes from FromUser, so a null FromUser throws
        /// NullReferenceException.
        /// </summary>
        internal static Calabash.Platform.Model.ChatMessage ToChatMessage(this BusinessMessage data, Calabash.Platform.Protocol.ServerContract.IProtocolContext context)
        {
            var message = new Calabash.Platform.Model.ChatMessage
            {
                Text = data.Content,
            };
            // Nick fills Name, NickName and Id alike, so two senders with the same nickname share
            // an Id. Level is cast to int and also printed as text: level 12 gives Level 12 and
            // Text "12".
            message.FromUser = new Calabash.Platform.Model.User()
            {
                Name = data.FromUser.Nick,
                NickName = data.FromUser.Nick,
                Grade = new Calabash.Platform.Model.UserGrade()
                {
                    Level = (int)data.FromUser.Level,
                    Text = data.FromUser.Level.ToString(),
                },
                Id = data.FromUser.Nick,
                Role = Calabash.Platform.Model.UserRole.Normal,
                Titles = new List<Calabash.Platform.Model.UserTitle>(),
                FaceUrl = data.FromUser.Ptr,
            };
            // Fans adds the single fixed title; otherwise Titles stays an empty list, not null.
            if (data.Fans)
            {
                message.FromUser.Titles.Add(new Calabash.Platform.Model.UserTitle
                {
                    Title = "粉丝"
                });
            }
            message.RecvTime = DateTime.Now;
            message.FromClient = Calabash.Platform.Model.ClientType.Inke;
            return message;
        }

        internal static Calabash.Platform.Model.SendGiftMessage ToSendGiftMessage(this BusinessMessage data, Calabash.Platform.Protocol.ServerContract.IProtocolContext context)
        {
            // CheckGift runs on the raw message before any model object is built.
            DanmuHelper.CheckGift(data, context);
            var user = new Calabash.Platform.Model.User()
            {
                Name = data.FromUser.Nick,
                NickName = data.FromUser.Nick,
                Grade = new Calabash.Platform.Model.UserGrade()
                {
                    Level = (int)data.FromUser.Level,
                    Text = data.FromUser.Level.ToString(),
                },
                Id = data.FromUser.Nick,
                Role = Calabash.Platform.Model.UserRole.Normal,
                Titles = new List<Calabash.Platform.Model.UserTitle>(),
                FaceUrl = data.FromUser.Ptr,
            };
            if (data.Fans)
            {
                user.Titles.Add(new Calabash.Platform.Model.UserTitle
                {
                    Title = "粉丝"
                });
            }
            // A gift counts as free only when Gold is exactly 0. Combo is fixed at 0, GiftNum is
            // cast to int for Count, and no RecvTime is assigned here.
            var message = new Calabash.Platform.Model.SendGiftMessage()
            {
                GiftId = data.Gift.GiftId.ToString(),
                Combo = 0,
                Count = (int)data.Gift.GiftNum,
                IsFree = data.Gift.Gold == 0,
                SendActionId = null,
                FromClient = Calabash.Platform.Model.ClientType.Inke,
                FromUser = user
            };
            return message;
        }

        internal static Calabash.Platform.Model.JoinRoomMessage ToJoinRoomMessage(this BusinessMessage data, Calabash.Platform.Protocol.ServerContract.IProtocolContext context)
        {
            var user = new Calabash.Platform.Model.User()
            {
                Name = data.FromUser.Nick,
                NickName = data.FromUser.Nick,
                Grade = new Calabash.Platform.Model.UserGrade()
                {
                    Level = (int)data.FromUser.Level,
                    Text = data.FromUser.Level.ToString(),
                },
                Id = data.FromUser.Nick,
                Role = Calabash.Platform.Model.UserRole.Normal,
                Titles = new List<Calabash.Platform.Model.UserTitle>(),
                FaceUrl = data.FromUser.Ptr,
            };
            if (data.Fans)
            {
                user.Titles.Add(new Calabash.Platform.Model.UserTitle
                {
                    Title = "粉丝"
                });
            }
            // ActionId is what remains of Content after removing the nickname, the fixed entry
            // phrase and both ASCII and full-width commas, then trimming. For nick "Tom", content
            // "Tom,hi 进入直播间" yields "hi", and content of just the nickname plus the phrase yields
            // an empty string. A null or empty Nick makes the first Replace throw.
            var message = new Calabash.Platform.Model.JoinRoomMessage()
            {
                ActionId = data.Content.Replace(data.FromUser.Nick, "").Replace("进入直播间", "").Replace(",", "").Replace("，", "").Trim(),
                FromClient = Calabash.Platform.Model.ClientType.Inke,
                TransportId = null,
                FromUser = user
            };
            return message;
        }

        internal static Calabash.Platform.Model.PropertyValue ToOnline(this BusinessMessage data, Calabash.Platform.Protocol.ServerContract.IProtocolContext context)
        {
            // Publishes the online count as a room property under the DanmuHelper.UserCount key,
            // with Num as its decimal string.
            var message = new Calabash.Platform.Model.PropertyValue()
            {
                Owner = Calabash.Platform.Model.PropertyOwner.Room,
                Property = DanmuHelper.UserCount,
                Value = data.OnlineUser.Num.ToString(),
            };
            return message;
        }

        internal static Calabash.Platform.Model.ChatMessage ToLike(this BusinessMessage data, Calabash.Platform.Protocol.ServerContract.IProtocolContext context)
        {
            // Appends each component of Like.Cl followed by a comma, then swaps the last character
            // for a closing parenthesis, so components 255, 0, 0 give "RGB(255,0,0)". With no
            // components, the removed character is the opening parenthesis, which gives "RGB)".
            var likeColor = "RGB(";
            foreach (var cl in data.Like.Cl)
            {
                likeColor += cl.ToString() + ",";
            }
            likeColor = likeColor.Substring(0, likeColor.Length - 1) + ")";
            var message = new Calabash.Platform.Model.ChatMessage
            {
                Text = "我点亮了" + likeColor,
            };
            message.FromUser = new Calabash.Platform.Model.User()
            {
                Name = data.FromUser.Nick,
                NickName = data.FromUser.Nick,
                Grade = new Calabash.Platform.Model.UserGrade()
                {
                    Level = (int)data.FromUser.Level,
                    Text = data.FromUser.Level.ToString(),
                },
                Id = data.FromUser.Nick,
                Role = Calabash.Platform.Model.UserRole.Normal,
                Titles = new List<Calabash.Platform.Model.UserTitle>(),
                FaceUrl = data.FromUser.Ptr,
            };
            if (data.Fans)
            {
                message.FromUser.Titles.Add(new Calabash.Platform.Model.UserTitle
                {
                    Title = "粉丝"
                });
            }
            message.RecvTime = DateTime.Now;
            message.FromClient = Calabash.Platform.Model.ClientType.Inke;
            return message;
        }

        internal static Calabash.Platform.Model.NoticeMessage ToSysnotify(this BusinessMessage data, Calabash.Platform.Protocol.ServerContract.IProtocolContext context)
        {
            // A notice carries only Content and the receive time; no sender is attached.
            var message = new Calabash.Platform.Model.NoticeMessage
            {
                Content = data.Content,
                RecvTime = DateTime.Now,
            };
            return message;
        }

        internal static Calabash.Platform.Model.FollowMessage ToFollowMessage(this BusinessMessage data, Calabash.Platform.Protocol.ServerContract.IProtocolContext context)
        {
            var user = new Calabash.Platform.Model.User()
            {
                Name = data.FromUser.Nick,
                NickName = data.FromUser.Nick,
                Grade = new Calabash.Platform.Model.UserGrade()
                {
                    Level = (int)data.FromUser.Level,
                    Text = data.FromUser.Level.ToString(),
                },
                Id = data.FromUser.Nick,
                Role = Calabash.Platform.Model.UserRole.Normal,
                Titles = new List<Calabash.Platform.Model.UserTitle>(),
                FaceUrl = data.FromUser.Ptr,
            };
            if (data.Fans)
            {
                user.Titles.Add(new Calabash.Platform.Model.UserTitle
                {
                    Title = "粉丝"
                });
            }
            // ActionId is an empty string here, not null.
            var message = new Calabash.Platform.Model.FollowMessage()
            {
                ActionId = "",
                FromClient = Calabash.Platform.Model.ClientType.Inke,
                FromUser = user,
                RecvTime = DateTime.Now,
            };
            return message;
        }
        /// <summary>
        /// A single Random is shared by every call, so successive picks come from one sequence
        /// rather than from freshly seeded generators.
        /// </summary>
        static Random r = new Random();
        internal static ServerItem Random(this List<ServerItem> list)
        {
            r.Next(0, list.Count);
            // The index runs from 0 to Count - 1, so any entry can be chosen. An empty list makes
            // the indexer throw ArgumentOutOfRangeException.
            int s = r.Next(0, list.Count);
            return list[s];
        }
    }
}
