/*
 * Converts protocol objects to and from framed byte packets, using a fixed table that ties each
 * message type to a numeric URI. Pack looks up the object's runtime type, marshals the body after
 * a 10-byte header and then backfills that header. GetPacket splits such a frame back into header
 * fields and body. Unpack maps a URI back to a type, creates an instance and unmarshals a buffer
 * into it. The table is static and shared, and the single instance holds no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Platforms.YY
{
    internal sealed class YYProtoPacketConvertService
    {
        private YYProtoPacketConvertService()
        {
        }
        /// <summary>
        /// Lookup is by exact runtime type, so a subclass of a listed type gets no URI. Unpack
        /// searches this table by value, so if two types shared a URI, the one enumerated first
        /// would be used.
        /// </summary>
        internal static Dictionary<Type, uint> ProtoMaps = new Dictionary<Type, uint>()
        {
            {typeof(PExchangeKeyExt ),                   ProtoUris.URI_LOGIN_PExchangeKeyExt},
            {typeof(PExchangeKey),                       ProtoUris.URI_LOGIN_PExchangeKey},
            {typeof(PUDBLoginAnonymous),                 ProtoUris.URI_LOGIN_PUDBLoginAnonymous},
            {typeof(PCS_CliAPLoginAuth2),                ProtoUris.URI_LOGIN_PCS_CliAPLoginAuth2},

            {typeof(PExchangeKeyExtRes),                 ProtoUris.URI_LOGIN_PExchangeKeyExtRes},
            {typeof(PExchangeKeyRes),                    ProtoUris.URI_LOGIN_PExchangeKeyResAP},
            {typeof(PCS_CliAPLoginAuth2Res),             ProtoUris.URI_LOGIN_PCS_CliAPLoginAuth2Res},
            {typeof(PUDBLoginAnonymousRes),              ProtoUris.URI_LOGIN_PUDBLoginAnonymousRes},
            {typeof(PCS_APLogin),                        ProtoUris.URI_LOGIN_PCS_APLogin},
            {typeof(PCS_APLoginRes),                     ProtoUris.URI_LOGIN_PCS_APLoginRes},
            {typeof(PJoinChannelReq),                    ProtoUris.URI_SESS_PJoinChannelReq},
            {typeof(PJoinChannelRes),                    ProtoUris.URI_SESS_PJoinChannelRes},
            {typeof(PAPRouter),                          ProtoUris.URI_LOGIN_PAPRouter},
            {typeof(GetAndCheckUInfo),                   ProtoUris.URI_LOGIN_GetAndCheckUInfo},
            {typeof(PJoinUserGroup),                     ProtoUris.URI_SERVICE_PJoinUserGroup},
            {typeof(PSS_GetSubChannelInfo),              ProtoUris.URI_SERVICE_PSS_GetSubChannelInfo},
            {typeof(PSS_GetSubChannelInfoRes),           ProtoUris.URI_SERVICE_PSS_GetSubChannelInfoRes},
            {typeof(PDlUserGroupMsg),                    ProtoUris.URI_SERVICE_PDlUserGroupMsg},
            {typeof(POnSessKickOff2),                    ProtoUris.URI_SESS_POnSessKickOff2},
            {typeof(POnSessKickOff),                     ProtoUris.URI_SESS_POnSessKickOff},
            {typeof(PPushChannelUserCount),              ProtoUris.URI_SESS_PPushChannelUserCount},
            {typeof(PDisableVoice),                      ProtoUris.URI_SESS_PDisableVoice},
            {typeof(PJoinQueue),                         ProtoUris.URI_SESS_PJoinQueue},
            {typeof(PCS_GetAPInfo),                      ProtoUris.URI_LOGIN_PCS_GetAPInfo},
            {typeof(PCS_GetAPInfoRes),                   ProtoUris.URI_LOGIN_PCS_GetAPInfoRes},
            {typeof(PDLServiceMsgBySid),                 ProtoUris.URI_SERVICE_PDLServiceMsgBySid},
            {typeof(PDLServiceMsgByUid2),                ProtoUris.URI_SERVICE_PDLServiceMsgByUid2},
            {typeof(PULServiceMsgHash2),                 ProtoUris.URI_SERVICE_PULServiceMsgHash2},
            {typeof(PTextChatServiceReq),                ProtoUris.URI_SERVICE_PTextChatServiceReq},
            {typeof(PTextChatServiceRes),                ProtoUris.URI_SERVICE_PTextChatServiceRes},
            {typeof(PCS_APPing),                         ProtoUris.URI_LOGIN_PCS_APPing},
            {typeof(PGetMaixuListReq),                   ProtoUris.URI_SESS_PGetMaixuListReq},
            {typeof(PGetMaixuListRes),                   ProtoUris.URI_SESS_PGetMaixuListRes},
            {typeof(PQueryUserInfoReq),                  ProtoUris.URI_SESS_PQueryUserInfoReq},
            {typeof(PQueryUserInfoRes),                  ProtoUris.URI_SESS_PQueryUserInfoRes},
        };
        internal static object lockThis = new object();
        internal static YYProtoPacketConvertService _instance = null;

        /// <summary>
        /// Double-checked lock: the outer null test skips locking once the instance exists, and the
        /// inner test stops two threads that both saw null from each building an instance.
        /// </summary>
        internal static YYProtoPacketConvertService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (lockThis)
                    {
                        if (_instance == null)
                        {
                            _instance = new YYProtoPacketConvertService();
                        }
                    }
                }
                return YYProtoPacketConvertService._instance;
            }
        }
        private uint? GetProtoUri<T>(T proto) where T : ProtoBase
        {
            uint uri = 0;
            var type = proto.GetType();
            // Returns null instead of throwing when the type is not in ProtoMaps, and Pack turns
            // that into a null result.
            return ProtoMaps.TryGetValue(type, out uri) ? (uint?)uri : null;
        }

        internal byte[] Pack(ProtoBase proto)
        {
            var uri = GetProtoUri(proto);
            if (!uri.HasValue)
                return null;

            var stream = new YYMemoryStream();
            // Leaves room for the header: a 4-byte length, a 4-byte URI and a 2-byte field, 10
            // bytes in all, so the body starts at offset 10.
            stream.Position = 10;
            proto.Marshall(stream);

            //marshall the header data
            stream.Position = 0;
            // The length is taken after marshalling and counts the header too: a 6-byte body gives
            // 16. Rewinding to 0 overwrites only the 10 reserved bytes, so the body is untouched.
            stream.WriteInt32(Convert.ToInt32(stream.Length));
            stream.WriteUInt32(uri.Value);
            stream.WriteInt16(200);   //保留
            return stream.ToArray();
        }

        internal ProtoBase Unpack(uint protoUri, byte[] buffer)
        {

            // Linear scan of the table by URI value. FirstOrDefault yields null when no type is
            // registered for protoUri, and Unpack then returns null without reading the buffer.
            var matchProtoUire = ProtoMaps.Select(p => new
            {
                Value = p.Value,
                Key = p.Key
            }).Select(p => new
            {
                Uri = p.Value,
                ProtoType = p.Key
            }).FirstOrDefault(p => p.Uri == protoUri);

           
            ProtoBase proto = null;
            if (matchProtoUire != null)
            {
                proto = Activator.CreateInstance(matchProtoUire.ProtoType) as ProtoBase;
                // Unmarshalling starts at the buffer's first byte; the 10-byte header that Pack
                // writes is not skipped here.
                proto.Unmarshall(new YYMemoryStream(buffer));
            }

            return proto;
        }

        internal ProtoPacket GetPacket(byte[] buffer)
        {
            var steam = new YYMemoryStream(buffer);

            var res = new ProtoPacket();
            // Reads the header fields in the order Pack writes them. The length is read unsigned
            // and converted, and Convert.ToInt32 throws OverflowException for values above
            // Int32.MaxValue.
            res.mLen = Convert.ToInt32(steam.ReadUInt32());
            res.mUri = steam.ReadUInt32();
            res.mRes = steam.ReadInt16();
            // The body is everything after the 10 header bytes, sized from the array itself rather
            // than from mLen: a 16-byte array yields a 6-byte body.
            res.mBuffer = steam.ReadBytesByLength(buffer.Length - 10);
            return res;
        }
        
    }
}
