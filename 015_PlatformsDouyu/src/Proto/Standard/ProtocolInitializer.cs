/*
 * Prepares a protocol context for one room before any connection exists. Initialize fetches the
 * room's web data asynchronously and stores it in the context, then fills a RoomSession. It
 * resolves one server address and registers a callback that creates the TCP link, its heartbeat
 * and the login request. InitializeSession relies on WebData being set first, and the
 * RequestHelper calls in the callback read roomId back from that session.
 */
using System.Linq;
using System.Net;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Platforms.Douyu.Model;
using System.Threading.Tasks;
using System.Collections.Generic;
using System;
using Newtonsoft.Json.Linq;
using System.Net.Sockets;

namespace Platforms.Douyu.Proto.Standard
{
    class ProtocolInitializer : IProtocolInitializer
    {
        private IDictionary<string,string> otherConfig=null;
        IDictionary<string, string> IProtocolInitializer.OtherConfig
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
        /// Loader handed to DanmuHelper.GetRoomGiftList. It blocks on the same web fetch with
        /// .Result, reads giftTempId from the ROOM object and lets ResponseHelper build the list
        /// for that template.
        /// </summary>
        Func<PlatformDescriptor, string, List<Gift>> getRoomGiftList = (descriptor, id) =>
          {
              var data = WebRequstHelper.GetDouyuWebData(id).Result;
              var giftTempId = data.ROOM.GetValue("giftTempId").Value<string>();
              return ResponseHelper.GetRoomGiftList(giftTempId, descriptor);
          };

        List<Gift> IProtocolInitializer.GetRoomGiftList(string roomId, PlatformDescriptor descriptor)
        {
            return DanmuHelper.GetRoomGiftList(descriptor, getRoomGiftList, roomId);
        }

        /// <summary>
        /// 初始化上下文
        /// </summary>
        Task IProtocolInitializer.Initialize(string roomId, IProtocolContext context)
        {
            return WebRequstHelper.GetDouyuWebData(roomId).ContinueWith(t =>
            {
                // Rethrowing makes the returned task fault with the fetch's AggregateException
                // instead of leaving the context half set up.
                if (t.IsFaulted)
                    throw t.Exception;

                if (t.IsCompleted)
                {
                    // Sets what the query task runs: property values read from the web data are
                    // sent through DanmuHelper.
                    context.QueryTask.Action = () => DanmuHelper.Send(DouyuDanmu.GetPropertyValueListFromWeb(context), context);

                    //获取斗鱼服务器弹幕链接服务器IP和端口
                    var data = t.Result;
                    // Must precede InitializeSession, which reads this WebData back with
                    // context.Get<WebData>().
                    context.Set(data);

                    //初始化会话
                    InitializeSession(context);

                    //斗鱼服务器DNS
                    var dns = Dns.GetHostAddresses("openbarrage.douyutv.com").Random().ToString();
                    // The address is resolved and one entry is chosen at random only once, here,
                    // so every later connect attempt uses that same IP with port 8601.
                    var port = 8601;

                    //筹备弹幕连接服务器
                    context.ProtocolLink.OnConnecting = (e) =>
                        {
                            // Runs on each connect. The heartbeat of 45 sends the keeplive string
                            // from SessionLinkKeepLive, and OnOpen is subscribed before the link
                            // is added so the loginreq goes out once it opens.
                            var link = e.ProtocolContext.NetLinkFactory.CreateTcpLink("default",
                                new TcpServerEndpoint { IPAddr = dns, Port = port }, context,
                                new NetLinkHeartbeat(45, (l, c) => l.SendRequest(c.SessionLinkKeepLive().ToTcpPacket(), DataType.Common)));

                            //弹幕服务器连接成功后发起进入房间请求
                            link.OnOpen += (sender, args) => link.SendRequest(context.SessionUserLogin().ToTcpPacket(), DataType.Common);

                            //添加链接
                            context.ProtocolLink.AddNetLink(link);
                        };
                }
            });
        }

        /// <summary>
        /// Stores a fresh per-link ConvertorContext map and reuses an existing RoomSession if the
        /// context already holds one. It then fills the session from WebData and a separate room
        /// info request.
        /// </summary>
        private void InitializeSession(IProtocolContext context)
        {
            //保存转换时中间数据
            context.Set(new Dictionary<INetLink, ConvertorContext>());

            var web = context.Get<WebData>();
            var session = context.Get<RoomSession>();
            if (session == null)
            {
                session = new RoomSession(context);
                context.Set(session);
            }

            //设置用户等级映射
            session.UserGradeMap = context.Descriptor.GradeList.ToDictionary(p => p.Level, p => p);

            // room_id keys both the login request and the GetRoomInfo call below.
            var roomId = web.ROOM.GetValue("room_id").Value<int>();
            var nobleConfig = web.ROOM.GetValue("nobleConfig").Value<JObject>();
            Dictionary<string, string> nobleMap = new Dictionary<string,string>();
            // Each nobleConfig entry maps its key to that entry's noble_name; JObject property
            // names are unique, so Add cannot hit a duplicate key.
            foreach(var noble in nobleConfig)
            {
                nobleMap.Add(noble.Key,(noble.Value as JObject).GetValue("noble_name").Value<string>());
            }
            // Format "N" gives 32 hex digits without hyphens, so a new device id is created on
            // every initialization.
            var deviceId = Guid.NewGuid().ToString("N").ToLower();
            session.SetValue(RoomSession.device_id, string.IsNullOrEmpty(deviceId)? Guid.NewGuid().ToString("N").ToUpper() : deviceId);
            session.SetValue(RoomSession.roomId, roomId);
            session.SetValue(RoomSession.my_gid, -1);
            session.SetValue(RoomSession.nobleMap, nobleMap);

            // Called synchronously inside the continuation; fans_num and hn fill the FansNum and
            // HotValue keys the descriptor displays.
            var roomInfo = WebRequstHelper.GetRoomInfo(roomId.ToString());
            session.SetValue(DouyuDanmu.Weight, roomInfo.owner_weight);
            session.SetValue(DouyuDanmu.FansNum, roomInfo.fans_num);
            session.SetValue(DouyuDanmu.HotValue, roomInfo.hn);
        }
    }
}
