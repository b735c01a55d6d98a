/*
 * Wires the Zhanqi chat protocol into the platform pipeline. ProtocolInitializer loads the room
 * state over the web and installs the connect hook, ProtocolMessageConvertor turns raw TCP bytes
 * into JSON tokens, and ProtocolMessageHandler dispatches each JSON object by its cmdid. The
 * connection runs as a chain: opening the link sends svrisokreq, and an svrisokresp with ok 1
 * sends loginreq and getdefaultuc. A getuc message marks the room prepared and enables sending
 * chat. The classes share state only through the context, mainly the RoomSession and the per-link
 * convertor dictionary, and Initialize must store both first.
 */
namespace Platforms.Zhanqi.Tcp
{
    using Calabash.Platform.Model;
    using Calabash.Platform.Protocol.ServerContract;
    using Calabash.Platform.Utility;
    using HtmlAgilityPack;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Platforms.Zhanqi.Model;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Threading.Tasks;

    internal class ProtocolInitializer : IProtocolInitializer
    {
        private IDictionary<string, string> otherConfig = null;

        IDictionary<string, string> IProtocolInitializer.OtherConfig
        {
            get
            {
                return this.otherConfig;
            }
            set
            {
                this.otherConfig = value;
                // Also copied into the static WebRequestHelper setting, which every initializer
                // instance shares and which the web calls below use.
                WebRequestHelper.OtherConfig = value;
            }
        }

        private List<Gift> getRoomGiftList(PlatformDescriptor descriptor, string id)
        {
            WebRequestHelper.WebItemResult webResult = WebRequestHelper.GetWebResult(id);
            return webResult.roomGiftList.ToGifts();
        }

        List<Gift> IProtocolInitializer.GetRoomGiftList(string roomId, PlatformDescriptor descriptor)
        {
            // Passes the private fetcher as a delegate, so DanmuHelper decides when to call it
            // with the descriptor and room id.
            return DanmuHelper.GetRoomGiftList(descriptor, new Func<PlatformDescriptor, string, List<Gift>>(this.getRoomGiftList), roomId);
        }

        Task IProtocolInitializer.Initialize(string roomId, IProtocolContext context)
        {
            return Task.Factory.StartNew(delegate
            {
                // Cookies and the login user from an earlier session in the context are kept,
                // because GetRoomSession builds a fresh session and a re-initialization would
                // otherwise drop the login.
                Dictionary<string, string> cookies = null;
                Calabash.Platform.Model.User loginUser = null;
                RoomSession session = context.Get<RoomSession>();
                if (session != null)
                {
                    cookies = session.cookies;
                    loginUser = session.LoginUser;
                }
                session = WebRequestHelper.GetRoomSession(roomId, cookies);
                session.cookies = cookies;
                session.LoginUser = loginUser;
                // ToDictionary throws on a duplicate key. Two grades with the same Level, or two
                // gifts with the same Id below, therefore fail initialization.
                session.UserGradeMap = context.Descriptor.GradeList.ToDictionary<UserGrade, int, UserGrade>(p => p.Level, p => p);
                // Any missing JSON part aborts the task, which the continuation rethrows, so a
                // partly filled session is never stored in the context.
                if (((session.RoomInfo == null) || (session.RoomViewer == null)) || ((session.Gifts == null) || (session.Expression == null)) || (session.Medal == null))
                {
                    throw new Exception("房间初始化失败");
                }
                List<Gift> gifts = session.Gifts.ToGifts();
                List<UserTitle> amsTitles = session.ToUserTitles();
                session.GiftMap = gifts.ToDictionary<Gift, string, Gift>(p => p.Id, p => p);
                session.FansTitle = session.RoomInfo.GetValue("fansTitle").Value<string>();
                session.AmsTitleMap = amsTitles.ToDictionary<UserTitle, string, UserTitle>(p => p.Level, p => p);
                // Each shared fans grade is copied rather than edited, with the room's fans title
                // placed before the level: title "Fans" and level "3" give "Fans3".
                session.FansGradeMap = ZhanqiDanmuHelper.FansGrade.ToDictionary<KeyValuePair<string, UserTitle>, string, UserTitle>(p => p.Key, delegate(KeyValuePair<string, UserTitle> p)
                {
                    return new UserTitle { Level = p.Value.Level, Title = session.FansTitle + p.Value.Level, Images = p.Value.Images, TitleType = p.Value.TitleType };
                });
                // The session and an empty per-link convertor dictionary are stored last.
                // ToProtocolMessage locks on that dictionary, so it must exist before any data
                // arrives.
                context.Set<RoomSession>(session);
                context.Set<Dictionary<INetLink, ConvertorContext>>(new Dictionary<INetLink, ConvertorContext>());
            }).ContinueWith(delegate(Task t)
            {
                // Rethrowing makes the returned task fault. Without it the continuation would
                // complete, and the hooks below would be installed with no valid session.
                if (t.IsFaulted)
                {
                    throw t.Exception;
                }
                // A faulted task has already thrown above, so the query action and connect hook
                // are installed only after a successful load.
                if (t.IsCompleted)
                {
                    context.QueryTask.Action = delegate
                    {
                        DanmuHelper.Send(ZhanqiDanmuHelper.GetPropertyValueListFromWeb(context), context);
                    };
                    context.ProtocolLink.OnConnecting = delegate(ProtocolLinkConnectingEventArgs args)
                    {
                        // The host name from the session end point is resolved on each connect,
                        // and Random chooses one of the returned addresses.
                        string ipAddrString = Dns.GetHostAddresses(context.Get<RoomSession>().EndPoint["ip"].Value<string>()).Random<IPAddress>().ToString();
                        int port = context.Get<RoomSession>().EndPoint["port"].Value<int>();
                        // Uses the same 12-byte header layout that ToPacket writes, with a zero
                        // body length and no JSON body. It is sent by the heartbeat set up with 30
                        // below.
                        byte[] heartbeatPacket = new byte[] { 0xbb, 0xcc, 0, 0, 0, 0, 0, 0, 0, 0, 0x59, 0x27 };
                        ITcpLink link = context.NetLinkFactory.CreateTcpLink("default", new TcpServerEndpoint
                        {
                            IPAddr = ipAddrString,
                            Port = port
                        }, context, new NetLinkHeartbeat(30, delegate(INetLink l, IProtocolContext c)
                        {
                            l.SendRequest(heartbeatPacket, 0);
                        })) as ITcpLink;
                        // Opening the link starts the handshake chain, and the svrisokresp reply
                        // is handled in ProtocolMessageHandler.
                        link.OnOpen += delegate(object s, EventArgs e)
                        {
                            link.SendRequest(RequestHelper.svrisokreq(context), 0);
                        };
                        context.ProtocolLink.AddNetLink(link);
                    };
                }
            });
        }
    }

