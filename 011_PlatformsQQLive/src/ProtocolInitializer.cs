/*
 * Loads a room's page data, turns it into a session and attaches a danmaku WebSocket link to the
 * protocol context. The private Initialize fetches the room data on a background task. The
 * interface Initialize's continuation then checks the data and reads the numeric room id from a
 * nested props path. It stores device id, room id and my_gid on the session, then registers the
 * session in the context. The WebSocket link is built only later, when OnConnecting fires: it gets
 * a heartbeat that sends a counter-based hex frame, and an OnOpen handler that sends the join
 * packet from GetOpenData.
 */
using Calabash.Platform.Protocol.ServerContract;
using System.Net.WebSockets;
using System.Threading;
using System.Net.Http;
using Calabash.Platform.Model;
using Platforms.QQ.Live.Model;
using Calabash.Platform.Utility;
using Platforms.QQ.Live.Proto;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using System.Linq;
using System;
using System.Text;
using System.Buffers.Binary;
using HtmlAgilityPack;
using System.Collections.Generic;

namespace Platforms.QQ.Live
{
    class ProtocolInitializer : IProtocolInitializer
    {
        IDictionary<string, string> IProtocolInitializer.OtherConfig
        {
            get { return otherConfig; }
            set { otherConfig = value; }
        }

        List<Gift> IProtocolInitializer.GetRoomGiftList(string roomId, PlatformDescriptor descriptor)
        {

            // The delegate passed here is getRoomGiftList, which returns a new empty list for any
            // room.
            return DanmuHelper.GetRoomGiftList(descriptor, getRoomGiftList, roomId);

        }

        /// <summary>
        /// 初始化协议
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private Task<RoomSession> Initialize(string roomId, IProtocolContext context)
        {
            // The web call is blocked on with .Result inside the task, so a failed request leaves
            // this task faulted and the continuation below rethrows it.
            return Task.Factory.StartNew(() =>
            {
                //创建房间会话实例
                RoomSession session = new RoomSession();
                //获取room域
                JObject room = WebRequstHelper.GetWebData($"{roomId}").Result;
                session.room = room;
                session.sys = "";

                return session;
            });


        }

        Task IProtocolInitializer.Initialize(string roomId, IProtocolContext context)
        {

            return this.Initialize(roomId, context).ContinueWith(t =>
              {
                  // IsCompleted is true for any finished task, so a canceled task also reaches the
                  // else branch, where t.Result throws.
                  if (t.IsFaulted)
                      throw t.Exception;

                  else if (t.IsCompleted)
                  {
                      var session = t.Result;

                      if (session == null || session.room == null)
                          throw new Exception("获取房间信息失败");

                      context.Set(new Dictionary<INetLink, ConvertorContext>());

                      //初始化完成，缓存协议所要用到的数据
                      session.UserGradeMap = context.Descriptor.GradeList.ToDictionary(p => p.Level, p => p);

                      // A missing node anywhere on this path, or a value that cannot convert to
                      // int, throws here and faults the returned task.
                      int room_id = session.room["props"]["initialState"]["roomInfo"]["roomInfo"]["room_info"]["room_id"].Value<int>();

                      string device_id = string.Empty;
                      // TryGetValue leaves device_id null when dy_did is absent; IsNullOrEmpty
                      // below treats that like empty and falls back to an uppercase 32-digit GUID
                      // in "N" format.
                      if (session.cookies != null)
                      {
                          session.cookies.TryGetValue("dy_did", out device_id);
                      }

                      session.SetValue(RoomSession.device_id, string.IsNullOrEmpty(device_id) ? Guid.NewGuid().ToString("N").ToUpper() : device_id);
                      session.SetValue(RoomSession.roomId, room_id);
                      session.SetValue(RoomSession.my_gid, -1);

                      context.Set(session);
                      // Link creation is deferred until the protocol link connects, and the
                      // closure captures room_id and context from this continuation.
                      context.ProtocolLink.OnConnecting = e =>
                      {
                          //创建工作链路(此处是弹幕服务器链路)，心跳随链路关闭而停止
                          int id = 200000000;
                          var link = e.ProtocolContext.NetLinkFactory.CreateWebSocketLink(ProtocolMessageHandler.SessionLinkName,
                              new WebScoketServerEndpoint()
                              {
                                  Uri = "wss://node-31-danmaku.qiecdn.com/sub"
                              },
                              context, new NetLinkHeartbeat(30, (l, c) =>
                              {
                                  string stt = "00000010001000010000000" + id;
                                  byte[] cc = HexStringToByteArray(stt);
                                  NetLinkHelper.SendRequest(l, cc);
                                  id++;
                              }));
                          //socket链路与协议关联
                          link.OnOpen += (sender, args) =>
                          {
                              // The join packet is sent on every open of this link, carrying the
                              // room id read above.
                              NetLinkHelper.SendRequest(link, GetOpenData(room_id.ToString()));
                          };
                          context.ProtocolLink.AddNetLink(link);
                      };
                  }
              });

        }

        #region [ --- Open--- ]
        public byte[] GetOpenData(string roomid)
        {
            var tt = "AAAAnQAQAAEAAAAHAAAAAHsidWlkIjowLCJ0b2tlbiI6ImYxYjEzYTI5ODc4YWY2ZjllNDE0ZDFkZGMwN2NkYWJjIiwicm9vbUlkIjoib25saW5lOi8vMTAxMTcyODQiLCJkZXZpY2VJZCI6ImRkZGQtMTEyLTMzIiwicGxhdGZvcm0iOiJwY193ZWIiLCJ1bkFjY2VwdHMiOltdfQ==";
            //房间号按文本替换（任意长度），包头的总长随之改写
            var ts = Encoding.Latin1.GetString(Convert.FromBase64String(tt)).Split(new string[] { "online://", "\",\"deviceId" }, StringSplitOptions.None);
            // Split consumed both separators, so they are put back around the new room id before
            // joining.
            ts[0] += "online://";
            ts[1] = roomid;
            ts[2] = "\",\"deviceId" + ts[2];
            string sttt = string.Join("", ts);
            var bb = Encoding.Latin1.GetBytes(sttt);
            // Overwrites the first 4 bytes with the whole packet length, including those 4 bytes;
            // a room id two characters shorter than the template's makes this value two smaller.
            BinaryPrimitives.WriteInt32BigEndian(bb, bb.Length);
            return bb;
        }

        /// <summary>
        /// Expects an even count of hex digits after spaces are removed; with an odd count the last
        /// Substring throws.
        /// </summary>
        public static byte[] HexStringToByteArray(string s)
        {
            s = s.Replace(" ", "");
            byte[] buffer = new byte[s.Length / 2];
            for (int i = 0; i < s.Length; i += 2)
                buffer[i / 2] = Convert.ToByte(s.Substring(i, 2), 16);
            return buffer;
        }
        #endregion

        private IDictionary<string, string> otherConfig = null;

        private Func<PlatformDescriptor, string, List<Gift>> getRoomGiftList = (descriptor, id) =>
        {

            List<Gift> list = new List<Gift>();

            return list;
        };
    }
}
