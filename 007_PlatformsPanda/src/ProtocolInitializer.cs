/*
 * Prepares a protocol context for one room and wires up the chat connection and message sending.
 * The interface Initialize adds a SendDanmuMessage handler if none exists, then the private
 * Initialize fetches room info and stores the helper, room data, a new Flag, badges and prepared
 * data in the context. It also sets a query action that pushes fan count and height, and returns a
 * task that installs the OnConnecting callback. That callback chooses a chat address and adds a
 * websocket link with a heartbeat whose open event goes to the ProtocolMessageHandler. SendMsg
 * relies on the RoomInfoHelper and prepared data stored here and on the SendConfig stored by
 * PandaAuthService.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Platforms.Panda.DTO;
using System.Linq;
using System.Collections.Generic;

namespace Platforms.Panda
{
    class ProtocolInitializer : IProtocolInitializer
    {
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

        private Task Initialize(String roomId, IProtocolContext context)
        {
            var roomHelper = new RoomInfoHelper(roomId);
            // ToDictionary throws if two grades share a Level.
            roomHelper.UserGradeDic = context.Descriptor.GradeList.ToDictionary(p => p.Level, p => p);
            context.Set<RoomInfoHelper>(roomHelper);
            var data = roomHelper.getRoomInfo();

            // Failures throw straight from this method, before any task exists, so callers get the
            // exception directly and not a faulted task.
            if (data == null)
            {
                throw new Exception("房间信息获取失败");
            }
            if (data.chat_addr_list == null)
            {
                throw new Exception("获取弹幕服务器列表失败");
            }
            context.Set<RoomInfoRespone>(data);

            // Each initialization starts with a new Flag, so IsZlib begins false.
            context.Set<Flag>(new Flag());
            context.Set<List<BadgeItem>>(roomHelper.GetBadgeItems());
            // Building the prepared data also fetches the gift list over HTTP, which blocks here.
            context.Set<ProtocolPreparedEventArgs>(InitReadyData(roomId, context));
            #region 创建查询实体

            var descriptor = context.Descriptor;


            // Periodic refresh: GetHtml runs first, then fan count and height go out as room
            // properties under the PandaDanmu keys.
            context.QueryTask.Action = () =>
            {
                roomHelper.GetHtml();
                DanmuHelper.Send(new PropertyValue
                {
                    Owner = PropertyOwner.Room,
                    Property = PandaDanmu.FansNum,
                    Value = roomHelper.GetFansNumber()
                }, context);

                //身高
                DanmuHelper.Send(new PropertyValue
                {
                    Owner = PropertyOwner.Room,
                    Property = PandaDanmu.Height,
                    Value = roomHelper.GetHeight()
                }, context);
            };
            #endregion

            // The task only installs the callback; no connection is made until OnConnecting is
            // invoked.
            return Task.Factory.StartNew(() =>
            {
                context.ProtocolLink.OnConnecting = (e) =>
                {
                    // An empty address list means no link is added and nothing is reported.
                    if (data != null && data.chat_addr_list.Count > 0)
                    {
                        // The address comes from the Random extension over the list.
                        var url = data.chat_addr_list.Random();
                        IWebSocketLink link = context.NetLinkFactory.CreateWebSocketLink(
                            "default",
                            new WebScoketServerEndpoint() { Uri = String.Format("wss://{0}", url.Replace(":443", "")) },
                            context,
                            new Calabash.Platform.Utility.NetLinkHeartbeat(30, (p, t) => p.SendRequest(new byte[] { 0x00, 0x06, 0x00, 0x00 }, 0)));

                        // Origin is set on the link before it is added.
                        link.Origin = "https://www.panda.tv";

                        // The 'as' cast needs the context's handler to be this platform's
                        // ProtocolMessageHandler, which is the type the configuration names.
                        link.OnOpen += (object sender, EventArgs arg) =>
                        {
                            (context.ProtocolMessageHandler as ProtocolMessageHandler).OnLinkOpend(link, context);
                        };
                        context.ProtocolLink.AddNetLink(link);
                    }
                };
            });
        }

        Task IProtocolInitializer.Initialize(String roomId, IProtocolContext context)
        {
            // Registers only when no handler exists, so initializing the same context again does
            // not send each message twice.
            if (context.EventMessageService.GetHandler<SendDanmuMessage>().Length == 0)
            {
                context.EventMessageService.OnMessage<SendDanmuMessage>(x =>
                {
                    // The room id is read at send time from the prepared data, not captured at
                    // registration.
                    SendMsg(x.Message, context, context.Get<ProtocolPreparedEventArgs>().RoomInfo.Id);
                });
            }
            return Initialize(roomId, context);
        }

        /// <summary>
        /// The descriptor is ignored; the signature only has to fit the delegate
        /// DanmuHelper.GetRoomGiftList takes.
        /// </summary>
        private List<Gift> getRoomGiftList(PlatformDescriptor descriptor, string id)
        {
            return GiftItmeService.GetGiftList(id);
        }

        List<Gift> IProtocolInitializer.GetRoomGiftList(string roomId, PlatformDescriptor descriptor)
        {
            return DanmuHelper.GetRoomGiftList(descriptor, getRoomGiftList, roomId);
        }

        static List<Gift> GetGiftList(Calabash.Platform.Protocol.ServerContract.IProtocolContext context, params object[] parameter)
        {
            // InitReadyData passes the room id as the extra argument, so parameter[0] is that id.
            var gift_id = parameter[0] as String;
            return GiftItmeService.GetGiftList(gift_id);
        }

        private ProtocolPreparedEventArgs InitReadyData(String id, IProtocolContext context)
        {
            ProtocolPreparedEventArgs result = new ProtocolPreparedEventArgs();
            result.AnchorInfo = new Anchor
            {
                Properties = new List<String> { PandaDanmu.FansNum, PandaDanmu.Height },
            };
            result.DanmuConfigure = new DanmuConfigure
            {
                Template = context.Descriptor.Template,
                FaceTagStartWith = context.Descriptor.FaceTagStartWith,
                ActionMap = context.Descriptor.ActionMap,
            };
            result.Faces = context.Descriptor.FaceList;
            // The trailing id becomes parameter[0] for GetGiftList above.
            result.Gifts = DanmuHelper.GetGiftList(context, id, GetGiftList, false, id);
            result.RoomInfo = new Calabash.Platform.Model.Room
            {
                Id = id,
                Properties = new List<String> { PandaDanmu.UserCount, PandaDanmu.UserSumCount },
            };
            result.Grades = context.Descriptor.GradeList;
            result.Titles = context.Descriptor.Titles;
            return result;
        }

        /// <summary>
        /// Posts one chat message; with no SendConfig, because no login was set, it returns
        /// silently without sending.
        /// </summary>
        private void SendMsg(string content, IProtocolContext context, String roomId)
        {
            var config = context.Get<SendConfig>();
            RoomInfoHelper roomHelper = context.Get<RoomInfoHelper>();
            if (config != null)
            {
                using (var httpClientHandler = new HttpClientHandler() { CookieContainer = config.contaniner })
                using (var client = new HttpClient(httpClientHandler))
                {
                    // Content is URL-encoded; hostId comes from the RoomInfoHelper stored during
                    // initialization.
                    var url = "https://www.panda.tv/ajax_send_group_msg?token=" + config.token + "&roomid=" + roomId + "&type=1&content=" + System.Web.HttpUtility.UrlEncode(content) + "&hostid=" + roomHelper.hostId + "&__plat=pc_web&topMsg=0";
                    // Blocks until the response arrives; the reply text is read but not checked.
                    var result = client.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
                }
            }
        }

        private IDictionary<string, string> otherConfig = null;
    }
}
