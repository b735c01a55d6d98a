/*
 * Converts Zhihu JSON payloads (Newtonsoft JObject) into the platform's chat, gift, follow, join,
 * notice and property models, mostly through extension methods. Each message builder takes the
 * same path: it reads the message fields, finds a nested user object under a key that differs per
 * method, and builds a User with a role, grade and fan-team title from it. It then tags the client
 * type and, for chat messages, the receive time. The gift builder also calls DanmuHelper.CheckGift
 * and reads ProtocolPreparedEventArgs from the context to decide whether the gift is free. The
 * count converters turn one integer field into a string PropertyValue owned by the room or by the
 * user.
 */
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Calabash.Platform.Model;
using Calabash.Platform.Utility;
using Calabash.Platform.Protocol.ServerContract;

namespace Platforms.Zhihu
{
    //extension funcs
    internal static class ResponeDataHelper
    {
        /// <summary>
        /// Builds a chat message whose text is the payload's content field and whose sender comes
        /// from the nested obtainer object, with adminType mapped to that sender's role. When
        /// obtainer is missing or is not an object, the message is returned with a null FromUser.
        /// </summary>
        internal static ChatMessage ToChatMessageObtainer(this JObject data, int adminType, IProtocolContext context)
        {
            ChatMessage cmsg = new ChatMessage();


            // content is read with no presence check, unlike the user's name field below.
            cmsg.Text = data.GetValue("content").Value<string>();


            // The grade is created before the user so it can be attached as Grade. It is filled
            // only when drama_level_info is present; otherwise the user carries an empty grade.
            var ug = new UserGrade();


            // The as-cast gives null both when the key is missing and when its value is not a JSON
            // object, such as a JSON null, so both cases skip building the user.
            var obtainer = data.GetValue("obtainer") as JObject;
            User u = null;
            if (obtainer != null)
            {
                // name is the only user field checked for absence. A missing name becomes the
                // empty string and is used as both Name and NickName, while avatar_url and uid are
                // read without a check.
                var uname = obtainer.GetValue("name") == null ? "" : obtainer.GetValue("name").Value<string>();
                u = new User()
                {

                    Name = uname,
                    NickName = uname,
                    FaceUrl = obtainer.GetValue("avatar_url").Value<string>(),
                    Grade = ug,
                    Id = obtainer.GetValue("uid").Value<string>()

                };

                // adminType values 1 to 4 select UserRole.管理员, 主播, 房管 and 场控 in that order. Zero,
                // negative values and anything above 4 fall to UserRole.未知; for example, adminType
                // 3 gives UserRole.房管.
                u.Role = (adminType == 1 ? UserRole.管理员 :
                          adminType == 2 ? UserRole.主播 :
                          adminType == 3 ? UserRole.房管 :
                          adminType == 4 ? UserRole.场控 : UserRole.未知);


                // Titles starts as an empty list, so whenever a user exists it has zero or one
                // title rather than a null list.
                u.Titles = new List<UserTitle>();

                //User Grade
                var dobj = obtainer.GetValue("drama_level_info") as JObject;
                // A missing or non-object drama_level_info leaves the grade at its defaults with
                // no images set.
                if (dobj != null)
                {
                    // The same level feeds both the number and its text: a level of 12 gives Level
                    // 12 and Text "12".
                    ug.Level = dobj.GetValue("level").Value<int>();
                    ug.Text = dobj.GetValue("level").Value<int>().ToString();
                    // The grade gets exactly one image, built from the icon field of
                    // drama_level_info.
                    ug.Images = new List<Image>() { 
                        new Image(){
                           Url=dobj.GetValue("icon").Value<string>()
                        }
                    };

                }
                //User Title
                var ftobj = obtainer.GetValue("fans_team") as JObject;
                // A fans_team object adds exactly one title. Its name becomes Title, its icon the
                // only image, and its integer level is stored as a string, so level 3 becomes "3".
                if (ftobj != null)
                {
                    u.Titles.Add(new UserTitle()
                    {
                        Images = new List<Image>(){
                            new Image(){
                                Url =  ftobj.GetValue("icon").Value<string>()
                            }
                        },
                        Level = ftobj.GetValue("level").Value<int>().ToString(),
                        Title = ftobj.GetValue("name").Value<string>()
                    });
                }

            }


            // FromUser stays null when the payload had no user object, so consumers of the message
            // must handle a message with no sender.
            cmsg.FromUser = u;

            // RecvTime is the local clock at the moment of conversion, not a time taken from the
            // payload.
            cmsg.RecvTime = System.DateTime.Now;

            // Each chat, gift, follow and join message built in this class is tagged as coming
            // from the Android client, whatever the payload contains.
            cmsg.FromClient = ClientType.Android;




            return cmsg;

        }




