/*
 * Converts decoded YY protocol payloads (binary responses, pushed user counts and text-chat
 * packets) into the platform's Danmu messages and a channel property list. Each converter reads
 * fields in fixed wire order from a Response, its up reader or a YYMemoryStream, so reads must
 * stay in sequence: dropping or reordering one shifts every later field. Join-room conversion
 * matches users against car data taken from the context's YYBaseData, and flower conversion maps a
 * colour flag onto the two static rose gifts. Chat conversion optionally parses embedded XML and
 * passes it to private helpers that extract a noble grade and a fan title.
 */
namespace Platforms.YY
{
    using Calabash.Platform.Model;
    using Calabash.Platform.Protocol.ServerContract;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml;

    internal static class YYProtocolDanmuHelper
    {
        /// <summary>
        /// Property name given to the channel user count in ToPropertyValueList.
        /// </summary>
        internal static readonly string UserCount = "UserCount";
        /// <summary>
        /// Assigned as ActionId on join messages built from user batches; JoinAction pairs this id
        /// with its display name.
        /// </summary>
        internal static readonly string joinAction = "drive";
        internal static readonly string joinActionName = "开着";
        /// <summary>
        /// Only the Id of these gifts goes into flower messages: the colour flag in each record
        /// picks BlueRose or RedRose.
        /// </summary>
        internal static readonly Gift RedRose = new Gift()
        {
            Id = "flower1",
            Name = "红玫瑰"
        };
        internal static readonly Gift BlueRose = new Gift()
        {
            Id = "flower2",
            Name = "蓝玫瑰"
        };
        internal static List<Calabash.Platform.Model.Action> JoinAction = new List<Calabash.Platform.Model.Action> {
            new Calabash.Platform.Model.Action { Id= joinAction, Name=joinActionName }
        };

        /// <summary>
        /// Emits a join message only for users whose first dictionary holds key 1501 and whose
        /// value there matches a carid in YYBaseData.Cars; other users are skipped silently, so the
        /// result may be empty.
        /// </summary>
        internal static IEnumerable<Danmu> ToJoinRoomMessage(this Response msg, IProtocolContext context)
        {

            List<JoinRoomMessage> items = new List<JoinRoomMessage>();
            var CarsInfo = context.Get<YYBaseData>().Cars;

            uint count = msg.popUint();
            var up = msg.up;
            var Users = new List<Tuple<IDictionary<uint, string>, IDictionary<uint, string>>>();
            // Gives the number of user records; each one is a uid followed by two uint-to-string
            // dictionaries, all read from up.
            uint count2 = msg.popUint();
            for (var i = 0; i < count2; i++)
            {
                var uid = up.ReadUInt32();
                var UserInfo = up.ReadDictionary(x => x.ReadUInt32(), x => x.ReadString());
                var trueLove = up.ReadDictionary(x => x.ReadUInt32(), x => x.ReadString());
                // Item1 carries the car fields (1501, 1513, 1516) and Item2 the identity, grade
                // and title fields used below.
                Users.Add(new Tuple<IDictionary<uint, string>, IDictionary<uint, string>>(UserInfo, trueLove));
            }
            var details = up.ReadDictionary(x => x.ReadUInt32(), x => x.ReadString());
            foreach (var User in Users)
            {
                if (!User.Item1.ContainsKey(1501))
                {
                    continue;
                }
                var CarId = User.Item1[1501];
                // Car ids are compared as strings, so the value under 1501 must match carid
                // exactly.
                if (!CarsInfo.Any(p => p.carid == CarId))
                {
                    continue;
                }
                // Missing keys 1513 and 1516 default to empty strings instead of throwing.
                var details_Car = new
                {
                    id = CarId,
                    startTime = User.Item1.ContainsKey(1513) ? User.Item1[1513] : "",
                    endTime = User.Item1.ContainsKey(1516) ? User.Item1[1516] : ""
                };
                // Grade exists only when key 2520 is present and is parsed with int.Parse, so "12"
                // gives Level 12 and Text "12", while a non-numeric value throws and aborts the
                // whole batch.
                var item = new JoinRoomMessage
                {
                    FromClient = ClientType.PlatformServer,
                    FromUser = new User
                    {
                        Id = (User.Item2.ContainsKey(1511) ? User.Item2[1511] : string.Empty),
                        Name = (User.Item2.ContainsKey(1531) ? User.Item2[1531] : string.Empty),
                        NickName = (User.Item2.ContainsKey(7004) ? User.Item2[7004] : string.Empty),
                        Role = Calabash.Platform.Model.UserRole.NormalUser,
                        Grade = (User.Item2.ContainsKey(2520) ? new UserGrade
                        {
                            Level = int.Parse(User.Item2[2520]),
                            Text = User.Item2[2520]
                        } : null),
                        Titles = new List<UserTitle>()
                    },
                    ActionId = joinAction,
                    TransportId = details_Car.id,
                };
                // A title is added only when key 1533 is present; its level comes from key 1538,
                // or an empty string if that key is absent.
                if (User.Item2.ContainsKey(1533))
                {
                    item.FromUser.Titles.Add(new UserTitle
                    {
                        Title = User.Item2.ContainsKey(1533) ? User.Item2[1533] : string.Empty,
                        Level = User.Item2.ContainsKey(1538) ? User.Item2[1538] : string.Empty
                    });
                }
                items.Add(item);
            }
            return items;
        }

