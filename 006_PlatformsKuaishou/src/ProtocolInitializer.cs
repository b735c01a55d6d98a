/*
 * Prepares a Kuaishou live room and wires up its WebSocket connection. The private Initialize
 * builds a RoomSession on a background task. It registers a danmu-send handler, reuses the cookie
 * container stored by AuthService, and fetches the page, stream id, WebSocket info and gift lists
 * in order. The interface Initialize then stores the session and the prepared-event data on the
 * context. It also installs an OnConnecting callback that links to the first WebSocket URL, sends
 * an enter-room frame when the link opens, and uses a heartbeat that calls
 * ProtocolMessageHandler.SendHeartBeat.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Platforms.Kuaishou.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Platforms.Kuaishou
{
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
            }
        }

        private List<Gift> getRoomGiftList(PlatformDescriptor descriptor, string id)
        {
            List<Gift> gifts = new List<Gift>();
            return gifts;
        }

        List<Gift> IProtocolInitializer.GetRoomGiftList(string roomId, PlatformDescriptor descriptor)
        {
            // Passes the local gift-list builder to the shared utility, together with the
            // descriptor and room id.
            return Calabash.Platform.Utility.DanmuHelper.GetRoomGiftList(descriptor, getRoomGiftList, roomId);
        }

        Task IProtocolInitializer.Initialize(string roomId, IProtocolContext context)
        {
           return Initialize(roomId, context).ContinueWith(t =>
            {
                // A faulted session build is rethrown as its AggregateException. The returned task
                // then faults and no connect callback is installed.
                if (t.IsFaulted)
                {
                    throw t.Exception;
                }
                if (t.IsCompleted)
                {
                    context.QueryTask.Action = () =>
                    {
                    };
                    var session = t.Result;
                    // The danmu-send handler prefers this stored session over the one it captured
                    // during the build.
                    context.Set(session);
                    // ProtocolMessageHandler reads these args back when entering the room is
                    // acknowledged, and gift conversion reads them to look up free gifts.
                    context.Set(this.InitReadyData(session, context));
                    context.ProtocolLink.OnConnecting = (args) =>
                    {
                       // Only the first WebSocket URL is used. First() throws if the session holds
                       // none.
                       var endPoint = new WebScoketServerEndpoint { Name = "快手",
                           Uri = session.webSocketUrls.First() };
                        var link = context.NetLinkFactory.CreateWebSocketLink("default",endPoint, context, new NetLinkHeartbeat(20, (netlink, linkContext) =>
                        {
                            ((ProtocolMessageHandler)context.ProtocolMessageHandler).SendHeartBeat(linkContext, netlink);
                        }));

                        //连接成功后发送消息
                        link.OnOpen += (s, e) =>
                        {
                       // The enter-room frame carries the session token, live stream id and page
                       // id in an uncompressed SocketMessage of type CS_ENTER_ROOM. The server's
                       // SC_ENTER_ROOM_ACK reply is what later publishes the prepared data.
                       KuaishouMessage.CSWebEnterRoom csEnterRoom = new KuaishouMessage.CSWebEnterRoom { Token = session.token,
                           LiveStreamId = session.liveStreamId, PageId = session.PageId
                       };
                            KuaishouMessage.SocketMessage socketMessage = new KuaishouMessage.SocketMessage
                            {
                                CompressionType = KuaishouMessage.CompressionType.NONE,
                                PayloadType = KuaishouMessage.PayloadType.CS_ENTER_ROOM,
                                Payload = KuaishouMessage.CSWebEnterRoom.SerializeToBytes(csEnterRoom)
                            };
                            link.Send(new ByteArrayLinkData { Data = KuaishouMessage.SocketMessage.SerializeToBytes(socketMessage) });
                        };
                        context.ProtocolLink.AddNetLink(link);
                    };
                }
            }
            );
        }
        private Task<RoomSession> Initialize(string show_room_id, IProtocolContext context)
        {
            return Task<RoomSession>.Factory.StartNew(() =>
            {
                var session = new RoomSession(show_room_id);
                // The send handler is registered only when none exists, so initializing the same
                // context again adds no duplicate.
                if (context.EventMessageService.GetHandler<SendDanmuMessage>().Length == 0)
                {
                    context.EventMessageService.OnMessage<SendDanmuMessage>(
                          (x) =>
                          {
                              (context.Get<RoomSession>() ?? session).SendDanmu(x.Message);
                          });
                }
                // Cookies placed by AuthService.SetAuth replace the session's own container when
                // they are present.
                if (context.Get<CookieContainer>() != null)
                {
                    session.cookieContainer = context.Get<CookieContainer>();
                }
                // Order matters here. The page is fetched first, and the stream id is looked up
                // and then parsed from that page if it is still blank. Only after that are the
                // WebSocket info and both gift lists requested.
                session.GetHtml();
                session.GetLiveStreamId();
                if (string.IsNullOrWhiteSpace(session.liveStreamId))
                {
                    session.ParseLiveStreamIdFromPage();
                }
                session.GetWebSocketInfo();
                session.GetFreeGift();
                session.GetSendGift();
                return session;
            });
        }

        /// <summary>
        /// The anchor and the room each expose one property key that matches the descriptor's
        /// DisplayProperty entries. Faces, grades, titles and danmu template data come from the
        /// descriptor, and gifts come from the session.
        /// </summary>
        private ProtocolPreparedEventArgs InitReadyData(RoomSession session, IProtocolContext context)
        {
            ProtocolPreparedEventArgs args =new  ProtocolPreparedEventArgs
            {
                AnchorInfo = new Anchor
                {
                    Properties = new List<string> { DanmuHelper.ThumbUp }
                },
                DanmuConfigure = new DanmuConfigure()
                {
                    Template = context.Descriptor.Template,
                    FaceTagStartWith = context.Descriptor.FaceTagStartWith,
                    ActionMap = context.Descriptor.ActionMap
                },
                Faces = context.Descriptor.FaceList,
                Gifts = session.Gifts,
                RoomInfo = new Room
                {
                    Id = session.roomId,
                    Properties = new List<string> { DanmuHelper.UserCount },
                },
                Grades = context.Descriptor.GradeList,
                Titles = context.Descriptor.Titles
            };
            return args;
        }
    }
}