        /// <summary>
        /// Same conversion as ToChatMessageObtainer, except that the sender is read from the
        /// operator object; the text still comes from content.
        /// </summary>
        internal static ChatMessage ToChatMessageOperator(this JObject data, int adminType, IProtocolContext context)
        {
            ChatMessage cmsg = new ChatMessage();


            cmsg.Text = data.GetValue("content").Value<string>();


            var ug = new UserGrade();


            // The local keeps the name obtainer but holds the operator object.
            var obtainer = data.GetValue("operator") as JObject;
            User u = null;
            if (obtainer != null)
            {
                var uname = obtainer.GetValue("name") == null ? "" : obtainer.GetValue("name").Value<string>();
                u = new User()
                {

                    Name = uname,
                    NickName = uname,
                    FaceUrl = obtainer.GetValue("avatar_url").Value<string>(),
                    Grade = ug,
                    Id = obtainer.GetValue("uid").Value<string>()

                };

                // This is the same adminType-to-role mapping as in every other builder here. A
                // change to the mapping has to be repeated in each copy.
                u.Role = (adminType == 1 ? UserRole.管理员 :
                          adminType == 2 ? UserRole.主播 :
                          adminType == 3 ? UserRole.房管 :
                          adminType == 4 ? UserRole.场控 : UserRole.未知);


                u.Titles = new List<UserTitle>();

                //User Grade
                var dobj = obtainer.GetValue("drama_level_info") as JObject;
                if (dobj != null)
                {
                    ug.Level = dobj.GetValue("level").Value<int>();
                    ug.Text = dobj.GetValue("level").Value<int>().ToString();
                    ug.Images = new List<Image>() { 
                        new Image(){
                           Url=dobj.GetValue("icon").Value<string>()
                        }
                    };

                }
                //User Title
                var ftobj = obtainer.GetValue("fans_team") as JObject;
                if (ftobj != null)
                {
                    u.Titles.Add(new UserTitle()
                    {
                        Images = new List<Image>(){
                            new Image(){
                                Url =  ftobj.GetValue("icon").Value<string>()
                            }
                        },
                        Level = ftobj.GetValue("level").Value<int>().ToString(),
                        Title = ftobj.GetValue("name").Value<string>()
                    });
                }

            }


            cmsg.FromUser = u;

            cmsg.RecvTime = System.DateTime.Now;

            cmsg.FromClient = ClientType.Android;




            return cmsg;

        }
        /// <summary>
        /// Same conversion again, with the user taken from the member object, the same key that
        /// ToJoinRoomMessage reads.
        /// </summary>
        internal static ChatMessage ToChatMessageMember(this JObject data, int adminType, IProtocolContext context)
        {
            ChatMessage cmsg = new ChatMessage();


            cmsg.Text = data.GetValue("content").Value<string>();


            var ug = new UserGrade();


            // Absence of member, or a non-object value, leaves FromUser null exactly as in the
            // other chat builders.
            var obtainer = data.GetValue("member") as JObject;
            User u = null;
            if (obtainer != null)
            {
                var uname = obtainer.GetValue("name") == null ? "" : obtainer.GetValue("name").Value<string>();
                u = new User()
                {

                    Name = uname,
                    NickName = uname,
                    FaceUrl = obtainer.GetValue("avatar_url").Value<string>(),
                    Grade = ug,
                    Id = obtainer.GetValue("uid").Value<string>()

                };

                u.Role = (adminType == 1 ? UserRole.管理员 :
                          adminType == 2 ? UserRole.主播 :
                          adminType == 3 ? UserRole.房管 :
                          adminType == 4 ? UserRole.场控 : UserRole.未知);


                u.Titles = new List<UserTitle>();

                //User Grade
                var dobj = obtainer.GetValue("drama_level_info") as JObject;
                if (dobj != null)
                {
                    ug.Level = dobj.GetValue("level").Value<int>();
                    ug.Text = dobj.GetValue("level").Value<int>().ToString();
                    ug.Images = new List<Image>() { 
                        new Image(){
                           Url=dobj.GetValue("icon").Value<string>()
                        }
                    };

                }
                //User Title
                var ftobj = obtainer.GetValue("fans_team") as JObject;
                if (ftobj != null)
                {
                    u.Titles.Add(new UserTitle()
                    {
                        Images = new List<Image>(){
                            new Image(){
                                Url =  ftobj.GetValue("icon").Value<string>()
                            }
                        },
                        Level = ftobj.GetValue("level").Value<int>().ToString(),
                        Title = ftobj.GetValue("name").Value<string>()
                    });
                }

            }


            cmsg.FromUser = u;

            cmsg.RecvTime = System.DateTime.Now;

            cmsg.FromClient = ClientType.Android;




            return cmsg;

        }




