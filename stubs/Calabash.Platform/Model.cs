// Stand-in for the host SDK's model (Calabash.Platform.Model): the entities and enums plug-ins fill.
using System;
using System.Collections.Generic;

namespace Calabash.Platform.Model
{
    public enum UserRole
    {
        None, Normal, User, Anchor, Admin, Administrator, Allowner, Banned, Common, DarkMaster, Default, General,
        GeneralUser, Guest, Host, KingFish, Manage, Manager, MediaStar, Master, Member, NormalUser, OTHER, Official,
        OfficialAcc, Popular, Protector, Robot, RoomAdmin, SuperAdmin, Viewer, Vistor, 主播, 主人, 路人, 管理员, 房管,
        场控, 未知
    }

    public enum PropertyOwner
    {
        Room, Anchor, User, Broadcaster, Channel, ChatRoom, ChatUser, Live, PLATFORM, Person, ROOM, Self, Singer, Star,
        主播, 房间
    }

    public enum PropertyType
    {
        Text, Number, Badge, Common, Concerns, Earnings, Experience, Fans, Friendly, Heat, Info, Int, Level, LongText,
        MillionNumber, Money, Popular, Short, Star, String, Sum, Textblock, UnitTextblock, UnsignedInt32, UnsignedInt64
    }

    public enum ImageType
    {
        Static, Gif, GIF, Area, BIG, BackgroundStatic, Badge, Download, Dynamic, Emoji, ForDisplay, Icon, Jpeg, Local,
        Normal, Png, SmallSquare, StaticPng, User, 图片, 动画
    }

    public enum ClientType
    {
        PC, Android, Host, IOS, ios, Inke, Kuaishou, Live, LiveCenter, Mac, Mobile, MobileApp, Momo, Now,
        PlatformServer, QQLive, Qydd, WEB, WebMobile, WebSite
    }

    public enum LogType { Information }

    public class User
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string NickName { get; set; }
        public string FaceUrl { get; set; }
        public string Vip { get; set; }
        public UserGrade Grade { get; set; }
        public UserRole Role { get; set; }
        public List<UserTitle> Titles { get; set; }
    }

    public class Anchor : User
    {
        public List<string> Properties { get; set; }
    }

    public class Room
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public List<string> Properties { get; set; }
    }

    public class UserGrade
    {
        public int Level { get; set; }
        public string Text { get; set; }
        public List<Image> Images { get; set; }
    }

    public class UserTitle
    {
        public string Level;
        public string Title;
        public string TitleType { get; set; }
        public int Weight { get; set; }
        public List<Image> Images { get; set; }
    }

    public class Image
    {
        public string Url { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public ImageType Type { get; set; }
    }

    public class Face
    {
        public string Tag { get; set; }
        public string DisplayText { get; set; }
        public List<Image> Images { get; set; }
    }

    public class Gift
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Nickname { get; set; }
        public List<Money> Prices { get; set; }
        public List<Image> Images { get; set; }
        public List<Image> EffectBackgroundImages { get; set; }
    }

    public class Money
    {
        public PlatformCurrency Current { get; set; }
        public decimal Value { get; set; }
    }

    public class PlatformCurrency
    {
        public string Name { get; set; }
        public decimal RMB { get; set; }
    }

    public class Danmu
    {
        public DateTime RecvTime { get; set; }
    }

    public class UserDanmu : Danmu
    {
        public User FromUser { get; set; }
        public ClientType FromClient { get; set; }
    }

    public class ChatMessage : UserDanmu
    {
        public string Text { get; set; }
    }

    public class SendGiftMessage : UserDanmu
    {
        public string GiftId { get; set; }
        public int Count { get; set; }
        public int Combo { get; set; }
        public bool IsFree { get; set; }
        public string SendActionId { get; set; }
        public int ActualCount { get; set; }
        public string ToUserId { get; set; }
        public string ToUserName { get; set; }
    }

    public class JoinRoomMessage : UserDanmu
    {
        public string ActionId { get; set; }
        public string TransportId { get; set; }
    }

    public class FollowMessage : UserDanmu
    {
        public string ActionId { get; set; }
    }

    public class NoticeMessage : Danmu
    {
        public string Content { get; set; }
    }

    public class PropertyValue
    {
        public PropertyOwner Owner { get; set; }
        public string Property { get; set; }
        public string Value { get; set; }
    }

    public class PropertyValueList : List<PropertyValue>
    {
    }

    public class DisplayProperty
    {
        public PropertyOwner Owner { get; set; }
        public string PropertyName { get; set; }
        public string DisplayText { get; set; }
        public PropertyType Type { get; set; }
        public string ValueUint { get; set; }
    }

    public class PlatformDescriptor
    {
        public string Id { get; set; }
        public string ShortName { get; set; }
        public string FullName { get; set; }
        public string WebUrl { get; set; }
        public bool CanSendDanmum { get; set; }
        public int SendDanmuInterval { get; set; }
        public List<DisplayProperty> Properties { get; set; }
        public List<UserGrade> GradeList { get; set; }
        public List<UserTitle> Titles { get; set; }
        public List<Face> FaceList { get; set; }
        public List<Gift> GiftList { get; set; }
        public ActionMap ActionMap { get; set; }
        public DanmuDisplayTemplate Template { get; set; }
        public List<string> FaceTagStartWith { get; set; }
        public PlatformCurrency DefaultCurrency { get; set; }
        public List<PlatformCurrency> CurrencyList { get; set; }
    }

    public class DanmuDisplayTemplate
    {
    }

    public class ActionMap
    {
        public List<Action> FollowAction { get; set; }
        public List<Action> JoinAction { get; set; }
        public List<Action> JoinTransport { get; set; }
        public List<Action> SendAction { get; set; }
    }

    public class Action
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class DanmuConfigure
    {
        public DanmuDisplayTemplate Template { get; set; }
        public List<string> FaceTagStartWith { get; set; }
        public ActionMap ActionMap { get; set; }
    }

    public class ProtocolPreparedEventArgs
    {
        public Room RoomInfo { get; set; }
        public Anchor AnchorInfo { get; set; }
        public List<Face> Faces { get; set; }
        public List<Gift> Gifts { get; set; }
        public List<Gift> RoomGiftList { get; set; }
        public List<UserGrade> Grades { get; set; }
        public List<UserTitle> Titles { get; set; }
        public DanmuConfigure DanmuConfigure { get; set; }
    }

    public class TcpServerEndpoint
    {
        public string IPAddr { get; set; }
        public int Port { get; set; }
    }

    public class WebScoketServerEndpoint
    {
        public string Uri { get; set; }
        public string Name { get; set; }
    }
}

namespace Calabash.Platform.Model.Common
{
    public class Log
    {
        public Calabash.Platform.Model.LogType Type { get; set; }
        public string Content { get; set; }
    }
}
