/*
 * Turns parsed JSON payloads from the platform into the shared chat, join-room and gift message
 * models, and publishes danmu and property values through the context's event message service.
 * Each converter reads the manager list and room info from the IProtocolContext, so both must be
 * stored there before any payload is converted. The gift converter also needs the prepared gift
 * list. Titles are built from optional medal, guard and VIP fields. The role comes from comparing
 * the uid with the host id and the manager list. A non-empty nick inside the JSON string under
 * externalKey replaces the username as the nickname.
 */
namespace Platforms.Longzhu
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Sockets;
    using Calabash.Platform.Model;
    using Calabash.Platform.Protocol.ServerContract;
    using Calabash.Platform.Utility;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    internal static class ResponeDataHelper
    {
        internal static ChatMessage ToChatMessage(this JObject data, IProtocolContext context)
        {
            var ms = context.Get<List<ManagerItem>>();
            var room = context.Get<RoomInfo>();
            var msg = new ChatMessage
            {
                Text = data.GetValue("content").Value<string>()
            };

            // The content can carry "&nbsp;" entities, and these are removed entirely rather than
            // turned into spaces.
            msg.Text = msg.Text.Replace("&nbsp;", "");

            var titles = new List<UserTitle>();
            // The "as JObject" cast means a medal that is absent or not an object adds no title.
            var medal = data.GetValue("medal") as JObject;
            if (medal != null)
            {
                titles.Add(new UserTitle
                {
                    Level = medal.GetValue("level").Value<string>(),
                    Title = medal.GetValue("name").Value<string>()
                });
            }

            // Called after the medal check, so titles stay in the order medal, guard, VIP.
            ParseGuard(data, titles);
            ParseVIP(data, titles);

            // externalKey holds serialized JSON text, not a nested object, so it is parsed again
            // further down.
            var externalKey = data["externalKey"] != null ? data["externalKey"].Value<string>() : string.Empty;

            // When there is no user object, FromUser is left unset, but the message is still
            // returned.
            var user = data.GetValue("user") as JObject;
            if (user != null)
            {

                // newGrade is read twice: once as an int for Level and once as its string form for
                // Text, so 12 gives Level 12 and Text "12".
                var grade = new UserGrade { Level = user.GetValue("newGrade").Value<int>(), Text = user.GetValue("newGrade").Value<string>() };
                // Name and NickName both start as the username. GetRole gets an empty uid when the
                // field is absent, so such a user can match only an empty host id or manager id.
                var u = new User
                {
                    Name = user.GetValue("username").Value<string>(),
                    NickName = user.GetValue("username").Value<string>(),
                    Grade = grade,
                    Id = user.GetValue("uid").Value<string>(),
                    Role = GetRole(user["uid"] != null ? user["uid"].Value<string>() : string.Empty, ms, room.HostId),
                    Titles = titles,
                    FaceUrl = user.GetValue("avatar") != null ? user.GetValue("avatar").Value<string>() : string.Empty
                };

                if (!string.IsNullOrEmpty(externalKey))
                {
                    // Only the nick field of this parsed object is used. An empty or missing nick
                    // keeps the username.
                    var json = JsonConvert.DeserializeObject<JObject>(externalKey);
                    var name = json["nick"] != null ? json["nick"].Value<string>() : string.Empty;
                    if (!string.IsNullOrEmpty(name))
                    {
                        u.NickName = name;
                    }
                }

                msg.FromUser = u;
            }


            // The receive time is the local clock at conversion, not a value from the payload.
            msg.RecvTime = DateTime.Now;
            return msg;
        }

        /// <summary>
        /// Wraps the danmu in a DanmuReceivedMessage and hands it to the context's event message
        /// service.
        /// </summary>
        internal static void Send(this Danmu dm, IProtocolContext context)
        {
            var service = context.EventMessageService;
            var message = new DanmuReceivedMessage { Message = dm };
            service.SendMessage(message);
        }

        /// <summary>
        /// Builds the user the same way as ToChatMessage but carries no text. FromUser is null when
        /// the payload has no user object.
        /// </summary>
        internal static JoinRoomMessage ToJoinRoomMessage(this JObject data, IProtocolContext context)
        {
            var ms = context.Get<List<ManagerItem>>();
            var room = context.Get<RoomInfo>();

            User user = null;
            var titles = new List<UserTitle>();
            var medal = data.GetValue("medal") as JObject;
            if (medal != null)
            {
                titles.Add(new UserTitle
                {
                    Level = medal.GetValue("level").Value<string>(),
                    Title = medal.GetValue("name").Value<string>()
                });
            }

            ParseGuard(data, titles);
            ParseVIP(data, titles);

            var externalKey = data["externalKey"] != null ? data["externalKey"].Value<string>() : string.Empty;

            var u = data.GetValue("user") as JObject;
            if (u != null)
            {
                var grade = new UserGrade { Level = u.GetValue("newGrade").Value<int>(), Text = u.GetValue("newGrade").Value<string>() };
                // Writes the username to the report log before the user is built.
                context.ReportService.WriteLog("TestName:" + u.GetValue("username").Value<string>());
                user = new User
                {
                    Name = u.GetValue("username").Value<string>(),
                    NickName = u.GetValue("username").Value<string>(),
                    Grade = grade,
                    Id = u.GetValue("uid").Value<string>(),
                    Role = GetRole(u["uid"] != null ? u["uid"].Value<string>() : string.Empty, ms, room.HostId),
                    Titles = titles,
                    FaceUrl = u.GetValue("avatar") != null ? u.GetValue("avatar").Value<string>() : string.Empty

                };
                if (!string.IsNullOrEmpty(externalKey))
                {
                    var json = JsonConvert.DeserializeObject<JObject>(externalKey);
                    var name = json["nick"] != null ? json["nick"].Value<string>() : string.Empty;
                    if (!string.IsNullOrEmpty(name))
                    {
                        user.NickName = name;
                    }
                }
            }

            // Every join built here gets the same fixed action id, Host as client type and no
            // transport id.
            var msg = new JoinRoomMessage
            {
                ActionId = "欢迎",
                FromClient = ClientType.Host,
                TransportId = null,
                FromUser = user
            };
            return msg;
        }

        /// <summary>
        /// Reads uid, avatar, username and newGrade from the top level of data rather than a nested
        /// user object, defaulting each missing field. The role is always Host, titles are empty
        /// and the context is not read. For example, newGrade 5 gives Text "5" and Level 5, while a
        /// missing newGrade gives Text "" and Level 0.
        /// </summary>
        internal static JoinRoomMessage ToJoinRoomMessageHost(this JObject data, IProtocolContext context)
        {

            var user = new User
            {
                Id = data.GetValue("uid") == null ? string.Empty : data.GetValue("uid").Value<string>(),
                FaceUrl = data.GetValue("avatar") == null ? string.Empty : data.GetValue("avatar").Value<string>(),
                Name = data.GetValue("username") == null ? string.Empty : data.GetValue("username").Value<string>(),
                NickName = data.GetValue("username") == null ? string.Empty : data.GetValue("username").Value<string>(),
                Grade = new UserGrade { Text = data.GetValue("newGrade") == null ? string.Empty : data.GetValue("newGrade").Value<int>().ToString(), Level = data.GetValue("newGrade") == null ? 0 : data.GetValue("newGrade").Value<int>() },
                Role = UserRole.Host,
                Titles = new List<UserTitle>()
            };

            var msg = new JoinRoomMessage
            {
                ActionId = "欢迎",
                FromClient = ClientType.Host,
                TransportId = null,
                FromUser = user
            };
            return msg;
        }

        internal static SendGiftMessage ToSendGiftMessage(this JObject data, IProtocolContext context)
        {
            // Runs the gift check on the raw payload before any fields are read.
            DanmuHelper.CheckGift(data, context);
            var ms = context.Get<List<ManagerItem>>();
            var room = context.Get<RoomInfo>();
            User user = null;
            var titles = new List<UserTitle>();
            var medal = data.GetValue("medal") as JObject;
            // Titles in this message come only from the guard and VIP fields.
            ParseGuard(data, titles);
            ParseVIP(data, titles);
            var u = data.GetValue("user") as JObject;
            var externalKey = data["externalKey"] != null ? data["externalKey"].Value<string>() : string.Empty;

            if (u != null)
            {
                var grade = new UserGrade { Level = u.GetValue("newGrade").Value<int>(), Text = u.GetValue("newGrade").Value<string>() };

                user = new User
                {
                    Name = u.GetValue("username").Value<string>(),
                    NickName = u.GetValue("username").Value<string>(),
                    Grade = grade,
                    Id = u.GetValue("uid").Value<string>(),
                    Role = GetRole(u["uid"] != null ? u["uid"].Value<string>() : string.Empty, ms, room.HostId),
                    Titles = titles,
                    FaceUrl = u.GetValue("avatar") != null ? u.GetValue("avatar").Value<string>() : string.Empty
                };

                if(!string.IsNullOrEmpty(externalKey))
                {
                    var json=Newtonsoft.Json.JsonConvert.DeserializeObject<JObject>(externalKey);
                        var name = json["nick"] != null ? json["nick"].Value<string>() : string.Empty;
                    if (!string.IsNullOrEmpty(name))
                    {

                        user.NickName = name;
                    }
                }
            }

            // The gift is looked up by itemType in the prepared gift list. It counts as free only
            // when it is found, has at least one price, and the first price's value is zero or
            // less. An unknown gift, or one with no prices, stays not free.
            var isFree = false;
            var gifts = context.Get<ProtocolPreparedEventArgs>().Gifts;
            var gift = gifts.FirstOrDefault(x => x.Id == data.GetValue("itemType").Value<string>());
            if (gift != null)
            {
                if (gift.Prices != null && gift.Prices.Count > 0)
                {
                    if (gift.Prices.First().Value <= 0)
                    {
                        isFree = true;
                    }
                }
            }

            // Combo is fixed at 1. The gift count comes from the payload's number field.
            var msg = new SendGiftMessage
            {
                GiftId = data.GetValue("itemType").Value<string>(),
                Combo = 1,
                Count = data.GetValue("number").Value<int>(),
                FromClient = ClientType.Host,
                FromUser = user,
                IsFree=isFree,
                SendActionId = null
            };
            return msg;
        }

        /// <summary>
        /// Sends a single property value as a one-element PropertyValueList inside a
        /// PropertyValueChangedMessage.
        /// </summary>
        internal static void Send(this PropertyValue msg, IProtocolContext context)
        {
            var service = context.EventMessageService;
            var message = new PropertyValueChangedMessage { Message = new PropertyValueList { msg } };
            service.SendMessage(message);
        }

        /// <summary>
        /// Any present vipType adds a "VIP" title whose level is that field's string value.
        /// </summary>
        private static void ParseVIP(JObject data, List<UserTitle> titles)
        {
            var vip = data.GetValue("vipType");
            if (vip != null)
            {
                titles.Add(new UserTitle { Level = vip.Value<string>(), Title = "VIP" });
            }
        }

        /// <summary>
        /// Any present guardType adds a title whose level is that field's string value.
        /// </summary>
        private static void ParseGuard(JObject data, List<UserTitle> titles)
        {
            var guard = data.GetValue("guardType");
            if (guard != null)
            {
                titles.Add(new UserTitle { Level = guard.Value<string>(), Title = "守护" });
            }
        }

        /// <summary>
        /// The host check runs first, so a host who is also in the manager list is still reported
        /// as Host. Anyone who is neither host nor listed manager is a Guest. The list must not be
        /// null.
        /// </summary>
        private static UserRole GetRole(string uid, List<ManagerItem> list, string hostUid)
        {
            if (uid == hostUid)
            {
                return UserRole.Host;
            }

            if (list.FirstOrDefault(x => x.UserId == uid) != null)
            {
                return UserRole.Manager;
            }

            return UserRole.Guest;
        }
    }
}
