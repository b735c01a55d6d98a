/*
 * Converts decoded barrage records (Decode key/value maps) into the program's Danmu messages and
 * PropertyValue entries. Each conversion is an extension method: it reads fields by short key,
 * fetches the RoomSession from the IProtocolContext, builds a User with grade, role and a title
 * list, then wraps it in a chat, join, gift or notice message. The RoomSession is shared state. It
 * supplies the grade table, the noble-name map, the room id, the cookies and the logged-in user,
 * and the count methods write their latest values back into it. A null return means the record
 * yields no message.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Platforms.Douyu.Model;
using Platforms.Douyu.Proto;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Platforms.Douyu.Proto
{
    static class DouyuDanmu
    {
        /// <summary>
        /// Gift ids that mark a gift as free, held as decimal strings so they can be compared
        /// directly with the raw "gfid" text. The static constructor fills it.
        /// </summary>
        private static HashSet<string> freeGifts = new HashSet<string>();
        /// <summary>
        /// These strings serve twice: as keys for values stored in RoomSession and as the Property
        /// names on the emitted PropertyValue entries. Renaming one changes both.
        /// </summary>
        internal static string UserCount = "UserCount";
        internal static string HotValue = "Hot";
        internal static string FansNum = "FansNum";
        internal static string Weight = "Weight";
        internal static string NobleOnlieCount = "NobleOnlieCount";

        static DouyuDanmu()
        {

            // The ids are kept as ints and turned into strings below. ToString gives plain decimal
            // text, so "191" matches but a gfid sent as "0191" would not.
            int[] freeGiftIds = new int[]
            {
                191,
                506,
                354,
                379,
                311,
                378,
                658,
                338,
                491,
                409,
                397,
                550,
                289,
                284,
                172,
                679,
                520,
                519,
                691,
                707,
                712,
                714,
                713,
                689,
                672,
                674,
                673,
                690,
                771,
                812,
                824,
                826,
                836,
                57,
                855,
                805,
                806,
                804,
                925,
                947,
                975,
                976,
                977,
                978,
                979,
                980,
                981,
                982,
                983,
                1006,
                1009,
                985,
                1019,
                1018,
                1079,
                1152,
                1094,
                1095,
                1093,
                1096,
                1191,
                1200,
                1198,
                1194,
                1192,
                1193,
                1195,
                1215,
                1153,
                1232,
                1231,
                1252,
                1253,
                1286,
                1295,
                1331,
                1333,
                1327,
                1332,
                1340,
                1342,
                1341,
                1343,
                1345,
                1347,
                1344,
                1346,
                1397,1445
            };
            // The HashSet makes each lookup in ToSendGiftMessage a constant-time string match and
            // drops any repeated id.
            DouyuDanmu.freeGifts = new HashSet<string>(from p in freeGiftIds
                                                       select p.ToString());

        }


        /// <summary>
        /// The checks run in order, and each later match overwrites the earlier role, so rg takes
        /// precedence over pg. For example, pg "2" with rg "5" gives Popular, not Manager. Any
        /// other combination stays Normal.
        /// </summary>
        private static UserRole GetUserRole(string pg, string rg)
        {
            UserRole role = UserRole.Normal;

            if (pg == "2" || pg == "5")
                role = UserRole.Manager;

            if (rg == "4")
                role = UserRole.Robot;

            if (rg == "5")
                role = UserRole.Popular;

            return role;
        }

        /// <summary>
        /// Gives the gift id for deserve levels 1 to 3. ToSendDeserve builds the same
        /// "Deserve_lev{n}" pattern itself for levels outside this table.
        /// </summary>
        static Dictionary<int, string> DeserveIdMap = new Dictionary<int, string>()
        {
            {1,"Deserve_lev1"},
            {2,"Deserve_lev2"},
            {3,"Deserve_lev3"},
        };

        /// <summary>
        /// Keyed by the raw "dlv" string, not an int. Levels outside "1" to "3" fall back to the
        /// generic label in ToChatMessage.
        /// </summary>
        static Dictionary<string, string> DeserveNameMap = new Dictionary<string, string>()
        {
            {"1","初级酬勤"},
            {"2","中级酬勤"},
            {"3","高级酬勤"},
        };

        /// <summary>
        /// Builds a ChatMessage from a chat record. It returns null to suppress the record when it
        /// belongs to the logged-in user.
        /// </summary>
        internal static Danmu ToChatMessage(this Decode res, IProtocolContext context)
        {
            var roomSession = context.Get<RoomSession>();
            Dictionary<int, UserGrade> usergrademap = roomSession.UserGradeMap;

            var stringUid = res["uid"];

            // The own-message filter applies only when the session has cookies and a LongUser
            // whose Id equals the record's uid. Any such record whose gid is not exactly "-9999"
            // is dropped.
            if (roomSession.cookies != null && roomSession.cookies.Any())
            {
                if (roomSession.LongUser != null && roomSession.LongUser.Id == stringUid)
                {
                    if (res["gid"] != "-9999")
                        return null;
                }
            }


            var text = res["txt"];
            var nickName = res["nn"];
            var cltAppType = res["ct"];
            var rgStr = res["rg"];
            var pgStr = res["pg"];
            var nobleStr = res["nl"];
            var faceIcon = res["ic"];
            // A missing or empty level becomes null. Non-numeric text makes int.Parse throw, which
            // aborts the whole conversion.
            var levelStr = string.IsNullOrEmpty(res["level"]) ? (int?)null : int.Parse(res["level"]);
            var deserveLevel = res["dlv"];
            var deserveCount = res["dc"];
            var fans = res["bnn"];
            var bl_Str = res["bl"];

            // An empty icon gives an empty FaceUrl rather than a half-built address. Otherwise the
            // icon token is inserted into the fixed avatar path pattern.
            string faceUrl = string.IsNullOrEmpty(faceIcon) ? string.Empty : string.Format("https://apic.douyucdn.cn/upload/{0}_middle.jpg", faceIcon);

            string nicker = nickName;

            // Grade stays null unless the level parsed and UserGradeMap has an entry for it. Role
            // comes from GetUserRole, unlike the other conversions, which always use Normal.
            var user = new User()
            {
                 Id=stringUid,
                 FaceUrl=faceUrl,
                 Name=nicker,
                  NickName=nicker,
                   Grade= (levelStr != null && levelStr.HasValue && usergrademap.ContainsKey(levelStr.Value)) ? usergrademap[levelStr.Value] : null,
                    Role= DouyuDanmu.GetUserRole(pgStr, rgStr),
                     Titles=new List<UserTitle>(),
            };

            #region mark
            // Titles are appended in a fixed order: noble, then deserve, then fan badge. A noble
            // level missing from the session's nobleMap adds nothing.
            if (!string.IsNullOrEmpty(nobleStr))
            {
                var nobleMap = context.Get<RoomSession>().Get<Dictionary<string, string>>(RoomSession.nobleMap);
                if (nobleMap.ContainsKey(nobleStr))
                {
                    user.Titles.Add(new UserTitle()
                    {
                        Title = nobleMap[nobleStr],
                        Level = nobleStr,
                        TitleType = "贵族"
                    });
                }
            }

            // Both dlv and dc must be present. For example, dlv "2" and dc "5" give the mapped
            // level name joined with "-5". The title's Level holds the count, not the tier.
            if (!string.IsNullOrEmpty(deserveLevel) && !string.IsNullOrEmpty(deserveCount))
            {
                user.Titles.Add(new UserTitle()
                {
                    Title = (DeserveNameMap.ContainsKey(deserveLevel) ? DeserveNameMap[deserveLevel] : "酬勤") + "-" + deserveCount.ToString(),
                    Level = deserveCount,
                    TitleType = "酬勤",

                });
            }

            // The badge name becomes the Title and "bl" becomes the Level. The Level can be null
            // when "bl" is absent.
            if (!string.IsNullOrEmpty(fans))
                user.Titles.Add(new UserTitle()
                {
                    Title = fans,
                    Level = bl_Str,
                    TitleType = "粉丝",
                });
            #endregion

            var message = new ChatMessage()
            {
                 FromUser=user,
                  Text=text,
            };

            return message;
        }

        /// <summary>
        /// Turns a noble-opening record into a NoticeMessage built from the nickname and the mapped
        /// noble name. It reads "unk" and "uic" instead of the "nn" and "ic" keys used by the other
        /// records.
        /// </summary>
        internal static Danmu ToNoble(this Decode res, IProtocolContext context)
        {
            var roomSession = context.Get<RoomSession>();
            Dictionary<int, UserGrade> usergrademap = roomSession.UserGradeMap;

            var stringUid = res["uid"];

            var nickName = res["unk"];
            var cltAppType = res["ct"];
            var rgStr = res["rg"];
            var pgStr = res["pg"];
            var nobleStr = res["nl"];


            var faceIcon = res["uic"];
            var drid = res["drid"];


            //跨房间不处理
            var roomId = roomSession.Get<string>(RoomSession.roomId);
            // Records whose drid differs from this session's room id come from another room and
            // produce no notice.
            if (drid != roomId)
                return null;

            if (string.IsNullOrEmpty(nobleStr))
                return null;

            var levelStr = string.IsNullOrEmpty(res["level"]) ? (int?)null : int.Parse(res["level"]);
            var deserveLevel = res["dlv"];
            var deserveCount = res["dc"];
            var fans = res["bnn"];
            var md_Str = res["bl"];



            // Returns null when the noble level is unknown, so a notice never shows a raw level
            // number.
            var nobleMap = roomSession.Get<Dictionary<string,string>>(RoomSession.nobleMap);
            if (!nobleMap.ContainsKey(nobleStr))
                return null;

            var notice = new NoticeMessage()
            {
                 Content=string.Format("{0}开通了贵族[{1}]",nickName,nobleMap[nobleStr])
            };


            return notice;
        }

        /// <summary>
        /// Builds a JoinRoomMessage with the same user construction as chat. There is no deserve
        /// title, and the role is always Normal.
        /// </summary>
        internal static Danmu ToJoinRoomMessage(this Decode res, IProtocolContext context)
        {
            var roomSession = context.Get<RoomSession>();
            Dictionary<int, UserGrade> usergrademap = roomSession.UserGradeMap;

            var stringUid = res["uid"];
            var nickName = res["nn"];

            var nobleStr = res["nl"];
            var levelStr = string.IsNullOrEmpty(res["level"]) ? (int?)null : int.Parse(res["level"]);
            var faceIcon = res["ic"];
            var fans = res["bnn"];
            var bl_Str = res["bl"];

            string faceUrl = string.IsNullOrEmpty(faceIcon) ? string.Empty : string.Format("https://apic.douyucdn.cn/upload/{0}_middle.jpg", faceIcon);

            string nicker =  nickName;

            var user = new User()
            {
                Id = stringUid,
                FaceUrl = faceUrl,
                Name = nicker,
                NickName = nicker,
                Grade = (levelStr != null && levelStr.HasValue && usergrademap.ContainsKey(levelStr.Value)) ? usergrademap[levelStr.Value] : null,
                Role = UserRole.Normal,
                Titles = new List<UserTitle>(),
            };

            #region mark
            if (!string.IsNullOrEmpty(nobleStr))
            {
                var nobleMap = context.Get<RoomSession>().Get<Dictionary<string, string>>(RoomSession.nobleMap);
                if (nobleMap.ContainsKey(nobleStr))
                {
                    user.Titles.Add(new UserTitle()
                    {
                        Title = nobleMap[nobleStr],
                        Level = nobleStr,
                        TitleType = "贵族"
                    });
                }
            }

            if (!string.IsNullOrEmpty(fans))
                user.Titles.Add(new UserTitle()
                {
                    Title = fans,
                    Level = bl_Str,
                    TitleType = "粉丝",
                });

            #endregion

            var message = new JoinRoomMessage()
            {
                FromUser = user,
            };

            return message;
        }

        /// <summary>
        /// Builds a SendGiftMessage from a deserve record. The sender's id and nickname come from a
        /// nested record, while the avatar, level, badge and noble fields are read from the outer
        /// record.
        /// </summary>
        internal static Danmu ToSendDeserve(this Decode res, IProtocolContext context)
        {
            var roomSetting = context.Get<RoomSession>();
            Dictionary<int, UserGrade> usergrademap = roomSetting.UserGradeMap;

            // "lev" is required: a missing or non-numeric value makes int.Parse throw.
            var deserveLevel = int.Parse(res["lev"]);
            var hits = res["hits"];
            var faceIcon = res["ic"];

            // The "sui" field holds a serialized record of its own. It is parsed again with
            // Decode.Parse to reach the sender's id and nick.
            Decode sender = Decode.Parse(res["sui"]);

            var id = sender["id"];
            var nickName =  sender["nick"];

            var deserveOwerUid = sender["id"];

            var fans = res["bnn"];
            var nobleStr = res["nl"];
            var bl_Str = res["bl"];
            var levelStr = string.IsNullOrEmpty(res["level"]) ? (int?)null : int.Parse(res["level"]);

            string faceUrl = string.IsNullOrEmpty(faceIcon) ? string.Empty : string.Format("https://apic.douyucdn.cn/upload/{0}_middle.jpg", faceIcon);

            string nicker =  nickName;

            var user = new User()
            {
                Id = id,
                FaceUrl = faceUrl,
                Name = nicker,
                NickName = nicker,
                Grade = (levelStr != null && levelStr.HasValue && usergrademap.ContainsKey(levelStr.Value)) ? usergrademap[levelStr.Value] : null,
                Role = UserRole.Normal,
                Titles = new List<UserTitle>(),
            };

            #region mark
            if (!string.IsNullOrEmpty(nobleStr))
            {
                var nobleMap = context.Get<RoomSession>().Get<Dictionary<string, string>>(RoomSession.nobleMap);
                if (nobleMap.ContainsKey(nobleStr))
                {
                    user.Titles.Add(new UserTitle()
                    {
                        Title = nobleMap[nobleStr],
                        Level = nobleStr,
                        TitleType = "贵族"
                    });
                }
            }

            if (!string.IsNullOrEmpty(fans))
                user.Titles.Add(new UserTitle()
                {
                    Title = fans,
                    Level = bl_Str,
                    TitleType = "粉丝",
                });

            #endregion

            // Deserve gifts are never free and always count 1. GiftId comes from DeserveIdMap for
            // levels 1 to 3 and from the same pattern otherwise, so level 4 gives "Deserve_lev4".
            // An empty hits value gives Combo 1, and non-numeric hits throws.
            var message = new SendGiftMessage()
            {
                FromUser = user,
                IsFree = false,
                GiftId =  DeserveIdMap.ContainsKey(deserveLevel)?DeserveIdMap[deserveLevel]:string.Format("Deserve_lev{0}",deserveLevel),
                Count = 1,
                Combo = string.IsNullOrEmpty(hits)?1:int.Parse(hits)
            };

            return message;
        }

        /// <summary>
        /// Builds a SendGiftMessage from an ordinary gift record, marking it free when gfid is in
        /// freeGifts.
        /// </summary>
        internal static Danmu ToSendGiftMessage(this Decode res, IProtocolContext context)
        {
            // Runs before any field is read or any user is built.
            Calabash.Platform.Utility.DanmuHelper.CheckGift(res,context);

            var roomSetting = context.Get<RoomSession>();
            Dictionary<int, UserGrade> usergrademap = roomSetting.UserGradeMap;

            string uid = res["uid"];
            string nickname = res["nn"];
            string icon = res["ic"];
            string gfid = res["gfid"];
            string giftSerial = res["gs"];
            var hits = res["hits"];
            // Unlike "level" and "hits", the count goes through the Decode's own integer accessor
            // rather than int.Parse.
            int gfcnt = res.GetItemAsInt("gfcnt");
            string bnn = res["bnn"];
            string nl = res["nl"];
            string bl = res["bl"];
            var levelStr = string.IsNullOrEmpty(res["level"]) ? (int?)null : int.Parse(res["level"]);

            string faceUrl = string.IsNullOrEmpty(icon) ? string.Empty : string.Format("https://apic.douyucdn.cn/upload/{0}_middle.jpg", icon);

            string nicker =  nickname;

            var user = new User()
            {
                Id = uid,
                FaceUrl = faceUrl,
                Name = nicker,
                NickName = nicker,
                Grade = (levelStr != null && levelStr.HasValue && usergrademap.ContainsKey(levelStr.Value)) ? usergrademap[levelStr.Value] : null,
                Role = UserRole.Normal,
                Titles = new List<UserTitle>(),
            };

            #region mark
            if (!string.IsNullOrEmpty(nl))
            {
                var nobleMap = context.Get<RoomSession>().Get<Dictionary<string, string>>(RoomSession.nobleMap);
                if (nobleMap.ContainsKey(nl))
                {
                    user.Titles.Add(new UserTitle()
                    {
                        Title = nobleMap[nl],
                        Level = nl,
                        TitleType = "贵族"
                    });
                }
            }

            if (!string.IsNullOrEmpty(bnn))
                user.Titles.Add(new UserTitle()
                {
                    Title = bnn,
                    Level = bl,
                    TitleType = "粉丝",
                });

            #endregion

            // This is an exact string match against the set filled by the static constructor. An
            // id not in the list, or an empty or missing gfid, counts as paid.
            bool isFree=freeGifts.Contains(gfid);

            var message = new SendGiftMessage()
            {
                FromUser = user,
                 IsFree= isFree,
                  GiftId=gfid,
                   Count= gfcnt,
                   Combo= string.IsNullOrEmpty(hits)?1:int.Parse(hits),
            };

            return message;
        }

        /// <summary>
        /// Returns null when the record has no "uc" key, so callers must handle a null list.
        /// </summary>
        internal static PropertyValueList ToOnlineUserCountAndHotValue(this Decode res, IProtocolContext context)
        {
            var list = new PropertyValueList();

            if (!res.ContainsKey("uc"))
                return null;

            int userCount = res.GetItemAsInt("uc");
            int hotValue=res.GetItemAsInt("hot");

            var _context = context.Get<RoomSession>();
            // The user count is stored in the session even when it is zero or negative. Only the
            // returned list filters it.
            _context.SetValue(DouyuDanmu.UserCount,userCount);

            // Only positive values are emitted. For uc=0 and hot=120, the list holds just the hot
            // entry, and the session still records UserCount 0. A zero hot value is never stored
            // in the session here.
            if (userCount > 0)
            {
                list.Add(new PropertyValue(){
                Owner=PropertyOwner.Room,
                 Property=DouyuDanmu.UserCount,
                  Value=userCount.ToString()
                });
            }

            if (hotValue > 0)
            {
                list.Add(new PropertyValue()
                {
                    Owner = PropertyOwner.User,
                    Property = DouyuDanmu.HotValue,
                    Value = hotValue.ToString()
                });
            }

            return list;
        }

        /// <summary>
        /// Always returns a property, even for a zero count. The count is also stored in the
        /// session, so later reads see the latest value.
        /// </summary>
        internal static PropertyValue ToOnlineNobleCount(this Decode res, IProtocolContext context)
        {
            int nobleOnlineCount = res.GetItemAsInt("vn");

            var _context = context.Get<RoomSession>();
            _context.SetValue(DouyuDanmu.NobleOnlieCount, nobleOnlineCount);

            return new PropertyValue()
            {
                Owner = PropertyOwner.Room,
                Property = DouyuDanmu.NobleOnlieCount,
                Value = nobleOnlineCount.ToString()
            };
        }

        /// <summary>
        /// Looks up room info for the session's room id through WebRequstHelper. It stores the
        /// weight, fan count and hot value in the session and returns them as properties.
        /// </summary>
        internal static PropertyValueList GetPropertyValueListFromWeb(this IProtocolContext context)
        {
            PropertyValueList list = new PropertyValueList();

            var roomSetting = context.Get<RoomSession>();

            var roomId = roomSetting.Get<string>(RoomSession.roomId);
            var info = WebRequstHelper.GetRoomInfo(roomId);

            // This is the only place in this class that stores HotValue in the session.
            // ToOnlineUserCountAndHotValue emits hot values but does not record them.
            roomSetting.SetValue(DouyuDanmu.Weight, info.owner_weight);
            roomSetting.SetValue(DouyuDanmu.FansNum, info.fans_num);
            roomSetting.SetValue(DouyuDanmu.HotValue, info.hn);

            // Weight and fan count are reported as anchor properties. The hot value uses the User
            // owner, matching the push path in ToOnlineUserCountAndHotValue.
            list.Add(new PropertyValue()
            {
                Owner = PropertyOwner.Anchor,
                Property = DouyuDanmu.Weight,
                Value = info.owner_weight.ToString()
            });
            list.Add(new PropertyValue()
            {
                Owner = PropertyOwner.Anchor,
                Property = DouyuDanmu.FansNum,
                Value = info.fans_num.ToString()
            });
            list.Add(new PropertyValue()
            {
                Owner = PropertyOwner.User,
                Property = DouyuDanmu.HotValue,
                Value = info.hn.ToString()
            });

            return list;
        }

    }
}
