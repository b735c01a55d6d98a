/*
 * Turns binary gateway messages from a live-room connection into the platform's own message and
 * property objects. ReceiveType maps each numeric message code to a deserializer and a readable
 * name, so a caller can decode a payload by its code and label it in logs. ResponeDataHelper's
 * extension methods then convert the decoded gateway objects into join, gift, chat and follow
 * messages and into room or user property values. Each conversion builds the sending user in the
 * same steps: level as grade, role from room privilege bits, titles, then an optional avatar URL.
 * ReceiveDTOType only pairs a name with a Type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calabash.Platform.Model;
using System.Web;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json;
using System.Net.Http;
using Calabash.Platform.Utility;
using Gateway = La.Ralvovel.Live.Proto.Gateway;

namespace Platforms.Callarel
{
    /// <summary>
    /// Registry of every known gateway message code. TypeDic and NameDic are keyed by the same
    /// codes and are filled once, in the static constructor, before any member is first used.
    /// </summary>
    static class ReceiveType
    {
        /// <summary>
        /// Maps a message code to a function that decodes the raw payload bytes. The function
        /// returns the decoded gateway object typed as object, so one delegate type can cover all
        /// the message classes.
        /// </summary>
        internal static Dictionary<int, Func<byte[], object>> TypeDic = new Dictionary<int, Func<byte[], object>>();

        /// <summary>
        /// Maps the same codes to dotted names. This lets a code be labelled in output even when it
        /// has no deserializer.
        /// </summary>
        internal static Dictionary<int, string> NameDic = new Dictionary<int, string>();

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so registering a code twice here would make
        /// the type's initialization fail. Every code added to TypeDic is also added to NameDic
        /// below, which keeps the two tables' key sets identical.
        /// </summary>
        static ReceiveType()
        {

            // Codes are signed 32-bit values, which is why some of the registrations below are
            // negative.
            TypeDic.Add(303215245, SharedNotifyHandler);

            TypeDic.Add(479781885, GiftNotifyHandler);

            TypeDic.Add(508840654, RoomJoinRespHandler);

            TypeDic.Add(586698102, ManagerNotifyHandler);

            TypeDic.Add(617685563, ZanUpHandler);

            TypeDic.Add(669161096, ChatNotifyHandler);

            TypeDic.Add(676536667, RoomJoinNotifyHandler);

            TypeDic.Add(697088987, OfficialLiveStatusNotifyHandler);

            TypeDic.Add(825420722, UserAttrNotifyHandler);

            TypeDic.Add(921582760, ChallengeAwardHandler);

            TypeDic.Add(1150328117, GlobalMsgHandler);

            TypeDic.Add(1301742417, RedEnvelopeNotifyHandler);

            TypeDic.Add(1366451284, HonorLevelUpHandler);

            TypeDic.Add(1481677193, BombNotifyHandler);

            TypeDic.Add(1629484155, LoginReqHandler);

            TypeDic.Add(1893073187, ChatUpHandler);

            TypeDic.Add(1952773763, FollowedNotifyHandler);

            TypeDic.Add(2005355379, LoginRespHandler);

            TypeDic.Add(-35313019, GiftUpHandler);

            TypeDic.Add(-83894905, RoomJoinNotifyUpHandler);

            TypeDic.Add(-194078186, RoomUpdateNotifyHandler);

            TypeDic.Add(-225158577, BannerNotifyHandler);

            // This code and one other are registered with a null delegate. A TryGetValue or
            // indexer lookup on them succeeds but yields null, so a caller must check the result
            // before invoking it. NameDic still gives these codes a name.
            TypeDic.Add(-252318560, null);

            TypeDic.Add(-358042289, AnchorLiveStatusNotifyHandler);

            TypeDic.Add(-635825977, OfficialLiveLikeNotifyHandler);

            TypeDic.Add(-686543790, UserLevelUpNotifyHandler);

            TypeDic.Add(-742394014, null);

            TypeDic.Add(-949298315, RectifyRoomNotifyHandler);

            TypeDic.Add(-1235423929, BagUpHandler);

            TypeDic.Add(-1260603416, RoomJoinReqHandler);

            TypeDic.Add(-1289834745, OfficialLiveLikeUpHandler);

            TypeDic.Add(-1425862037, ZanNotifyHandler);

            TypeDic.Add(-2059302971, KickoutNotifyHandler);

            TypeDic.Add(-2118180727, RoomGuardNotifyHandler);

            TypeDic.Add(-2143958948, BagNotifyHandler);


            NameDic.Add(303215245, "Gateway.Shared.Notify");

            NameDic.Add(479781885, "Gateway.Gift.Notify");

            NameDic.Add(508840654, "Gateway.RoomJoin.Resp");

            NameDic.Add(586698102, "Gateway.Manager.Notify");

            NameDic.Add(617685563, "Gateway.Zan.Up");

            NameDic.Add(669161096, "Gateway.Chat.Notify");

            NameDic.Add(676536667, "Gateway.RoomJoin.Notify");

            NameDic.Add(697088987, "Gateway.OfficialLiveStatus.Notify");

            NameDic.Add(825420722, "Gateway.UserAttr.Notify");

            NameDic.Add(921582760, "Gateway.Award.Notify");

            NameDic.Add(1150328117, "Gateway.GlobalMsg.Notify");

            NameDic.Add(1301742417, "Gateway.RedEnvelope.Notify");

            NameDic.Add(1366451284, "Gateway.HonorLevelUp.Notify");

            NameDic.Add(1481677193, "Gateway.Bomb.Notify");

            NameDic.Add(1629484155, "Gateway.Login.Req");

            NameDic.Add(1893073187, "Gateway.Chat.Up");

            NameDic.Add(1952773763, "Gateway.Followed.Notify");

            NameDic.Add(2005355379, "Gateway.Login.Resp");

            NameDic.Add(-35313019, "Gateway.Gift.Up");

            NameDic.Add(-83894905, "Gateway.RoomJoin.Up");

            NameDic.Add(-194078186, "Gateway.RoomUpdate.Notify");

            NameDic.Add(-225158577, "Gateway.Banner.Notify");

            NameDic.Add(-252318560, "Gateway.FriendStatus.Notify");

            NameDic.Add(-358042289, "Gateway.AnchorLiveStatus.Notify");

            NameDic.Add(-635825977, "Gateway.OfficialLiveLike.Notify");

            NameDic.Add(-686543790, "Gateway.UserLevelUp.Notify");

            NameDic.Add(-742394014, "Gateway.RoomLeave.Up");

            NameDic.Add(-949298315, "Gateway.RectifyRoom.Notify");

            NameDic.Add(-1235423929, "Gateway.Bag.Up");

            NameDic.Add(-1260603416, "Gateway.RoomJoin.Req");

            NameDic.Add(-1289834745, "Gateway.OfficialLiveLike.Up");

            NameDic.Add(-1425862037, "Gateway.Zan.Notify");

            NameDic.Add(-2059302971, "Gateway.Kickout.Notify");

            NameDic.Add(-2118180727, "Gateway.Guard.Notify");

            NameDic.Add(-2143958948, "Gateway.Bag.Notify");
        }

        /// <summary>
        /// Every handler below has the same shape. It passes the whole payload to one gateway
        /// type's static Deserialize and returns the result unchanged.
        /// </summary>
        private static object SharedNotifyHandler(byte[] data)//Gateway.Shared.Notify
        {
            return Gateway.SharedNotify.Deserialize(data);
        }

        private static object GiftNotifyHandler(byte[] data)//Gateway.Gift.Notify
        {
            return Gateway.GiftNotify.Deserialize(data);
        }

        private static object RoomJoinRespHandler(byte[] data)//Gateway.RoomJoin.Resp
        {
            return Gateway.RoomJoinResp.Deserialize(data);
        }

        private static object ManagerNotifyHandler(byte[] data)//Gateway.Manager.Notify
        {
            return Gateway.ManagerNotify.Deserialize(data);
        }

        private static object ZanUpHandler(byte[] data)//Gateway.Zan.Up
        {
            return Gateway.ZanUp.Deserialize(data);
        }

        private static object ChatNotifyHandler(byte[] data)//Gateway.Chat.Notify
        {
            return Gateway.ChatNotify.Deserialize(data);
        }

        /// <summary>
        /// The decoded type here comes from SharedNotify, so callers receive a SharedNotify object
        /// for this code. The ToJoinRoomMessage overload for SharedNotify accepts it.
        /// </summary>
        private static object RoomJoinNotifyHandler(byte[] data)//Gateway.RoomJoin.Notify
        {
            return Gateway.SharedNotify.Deserialize(data);
        }

        private static object OfficialLiveStatusNotifyHandler(byte[] data)//Gateway.OfficialLiveStatus.Notify
        {
            return Gateway.OfficialLiveStatusNotify.Deserialize(data);
        }

        private static object UserAttrNotifyHandler(byte[] data)//Gateway.UserAttr.Notify
        {
            return Gateway.SharedNotify.Deserialize(data);
        }

        private static object ChallengeAwardHandler(byte[] data)//Gateway.Award.Notify
        {
            return Gateway.ChallengeAward.Deserialize(data);
        }

        private static object GlobalMsgHandler(byte[] data)//Gateway.GlobalMsg.Notify
        {
            return Gateway.GlobalMsg.Deserialize(data);
        }

        private static object RedEnvelopeNotifyHandler(byte[] data)//Gateway.RedEnvelope.Notify
        {
            return Gateway.RedEnvelopeNotify.Deserialize(data);
        }

        private static object HonorLevelUpHandler(byte[] data)//Gateway.HonorLevelUp.Notify
        {
            return Gateway.HonorLevelUp.Deserialize(data);
        }

        private static object BombNotifyHandler(byte[] data)//Gateway.Bomb.Notify
        {
            return Gateway.BombNotify.Deserialize(data);
        }

        private static object LoginReqHandler(byte[] data)//Gateway.Login.Req
        {
            return Gateway.LoginReq.Deserialize(data);
        }

        private static object ChatUpHandler(byte[] data)//Gateway.Chat.Up
        {
            return Gateway.ChatUp.Deserialize(data);
        }

        private static object FollowedNotifyHandler(byte[] data)//Gateway.Followed.Notify
        {
            return Gateway.FollowedNotify.Deserialize(data);
        }

        private static object LoginRespHandler(byte[] data)//Gateway.Login.Resp
        {
            return Gateway.LoginResp.Deserialize(data);
        }

        private static object GiftUpHandler(byte[] data)//Gateway.Gift.Up
        {
            return Gateway.GiftUp.Deserialize(data);
        }

        private static object RoomJoinNotifyUpHandler(byte[] data)//Gateway.RoomJoin.Up
        {
            return Gateway.RoomJoinNotifyUp.Deserialize(data);
        }

        private static object RoomUpdateNotifyHandler(byte[] data)//Gateway.RoomUpdate.Notify
        {
            return Gateway.RoomUpdateNotify.Deserialize(data);
        }

        private static object BannerNotifyHandler(byte[] data)//Gateway.Banner.Notify
        {
            return Gateway.BannerNotify.Deserialize(data);
        }

        private static object AnchorLiveStatusNotifyHandler(byte[] data)//Gateway.AnchorLiveStatus.Notify
        {
            return Gateway.AnchorLiveStatusNotify.Deserialize(data);
        }

        private static object OfficialLiveLikeNotifyHandler(byte[] data)//Gateway.OfficialLiveLike.Notify
        {
            return Gateway.OfficialLiveLikeNotify.Deserialize(data);
        }

        private static object UserLevelUpNotifyHandler(byte[] data)//Gateway.UserLevelUp.Notify
        {
            return Gateway.UserLevelUpNotify.Deserialize(data);
        }

        private static object RectifyRoomNotifyHandler(byte[] data)//Gateway.RectifyRoom.Notify
        {
            return Gateway.RectifyRoomNotify.Deserialize(data);
        }

        private static object BagUpHandler(byte[] data)//Gateway.Bag.Up
        {
            return Gateway.BagUp.Deserialize(data);
        }

        private static object RoomJoinReqHandler(byte[] data)//Gateway.RoomJoin.Req
        {
            return Gateway.RoomJoinReq.Deserialize(data);
        }

        private static object OfficialLiveLikeUpHandler(byte[] data)//Gateway.OfficialLiveLike.Up
        {
            return Gateway.OfficialLiveLikeUp.Deserialize(data);
        }

        private static object ZanNotifyHandler(byte[] data)//Gateway.Zan.Notify
        {
            return Gateway.ZanNotify.Deserialize(data);
        }

        private static object KickoutNotifyHandler(byte[] data)//Gateway.Kickout.Notify
        {
            return Gateway.KickoutNotify.Deserialize(data);
        }

        private static object RoomGuardNotifyHandler(byte[] data)//Gateway.Guard.Notify
        {
            return Gateway.RoomGuardNotify.Deserialize(data);
        }

        private static object BagNotifyHandler(byte[] data)//Gateway.Bag.Notify
        {
            return Gateway.BagNotify.Deserialize(data);
        }
    }

    /// <summary>
    /// Pairs a message name with the CLR type it decodes to. The properties are settable, so either
    /// constructor, or the empty one followed by assignments, gives the same result.
    /// </summary>
    class ReceiveDTOType
    {
        internal string Name { get; set; }

        internal Type Type { get; set; }

        internal ReceiveDTOType(string name, Type t)
        {
            this.Name = name;
            this.Type = t;
        }

        /// <summary>
        /// Same as the other constructor with the arguments in the opposite order, so a caller can
        /// pass the type first or the name first.
        /// </summary>
        internal ReceiveDTOType(Type type, string name)
        {
            this.Name = name;
            this.Type = type;
        }

        internal ReceiveDTOType()
        {
        }
    }

    /// <summary>
    /// Extension methods that turn decoded gateway messages into platform model objects. Each
    /// conversion takes the protocol context for logging or for data prepared earlier on the
    /// connection.
    /// </summary>
    static class ResponeDataHelper
    {

        /// <summary>
        /// Keys are lowercase, which is why GetClient lowercases its input before looking it up.
        /// Both "ios" and "ipad" map to the same client type.
        /// </summary>
        static Dictionary<String, ClientType> FromClientDic = new Dictionary<String, ClientType>();

        static ResponeDataHelper()
        {
            FromClientDic.Add("pc", ClientType.PC);
            FromClientDic.Add("android", ClientType.Android);
            FromClientDic.Add("ios", ClientType.IOS);
            FromClientDic.Add("ipad", ClientType.IOS);
        }

        /// <summary>
        /// Resolves a platform string case-insensitively. For example, "iPad" becomes "ipad" and
        /// resolves to IOS. An unrecognised value such as "web" is written to the report log and
        /// falls back to PC, so an unknown device never fails the conversion.
        /// </summary>
        private static ClientType GetClient(string s, IProtocolContext context)
        {
            if (FromClientDic.ContainsKey(s.ToLower()))
            {
                return FromClientDic[s.ToLower()];
            }
            else
            {
                context.ReportService.WriteLog("未处理的设备类型" + s.ToLower());
                return ClientType.PC;
            }
        }

        /// <summary>
        /// Checks are ordered: privilege bit 4, then bit 8, then the user's status. With Priv = 12
        /// both bits are set and the result is Anchor, because bit 4 is tested first. Status 4
        /// yields KingFish only when neither privilege bit is set. Anything else is NormalUser.
        /// </summary>
        private static UserRole GetUserRole(Gateway.RoomAttr rAttr, Gateway.User u)
        {
            if ((rAttr.Priv & 4) != 0)
            {
                return UserRole.Anchor;
            }
            else if ((rAttr.Priv & 8) != 0)
            {
                return UserRole.Official;
            }
            else if(u.Status==4)
            {
                return UserRole.KingFish;
            }
            else
                    return UserRole.NormalUser;
        }

        /// <summary>
        /// Builds the joining user. Name and NickName both take the nickname, Id is the uid as a
        /// string, and the grade text is the numeric level formatted, so level 15 gives Text "15".
        /// Titles come from GetTitles, so any guard or noble title comes before the honor title
        /// added next.
        /// </summary>
        internal static JoinRoomMessage ToJoinRoomMessage(this Gateway.RoomJoinNotify data, IProtocolContext context)
        {
            UserGrade uGrage = new UserGrade() { Level = data.User.Level, Text = data.User.Level.ToString() };
            User user = new User() { Name = data.User.Nickname, NickName = data.User.Nickname, Grade = uGrage, Id = data.User.Uid.ToString(), Role = GetUserRole(data.RoomAttr, data.User), Titles = GetTitles(data) };
            // A non-zero HonorOwid is treated as "has an honor". The title's level is HonorLevel
            // as a string and its text is HonorName.
            if (data.User.HonorOwid != 0)
            {
                user.Titles.Add(new UserTitle() { Level = data.User.HonorLevel.ToString(), Title = data.User.HonorName });
            }
            GetFace(user, data.User);
            // The client type is fixed to PC and the action and transport ids are constant here,
            // unlike chat messages, which take the client from the payload.
            return new JoinRoomMessage() { ActionId = "", FromClient = ClientType.PC, TransportId = null, FromUser = user };
        }

        /// <summary>
        /// Sets FaceUrl only when the portrait uses the "a:" prefix form. The two prefix characters
        /// are dropped and the rest is appended to a fixed image host, so "a:abc.jpg" contributes
        /// "abc.jpg". Any other portrait, or an empty one, leaves FaceUrl as it was.
        /// </summary>
        private static void GetFace(User u, Gateway.User user)
        {
            if (!string.IsNullOrEmpty(user.Portrait) && user.Portrait.StartsWith("a:"))
            {
                var orId = user.Portrait.Substring(2);
                u.FaceUrl = "https://aimg.shouyintv.cn/" + orId;
            }
        }

        /// <summary>
        /// Same conversion as the RoomJoinNotify overload, applied to a SharedNotify. That is the
        /// type the join-notify and user-attribute handlers in ReceiveType actually return.
        /// </summary>
        internal static JoinRoomMessage ToJoinRoomMessage(this Gateway.SharedNotify data, IProtocolContext context)
        {
            UserGrade uGrage = new UserGrade() { Level = data.User.Level, Text = data.User.Level.ToString() };
            User user = new User() { Name = data.User.Nickname, NickName = data.User.Nickname, Grade = uGrage, Id = data.User.Uid.ToString(), Role = GetUserRole(data.RoomAttr, data.User), Titles = GetTitles(data) };
            if (data.User.HonorOwid != 0)
            {
                user.Titles.Add(new UserTitle() { Level = data.User.HonorLevel.ToString(), Title = data.User.HonorName });
            }
            GetFace(user, data.User);
            return new JoinRoomMessage() { ActionId = "", FromClient = ClientType.PC, TransportId = null, FromUser = user };
        }

        /// <summary>
        /// Reports the room's online count as a room-owned property. The number is carried as its
        /// string form.
        /// </summary>
        internal static Calabash.Platform.Model.PropertyValue ToOnline(this Gateway.RoomUpdateNotify data, IProtocolContext context)
        {
            return new Calabash.Platform.Model.PropertyValue() { Owner = PropertyOwner.Room, Property = DanmuHelper.UserCount, Value = data.LiveData.Online.ToString() };
        }

        /// <summary>
        /// Reports the starlight figure as a user-owned property, also as a string.
        /// </summary>
        internal static Calabash.Platform.Model.PropertyValue ToStarLight(this Gateway.RoomUpdateNotify data, IProtocolContext context)
        {
            return new Calabash.Platform.Model.PropertyValue() { Owner = PropertyOwner.User, Property = DanmuHelper.StarLight, Value = data.LiveData.Starlight.ToString() };
        }

        internal static Calabash.Platform.Model.PropertyValue ToFight(this Gateway.RoomUpdateNotify data, IProtocolContext context)
        {
            // The fight value is divided by 100 before formatting. For example, a raw 12345
            // reports 123 when the field is an integer type.
            return new Calabash.Platform.Model.PropertyValue() { Owner = PropertyOwner.User, Property = DanmuHelper.FightingCapacity, Value = (data.LiveData.Fight / 100).ToString() };
        }

        /// <summary>
        /// CheckGift runs on the message before anything is built from it. Titles start empty here,
        /// so only an honor title can appear on a gift sender, never a guard or noble title.
        /// </summary>
        internal static SendGiftMessage ToSendGiftMessage(this Gateway.GiftNotify data, IProtocolContext context)
        {
            DanmuHelper.CheckGift(data, context);
            UserGrade uGrage = new UserGrade() { Level = data.User.Level, Text = data.User.Level.ToString() };
            User user = new User() { Name = data.User.Nickname, NickName = data.User.Nickname, Grade = uGrage, Id = data.User.Uid.ToString(), Role = GetUserRole(data.RoomAttr, data.User), Titles = new List<UserTitle>() };
            GetFace(user, data.User);
            if (data.User.HonorOwid != 0)
            {
                user.Titles.Add(new UserTitle() { Level = data.User.HonorLevel.ToString(), Title = data.User.HonorName });
            }
            // A gift counts as free only if the gift list prepared in the context has an entry
            // whose Id equals the gift id as a string, and that entry's first price is zero or
            // less. A gift missing from the list, or one with no prices, is reported as not free.
            Boolean isFree = false;
            // Requires a ProtocolPreparedEventArgs to have been stored in the context beforehand,
            // since its gift list is read here.
            var gifts = context.Get<Calabash.Platform.Model.ProtocolPreparedEventArgs>().Gifts;
            var gift = gifts.FirstOrDefault(x => x.Id == data.Gid.ToString());
            if (gift!=null)
            {
                if(gift.Prices!=null && gift.Prices.Count>0)
                {
                    if(gift.Prices.First().Value <= 0)
                    {
                        isFree = true;
                    }
                }
            }
            // Combo is always 0 and FromClient is always PC. Count is passed through from the
            // message unchanged.
            return new SendGiftMessage() { GiftId = data.Gid.ToString(), Combo = 0, Count = data.Count, FromClient = ClientType.PC, FromUser = user, IsFree=isFree, SendActionId=null };
        }

        internal static ChatMessage ToChatMessage(this Gateway.ChatNotify data, IProtocolContext context)
        {
            // The chat text is copied as-is. The sender is built the same way as for joins, with
            // guard and noble titles first and the honor title after them.
            var msg = new ChatMessage() { Text = data.Txt };
            var uGrage = new UserGrade() { Level = data.User.Level, Text = data.User.Level.ToString() };
            User user = new User() { Name = data.User.Nickname, NickName = data.User.Nickname, Grade = uGrage, Id = data.User.Uid.ToString(), Role = GetUserRole(data.RoomAttr, data.User), Titles = GetTitles(data) };
            if (data.User.HonorOwid != 0)
            {
                user.Titles.Add(new UserTitle() { Level = data.User.HonorLevel.ToString(), Title = data.User.HonorName });
            }
            GetFace(user, data.User);
            msg.FromUser = user;
            // Receive time is the local clock when the conversion runs, not a time carried in the
            // message.
            msg.RecvTime = DateTime.Now;
            // Unlike the other conversions, the client type comes from the message's PlatForm
            // string, resolved through GetClient.
            msg.FromClient = GetClient(data.PlatForm, context);
            return msg;
        }

        /// <summary>
        /// Chat-side titles. Guard values 1 and 2 both add the guard title first. Noble levels 1 to
        /// 6 each add one named title, and any other level adds none. These entries leave Level
        /// empty and carry no image, unlike the join-side overloads.
        /// </summary>
        private static List<UserTitle> GetTitles(Gateway.ChatNotify data)
        {
            List<UserTitle> titles = new List<UserTitle>();
            if (data.RoomAttr.Guard == 1 || data.RoomAttr.Guard == 2)
            {
                titles.Add(new UserTitle() { Level = "", Title = "守护" });
            }
            if (data.User.NobleInfo != null)
            {
                switch (data.User.NobleInfo.Level)
                {
                    case 1:
                        titles.Add(new UserTitle() { Level = "", Title = "子爵" });
                        break;
                    case 2:
                        titles.Add(new UserTitle() { Level = "", Title = "伯爵" });
                        break;
                    case 3:
                        titles.Add(new UserTitle() { Level = "", Title = "侯爵" });
                        break;
                    case 4:
                        titles.Add(new UserTitle() { Level = "", Title = "公爵" });
                        break;
                    case 5:
                        titles.Add(new UserTitle() { Level = "", Title = "国王" });
                        break;
                    case 6:
                        titles.Add(new UserTitle() { Level = "", Title = "大帝" });
                        break;
                    default:
                        break;
                }
            }
            return titles;
        }

        /// <summary>
        /// Join-side titles follow the same guard and noble rules as the chat overload. Here each
        /// noble title also carries its level digit as Level and a single badge image. For example,
        /// NobleInfo.Level 3 yields Level "3", the third title and its badge.
        /// </summary>
        private static List<UserTitle> GetTitles(Gateway.RoomJoinNotify data)
        {
            List<UserTitle> titles = new List<UserTitle>();
            if (data.RoomAttr.Guard == 1 || data.RoomAttr.Guard == 2)
            {
                titles.Add(new UserTitle() { Level = "", Title = "守护" });
            }
            if (data.User.NobleInfo != null)
            {
                switch (data.User.NobleInfo.Level)
                {
                    case 1:
                        titles.Add(new UserTitle() { Level = "1", Title = "子爵", Images=new List<Image>() { new Image() { Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_zijue_95fdc32.png", Type = ImageType.Badge } } });
                        break;
                    case 2:
                        titles.Add(new UserTitle() { Level = "2", Title = "伯爵", Images = new List<Image>() { new Image() { Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_bojue_973d4dd.png", Type = ImageType.Badge } } });
                        break;
                    case 3:
                        titles.Add(new UserTitle() { Level = "3", Title = "侯爵", Images = new List<Image>() { new Image() { Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_hou_f05b6f5.png", Type = ImageType.Badge } } });
                        break;
                    case 4:
                        titles.Add(new UserTitle() { Level = "4", Title = "公爵", Images = new List<Image>() { new Image() { Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_gong_e8fc876.png", Type = ImageType.Badge } } });
                        break;
                    case 5:
                        titles.Add(new UserTitle() { Level = "5", Title = "国王", Images = new List<Image>() { new Image() { Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_king_ea67dd2.png", Type = ImageType.Badge } } });
                        break;
                    case 6:
                        titles.Add(new UserTitle() { Level = "6", Title = "大帝", Images = new List<Image>() { new Image() { Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_dadi_1da6dfd.png", Type = ImageType.Badge } } });
                        break;
                    default:
                        break;
                }
            }
            return titles;
        }

        /// <summary>
        /// Identical in output to the RoomJoinNotify overload, but reads a SharedNotify. Changes to
        /// badge URLs or titles need to be made in both.
        /// </summary>
        private static List<UserTitle> GetTitles(Gateway.SharedNotify data)
        {
            List<UserTitle> titles = new List<UserTitle>();
            if (data.RoomAttr.Guard == 1 || data.RoomAttr.Guard == 2)
            {
                titles.Add(new UserTitle() { Level = "", Title = "守护" });
            }
            if (data.User.NobleInfo != null)
            {
                switch (data.User.NobleInfo.Level)
                {
                    case 1:
                        titles.Add(new UserTitle() { Level = "1", Title = "子爵", Images = new List<Image>() { new Image() { Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_zijue_95fdc32.png", Type = ImageType.Badge } } });
                        break;
                    case 2:
                        titles.Add(new UserTitle() { Level = "2", Title = "伯爵", Images = new List<Image>() { new Image() { Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_bojue_973d4dd.png", Type = ImageType.Badge } } });
                        break;
                    case 3:
                        titles.Add(new UserTitle() { Level = "3", Title = "侯爵", Images = new List<Image>() { new Image() { Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_hou_f05b6f5.png", Type = ImageType.Badge } } });
                        break;
                    case 4:
                        titles.Add(new UserTitle() { Level = "4", Title = "公爵", Images = new List<Image>() { new Image() { Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_gong_e8fc876.png", Type = ImageType.Badge } } });
                        break;
                    case 5:
                        titles.Add(new UserTitle() { Level = "5", Title = "国王", Images = new List<Image>() { new Image() { Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_king_ea67dd2.png", Type = ImageType.Badge } } });
                        break;
                    case 6:
                        titles.Add(new UserTitle() { Level = "6", Title = "大帝", Images = new List<Image>() { new Image() { Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_dadi_1da6dfd.png", Type = ImageType.Badge } } });
                        break;
                    default:
                        break;
                }
            }
            return titles;
        }

        /// <summary>
        /// A follow event carries only an honor title, since titles start empty rather than coming
        /// from GetTitles. ActionId is set to a fixed literal and FromClient to PC, whatever the
        /// payload says.
        /// </summary>
        internal static FollowMessage ToFollowMessage(this Gateway.FollowedNotify data, IProtocolContext context)
        {
            FollowMessage msg = new FollowMessage();
            var uGrage = new UserGrade() { Level = data.User.Level, Text = data.User.Level.ToString() };
            User user = new User() { Name = data.User.Nickname, NickName = data.User.Nickname, Grade = uGrage, Id = data.User.Uid.ToString(), Role = GetUserRole(data.RoomAttr, data.User), Titles = new List<UserTitle>() };
            if (data.User.HonorOwid != 0)
            {
                user.Titles.Add(new UserTitle() { Level = data.User.HonorLevel.ToString(), Title = data.User.HonorName });
            }
            GetFace(user, data.User);

            msg.FromUser = user;
            msg.ActionId = "关注";
            msg.FromClient = ClientType.PC;
            return msg;

        }
    }
}
