/*
 * Builds and sends the protocol messages of a room session. The constructor registers one factory
 * per request type. GetPacket and SendPacket pick a factory by type, fill the message from values
 * kept in the protocol context, pack it and hand it to the link. Five of the eight registered
 * factories read the anonymous login response from the context, so they work only after that
 * response has been stored there. SendData2AP and SendYYRequest wrap an already packed message in
 * a router envelope before sending. The last two methods turn cached room data into the
 * prepared-room event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Calabash.JavascriptEngine;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;

namespace Platforms.YY
{
    internal sealed class YYProtocolHelper
    {
        private static object lockThis = new object();
        private static YYProtocolHelper _instance = null;

        /// <summary>
        /// Registers a factory for each request type GetPacket can build. For a type not registered
        /// here, GetPacket returns null and SendPacket sends nothing.
        /// </summary>
        private YYProtocolHelper()
        {
            //Req
            this.AddHandler<PExchangeKeyExt>((c) => Get_PExchangeKeyExt(c));
            this.AddHandler<PExchangeKey>((c) => Get_PExchangeKey(c));
            this.AddHandler<PCS_CliAPLoginAuth2>(Get_PCS_CliAPLoginAuth2);
            this.AddHandler<PCS_APLogin>(Get_PCS_APLogin);
            this.AddHandler<PJoinChannelReq>(Get_PJoinChannelReq);
            this.AddHandler<PJoinUserGroup>(Get_PJoinUserGroup);
            this.AddHandler<PCS_GetAPInfo>(Get_PCS_GetAPInfo);
            this.AddHandler<PSS_GetSubChannelInfo>(Get_PSS_GetSubChannelInfo);
        }

        internal static YYProtocolHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (lockThis)
                    {
                        if (_instance == null)
                        {
                            _instance = new YYProtocolHelper();
                        }
                    }
                }
                return YYProtocolHelper._instance;
            }
        }
        /// <summary>
        /// Keyed by the requested message type. Each value wraps a typed factory so that it can be
        /// stored under the common ProtoBase result.
        /// </summary>
        Dictionary<Type, Func<IProtocolContext, ProtoBase>> Handlers = new Dictionary<Type, Func<IProtocolContext, ProtoBase>>();
        YYProtoPacketConvertService service = YYProtoPacketConvertService.Instance;

        /// <summary>
        /// Registering the same type twice replaces the earlier factory instead of throwing as
        /// Dictionary.Add would.
        /// </summary>
        private void AddHandler<T>(Func<IProtocolContext, T> handler) where T : ProtoBase
        {
            var key = typeof(T);
            if (!Handlers.ContainsKey(key))
                Handlers.Add(key, (c) => (ProtoBase)handler(c));
            else
                Handlers[key] = (c) => (ProtoBase)handler(c);
        }

        /// <summary>
        /// Both key-exchange factories ignore the context and send the same RSA modulus and
        /// exponent from the shared RSAUtil instance.
        /// </summary>
        private PExchangeKeyExt Get_PExchangeKeyExt(IProtocolContext context)
        {
            var proto = new PExchangeKeyExt()
            {
                mRSA_n = RSAUtil.GetInstance().getPublicKey(),
                mRSA_e = RSAUtil.GetInstance().getExponent()
            };
            return proto;
        }

        private PExchangeKey Get_PExchangeKey(IProtocolContext context)
        {
            var proto = new PExchangeKey()
            {
                mRSA_n = RSAUtil.GetInstance().getPublicKey(),
                mRSA_e = RSAUtil.GetInstance().getExponent()
            };
            return proto;
        }

        private PCS_CliAPLoginAuth2 Get_PCS_CliAPLoginAuth2(IProtocolContext context)
        {
            // Only the room info is read here, so this request can be built before any login
            // response exists.
            var info = context.Get<YYRoomInfo>();
            //anonyLogin包
            var anonyLogin = new YYMemoryStream();

            // The anonymous login is marshalled without the 10-byte frame header that Pack adds.
            // It travels as the raw payload, and ruri tells the receiver which message type the
            // payload holds.
            new PUDBLoginAnonymous()
            {
                // The MAC address is sent as the UTF-8 bytes of a fixed literal, not read from the
                // machine.
                macAddr = Encoding.UTF8.GetBytes("04005056C00001"),
                clientExtension = ProtoConst.CLIENT_FROM_ANONY,
                pcInfo = info.pcInfo,
                _subsid = info.subsid
            }.Marshall(anonyLogin);
            var CS_CliAPLoginAuth2 = new PCS_CliAPLoginAuth2()
            {
                ruri = ProtoUris.URI_LOGIN_PUDBLoginAnonymous,
                payLoad = anonyLogin.ToArray()
            };
            return CS_CliAPLoginAuth2;
        }

        /// <summary>
        /// Copies the credentials returned by the anonymous login (passport, password, uid, ticket,
        /// cookie) into the AP login, so a PUDBLoginAnonymousRes must already be in the context.
        /// </summary>
        private PCS_APLogin Get_PCS_APLogin(IProtocolContext context)
        {
            var info = context.Get<YYRoomInfo>();
            var anonyLoginAuth = context.Get<PUDBLoginAnonymousRes>();
            var passport = anonyLoginAuth.passport;
            var password = anonyLoginAuth.password;
            var uid = anonyLoginAuth.uid;
            var ticket = anonyLoginAuth.ticket;
            var cookie = anonyLoginAuth.cookie;
            var pcInfo = info.pcInfo;
            var APLogin = new PCS_APLogin();
            APLogin.m_strAccount = passport;
            APLogin.m_strPassword = password;
            APLogin.m_bRelogin = false;
            APLogin.m_uAppID = ProtoConst.ENUM_APP_SESSION;
            APLogin.m_uUid = uid;
            APLogin.m_strTicket = ticket;
            APLogin.m_strCookie = cookie;
            APLogin.m_uCliType = 2;
            APLogin.m_strCliInfo = info.pcInfo;
            APLogin.m_strFrom = ProtoConst.CLIENT_FROM_ANONY;
            APLogin.m_strCliVer = ProtoConst.CLIENT_FROM_ANONY;
            return APLogin;
        }

        private PJoinChannelReq Get_PJoinChannelReq(IProtocolContext context)
        {
            // The uid comes from the anonymous login response and the channel ids come from the
            // room info.
            var APLoginAuth = context.Get<PUDBLoginAnonymousRes>();
            var info = context.Get<YYRoomInfo>();
            var uid = APLoginAuth.uid;
            var joinChannelReq = new PJoinChannelReq()
            {
                uid = APLoginAuth.uid,
                topsid = info.sid,
                subSid = info.subsid
            };
            // The login-mode property is sent as the UTF-8 text "0", not as a numeric value.
            joinChannelReq.props.Add(PJoinChannelReq.JOIN_INFO_LOGIN_MODE, Encoding.UTF8.GetBytes("0"));
            return joinChannelReq;
        }

        /// <summary>
        /// Joins two groups, types 1 and 2, both keyed by sid. Get_PJoinUserGroup2 differs by
        /// keying type 2 with subsid and by adding a channel-online group first. The variable
        /// joinChannelRes holds the anonymous login response.
        /// </summary>
        private PJoinUserGroup Get_PJoinUserGroup(IProtocolContext context)
        {
            var joinChannelRes = context.Get<PUDBLoginAnonymousRes>();
            var info = context.Get<YYRoomInfo>();
            var userGroupIdType = new UserGroupIdType();
            var userGroupIdType2 = new UserGroupIdType();
            userGroupIdType.userGroupType = 1U;
            userGroupIdType.userGroupId = info.sid;
            userGroupIdType2.userGroupType = 2U;
            userGroupIdType2.userGroupId = info.sid;
            PJoinUserGroup joinUserGroup = new PJoinUserGroup();
            joinUserGroup.uid = joinChannelRes.uid;
            joinUserGroup.userGroupIdSet.Add(userGroupIdType);
            joinUserGroup.userGroupIdSet.Add(userGroupIdType2);
            return joinUserGroup;
        }

        /// <summary>
        /// Needs only the uid from the anonymous login response; the app id is a fixed number.
        /// </summary>
        private PCS_GetAPInfo Get_PCS_GetAPInfo(IProtocolContext context)
        {
            var APLoginAuth = context.Get<PUDBLoginAnonymousRes>();
            var uid = APLoginAuth.uid;
            PCS_GetAPInfo getAPInfo = new PCS_GetAPInfo();
            getAPInfo.m_uAppId = 260;
            getAPInfo.m_uUid = uid;
            return getAPInfo;
        }

        /// <summary>
        /// Asks only for the listed subchannels (isAll is false), namely sid and subsid. The props
        /// list names the PKG_TAG attributes being requested.
        /// </summary>
        private PSS_GetSubChannelInfo Get_PSS_GetSubChannelInfo(IProtocolContext context)
        {
            var joinChannelRes = context.Get<PUDBLoginAnonymousRes>();
            var info = context.Get<YYRoomInfo>();
            PSS_GetSubChannelInfo msg = new PSS_GetSubChannelInfo();
            msg.uid = joinChannelRes.uid;
            msg.topSid = info.sid;
            msg.subSids.Add(info.sid);
            msg.subSids.Add(info.subsid);
            msg.isAll = false;

            msg.props.Add(PKG_TAG.SIT_SID);
            //复合ID
            msg.props.Add(PKG_TAG.SIT_PID);
            //子频道名称
            msg.props.Add(PKG_TAG.SIT_NAME);
            //频道模板ID
            msg.props.Add(PKG_TAG.SIT_TEMPLATE_ID);
            msg.props.Add(PKG_TAG.SIT_STYLE);
            //质量标识
            msg.props.Add(PKG_TAG.SIT_CODECRATE);
            msg.props.Add(PKG_TAG.SIT_GUEST_TXT_BINDMOBILE);
            msg.props.Add(PKG_TAG.SIT_APP_TYPE);
            //允许嘉宾在频道上麦说话
            msg.props.Add(PKG_TAG.SIT_GUEST_VOICE);
            return msg;
        }

        /// <summary>
        /// Not registered in Handlers, so GetPacket cannot build it; callers invoke it directly.
        /// The channel-online group id is built by ProtoConst.Create(0, info.sid).
        /// </summary>
        internal PJoinUserGroup Get_PJoinUserGroup2(IProtocolContext context)
        {
            var getSubChannelInfoRes = context.Get<PUDBLoginAnonymousRes>();
            var info = context.Get<YYRoomInfo>();
            var joinUserGroup = new PJoinUserGroup();
            joinUserGroup.uid = getSubChannelInfoRes.uid;
            var chanOnlineUserGroup = new UserGroupIdType();
            chanOnlineUserGroup.userGroupType = ProtoConst.ENUM_BC_CHAN_ONLINE;
            chanOnlineUserGroup.userGroupId = ProtoConst.Create(0, info.sid);
            joinUserGroup.userGroupIdSet.Add(chanOnlineUserGroup);
            
            var userGroupIdSet1 = new UserGroupIdType();
            userGroupIdSet1.userGroupType = 1U;
            userGroupIdSet1.userGroupId = info.sid;
            joinUserGroup.userGroupIdSet.Add(userGroupIdSet1);

            var userGroupIdSet2 = new UserGroupIdType();
            userGroupIdSet2.userGroupType = 2U;
            userGroupIdSet2.userGroupId = info.subsid;
            joinUserGroup.userGroupIdSet.Add(userGroupIdSet2);

            return joinUserGroup;
        }

        /// <summary>
        /// Returns null when no factory is registered for T, or when the factory's result is not a
        /// T.
        /// </summary>
        internal T GetPacket<T>(IProtocolContext context) where T : ProtoBase
        {
            ProtoBase packet = null;
            Func<IProtocolContext, ProtoBase> handler;
            if (Handlers.TryGetValue(typeof(T), out handler))
                packet = handler(context);
            return packet as T;
        }

        /// <summary>
        /// The optional action runs after the factory and before packing, so it can change fields
        /// of the message. A null packet ends the call without sending anything.
        /// </summary>
        internal void SendPacket<T>(INetLink link, IProtocolContext context, Action<T> action = null) where T : ProtoBase
        {
            var packet = GetPacket<T>(context);
            if (packet == null)
                return;
            if(action != null)
                action(packet);
            byte[] buff = service.Pack(packet);
            NetLinkHelper.SendRequest(link, buff);
        }

        /// <summary>
        /// Needs the room info and the anonymous login response in the context. The type of proto
        /// must be in ProtoMaps so that Pack yields a frame to split.
        /// </summary>
        internal void SendData2AP(INetLink link, ProtoBase proto, byte[] serviceName, IProtocolContext context, Action<PAPRouter> action = null)
        {

            var info = context.Get<YYRoomInfo>();
            var APLoginAuth = context.Get<PUDBLoginAnonymousRes>();

            // Packs proto and then splits the frame again to get its URI and its body without the
            // 10-byte header. Only the body becomes the router load, and the URI goes into both
            // the routing key and m_ururi.
            byte[] buff = service.Pack(proto);
            var pkg = service.GetPacket(buff);
            var data = new PAPRouter();
            data.m_objAPHdr.m_pAppUID = new CAppUID();
            data.m_objAPHdr.m_pAppUID.m_uAppID = ProtoConst.ENUM_APP_SESSION;
            data.m_objAPHdr.m_pAppUID.m_uUID = APLoginAuth.uid;
            data.m_objAPHdr.m_pRoutingKey = new CRoutingKey();
            data.m_objAPHdr.m_pRoutingKey.m_uRealUri = pkg.mUri;
            data.m_objAPHdr.m_pClientInfo = new CClientInfo();
            data.m_objAPHdr.m_pClientInfo.m_serverName = serviceName;
            data.m_objAPHdr.m_pExtentProp = new CExtentProp();
            // The USER_INFO_TOP_SID entry carries a marshalled PContextField1 whose f1 is set to
            // subsid, not sid.
            var contextField1 = new PContextField1();
            contextField1.f1 = info.subsid;
            YYMemoryStream m = new YYMemoryStream();
            contextField1.Marshall(m);
            data.m_objAPHdr.m_pExtentProp.m_mapExtentProp.Add(PAPRouter.USER_INFO_TOP_SID, m.ToArray());
            data.m_objAPHdr.m_pExtentProp.m_mapExtentProp.Add(PAPRouter.USER_INFO_PCINFO, info.pcInfo);
            data.m_strLoad = pkg.mBuffer;
            data.m_ururi = pkg.mUri;
            // Runs on the finished envelope just before it is packed, so the caller can adjust
            // router fields.
            if (action != null)
                action(data);


            var paprouter = service.Pack(data);

            NetLinkHelper.SendRequest(link, paprouter);
        }

        /// <summary>
        /// Follows the same envelope steps as SendData2AP, but for a PULServiceMsgHash2 that
        /// carries the request. The app id is ENUM_APP_SERVICE instead of ENUM_APP_SESSION, no
        /// server name is set, and there is no caller hook.
        /// </summary>
        internal void SendYYRequest(uint appId, Request request, INetLink link, IProtocolContext context)
        {
            byte[] buff = null;
            var info = context.Get<YYRoomInfo>();
            var APLoginAuth = context.Get<PUDBLoginAnonymousRes>();

            var serviceMsg = new PULServiceMsgHash2();
            serviceMsg.uid = APLoginAuth.uid;
            // Both sid and subsid of the service message are set to the room's subsid, and
            // serviceType carries the appId argument.
            serviceMsg.sid = info.subsid;
            serviceMsg.subsid = info.subsid;
            serviceMsg.serviceType = appId;
            serviceMsg.msg = request.packWrap().ToArray();
            serviceMsg.statType = 0;
            serviceMsg.suid = APLoginAuth.uid;
            
            buff = service.Pack(serviceMsg);

            var contextField1 = new PContextField1();
            contextField1.f1 = info.subsid;

            var pkg = service.GetPacket(buff);

            var data = new PAPRouter();
            data.m_objAPHdr.m_pAppUID = new CAppUID();
            data.m_objAPHdr.m_pAppUID.m_uAppID = ProtoConst.ENUM_APP_SERVICE;
            data.m_objAPHdr.m_pAppUID.m_uUID = APLoginAuth.uid;
            data.m_objAPHdr.m_pRoutingKey = new CRoutingKey();
            data.m_objAPHdr.m_pRoutingKey.m_uRealUri = pkg.mUri;
            data.m_objAPHdr.m_pClientInfo = new CClientInfo();
            data.m_objAPHdr.m_pExtentProp = new CExtentProp();
            YYMemoryStream m = new YYMemoryStream();
            contextField1.Marshall(m);

            data.m_objAPHdr.m_pExtentProp.m_mapExtentProp.Add(PAPRouter.USER_INFO_TOP_SID, m.ToArray());
            data.m_objAPHdr.m_pExtentProp.m_mapExtentProp.Add(PAPRouter.USER_INFO_PCINFO, info.pcInfo);
            data.m_strLoad = pkg.mBuffer;
            data.m_ururi = pkg.mUri;

            byte[] buff2 = service.Pack(data);
            NetLinkHelper.SendRequest(link, buff2);
        }

        /// <summary>
        /// Flattens every gift list in the cached YYBaseData, maps each entry to the platform Gift
        /// model, appends the two rose gifts and drops repeated Ids.
        /// </summary>
        static List<Calabash.Platform.Model.Gift> GetGiftList(IProtocolContext context, params object[] parameter)
        {
            var service = context.Get<YYBaseData>();
            var gifts = service.Gifts
                .SelectMany(p => p.Value)
                .Select(p=>new Calabash.Platform.Model.Gift
                {
                    Id = p.type.ToString(),
                    Name = p.name,
                    Nickname = p.name,
                    Prices =  new List<Calabash.Platform.Model.Money>() { 
                        new Calabash.Platform.Model.Money{ 
                            // Prices are stored in hundredths: a price of 1000 becomes 10 in the
                            // descriptor's default currency.
                            Current = context.Descriptor.DefaultCurrency, 
                            Value = Convert.ToDecimal(p.price) / 100} },
                    Images = new List<Image>{new Image{ 
                            // Every image is declared a 96 by 96 GIF whatever the source URL
                            // points to.
                            Width = 96,
                            Height = 96, 
                            Type = ImageType.Gif,
                            Url = p.imageUrl}}
                })
                .Union(new List<Calabash.Platform.Model.Gift>() { YYProtocolDanmuHelper.RedRose, YYProtocolDanmuHelper.BlueRose })
                .ToList();
            // Union keeps the fetched gifts ahead of the roses, and GroupBy keeps the first item
            // for each Id. So a fetched gift whose Id equals a rose's Id wins, and two fetched
            // gifts with Id 5 collapse to the first one.
            return gifts.GroupBy(p => p.Id).Select(p => p.First()).ToList();

        }

        /// <summary>
        /// Builds the prepared-room event from the cached YYBaseData and YYRoomInfo, so both must
        /// be in the context, then posts it through the context's event service.
        /// </summary>
        internal void SendProtocolPreparedMessage(IProtocolContext context)
        {
            var roomInfo = context.Get<YYBaseData>();
            var info = context.Get<YYRoomInfo>();
            Calabash.Platform.Protocol.ServerContract.EventMessage<ProtocolPreparedEventArgs> protocolPrepared;
            // The title is left empty and the anchor blank, and Properties exposes only the
            // user-count property. Gifts come from passing GetGiftList to DanmuHelper together
            // with the room id.
            protocolPrepared = new Calabash.Platform.Protocol.ServerContract.ProtocolPreparedMessage()
            {
                Message = new ProtocolPreparedEventArgs()
                {
                    RoomInfo = new Calabash.Platform.Model.Room()
                    {
                        Id = info.id,
                        Name = info.roomName,
                        Title = String.Empty,
                        Properties = new List<string>() { YYProtocolDanmuHelper.UserCount }
                    },
                    AnchorInfo = new Anchor(),
                    Faces = roomInfo.Faces.Select(p => p.Value).ToList(),
                    Gifts = DanmuHelper.GetGiftList(context, info.id, GetGiftList),
                    Grades = new List<UserGrade>(),
                    Titles = new List<UserTitle>(),
                    DanmuConfigure = new DanmuConfigure()
                    {
                        Template = context.Descriptor.Template,
                        FaceTagStartWith = context.Descriptor.FaceTagStartWith,
                        ActionMap = new ActionMap()
                        {
                            FollowAction = new List<Calabash.Platform.Model.Action>(),
                            JoinAction = YYProtocolDanmuHelper.JoinAction,
                            JoinTransport = roomInfo.Cars.Select(p=>new Calabash.Platform.Model.Action { Id = p.carid, Name = p.nameInChinese}).ToList(),
                            SendAction = new List<Calabash.Platform.Model.Action>()
                        }
                    }
                }
            };
            context.EventMessageService.SendMessage(protocolPrepared);
        }
    }
}
