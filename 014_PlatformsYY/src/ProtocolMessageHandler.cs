/*
 * Turns raw server packets from a YY-style protocol into typed messages and sends each one to a
 * handler chosen by its type, driving a login and channel-join sequence across two connections.
 * Packets arrive through IProtocolMessageHandler.Handler and pass the filters in DispatchPacket.
 * They are then unpacked by the convert service and matched by runtime type against the Handlers
 * table that Initilize fills. Several handlers unwrap nested payloads (router, user-group and
 * service messages) and feed them back into DispatchPacket, so dispatch is recursive. Service
 * messages whose type is not in InnerServiceTypes go instead to the app handlers found by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using System.Reflection;

namespace Platforms.YY
{
    sealed class ProtocolMessageHandler : IProtocolMessageHandler
    {
        /// <summary>
        /// Compared with INetLink.Name to tell the first connection from the service connection
        /// that the PCS_GetAPInfoRes handler creates.
        /// </summary>
        internal static string SessionLinkName = "Session";
        internal static string ServiceLinkName = "Service";
        /// <summary>
        /// Service types decoded here; any other service type is passed to the app handlers by
        /// RouteData.
        /// </summary>
        static List<uint> InnerServiceTypes;
        /// <summary>
        /// Every URI that DispatchPacket accepts.
        /// </summary>
        static List<uint> Uris;
        static ProtocolMessageHandler()
        {
            ProtocolMessageHandler.InnerServiceTypes = new List<uint>();
            ProtocolMessageHandler.Uris = new List<uint>();
            InnerServiceTypes.Add(ServiceType.UINFO); InnerServiceTypes.Add(ServiceType.UINFOEX);
            InnerServiceTypes.Add(ServiceType.UINFOEX_BC); InnerServiceTypes.Add(ServiceType.CORPS);
            InnerServiceTypes.Add(ServiceType.BULLETIN_LONG); InnerServiceTypes.Add(ENUM_InnerSvc.SVC_ROLER);
            InnerServiceTypes.Add(ENUM_InnerSvc.SVC_TEXT_CHAT); InnerServiceTypes.Add(ENUM_InnerSvc.SVC_STATIC);
            InnerServiceTypes.Add(ENUM_InnerSvc.SVC_VIP); InnerServiceTypes.Add(ENUM_InnerSvc.SVC_EX_BRO);
            InnerServiceTypes.Add(ENUM_InnerSvc.SVC_TRANSPORT); InnerServiceTypes.Add(ENUM_InnerSvc.SVC_CHAN_AUTHER); InnerServiceTypes.Add(ENUM_InnerSvc.SVC_CHAN_ONLINE);
            // Each field is read with a null target and unboxed to uint, so the type initializer
            // throws unless every ProtoUris field is static and of type uint.
            var fs = typeof(ProtoUris).GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).ToList();
            fs.ForEach(p => Uris.Add((uint)p.GetValue(null)));
        }
        private ProtocolMessageHandler()
        {
            // Creates one instance of every concrete IAppHandler class in this assembly through
            // its parameterless constructor, which may be non-public; each such class must declare
            // one.
            typeof(ProtocolMessageHandler).Assembly.GetTypes().Where(p => p.IsClass && !p.IsAbstract && typeof(AppHandler.IAppHandler).IsAssignableFrom(p))
                .ToList().ForEach(p =>
                {
                    var c = p.GetConstructors(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.GetParameters().Count() == 0).FirstOrDefault();
                    appHanlders.Add(Activator.CreateInstance(p, c.IsPrivate) as AppHandler.IAppHandler);
                });
            // Until this runs the Handlers table is empty and DispatchPacket drops every packet.
            this.Initilize();
        }
        List<AppHandler.IAppHandler> appHanlders = new List<AppHandler.IAppHandler>();
        YYProtoPacketConvertService service = YYProtoPacketConvertService.Instance;
        Dictionary<Type, Action<ProtoBase, INetLink, IProtocolContext>> Handlers = new Dictionary<Type, Action<ProtoBase, INetLink, IProtocolContext>>();
        YYProtocolHelper protoHelper = YYProtocolHelper.Instance;
        /// <summary>
        /// The stored delegate casts the ProtoBase back to T; registering the same T again replaces
        /// the earlier handler.
        /// </summary>
        void AddHanlder<T>(Action<T, INetLink, IProtocolContext> action) where T : ProtoBase
        {
            var type = typeof(T);
            if (!Handlers.ContainsKey(type))
                Handlers.Add(type, null);
            Handlers[type] = (o, l, c) => action(o as T, l, c);
        }
        /// <summary>
        /// Silently drops a null packet, a failed result, a URI outside Uris, a buffer that cannot
        /// be unpacked, or a type with no handler. A handler's exception is printed and swallowed,
        /// so the rest of a batch still runs.
        /// </summary>
        void DispatchPacket(ProtoPacket packet, INetLink link, IProtocolContext context)
        {
            if (packet == null)
                return;
            if (packet.mRes != ProtoRes.RES_SUCCESS)
                return;
            if (!Uris.Contains(packet.mUri))
                return;
            ProtoBase pb = service.Unpack(packet.mUri, packet.mBuffer);
            if (pb == null)
                return;
            Action<ProtoBase, INetLink, IProtocolContext> handler = null;
            // The lookup uses the exact runtime type, so a subclass of a registered type finds no
            // handler.
            if (!Handlers.TryGetValue(pb.GetType(), out handler))
                return;
            if (handler == null)
                return;
            try
            {
                handler(pb, link, context);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
            }
        }
        void Initilize()
        {
            // The decrypted key is installed on the link before the auth packet is sent, so that
            // packet and everything after it use the new cipher.
            AddHanlder<PExchangeKeyExtRes>((proto, link, context) =>
            {
                // 解密出来的值即为登录服务器时要使用的RC4KEY，后续的通讯均使用此Key进行加解密。
                var key = RSAUtil.GetInstance().Decrypt(proto.encSessionKey);
                link.SetCryptoTransform(new YYLinkCryptoTransform(key));
                this.protoHelper.SendPacket<PCS_CliAPLoginAuth2>(link, context);
            });
            // Same key setup, but the next step is an AP login with the service app id rather than
            // the anonymous auth.
            AddHanlder<PExchangeKeyRes>((proto, link, context) =>
            {
                // 解密出来的值即为登录服务器时要使用的RC4KEY，后续的通讯均使用此Key进行加解密。
                var key = RSAUtil.GetInstance().Decrypt(proto.mRc4Key);
                link.SetCryptoTransform(new YYLinkCryptoTransform(key));
                protoHelper.SendPacket<PCS_APLogin>(link, context, x => x.m_uAppID = ProtoConst.ENUM_APP_SERVICE);
            });
            // The anonymous-login result is nested in payLoad; it is kept in the context, and only
            // a rescode of 0 leads on to the session-app login.
            AddHanlder<PCS_CliAPLoginAuth2Res>((proto, link, context) =>
            {
                if (proto.rescode != ProtoRes.RES_SUCCESS)
                    return;
                PUDBLoginAnonymousRes r = service.Unpack(ProtoUris.URI_LOGIN_PUDBLoginAnonymousRes, proto.payLoad) as PUDBLoginAnonymousRes;
                context.Set<PUDBLoginAnonymousRes>(r);
                if (r.rescode == 0)
                    protoHelper.SendPacket<PCS_APLogin>(link, context, x => x.m_uAppID = ProtoConst.ENUM_APP_SESSION);
            });
            // This reply arrives on both links, and the link name picks the next step; a failed
            // result stops either branch.
            AddHanlder<PCS_APLoginRes>((proto, link, context) =>
            {
                if (link.Name == SessionLinkName)
                {
                    if (proto.m_uResCode != ProtoRes.RES_SUCCESS)
                        return;
                    // The APLBS query's answer is what creates the service link.
                    this.protoHelper.SendData2AP(link, protoHelper.GetPacket<PJoinChannelReq>(context), ServerName.AUTHER, context);
                    this.protoHelper.SendData2AP(link, protoHelper.GetPacket<PCS_GetAPInfo>(context), ServerName.APLBS, context);
                }
                if (link.Name == ServiceLinkName)
                {
                    if (proto.m_uResCode != ProtoRes.RES_SUCCESS)
                        return;
                    this.protoHelper.SendPacket<PJoinUserGroup>(link, context, null);
                    // Both requests below are sent with this same uri; only the Request contents
                    // differ.
                    uint uri = 0x3AA4;
                    var req = new Request(AppHandler.EntAppHandler.GIFT_LIST, 20, (int)EntModuleType.GIFT, 0x7B);
                    req.addMap(new Dictionary<string, string>());
                    this.protoHelper.SendYYRequest(uri, req, link, context);
                    req = new Request(0x2261, 0x1C, 0x2261, 0x7B); req.addStr("pc"); req.addStr("yy"); req.addStr(""); req.addMap(new Dictionary<string, string>());
                    this.protoHelper.SendYYRequest(uri, req, link, context);
                }
            });
            // Only a successful router envelope is rewrapped, using its inner uri, result and
            // payload, and sent back through DispatchPacket's filters.
            AddHanlder<PAPRouter>((p, link, context) =>
            {
                if (p.m_uResCode == ProtoRes.RES_SUCCESS)
                {
                    var msg = service.Unpack(p.m_ururi, p.m_strLoad);
                    var pp = new ProtoPacket { mUri = p.m_ururi,
                        mRes = (short)p.m_uResCode, mBuffer = p.m_strLoad };
                    DispatchPacket(pp, link, context);
                }
            });
            AddHanlder<PJoinChannelRes>((proto, link, context) =>
                {
                    // The join result is kept in the context, and then a user-group join built
                    // from the context is sent on the same link.
                    context.Set(proto);
                    NetLinkHelper.SendRequest(link, service.Pack(protoHelper.Get_PJoinUserGroup2(context)));
                });
            AddHanlder<PCS_GetAPInfoRes>((proto, link, context) =>
                {
                    // Ignores a repeated reply once a service link exists, so only one is ever
                    // opened.
                    if (context.ProtocolLink.NetLinks.Any(p => p.Name == ServiceLinkName))
                        return;
                    // Picks a random access point and one of its ports at random; the IP arrives
                    // as UTF-8 bytes.
                    var info = proto.m_vecApInfo.Random();
                    var tep = new TcpServerEndpoint
                    {
                        IPAddr = System.Text.Encoding.UTF8.GetString(info.m_strIp),
                        Port = info.m_vecPort.Random(),
                    };
                    var serviceLink = context.NetLinkFactory.CreateTcpLink(ServiceLinkName, tep, context, new LinkHeartbeat());
                    // The key exchange starts when the link opens, and its reply runs the
                    // PExchangeKeyRes handler on the new link.
                    serviceLink.OnOpen += (s, e) => protoHelper.SendPacket<PExchangeKey>(serviceLink, context);
                    context.ProtocolLink.AddNetLink(serviceLink);
                });
            // The empty body means this reply is consumed without any action.
            AddHanlder<PSS_GetSubChannelInfoRes>((p, l, c) => {});
            AddHanlder<PDlUserGroupMsg>((proto, link, context) =>
            {
                // The inner bytes are parsed into a packet and pass through the same dispatch
                // filters again.
                var packet = service.GetPacket(proto.msgData);
                DispatchPacket(packet, link, context);
            });
            // A listed service type is decoded in place. Any other type becomes an AppDataEvent
            // keyed by that type, so a handler whose AppId equals serviceType receives the raw
            // msg.
            AddHanlder<PDLServiceMsgBySid>((proto, link, context) =>
            {
                if (!InnerServiceTypes.Contains(proto.serviceType))
                    RouteData(new AppDataEvent { appId = proto.serviceType, msg = proto.msg, reqtype = ProtoEventType.EVENT_SERVICE_APPDATA }, context);
                else
                    this.DispatchPacket(service.GetPacket(proto.msg), link, context);
            });
            AddHanlder<PDLServiceMsgByUid2>((proto, link, context) =>
            {
                if (!InnerServiceTypes.Contains(proto.serviceType))
                    RouteData(new AppDataEvent { appId = proto.serviceType, msg = proto.msg, reqtype = ProtoEventType.EVENT_SERVICE_APPDATA }, context);
                else
                    DispatchPacket(service.GetPacket(proto.msg), link, context);
            });
            // Chat replies and user-count pushes are converted and passed to DanmuHelper.
            AddHanlder<PTextChatServiceRes>((proto, link, context) => DanmuHelper.Send(YYProtocolDanmuHelper.ToChatMessage(proto, context), context));
            AddHanlder<PPushChannelUserCount>((proto, link, context) => DanmuHelper.Send(YYProtocolDanmuHelper.ToPropertyValueList(proto, context), context));
        }
        /// <summary>
        /// Every handler whose AppId matches gets the event, in list order; if none matches, the
        /// event is dropped.
        /// </summary>
        private void RouteData(AppDataEvent data, IProtocolContext context)
        {
            foreach (var item in appHanlders)
            {
                if (item.AppId == data.appId)
                    item.HandlerMessage(data, context);
            }
        }

        #region IProtocolMessageHandler 成员

        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            // The message must carry a List<ProtoPacket>; each packet is dispatched in order with
            // the link the message carries, and a null list does nothing.
            var msg = message as IProtocolMessage<List<ProtoPacket>>;
            if (msg.Data != null)
            {
                msg.Data.ForEach(p =>
                {
                    DispatchPacket(p, msg.Link, context);
                });
            }
        }

        #endregion
    }
}