        /// <summary>
        /// Reads count gift records, each being six scalar fields and then a string dictionary,
        /// before mapping them. IsFree is set for the whole batch by comparing type with
        /// SendEventVo.FREE_GIFT, Combo is fixed at 0 and the uint count is cast to int.
        /// </summary>
        internal static IEnumerable<Danmu> ToSendGiftMessage(this Response rsp, uint type, IProtocolContext context)
        {
            var items = new List<SendGiftMessage>();
            var count = rsp.popUint();

            var list = new List<SendResult>();
            for (int i = 0; i < count; i++)
            {
                var ret = new SendResult();
                ret.type = rsp.popUint();
                ret.num = rsp.popUint();
                ret.fromId = rsp.popUint();
                ret.toId = rsp.popUint();
                ret.fromName = rsp.popString();
                ret.toName = rsp.popString();
                ret.detailInfo = rsp.up.ReadDictionary(x => x.ReadString(), x => x.ReadString());
                list.Add(ret);
            }
            foreach (var result in list)
            {
                var item = new SendGiftMessage
                {
                    FromUser = new User
                    {
                        Id = result.fromId.ToString(),
                        Name = result.fromName,
                        NickName = result.fromName,
                        Role = Calabash.Platform.Model.UserRole.NormalUser,
                        Titles = new List<UserTitle>()
                    },
                    FromClient = ClientType.PlatformServer,
                    GiftId = result.type.ToString(),
                    Count = (int)result.num,
                    Combo = 0,
                    IsFree = type == SendEventVo.FREE_GIFT,
                    SendActionId = "",
                };
                // A "noble" value that is not an integer makes int.Parse throw, which stops the
                // conversion of every remaining record.
                if (result.detailInfo.ContainsKey("noble"))
                {
                    var nobleLevel = int.Parse(result.detailInfo["noble"]);
                    item.FromUser.Grade = new UserGrade
                    {
                        Level = nobleLevel,
                        Text = nobleLevel.ToString()
                    };
                }
                // The medal name key alone triggers the title; TryGetValue writes null into Level
                // when treasureFansLevel is absent.
                if (result.detailInfo.ContainsKey("truesureGroupMedalName"))
                {
                    var trueLove = new UserTitle();
                    result.detailInfo.TryGetValue("treasureFansLevel", out trueLove.Level);
                    result.detailInfo.TryGetValue("truesureGroupMedalName", out trueLove.Title);
                    item.FromUser.Titles.Add(trueLove);
                }
                var giftType = string.Empty;
                result.detailInfo.TryGetValue("giftSource", out giftType);

                items.Add(item);
            }
            return items;
        }

        /// <summary>
        /// Wraps totalCount as a single channel-owned property, so a count of 1234 becomes Value
        /// "1234" under UserCount.
        /// </summary>
        internal static PropertyValueList ToPropertyValueList(this PPushChannelUserCount msg, IProtocolContext context)
        {
            return new PropertyValueList() { 
                new PropertyValue{
                   Property=UserCount,
                   Value=msg.totalCount.ToString(),
                   Owner=PropertyOwner.Channel
                }
            };
        }