        /// <summary>
        /// Differs from ToChatMessage only in where the text comes from: statement_content instead
        /// of content. The user still comes from sender.
        /// </summary>
        internal static ChatMessage ToChatMessage1(this JObject data, int adminType, IProtocolContext context)
        {
            ChatMessage cmsg = new ChatMessage();


            // statement_content is read unguarded, just like content in the other chat builders.
            cmsg.Text = data.GetValue("statement_content").Value<string>();


            var ug = new UserGrade();


            var sender = data.GetValue("sender") as JObject;
            User u = null;
            if (sender != null)
            {
                var uname = sender.GetValue("name") == null ? "" : sender.GetValue("name").Value<string>();
                u = new User()
                {

                    Name = uname,
                    NickName = uname,
                    FaceUrl = sender.GetValue("avatar_url").Value<string>(),
                    Grade = ug,
                    Id = sender.GetValue("uid").Value<string>()

                };

                u.Role = (adminType == 1 ? UserRole.管理员 :
                          adminType == 2 ? UserRole.主播 :
                          adminType == 3 ? UserRole.房管 :
                          adminType == 4 ? UserRole.场控 : UserRole.未知);


                u.Titles = new List<UserTitle>();

                //User Grade
                var dobj = sender.GetValue("drama_level_info") as JObject;
                if (dobj != null)
                {
                    ug.Level = dobj.GetValue("level").Value<int>();
                    ug.Text = dobj.GetValue("level").Value<int>().ToString();
                    ug.Images = new List<Image>() { 
                        new Image(){
                           Url=dobj.GetValue("icon").Value<string>()
                        }
                    };

                }
                //User Title
                var ftobj = sender.GetValue("fans_team") as JObject;
                if (ftobj != null)
                {
                    u.Titles.Add(new UserTitle()
                    {
                        Images = new List<Image>(){
                            new Image(){
                                Url =  ftobj.GetValue("icon").Value<string>()
                            }
                        },
                        Level = ftobj.GetValue("level").Value<int>().ToString(),
                        Title = ftobj.GetValue("name").Value<string>()
                    });
                }

            }


            cmsg.FromUser = u;

            cmsg.RecvTime = System.DateTime.Now;

            cmsg.FromClient = ClientType.Android;




            return cmsg;

        }
         /// <summary>
         /// Plain chat conversion, with text from content and the user from sender. ToChatMessage1
         /// and ToSendGiftMessage build their sender from the same key in the same way.
         /// </summary>
         internal static ChatMessage ToChatMessage(this JObject data, int adminType, IProtocolContext context)
        {
            ChatMessage cmsg = new ChatMessage();


            cmsg.Text = data.GetValue("content").Value<string>();


            var ug = new UserGrade();


             // Only a JSON object under sender produces a user; any other value yields a chat
             // message with a null FromUser.
             var sender = data.GetValue("sender") as JObject;
            User u = null;
            if (sender != null)
            {
                var uname = sender.GetValue("name") == null ? "" : sender.GetValue("name").Value<string>();
                u = new User()
                {

                    Name = uname,
                    NickName = uname,
                    FaceUrl = sender.GetValue("avatar_url").Value<string>(),
                    Grade = ug,
                    Id = sender.GetValue("uid").Value<string>()

                };

                u.Role = (adminType == 1 ? UserRole.管理员 :
                          adminType == 2 ? UserRole.主播 :
                          adminType == 3 ? UserRole.房管 :
                          adminType == 4 ? UserRole.场控 : UserRole.未知);


                u.Titles = new List<UserTitle>();

                //User Grade
                var dobj = sender.GetValue("drama_level_info") as JObject;
                if (dobj != null)
                {
                    ug.Level = dobj.GetValue("level").Value<int>();
                    ug.Text = dobj.GetValue("level").Value<int>().ToString();
                    ug.Images = new List<Image>() { 
                        new Image(){
                           Url=dobj.GetValue("icon").Value<string>()
                        }
                    };

                }
                //User Title
                var ftobj = sender.GetValue("fans_team") as JObject;
                if (ftobj != null)
                {
                    u.Titles.Add(new UserTitle()
                    {
                        Images = new List<Image>(){
                            new Image(){
                                Url =  ftobj.GetValue("icon").Value<string>()
                            }
                        },
                        Level = ftobj.GetValue("level").Value<int>().ToString(),
                        Title = ftobj.GetValue("name").Value<string>()
                    });
                }

            }


            cmsg.FromUser = u;

            cmsg.RecvTime = System.DateTime.Now;

            cmsg.FromClient = ClientType.Android;




            return cmsg;


        }


