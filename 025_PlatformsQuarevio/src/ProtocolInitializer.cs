/*
 * Prepares a room for the protocol. It builds a room session in the background, stores that
 * session and a packet convertor in the context, fetches the server endpoint, and installs a
 * connect callback. That callback opens a TCP link with a heartbeat and requests a token once the
 * link opens. It also sets the context's query task action, which requests online count, anchor
 * follow total and income over the first link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Model;
using System.Threading.Tasks;
using Platforms.Quarevio.Helper;
using Platforms.Quarevio.Model;
using Platforms.Quarevio.Proto2;
using Newtonsoft.Json;
using Calabash.Platform.Utility;

namespace Platforms.Quarevio
{
    class ProtocolInitializer : IProtocolInitializer
    {
        #region IProtocolInitializer 成员


        private IDictionary<string, string> otherConfig = null;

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
        /// Ignores both the descriptor and the room id and returns the gift list from
        /// WebRequestHelper; the shared helper below receives it as the loader.
        /// </summary>
        private Func<PlatformDescriptor, string, List<Gift>> getRoomGiftList =
                        new Func<PlatformDescriptor, string, List<Gift>>((descriptor, id) =>
                        {
                            return WebRequestHelper.GetGiftList();
                        });

        List<Gift> IProtocolInitializer.GetRoomGiftList(string roomId, PlatformDescriptor descriptor)
        {
            return Calabash.Platform.Utility.DanmuHelper.GetRoomGiftList(descriptor, getRoomGiftList, roomId);
        }

        private Task<RoomSession> Initialize(string roomId, IProtocolContext context)
        {
            return Task<RoomSession>.Factory.StartNew(new Func<RoomSession>(() =>
            {
                RoomSession session = new RoomSession();
                // Keys are grade levels cast to uint, and each label is LV followed by the level,
                // so level 3 gives LV3. Two grades with the same level make ToDictionary throw,
                // which faults the task.
                session.GradeMap = context.Descriptor.GradeList.ToDictionary(p => (uint)p.Level, p => new UserGrade()
                {
                    Level = p.Level,
                    Text = string.Format("LV{0}", p.Level)
                });

                // uint.Parse throws for a non-numeric or negative id, which faults the task. The
                // byte form is taken from the trimmed id.
                session.iRoomId = uint.Parse(roomId);
                session.aRoomid = Encoding.UTF8.GetBytes(roomId.Trim());
                session.GiftList = WebRequestHelper.GetGiftList();
                return session;
            }));
        }

        Task IProtocolInitializer.Initialize(string roomId, IProtocolContext context)
        {
            return Initialize(roomId, context).ContinueWith(t =>
            {

                if (t.IsFaulted)
                {
                    // Rethrows the antecedent's AggregateException, so the returned task also
                    // faults and the rest of setup is skipped.
                    throw t.Exception;
                }

                if (t.IsCompleted)
                {

                    context.QueryTask.Action = () =>
                        {
                            // Does nothing until a link exists; once one does, the three requests
                            // go only to the first link.
                            INetLink link = context.ProtocolLink.NetLinks.FirstOrDefault();
                            if (link == null)
                            {
                                return;
                            }
                            PacketHelper.Send(link, RequestHelper.GetUserNumReq(context));
                            PacketHelper.Send(link, RequestHelper.SubscribeAnchorSumReq(context));
                            PacketHelper.Send(link, RequestHelper.GetArtistIncomeReq(context));
                        };
                }

                RoomSession session = t.Result;

                // The session and convertor are stored before connecting, because the message
                // convertor reads MessageConvertor from the context.
                context.Set<RoomSession>(session);
                context.Set<MessageConvertor>(new MessageConvertor());

                TcpServerEndpoint endpoint = WebRequestHelper.GetEndPoint();

                // The endpoint is resolved once here and captured by every later connect.
                if (endpoint == null)
                {
                    throw new Exception("获取服务器地址失败");
                }

                context.ProtocolLink.OnConnecting = args =>
                {
                    // Each connect creates a new link. Its heartbeat, built with 45, sends a TCP
                    // hello and then a room hello.
                    INetLink link = args.ProtocolContext.NetLinkFactory.CreateTcpLink("defult", endpoint, args.ProtocolContext, new NetLinkHeartbeat(45, (l, c) =>
                    {
                        PacketHelper.Send(l, RequestHelper.TcpHelloReq(c));
                        PacketHelper.Send(l, RequestHelper.RoomHelloReq(c));
                    }));
                    link.OnOpen += (s, e) =>
                    {
                        PacketHelper.Send(link, RequestHelper.GetTokenReq(context));
                    };

                    context.ProtocolLink.AddNetLink(link);
                };

            });
        }

        #endregion
    }

}
