/*
 * Wires the platform into the host framework. ConfigureService reports the platform id, three
 * chat-room properties, the version and the types that handle the protocol. ProtocolInitializer
 * loads room data into the shared context, prepares the startup arguments and installs a connect
 * handler. That handler opens the TCP link, sends the handshake when the link opens and reconnects
 * on an empty packet. ProtocolMessageConvertor splits incoming bytes into length-prefixed frames.
 * An Asign packet stores its magic and sid, joins three rooms, announces readiness and pushes room
 * statistics; Data packets become PbObject results. The context carries BaseInfoHelper, TcpContext
 * and ProtocolPreparedEventArgs between these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;

namespace Platforms.Zhangyu
{
    class ConfigureService : IConfigureService
    {
        /// <summary>
        /// Shared currency attached to every scraped gift price, with an RMB rate of 0.001 per
        /// unit.
        /// </summary>
        static internal PlatformCurrency ZhangyuCurrency = new PlatformCurrency() { Name = "章鱼币", RMB = 0.001m };
        Configure GetConfigure()
        {
            // The PropertyName values come from the local DanmuHelper, and refreshRoomData pushes
            // values under the same keys. Renaming a key on one side only would leave that
            // property without values.
            return new Configure()
            {
                Descriptor = new PlatformDescriptor()
                {
                    Id = "Zhangyu",
                    Properties = new List<DisplayProperty>() {
                        new DisplayProperty(){ Owner= PropertyOwner.ChatRoom, PropertyName = DanmuHelper.Popularity , DisplayText="人气",Type=PropertyType.Common},
                        new DisplayProperty(){ Owner= PropertyOwner.ChatRoom, PropertyName = DanmuHelper.Starfish , DisplayText="海星",Type=PropertyType.Earnings},
                        new DisplayProperty(){ Owner= PropertyOwner.ChatRoom, PropertyName = DanmuHelper.FansNum , DisplayText="订阅",Type=PropertyType.Star}
                    }
                },
                MainVersion = 5,
                SubVersion = 1,
                ProtocolContextInitializer = typeof(ProtocolInitializer),
                ProtocolMessageConvertor = typeof(ProtocolMessageConvertor),
                ProtocolMessageHandler = typeof(ProtocolMessageHandler),
                AuthService = typeof(AuthService),
            };
        }

        Configure IConfigureService.GetConfigure()
        {
            return GetConfigure();
        }
    }

    /// <summary>
    /// Inside this namespace the unqualified name DanmuHelper means this class, not
    /// Calabash.Platform.Utility.DanmuHelper. The latter is always written with its full name here.
    /// </summary>
    class DanmuHelper
    {
        internal static string Popularity = "Popularity";
        internal static string Starfish = "Starfish";
        internal static string FansNum = "FansNum";
    }
    class ProtocolInitializer : IProtocolInitializer
    {
        System.Collections.Generic.IDictionary<string, string> IProtocolInitializer.OtherConfig
        {
            get
            {
                return otherConfig;
            }

            set
            {
                otherConfig = value;
            }
        }


        /// <summary>
        /// Uses the one-argument helper constructor, so only the room page is fetched; the utility
        /// helper calls this as its callback.
        /// </summary>
        List<Gift> getRoomGiftList(PlatformDescriptor descriptor, string id)
        {
            var helper = new BaseInfoHelper(id);
            return helper.GetGiftList();
        }


        System.Collections.Generic.List<Calabash.Platform.Model.Gift> IProtocolInitializer.GetRoomGiftList(string roomId, Calabash.Platform.Model.PlatformDescriptor descriptor)
        {
            return Calabash.Platform.Utility.DanmuHelper.GetRoomGiftList(descriptor, getRoomGiftList, roomId);
        }

        System.Threading.Tasks.Task IProtocolInitializer.Initialize(string roomId, Calabash.Platform.Protocol.ServerContract.IProtocolContext context)
        {
            // The helper must be stored before InitReadyData runs, because InitReadyData reads it
            // back with context.Get.
            var helper = new BaseInfoHelper(roomId, context);
            context.Set(helper);
            context.Set(this.InitReadyData(context));
            // The returned task only assigns OnConnecting; the link itself is built each time the
            // framework raises that event.
            return System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                context.ProtocolLink.OnConnecting = args =>
                {

                    // The host is resolved on every connect and the first address is used. LINQ's
                    // First throws if resolution returns no addresses.
                    var server = new Calabash.Platform.Model.TcpServerEndpoint()
                    {
                        IPAddr = System.Net.Dns.GetHostAddresses("chatgrp.kukuplay.com").First().ToString(),
                        Port = 3945
                    };

                    var link = context.NetLinkFactory.CreateTcpLink("default", server, context);

                    // The handshake is sent only once the socket is open. Clearing needReconnect
                    // re-arms the empty-packet handler for this connection.
                    link.OnOpen += (s, e) =>
                    {
                        link.Send(new ByteArrayLinkData { Data = helper.GetConnectData() });
                        needReconnect = false; //整条信道构建完成
                    };

                    var tcp = link as ITcpLink;
                    tcp.OnReceiveEmptyPacket += I_OnReceiveZeroData;
                    context.ProtocolLink.AddNetLink(link);
                };
            });
        }

        /// <summary>
        /// Reconnects on the first empty packet after an open, then sets needReconnect so later
        /// empty packets are ignored until OnOpen clears it. For example, open, then an empty
        /// packet leads to one Connect call; a second empty packet before the next open does
        /// nothing.
        /// </summary>
        void I_OnReceiveZeroData(object sender, EventArgs e)
        {
            if (!needReconnect)
            {
                var link = sender as INetLink;
                link.Connect();
                needReconnect = true;
            }
        }
        /// <summary>
        /// Static callback for the utility gift loader; it reads the helper that Initialize stored
        /// in the context.
        /// </summary>
        static List<Gift> GetGiftList(IProtocolContext context, params object[] parameter)
        {
            var helper = context.Get<BaseInfoHelper>();
            return helper.GetGiftList();
        }
        /// <summary>
        /// Collects the startup data announced later by OnConnect. Anchor properties reuse the
        /// three local keys, and faces, grades, titles and danmu settings are copied from the
        /// context descriptor. Gifts come through the utility helper with GetGiftList as the
        /// loader.
        /// </summary>
        Calabash.Platform.Model.ProtocolPreparedEventArgs InitReadyData(Calabash.Platform.Protocol.ServerContract.IProtocolContext context)
        {
            var baseInfoHelper = context.Get<BaseInfoHelper>();

            Calabash.Platform.Model.ProtocolPreparedEventArgs args = new Calabash.Platform.Model.ProtocolPreparedEventArgs();

            args.AnchorInfo = new Calabash.Platform.Model.Anchor()
            {
                Properties=new List<string>(){DanmuHelper.FansNum,DanmuHelper.Popularity,DanmuHelper.Starfish}
            };
            args.DanmuConfigure = new Calabash.Platform.Model.DanmuConfigure()
            {
                Template = context.Descriptor.Template,
                FaceTagStartWith = context.Descriptor.FaceTagStartWith,
                ActionMap = context.Descriptor.ActionMap,

            };
            args.Faces = context.Descriptor.FaceList;
            args.Gifts = Calabash.Platform.Utility.DanmuHelper.GetGiftList(context, baseInfoHelper.RoomInfo.RoomId,
                Platforms.Zhangyu.ProtocolInitializer.GetGiftList, false, new object[0]);
            args.RoomInfo = new Calabash.Platform.Model.Room()
            {
                Id = baseInfoHelper.RoomInfo.RoomId,
                Properties = new List<string>()
            };
            args.Grades = context.Descriptor.GradeList;
            args.Titles = context.Descriptor.Titles;
            return args;
        }

        System.Collections.Generic.IDictionary<string, string> otherConfig = null;
        /// <summary>
        /// Shared by the OnOpen handler and I_OnReceiveZeroData on this initializer instance. It is
        /// true between an empty-packet reconnect and the next open.
        /// </summary>
        bool needReconnect = false;
    }
    class ProtocolMessageConvertor : IProtocolMessageConvertor
    {
        /// <summary>
        /// Expects link data of type ByteArrayLinkData; the cast yields null for any other type.
        /// </summary>
        IProtocolMessage IProtocolMessageConvertor.ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            return UnPacket((linkData as ByteArrayLinkData).Data, link, context);
        }

        /// <summary>
        /// Returns every decoded object from one buffer. For example, 00 00 00 05, five bytes, 00
        /// 00 00 03 and three bytes give frames at offsets 0 and 9, and the loop ends at 16. A
        /// frame that throws is logged and skipped while the others are kept.
        /// </summary>
        ProtocolMessage<List<Platforms.Zhangyu.Dalrono.Test.PbObject>> UnPacket(byte[] data, INetLink link, IProtocolContext context)
        {
            context.ReportService.WriteLog(data.Length.ToString());
            List<Platforms.Zhangyu.Dalrono.Test.PbObject> list = new List<Dalrono.Test.PbObject>();
            int offset = 0;
            while (offset < data.Length)
            {
                // Each frame is a 4-byte big-endian length followed by that many bytes. A
                // truncated trailing length or a negative length ends decoding; a truncated body
                // is still read from whatever bytes are left.
                if (data.Length - offset < 4)
                {
                    break;
                }
                // Reversing converts the big-endian prefix to host order before ToInt32 reads it.
                var messageLength = BitConverter.ToInt32(data.Skip(offset).Take(4).Reverse().ToArray(), 0);
                if (messageLength < 0)
                {
                    break;
                }
                var realData = data.Skip(offset).Skip(4).Take(messageLength).ToArray();
                try
                {
                    var pbObj = OnData(realData, context, link);
                    if (pbObj != null)
                    {
                        list.Add(pbObj);
                    }

                }
                catch (Exception ex)
                {
                    context.ReportService.WriteLog("包解析异常:" + ex.Message);
                }
                // messageLength is never negative here, so the offset always moves forward.
                offset += messageLength + 4;
            }
            return new ProtocolMessage<List<Dalrono.Test.PbObject>>(link, "", list);
        }
        /// <summary>
        /// Deserializes one frame body as a PbPacket and passes it to onPacket.
        /// </summary>
        static Platforms.Zhangyu.Dalrono.Test.PbObject OnData(byte[] data,
            Calabash.Platform.Protocol.ServerContract.IProtocolContext context,
            Calabash.Platform.Protocol.ServerContract.INetLink link)
        {
            Platforms.Zhangyu.Dalrono.Test.PbPacket package = new Dalrono.Test.PbPacket();
            Platforms.Zhangyu.Dalrono.Test.PbPacket.Deserialize(data, package);
            return onPacket(package, context, link);
        }

        /// <summary>
        /// Checks Asign, then Close, then Data, and acts on the first one set. Only a Data packet
        /// yields an object; the others return null, which UnPacket leaves out of its list.
        /// </summary>
        static Dalrono.Test.PbObject onPacket(Dalrono.Test.PbPacket package, IProtocolContext context, INetLink link)
        {
            if (package.Asign != null)
            {
                // The session values from the server are stored before OnConnect, which reads them
                // back from the context.
                TcpContext tcpContext = new TcpContext();
                tcpContext.Magic = package.Asign.Magic;
                tcpContext.Sid = package.Asign.Sid;
                context.Set(tcpContext);
                OnConnect(context, link);
            }
            else if (package.Close != null)
            {
                context.ReportService.WriteLog("Close");
            }

            else if (package.Data != null)
            {
                var data = package.Data.Data;
                var pbobject = Dalrono.Test.PbObject.Deserialize(data);

                return pbobject;
            }
            return null;
        }

        /// <summary>
        /// Joins three rooms with the stored magic and sid: msg_all, a global room named by
        /// Fengyuncid and a random temporary room. It then sends the prepared arguments from
        /// Initialize, pushes room statistics and repeats the push once on a background task ten
        /// seconds later.
        /// </summary>
        static void OnConnect(Calabash.Platform.Protocol.ServerContract.IProtocolContext context,
            Calabash.Platform.Protocol.ServerContract.INetLink link)
        {
            var info = context.Get<BaseInfoHelper>();
            var tcpInfo = context.Get<TcpContext>();
            Random r = new Random();
            NetLinkHelper.SendRequest(link, JoinRoom("msg_all", tcpInfo.Magic, tcpInfo.Sid));
            NetLinkHelper.SendRequest(link, JoinRoom("global#" + info.RoomInfo.Fengyuncid, tcpInfo.Magic, tcpInfo.Sid));
            // NextDouble is in [0, 1), so the suffix lies in [1, 19999998) and is written as a
            // double. For example, 0.5 gives 9999999.5.
            NetLinkHelper.SendRequest(link, JoinRoom("Uztmp_" + (r.NextDouble() * 19999997 + 1).ToString(), tcpInfo.Magic, tcpInfo.Sid));

            var msg = new ProtocolPreparedMessage()
            {
                Message = context.Get<Calabash.Platform.Model.ProtocolPreparedEventArgs>()
            };


            context.EventMessageService.SendMessage(msg);

            refreshRoomData(context);
            Task.Factory.StartNew(() => {
                System.Threading.Thread.Sleep(10000);
                refreshRoomData(context);
            });
        }

        /// <summary>
        /// Sends the three statistic values read from the current _infoPage, then blocks the
        /// calling thread for ten seconds.
        /// </summary>
        static void refreshRoomData(IProtocolContext context)
        {
            var info = context.Get<BaseInfoHelper>();
            Calabash.Platform.Utility.DanmuHelper.Send(new Calabash.Platform.Model.PropertyValue { Owner = Calabash.Platform.Model.PropertyOwner.ChatRoom, Property = DanmuHelper.Starfish, Value = info.GetStartfish() }, context);
            Calabash.Platform.Utility.DanmuHelper.Send(new Calabash.Platform.Model.PropertyValue { Owner = Calabash.Platform.Model.PropertyOwner.ChatRoom, Property = DanmuHelper.Popularity, Value = info.GetPopularity() }, context);
            Calabash.Platform.Utility.DanmuHelper.Send(new Calabash.Platform.Model.PropertyValue { Owner = Calabash.Platform.Model.PropertyOwner.ChatRoom, Property = DanmuHelper.FansNum, Value = info.GetFansNumber() }, context);
            System.Threading.Thread.Sleep(10000);
        }
        /// <summary>
        /// Nests a PbJoin inside a PbObject, serializes that into PbData together with magic and
        /// sid, and wraps it in a PbPacket. The packet is length-prefixed the same way as
        /// GetConnectData.
        /// </summary>
        static byte[] JoinRoom(string s, int magic, int sid)
        {
            var join = new Dalrono.Test.PbJoin();
            join.Room = s;
            var obj = new Dalrono.Test.PbObject();
            obj.Join = join;
            var data = new Dalrono.Test.PbData();
            data.Data = Dalrono.Test.PbObject.SerializeToBytes(obj);
            data.Magic = magic;
            data.Sid = sid;
            var packet = new Dalrono.Test.PbPacket();
            packet.Data = data;

            byte[] packetBytes = Dalrono.Test.PbPacket.SerializeToBytes(packet);

            byte[] messageLength = BitConverter.GetBytes(packetBytes.Length);
            // java使用大字节序
            List<byte> reverseMessageLength = new List<byte>();
            reverseMessageLength.AddRange(messageLength.Reverse());
            reverseMessageLength.AddRange(packetBytes);

            byte[] requestBytes = reverseMessageLength.ToArray();
            return requestBytes;
        }
    }
}