        /// <summary>
        /// Builds a gift message from gift_id and gift_count, with the giver taken from the sender
        /// object. DanmuHelper.CheckGift is called with the payload and context before the context
        /// is queried, and the Gifts list of the ProtocolPreparedEventArgs decides IsFree.
        /// </summary>
        internal static SendGiftMessage ToSendGiftMessage(this JObject data, int adminType, IProtocolContext context)
        {
            DanmuHelper.CheckGift(data, context);

            // The gift lookup below dereferences proArgs without a check, so the context has to
            // hold a ProtocolPreparedEventArgs by this point.
            ProtocolPreparedEventArgs proArgs = context.Get<ProtocolPreparedEventArgs>();


            var ug = new UserGrade();


            // The sender is built the same way as in the chat builders, and FromUser is null when
            // the object is absent.
            var sender = data.GetValue("sender") as JObject;
            User u = null;
            if (sender != null)
            {
                var uname = sender.GetValue("name") == null ? "" : sender.GetValue("name").Value<string>();
                u = new User()
                {

                    Name = uname,
                    NickName = uname,
                    FaceUrl = sender.GetValue("avatar_url").Value<string>(),
                    Grade = ug,
                    Id = sender.GetValue("uid").Value<string>()

                };

                u.Role = (adminType == 1 ? UserRole.管理员 :
                          adminType == 2 ? UserRole.主播 :
                          adminType == 3 ? UserRole.房管 :
                          adminType == 4 ? UserRole.场控 : UserRole.未知);


                u.Titles = new List<UserTitle>();

                //User Grade
                var dobj = sender.GetValue("drama_level_info") as JObject;
                if (dobj != null)
                {
                    ug.Level = dobj.GetValue("level").Value<int>();
                    ug.Text = dobj.GetValue("level").Value<int>().ToString();
                    ug.Images = new List<Image>() { 
                        new Image(){
                           Url=dobj.GetValue("icon").Value<string>()
                        }
                    };

                }
                //User Title
                var ftobj = sender.GetValue("fans_team") as JObject;
                if (ftobj != null)
                {
                    u.Titles.Add(new UserTitle()
                    {
                        Images = new List<Image>(){
                            new Image(){
                                Url =  ftobj.GetValue("icon").Value<string>()
                            }
                        },
                        Level = ftobj.GetValue("level").Value<int>().ToString(),
                        Title = ftobj.GetValue("name").Value<string>()
                    });
                }

            }


            // A gift counts as free unless it is found in the prepared list and its first price is
            // non-zero. An id not in the list gives IsFree true, a listed gift with first price 0
            // gives true, and one with first price 10 gives false.
            var isFree = true;

            // Ids are compared as strings with ordinal equality, and gift_id is read again for
            // each list element during the search.
            var gift = proArgs.Gifts.FirstOrDefault(x => x.Id == data.GetValue("gift_id").Value<string>());
            if (gift != null)
            {
                // Only the first entry of Prices is checked; any further prices do not affect
                // IsFree.
                if (gift.Prices.FirstOrDefault().Value != decimal.Zero)
                {
                    isFree = false;
                }
            }


            // Combo is always 0 and Count is gift_count taken as is, so a payload count of 5
            // yields Count 5.
            var sendgf = new SendGiftMessage()
            {
                GiftId = data.GetValue("gift_id").Value<string>(),
                Combo = 0,
                Count = data.GetValue("gift_count").Value<int>()
            };

            sendgf.FromClient = ClientType.Android;

            sendgf.FromUser = u;

            sendgf.IsFree = isFree;

            // No send action id is given, and this builder sets no receive time, unlike the chat
            // builders.
            sendgf.SendActionId = null;

            return sendgf;
        }
        /// <summary>
        /// Builds a follow message with the user taken from the follower object and a fixed
        /// ActionId literal. No text or receive time is set.
        /// </summary>
        internal static FollowMessage ToFollowMessage(this JObject data, int adminType, IProtocolContext context)
        {
            FollowMessage fmsg = new FollowMessage();


            var ug = new UserGrade();


            // When follower is missing or not an object, the follow message is returned with a
            // null FromUser.
            var follower = data.GetValue("follower") as JObject;
            User u = null;
            if (follower != null)
            {
                var uname = follower.GetValue("name") == null ? "" : follower.GetValue("name").Value<string>();
                u = new User()
                {

                    Name = uname,
                    NickName = uname,
                    FaceUrl = follower.GetValue("avatar_url").Value<string>(),
                    Grade = ug,
                    Id = follower.GetValue("uid").Value<string>()

                };

                u.Role = (adminType == 1 ? UserRole.管理员 :
                          adminType == 2 ? UserRole.主播 :
                          adminType == 3 ? UserRole.房管 :
                          adminType == 4 ? UserRole.场控 : UserRole.未知);



                u.Titles = new List<UserTitle>();

                //User Grade
                var dobj = follower.GetValue("drama_level_info") as JObject;
                if (dobj != null)
                {
                    ug.Level = dobj.GetValue("level").Value<int>();
                    ug.Text = dobj.GetValue("level").Value<int>().ToString();
                    ug.Images = new List<Image>() { 
                        new Image(){
                           Url=dobj.GetValue("icon").Value<string>()
                        }
                    };

                }
                //User Title
                var ftobj = follower.GetValue("fans_team") as JObject;
                if (ftobj != null)
                {
                    u.Titles.Add(new UserTitle()
                    {
                        Images = new List<Image>(){
                            new Image(){
                                Url =  ftobj.GetValue("icon").Value<string>()
                            }
                        },
                        Level = ftobj.GetValue("level").Value<int>().ToString(),
                        Title = ftobj.GetValue("name").Value<string>()
                    });
                }

            }


            fmsg.FromUser = u;

            // ActionId is a constant literal, the same for every follow event, so consumers cannot
            // use it to tell one follow event from another.
            fmsg.ActionId = "关注";

            fmsg.FromClient = ClientType.Android;




            return fmsg;
        }
        /// <summary>
        /// Builds a join-room message for the user in the member object, with a fixed ActionId
        /// literal, a null TransportId and no receive time.
        /// </summary>
        internal static JoinRoomMessage ToJoinRoomMessage(this JObject data, int adminType, IProtocolContext context)
        {
            var ug = new UserGrade();


            // This reads the same member key as ToChatMessageMember and builds the user
            // identically.
            var member = data.GetValue("member") as JObject;
            User u = null;
            if (member != null)
            {
                var uname = member.GetValue("name") == null ? "" : member.GetValue("name").Value<string>();
                u = new User()
                {

                    Name = uname,
                    NickName = uname,
                    FaceUrl = member.GetValue("avatar_url").Value<string>(),
                    Grade = ug,
                    Id = member.GetValue("uid").Value<string>()

                };

                u.Role = (adminType == 1 ? UserRole.管理员 :
                          adminType == 2 ? UserRole.主播 :
                          adminType == 3 ? UserRole.房管 :
                          adminType == 4 ? UserRole.场控 : UserRole.未知);
                u.Titles = new List<UserTitle>();

                //User Grade
                var dobj = member.GetValue("drama_level_info") as JObject;
                if (dobj != null)
                {
                    ug.Level = dobj.GetValue("level").Value<int>();
                    ug.Text = dobj.GetValue("level").Value<int>().ToString();
                    ug.Images = new List<Image>() { 
                        new Image(){
                           Url=dobj.GetValue("icon").Value<string>()
                        }
                    };

                }
                //User Title
                var ftobj = member.GetValue("fans_team") as JObject;
                if (ftobj != null)
                {
                    u.Titles.Add(new UserTitle()
                    {
                        Images = new List<Image>(){
                            new Image(){
                                Url =  ftobj.GetValue("icon").Value<string>()
                            }
                        },
                        Level = ftobj.GetValue("level").Value<int>().ToString(),
                        Title = ftobj.GetValue("name").Value<string>()
                    });
                }

            }





            // Like the follow builder, the action id is a literal rather than a value from the
            // payload.
            var jmsg = new JoinRoomMessage() { ActionId = "进入房间" };

            jmsg.FromClient = ClientType.Android;

            // TransportId is set to null explicitly on every join message.
            jmsg.TransportId = null;

            jmsg.FromUser = u;

            return jmsg;
        }
        /// <summary>
        /// Wraps a plain string as a notice stamped with the local time. It is not an extension
        /// method and reads no JSON, so msg is stored as Content exactly as passed, including null
        /// or empty.
        /// </summary>
        internal static NoticeMessage ToNoticeMessage(string msg)
        {
            var nmsg = new NoticeMessage() { Content = msg };

            nmsg.RecvTime = System.DateTime.Now;

            return nmsg;
        }
        /// <summary>
        /// Reads hot_count as an integer and returns it as a room-owned property keyed by
        /// DanmuHelper.hot_count; a value of 1500 becomes the string "1500".
        /// </summary>
        internal static PropertyValue ToHotCount(this JObject data, IProtocolContext context)
        {
            var v = data.GetValue("hot_count").Value<int>();

            return new PropertyValue() { Owner = PropertyOwner.Room, Property = DanmuHelper.hot_count, Value = v.ToString() };
        }
        /// <summary>
        /// Same shape as ToHotCount, for follow_count under DanmuHelper.follow_count, and also
        /// owned by the room.
        /// </summary>
        internal static PropertyValue ToFollowCount(this JObject data, IProtocolContext context)
        {
            var v = data.GetValue("follow_count").Value<int>();

            return new PropertyValue() { Owner = PropertyOwner.Room, Property = DanmuHelper.follow_count, Value = v.ToString() };
        }
        /// <summary>
        /// coin_count follows the same pattern and is again reported as a room-owned property.
        /// </summary>
        internal static PropertyValue ToCoinCount(this JObject data, IProtocolContext context)
        {
            var v = data.GetValue("coin_count").Value<int>();

            return new PropertyValue() { Owner = PropertyOwner.Room, Property = DanmuHelper.coin_count, Value = v.ToString() };
        }
        /// <summary>
        /// Unlike the three room counters above, bullet_count is reported with PropertyOwner.User.
        /// </summary>
        internal static PropertyValue ToBulletCount(this JObject data, IProtocolContext context)
        {
            var v = data.GetValue("bullet_count").Value<int>();

            return new PropertyValue() { Owner = PropertyOwner.User, Property = DanmuHelper.bullet_count, Value = v.ToString() };
        }
        /// <summary>
        /// bullet_uv is also a user-owned property, with its integer value formatted as a decimal
        /// string.
        /// </summary>
        internal static PropertyValue ToBulletUv(this JObject data, IProtocolContext context)
        {
            var v = data.GetValue("bullet_uv").Value<int>();

            return new PropertyValue() { Owner = PropertyOwner.User, Property = DanmuHelper.bullet_uv, Value = v.ToString() };
        }
    }
}