        /// <summary>
        /// Builds the chat user from the packet's sender id and UTF-8 nickname, then adds VIP from
        /// the ext properties and grade and title from any XML inside the message.
        /// </summary>
        internal static ChatMessage ToChatMessage(PTextChatServiceRes proto, IProtocolContext context)
        {
            // chat 是 TextChat: 格式字段, msg (utf8, 可为 xml), sd
            var chat = new TextChat();
            chat.Unmarshall(new YYMemoryStream(proto.chat));
            var message = new Message { from = proto.from, sid = proto.sid, nickname = Encoding.UTF8.GetString(proto.nick) };
            message.msg = Encoding.UTF8.GetString(chat.msg);
            var user = new User
            {
                Id = proto.from.ToString(),
                Name = message.nickname,
                NickName = message.nickname,
                Role = Calabash.Platform.Model.UserRole.NormalUser,
                Titles = new List<UserTitle>()
            };
            byte[] vip;
            // The VIP bytes are read with ConvertToUInt32's default big-endian order and stored as
            // decimal text.
            if (proto.extInfo.props.TryGetValue((ushort)TextChatExProperties.EXT_VIP_TYPE, out vip))
                user.Vip = ConvertToUInt32(vip).ToString();
            XmlDocument xml = null;
            // XML parsing is attempted only when "<?xml " appears; a parse failure is swallowed
            // and xml becomes null, so the chat is still returned without grade or title.
            if (message.rawMsg.IndexOf("<?xml ") != -1)
            {
                try
                {
                    // A null XmlResolver keeps LoadXml from fetching external DTDs or entities.
                    xml = new XmlDocument { XmlResolver = null };
                    xml.LoadXml(message.rawMsg);
                }
                catch
                {
                    xml = null;
                }
            }
            // GetNobleInfo 要求 yyentnoble 下有 noble 节点
            if (xml != null && xml.SelectSingleNode("msg/extra[@id='yyentnoble']")?.SelectSingleNode("noble") != null)
                user.Grade = GetNobleInfo(xml);
            // GetTrueLoveInfo returns null for a null document, so no guard is needed here.
            var title = GetTrueLoveInfo(xml);
            if (title != null)
                user.Titles.Add(title);
            return new ChatMessage { FromUser = user, FromClient = ClientType.PlatformServer, Text = message.msg };
        }

        /// <summary>
        /// Each record holds fromId, toId, giftId, num, a one-byte colour flag, two length-prefixed
        /// UTF-8 names and a string dictionary; every flower produced is marked free and addressed
        /// to toId.
        /// </summary>
        internal static IEnumerable<Danmu> ToSendFlower(YYMemoryStream stream, IProtocolContext context)
        {
            var items = new List<SendGiftMessage>();
            var result = new List<JObject>();
            var count = stream.ReadUInt32();
            for (int i = 0; i < count; i++)
            {
                var fromId = stream.ReadUInt32();
                var toId = stream.ReadUInt32();
                var giftId = stream.ReadUInt32();
                var num = stream.ReadUInt32();
                // Any nonzero byte counts as true and selects BlueRose.
                var isBlue = Convert.ToBoolean(stream.ReadByte());
                var fromName = UTF8Encoding.UTF8.GetString(stream.ReadBytes());
                var toName = UTF8Encoding.UTF8.GetString(stream.ReadBytes());
                var extendInfo = stream.ReadDictionary(x => x.ReadString(), x => x.ReadString());
                // Names are replaced only when both keys are present, so sender and receiver names
                // always come from the same source.
                if (extendInfo.ContainsKey("fromName") && extendInfo.ContainsKey("toName"))
                {
                    fromName = extendInfo["fromName"];
                    toName = extendInfo["toName"];
                }
                var item = new SendGiftMessage
                {
                    FromUser = new User
                    {
                        Id = fromId.ToString(),
                        Name = fromName,
                        NickName = fromName,
                        Grade = null,
                        Role = Calabash.Platform.Model.UserRole.NormalUser,
                        Titles = new List<UserTitle>()
                    },
                    GiftId = isBlue ? BlueRose.Id : RedRose.Id,
                    Count = (int)num,
                    IsFree = true,
                    ToUserId = toId.ToString(),
                    ToUserName = toName
                };
                // As with gift records, Level stays null when treasureFansLevel is missing.
                if (extendInfo.ContainsKey("truesureGroupMedalName"))
                {
                    var trueLove = new UserTitle();
                    extendInfo.TryGetValue("treasureFansLevel", out trueLove.Level);
                    extendInfo.TryGetValue("truesureGroupMedalName", out trueLove.Title);
                    item.FromUser.Titles.Add(trueLove);
                }
                items.Add(item);
            }
            return items;
        }