    internal class ProtocolMessageConvertor : IProtocolMessageConvertor
    {
        private IProtocolMessage ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            // Expects the link to deliver ByteArrayLinkData; with any other type the as-cast gives
            // null and reading Data throws.
            byte[] buffer = (linkData as ByteArrayLinkData).Data;
            IProtocolMessage message = null;
            Dictionary<INetLink, ConvertorContext> convertorContexts = context.Get<Dictionary<INetLink, ConvertorContext>>();
            ConvertorContext convertorContext = null;
            // Locked add, so that two threads handling the same link don't both insert.
            // The lock is on the shared dictionary, and every lookup runs inside it.
            lock (convertorContexts)
            {
                if (!convertorContexts.TryGetValue(link, out convertorContext))
                {
                    convertorContext = new ConvertorContext();
                    convertorContexts.Add(link, convertorContext);
                }
            }
            // Parsing runs outside the lock with the link's own ConvertorContext. A null list from
            // parse produces no message, and a non-null list becomes one message with an empty
            // name that carries all its tokens.
            List<JToken> list = convertorContext.parse(buffer, context);
            if (list != null)
            {
                message = new ProtocolMessage<List<JToken>>(link, "", list);
            }
            return message;
        }

        IProtocolMessage IProtocolMessageConvertor.ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            return this.ToProtocolMessage(link, linkData, context);
        }
    }

    internal class ProtocolMessageHandler : IProtocolMessageHandler
    {
        /// <summary>
        /// Maps a cmdid string to its action. It is filled once in the constructor and only read
        /// after that.
        /// </summary>
        private Dictionary<string, Action<JObject, INetLink, IProtocolContext>> Handlers;

        private ProtocolMessageHandler()
        {
            this.Handlers = new Dictionary<string, Action<JObject, INetLink, IProtocolContext>>();
            this.Handlers.Add("svrisokresp", delegate(JObject data, INetLink link, IProtocolContext context)
            {
                // Only ok equal to 1 continues the handshake, sending loginreq and then
                // getdefaultuc on the link that answered.
                int ok = data.GetValue("ok").Value<int>();
                if (ok == 1)
                {
                    link.SendRequest(RequestHelper.loginreq(context), 0);
                    link.SendRequest(RequestHelper.getdefaultuc(context), 0);
                }
            });
            this.Handlers.Add("chatmessage", (p, l, t) => DanmuHelper.Send(ZhanqiDanmuHelper.ToChatMessage(p, t), t));
            this.Handlers.Add("getuc", delegate(JObject p, INetLink l, IProtocolContext t)
            {
                RoomSession session = t.Get<RoomSession>();
                // IsPrepared makes the auth, prepared and room property messages go out only for
                // the first getuc of a session; a new session from Initialize starts with it
                // false.
                if (!session.IsPrepared)
                {
                    session.IsPrepared = true;
                    if (session.LoginUser != null)
                    {
                        t.ReportService.WriteLog(string.Format("身份验证通过: UserId={0}, UserName={1}, NickName={2}", session.LoginUser.Id, session.LoginUser.Name, session.LoginUser.NickName));
                        t.EventMessageService.SendMessage(new AuthSuccessedMessage
                        {
                            Message = session.LoginUser
                        });
                    }
                    t.EventMessageService.SendMessage(ZhanqiDanmuHelper.ToProtocolPreparedMessage(t));

                    PropertyValueList properties = new PropertyValueList();
                    JObject roomInfo = session.RoomInfo;
                    if (roomInfo != null)
                    {
                        int online = roomInfo.GetValue("online").Value<int>();
                        properties.Add(new PropertyValue
                        {
                            Owner = PropertyOwner.Room,
                            Property = ZhanqiDanmuHelper.OnlineUserCount,
                            Value = online.ToString()
                        });
                        int follows = roomInfo.GetValue("follows").Value<int>();
                        properties.Add(new PropertyValue
                        {
                            Owner = PropertyOwner.User,
                            Property = ZhanqiDanmuHelper.FansNum,
                            Value = follows.ToString()
                        });
                        string uid = session.RoomInfo.GetValue("uid").Value<string>();
                        // Firepower is fetched from a web page by show_room_id and not read from
                        // the room JSON, so this step makes an extra web call.
                        int firepower = WebRequestHelper.GetFirepowerFromHtml(session.show_room_id);
                        properties.Add(new PropertyValue
                        {
                            Owner = PropertyOwner.User,
                            Property = ZhanqiDanmuHelper.Power,
                            Value = firepower.ToString()
                        });
                    }
                    DanmuHelper.Send(properties, t);
                }
                // Runs on every getuc. Removing the old handler first stops handlers from piling
                // up, and the new one is bound to the link that sent this getuc, so outgoing chat
                // goes over the latest such link.
                if (session.LoginUser != null)
                {
                    t.EventMessageService.RemoveHandler<SendDanmuMessage>();
                    t.EventMessageService.OnMessage<SendDanmuMessage>(delegate(SendDanmuMessage x)
                    {
                        ByteArrayLinkData linkData = new ByteArrayLinkData
                        {
                            Data = x.Message.ToSendDanmuPacket(t)
                        };
                        l.Send(linkData);
                    });
                }
                // The count field is sent as the user count on every getuc, whether or not the
                // room was already prepared.
                DanmuHelper.Send(p.GetValue("count").Value<int>().ToUserCount(), t);
            });
            this.Handlers.Add("Gift.Use", (p, l, t) => DanmuHelper.Send(ZhanqiDanmuHelper.ToSendGift(p, t), t));
            this.Handlers.Add("Gift.Display", (p, l, t) => DanmuHelper.Send(ZhanqiDanmuHelper.ToSendGift_1(p, t), t));
            this.Handlers.Add("Prop.Display", (p, l, t) => DanmuHelper.Send(ZhanqiDanmuHelper.ToSendGift_2(p, t), t));
            // Fans level notices and car shows both become join-room messages through the same
            // converter.
            this.Handlers.Add("notefanslevel", (p, l, t) => DanmuHelper.Send(ZhanqiDanmuHelper.ToJoinRoom(p, t), t));
            this.Handlers.Add("Car.Show", (p, l, t) => DanmuHelper.Send(ZhanqiDanmuHelper.ToJoinRoom(p, t), t));
            this.Handlers.Add("useronline", (p, l, t) => DanmuHelper.Send(ZhanqiDanmuHelper.DefendUseronline(p, t), t));
        }

        private void Handler<T>(T message, IProtocolContext context) where T : IProtocolMessage
        {
            // OfType keeps only JSON objects and drops every other token type from the parsed
            // list.
            List<JObject> list = (message as IProtocolMessage<List<JToken>>).Data.OfType<JObject>().ToList<JObject>();
            list.ForEach(delegate(JObject msg)
            {
                if (msg != null)
                {
                    string key = msg.GetValue("cmdid").Value<string>();
                    Action<JObject, INetLink, IProtocolContext> action = null;
                    // A failing action is logged with its message and stack trace, and the
                    // remaining objects in the list are still handled. An unknown cmdid is logged
                    // with the whole object as compact JSON.
                    if (this.Handlers.TryGetValue(key, out action))
                    {
                        try
                        {
                            action(msg, message.Link, context);
                        }
                        catch (Exception exception)
                        {
                            context.ReportService.WriteLog(exception.Message);
                            context.ReportService.WriteLog(exception.StackTrace);
                        }
                    }
                    else
                    {
                        context.ReportService.WriteLog(string.Format("未处理:{0}", JsonConvert.SerializeObject(msg, Formatting.None)));
                    }
                }
            });
        }

        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            this.Handler<T>(message, context);
        }
    }
}
