/*
 * Turns server broadcast packets and stat responses for one room into the platform's generic danmu
 * and property messages. ToDanmu unwraps each BroadcastMsg, picks a converter by BusinessType from
 * a table built in the static constructor, and drops anything that converts to null. Each
 * converter reads the RoomSession from the context to discard messages for another room or aimed
 * at another artist, and to map privilege and rank to role, titles and grade. The stat converters
 * and OnPrepared share the three property-name fields, so the properties announced at preparation
 * match the ones reported later.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Platforms.Quarevio.Model;
using Platforms.Quarevio.Proto2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Platforms.Quarevio.Helper
{
    static class DanmuHelper
    {
        /// <summary>
        /// Property-name keys shared by the stat converters below, which set them as
        /// PropertyValue.Property, and by OnPrepared, which lists them as the room's and anchor's
        /// properties.
        /// </summary>
        internal static string OnlineCount = "OnlineCount";
        internal static string GiftScore = "GiftScore";
        internal static string FansNum = "FansNum";

        /// <summary>
        /// Keyed by BroadcastMsg.BusinessType, filled once in the static constructor and only read
        /// afterwards; a type with no entry yields no danmu.
        /// </summary>
        private static Dictionary<uint, Func<BroadcastMsg, IProtocolContext, Danmu>> danmuConvertors = new Dictionary<uint, Func<BroadcastMsg, IProtocolContext, Danmu>>();
        static DanmuHelper()
        {
            danmuConvertors.Add(1, (msg, context) => PublicChatNotify.Deserialize(msg.Content).ToChatMessage(context));
            danmuConvertors.Add(2, (msg, context) => NotifyFreeGift.Deserialize(msg.Content).ToSendGiftMessage(context));
            danmuConvertors.Add(3, (msg, context) => GiftNotyInfo.Deserialize(msg.Content).ToSendGiftMessage(context));
            danmuConvertors.Add(60, (msg, context) => GamevGiftMsg.Deserialize(msg.Content).ToSendGiftMessage(context));
            danmuConvertors.Add(13, (msg, context) => RoomJoinNotify.Deserialize(msg.Content).ToJoinRoomMessage(context));
        }

        /// <summary>
        /// Each raw entry is deserialized as a BroadcastMsg and converted, and null results
        /// (unknown type, other room, other artist, failed conversion) are dropped, so the list can
        /// be shorter than the input or empty. A failure inside BroadcastMsg.Deserialize happens
        /// outside the converter's try block and reaches the caller.
        /// </summary>
        internal static List<Danmu> ToDanmu(this SendBroadcastPkg rsp, IProtocolContext context)
        {
            return rsp.BroadcastMsg.Select(p => BroadcastMsg.Deserialize(p).ToDanmu(context)).Where(p => p != null).ToList();
        }

        /// <summary>
        /// Returns null for an unmapped BusinessType; an exception from a converter, such as from
        /// deserializing the content or decoding a null byte array, is written to the console and
        /// also yields null.
        /// </summary>
        private static Danmu ToDanmu(this BroadcastMsg msg, IProtocolContext context)
        {
            Danmu danmu = null;

            Func<BroadcastMsg, IProtocolContext, Danmu> convertor;
            danmuConvertors.TryGetValue(msg.BusinessType, out convertor);
            if (convertor != null)
            {
                try
                {
                    danmu = convertor(msg, context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    Console.WriteLine(ex.StackTrace);
                }
            }
            return danmu;
        }

        /// <summary>
        /// Being the anchor overrides privilege; otherwise privilege 1 gives Admin, 5 gives
        /// Protector and any other value Normal. For example, privilege 5 with isAnchor true gives
        /// Anchor.
        /// </summary>
        static UserRole ToUserRole(this uint privilege, bool isAnchor)
        {
            var role = UserRole.Normal;
            if (isAnchor)
            {
                role = UserRole.Anchor;
            }
            else
            {
                switch (privilege)
                {
                    case 1: role = UserRole.Admin; break;
                    case 5: role = UserRole.Protector; break;
                }
            }
            return role;
        }

        /// <summary>
        /// Privileges 2, 3 and 4 each give one title whose Level is the privilege number; any other
        /// value, including 1 and 5, gives an empty list.
        /// </summary>
        static List<UserTitle> ToUserTitleList(this uint privilege)
        {
            var titles = new List<UserTitle>();
            switch (privilege)
            {
                case 2: titles.Add(new UserTitle { Level = "2", Title = "房间艺人粉马" }); break;
                case 3: titles.Add(new UserTitle { Level = "3", Title = "副会长橙马" }); break;
                case 4: titles.Add(new UserTitle { Level = "4", Title = "会长紫马" }); break;
            }
            return titles;
        }


        /// <summary>
        /// A message with a Roomid is dropped unless it matches the session room, and a non-empty
        /// ToUuid must match the session artist, so messages addressed elsewhere are dropped; a
        /// null Roomid or empty ToUuid passes. The sender counts as anchor when Uuid equals
        /// aArtistId, and a Rank missing from GradeMap leaves Grade null.
        /// </summary>
        static Danmu ToChatMessage(this PublicChatNotify msg, IProtocolContext context)
        {
            var roomInfo = context.Get<RoomSession>();
            if (msg.Roomid != null && !msg.Roomid.SequenceEqual(roomInfo.aRoomid))
                return null;
            if (msg.ToUuid != null && msg.ToUuid.Any() && !msg.ToUuid.SequenceEqual(roomInfo.aArtistId))
                return null;
            return new ChatMessage()
            {
                FromClient = ClientType.WebMobile,
                FromUser = new User()
                {
                    Id = Encoding.UTF8.GetString(msg.Uuid),
                    Name = Encoding.UTF8.GetString(msg.Nick),
                    NickName = Encoding.UTF8.GetString(msg.Nick),
                    Role = ToUserRole(msg.Privilege, roomInfo.aArtistId != null && msg.Uuid != null ? roomInfo.aArtistId.SequenceEqual(msg.Uuid) : false),
                    Grade = roomInfo.GradeMap.ContainsKey(msg.Rank) ? roomInfo.GradeMap[msg.Rank] : null,
                    Titles = ToUserTitleList(msg.Privilege)
                },
                Text = Encoding.UTF8.GetString(msg.Info.TextMsg)
            };
        }

        /// <summary>
        /// Uses the same room and target filters as chat; free gifts carry no role, grade or
        /// titles, and the numeric GiftId becomes its decimal string. A count outside Int32 range
        /// makes Convert.ToInt32 throw, which ToDanmu catches.
        /// </summary>
        static Danmu ToSendGiftMessage(this NotifyFreeGift msg, IProtocolContext context)
        {
            var roomInfo = context.Get<RoomSession>();
            if (msg.Roomid != null && !msg.Roomid.SequenceEqual(roomInfo.aRoomid))
                return null;
            if (msg.ToUuid != null && msg.ToUuid.Any() && !msg.ToUuid.SequenceEqual(roomInfo.aArtistId))
                return null;

            return new SendGiftMessage()
            {
                FromClient = ClientType.WebMobile,
                FromUser = new User()
                {
                    Id = Encoding.UTF8.GetString(msg.FromUuid),
                    Name = Encoding.UTF8.GetString(msg.FromNick),
                    NickName = Encoding.UTF8.GetString(msg.FromNick),
                    Role = UserRole.Normal,
                    Grade = null,
                    Titles = new List<UserTitle>()
                },
                IsFree = true,
                GiftId = msg.GiftId.ToString(),
                Count = Convert.ToInt32(msg.GiftCnt)
            };
        }

        /// <summary>
        /// Differs from the free-gift case only in IsFree being false and GiftId being decoded from
        /// UTF-8 bytes rather than formatted from a number.
        /// </summary>
        static Danmu ToSendGiftMessage(this GiftNotyInfo msg, IProtocolContext context)
        {
            var roomInfo = context.Get<RoomSession>();
            if (msg.Roomid != null && !msg.Roomid.SequenceEqual(roomInfo.aRoomid))
                return null;
            if (msg.ToUuid != null && msg.ToUuid.Any() && !msg.ToUuid.SequenceEqual(roomInfo.aArtistId))
                return null;

            return new SendGiftMessage()
            {
                FromClient = ClientType.WebMobile,
                FromUser = new User()
                {
                    Id = Encoding.UTF8.GetString(msg.FromUuid),
                    Name = Encoding.UTF8.GetString(msg.FromNick),
                    NickName = Encoding.UTF8.GetString(msg.FromNick),
                    Role = UserRole.Normal,
                    Grade = null,
                    Titles = new List<UserTitle>()
                },
                IsFree = false,
                GiftId = Encoding.UTF8.GetString(msg.GiftId),
                Count = Convert.ToInt32(msg.GiftCnt)
            };
        }

        static Danmu ToSendGiftMessage(this GamevGiftMsg msg, IProtocolContext context)
        {
            return null;
        }

        /// <summary>
        /// Only the room filter applies here, with no ToUuid check, and a join without Info is
        /// dropped. Role comes from Info.Authority through the same privilege mapping as chat.
        /// </summary>
        static Danmu ToJoinRoomMessage(this RoomJoinNotify msg, IProtocolContext context)
        {
            var roomInfo = context.Get<RoomSession>();
            if (msg.Roomid != null && !msg.Roomid.SequenceEqual(roomInfo.aRoomid))
                return null;
            if (msg.Info == null) return null;

            return new JoinRoomMessage()
            {
                FromClient = ClientType.WebMobile,
                FromUser = new User()
                {
                    Id = Encoding.UTF8.GetString(msg.Uuid),
                    Name = Encoding.UTF8.GetString(msg.Info.Nick),
                    NickName = Encoding.UTF8.GetString(msg.Info.Nick),
                    Role = ToUserRole(msg.Info.Authority, msg.Uuid != null && roomInfo.aArtistId != null ? msg.Uuid.SequenceEqual(roomInfo.aArtistId) : false),
                    Grade = null,
                    Titles = new List<UserTitle>()
                }
            };
        }

        /// <summary>
        /// A non-zero Result yields null; otherwise the user count becomes the room's OnlineCount
        /// property as a decimal string.
        /// </summary>
        internal static PropertyValue ToOnlineCount(this GetUserNumRsp rsp)
        {
            if (rsp.Result != 0) return null;

            return new PropertyValue()
            {
                Owner = PropertyOwner.Room,
                Property = OnlineCount,
                Value = rsp.UserNum.ToString(),
            };
        }

        /// <summary>
        /// Same rule as ToOnlineCount, reporting the anchor's income as GiftScore.
        /// </summary>
        internal static PropertyValue ToGiftScore(this GetArtistIncomeRsp rsp)
        {
            if (rsp.Result != 0) return null;

            return new PropertyValue()
            {
                Owner = PropertyOwner.Anchor,
                Property = GiftScore,
                Value = rsp.Income.ToString(),
            };
        }

        /// <summary>
        /// Same rule, reporting the subscriber sum as the anchor's FansNum.
        /// </summary>
        internal static PropertyValue ToAnchorFansNum(this SubscribeAnchorSumRsp rsp)
        {
            if (rsp.Result != 0) return null;

            return new PropertyValue()
            {
                Owner = PropertyOwner.Anchor,
                Property = FansNum,
                Value = rsp.Sum.ToString(),
            };
        }

        /// <summary>
        /// Announces the room once session data is ready: room and anchor list the property names
        /// the stat converters report, room and anchor names stay empty, and faces, grades, titles
        /// and danmu settings come from context.Descriptor. aArtistId must be set, since it is
        /// decoded as the anchor id.
        /// </summary>
        internal static void OnPrepared(this IProtocolContext context)
        {
            var session = context.Get<RoomSession>();

            var rid = session.iRoomId.ToString();//房间号
            var rn = string.Empty;
            var an = string.Empty;//艺人账户
            var aid = Encoding.UTF8.GetString(session.aArtistId);//艺人ID

            // The callback ignores its two arguments and returns the gift list already held in the
            // session.
            var gifts = Calabash.Platform.Utility.DanmuHelper.GetGiftList(context, rid, (x, y) =>
            {
                return session.GiftList;
            }, false, new object[0]);
            var eventService = context.EventMessageService;
            eventService.SendMessage(new ProtocolPreparedMessage
            {
                Message = new ProtocolPreparedEventArgs
                {
                    RoomInfo = new Room()
                    {
                        Id = rid,
                        Name = rn,
                        Title = rn,
                        Properties = new List<string> { OnlineCount }
                    },
                    AnchorInfo = new Anchor()
                    {
                        Id = aid,
                        Name = an,
                        NickName = an,
                        Role = UserRole.Anchor,
                        Titles = new List<UserTitle>(),
                        Properties = new List<string> { GiftScore, FansNum }
                    },
                    Faces = context.Descriptor.FaceList,
                    Gifts = gifts,
                    Grades = context.Descriptor.GradeList,
                    Titles = context.Descriptor.Titles,
                    DanmuConfigure = new DanmuConfigure
                    {
                        ActionMap = context.Descriptor.ActionMap,
                        FaceTagStartWith = context.Descriptor.FaceTagStartWith,
                        Template = context.Descriptor.Template
                    }
                }
            });
        }
    }
}