        /// <summary>
        /// Reads effects keyed by uint, each holding a fixed sequence of fields and three string
        /// dictionaries, then a trailing dictionary. Only effect 20001 whose extendInfo contains
        /// productId yields a JoinRoomMessage; in every other case the method returns null, which
        /// callers must handle.
        /// </summary>
        internal static Danmu ToJoinRoomMessage_Effct(this Response rsp, IProtocolContext context)
        {
            Danmu danmu = null;
            var effects = rsp.up.ReadDictionary(
                x => x.ReadUInt32(),
                x =>
                {
                    var item = new Dictionary<string, object>();
                    item.Add("privilegeId", x.ReadUInt32());
                    item.Add("uid", x.ReadUInt32());
                    item.Add("nickname", x.ReadString());
                    item.Add("clientMap", x.ReadDictionary(y => y.ReadString(), y => y.ReadString()));
                    item.Add("extendInfo", x.ReadDictionary(y => y.ReadString(), y => y.ReadString()));
                    item.Add("extendInfoMap", x.ReadDictionary(y => y.ReadString(), y => y.ReadString()));
                    return item;
                }
                );
            var extendInfo = rsp.up.ReadDictionary(y => y.ReadString(), y => y.ReadString());
            if (effects.ContainsKey(20001) && effects[20001] != null)
            {
                var carInfo = effects[20001];
                // productId from this dictionary becomes the TransportId; uid and nickname are
                // boxed values turned into strings.
                var carExtendInfo = carInfo["extendInfo"] as Dictionary<string, string>;
                if (carExtendInfo.ContainsKey("productId"))
                {
                    danmu = new JoinRoomMessage
                    {
                        FromUser = new User
                        {
                            Id = carInfo["uid"].ToString(),
                            Name = carInfo["nickname"].ToString(),
                            NickName = carInfo["nickname"].ToString(),
                            Grade = null,
                            Titles = new List<UserTitle>()
                        },
                        TransportId = carExtendInfo["productId"],
                        ActionId = "",
                        FromClient = ClientType.PlatformServer
                    };
                }
            }
            return danmu;
        }

        /// <summary>
        /// Reverses the input by default, treating it as big-endian, then copies up to four bytes
        /// into a zero-padded buffer. For example, {0x00,0x00,0x01,0x02} reverses to
        /// {0x02,0x01,0x00,0x00}, giving 258 on a little-endian host. With more than four bytes,
        /// only the last four original bytes count; null gives 0.
        /// </summary>
        private static uint ConvertToUInt32(byte[] data, bool littleEndian = false)
        {
            var value = new byte[4];
            if (data == null) return 0;
            var temp = data;
            if (!littleEndian)
                temp = data.Reverse().ToArray<byte>();
            for (int i = 0; i < 4 && i < data.Length; i++)
                value[i] = temp[i];
            return BitConverter.ToUInt32(value, 0);
        }

        /// <summary>
        /// Takes the first msg/extra element whose id attribute is yyentnoble and reads the lv
        /// attribute of its noble child, so lv="5" gives Level 5 and Text "LV5".
        /// </summary>
        private static UserGrade GetNobleInfo(XmlDocument xml)
        {
            UserGrade grade = null;
            if (xml == null)
                return null;
            var msg = xml.SelectNodes("msg/extra").OfType<XmlNode>().FirstOrDefault(p => p.Attributes.OfType<XmlAttribute>().Any(x => x.Name == "id" && x.Value == "yyentnoble"));
            if (msg == null)
                return null;
            // noble is dereferenced without a check; ToChatMessage calls this only after
            // confirming the noble node exists.
            var noble = msg.SelectSingleNode("noble");
            var level = noble.Attributes.OfType<XmlAttribute>().FirstOrDefault(p => p.Name == "lv");
            if (level != null)
            {
                grade = new UserGrade()
                {
                    Level = int.Parse(level.Value),
                    Text = string.Format("LV{0}", level.Value)
                };
                var img = msg.SelectSingleNode("img");
                if (img != null)
                {
                    var imgs = img.Attributes.OfType<XmlAttribute>().GroupBy(p => p.Name).ToDictionary(p => p.Key, p => p.Select(x => x.Value).FirstOrDefault());
                }
            }
            return grade;
        }

        /// <summary>
        /// Uses the first msg/extra element whose id attribute is entertainment and reads the data
        /// attribute of its img child; when img is present a title object is returned even if its
        /// fields stay null.
        /// </summary>
        private static UserTitle GetTrueLoveInfo(XmlDocument xml)
        {
            UserTitle title = null;
            if (xml == null)
                return null;
            var msg = xml.SelectNodes("msg/extra").OfType<XmlNode>().FirstOrDefault(p => p.Attributes.OfType<XmlAttribute>().Any(x => x.Name == "id" && x.Value == "entertainment"));
            if (msg == null)
                return null;
            var noble = msg.SelectSingleNode("img");
            if (noble != null)
            {
                title = new UserTitle();
                // Grouping by name keeps only the first value of each attribute name.
                var imgs = noble.Attributes.OfType<XmlAttribute>().GroupBy(p => p.Name).ToDictionary(p => p.Key, p => p.Select(x => x.Value).FirstOrDefault());
                var data = string.Empty;
                if (imgs.TryGetValue("data", out data))
                {
                    // Empty segments are dropped, so "/a/b/3/Medal" splits into a, b, 3 and Medal,
                    // giving Level "3" and Title "Medal"; fewer than four segments leave both
                    // fields null.
                    var ls = data.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                    if (ls.Length >= 4)
                    {
                        var type = ls[1];
                        title.Level = ls[2];
                        title.Title = ls[3];
                    }
                }
            }
            return title;
        }
    }
}
