/*
 * Sets up a live-room session on a protocol context and builds the room's prepared data.
 * Initialize registers a one-time send handler, stores a room helper (built with the context's
 * cookie container when present) and the prepared data in the context. It then installs a
 * connecting callback that opens a WebSocket link with a heartbeat and sends login bytes once the
 * link opens. The helper must be stored before InitReadyData runs, because that method,
 * GetGiftList and SendMsg all fetch it back from the context. Outgoing chat goes through SendMsg,
 * which frames a serialized chat message and writes it to the first registered link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using La.Ralvovel.Live.Proto.Gateway;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.Callarel.Util;

namespace Platforms.Callarel
{
    class ProtocolInitializer : IProtocolInitializer
    {
        public Task Initialize(string roomId, IProtocolContext context)
        {
            // The handler is added only when none is registered for this message type, so calling
            // Initialize again on the same service does not send each outgoing message more than
            // once.
            if (context.EventMessageService.GetHandler<SendDanmuMessage>().Length == 0)
                context.EventMessageService.OnMessage<SendDanmuMessage>(x =>
               {
                   SendMsg(x.Message, context);
               });
            var cookie = context.Get<CookieContainer>();
            BaseInfoHelper baseInfoHelper = null;
            // The cookie container is optional; without one the helper is built from the room id
            // alone.
            if(cookie == null)
            {
                baseInfoHelper = new BaseInfoHelper(roomId);
            }
            else
            {
                baseInfoHelper = new BaseInfoHelper(roomId,cookie);
            }
            // This must come before the next line, since InitReadyData reads the helper back from
            // the context and would otherwise get nothing.
            context.Set(baseInfoHelper);
            context.Set(InitReadyData(context));
            // The task only assigns OnConnecting; no link is created here, but later, each time
            // the protocol link starts connecting.
            return Task.Factory.StartNew(() =>
            {
                context.ProtocolLink.OnConnecting = args =>
                 {
                     var serverEndpoint = new WebScoketServerEndpoint
                     {
                         Uri = "wss://m-ws.callarel.tv/ws",
                     };
                     // The heartbeat callback, run at the interval given by its first argument,
                     // sends the helper's heartbeat request on the same link.
                     var link = context.NetLinkFactory.CreateWebSocketLink("default", serverEndpoint,
                         context, new NetLinkHeartbeat(15, (l, c) =>
                         {
                             NetLinkHelper.SendRequest(l, baseInfoHelper.Heart());
                         }));
                     // Login bytes are sent on every open of this link, before any chat can flow;
                     // the handler is attached before the link is added to the protocol link.
                     link.OnOpen += (s, e) =>
                     {
                         link.Send(new ByteArrayLinkData { Data = baseInfoHelper.GetWSLoginData() });
                     };
                     context.ProtocolLink.AddNetLink(link);
                 };
            });
        }

        public IDictionary<string, string> OtherConfig { get; set; } = null;


        /// <summary>
        /// Loader passed to DanmuHelper.GetRoomGiftList; it builds a separate helper without
        /// cookies for the given id rather than reusing the context's helper.
        /// </summary>
        private List<Gift> getRoomGiftList(PlatformDescriptor descriptor, String id)
        {
            BaseInfoHelper DHelper = new BaseInfoHelper(id);
            return DHelper.GetRoomGiftList();
        }


        public List<Gift> GetRoomGiftList(string roomId, PlatformDescriptor descriptor)
        {
            return DanmuHelper.GetRoomGiftList(descriptor, getRoomGiftList, roomId);
        }

        /// <summary>
        /// Callback for DanmuHelper.GetGiftList; it uses the helper stored in the context, so it
        /// only works after Initialize has set it.
        /// </summary>
        private static List<Gift> GetGiftList(IProtocolContext context, params object[] parameter)
        {
            BaseInfoHelper baseInfoHelper = context.Get<BaseInfoHelper>();
            return baseInfoHelper.GetGiftList();
        }

        private ProtocolPreparedEventArgs InitReadyData(IProtocolContext context)
        {
            BaseInfoHelper baseInfoHelper = context.Get<BaseInfoHelper>();
            // The room info is parsed as a JSON object, and uid, nick and title are read directly,
            // so a missing key or a reply that is not an object makes initialization throw.
            string json = baseInfoHelper.GetRoomInfo();
            JObject obj = JsonConvert.DeserializeObject<JObject>(json);
            // uid is read as a 32-bit integer and turned into text, so a uid of 123 becomes the
            // anchor id "123"; nick fills both Name and NickName.
            ProtocolPreparedEventArgs protocolPreparedEventArgs = new ProtocolPreparedEventArgs
            {
                AnchorInfo = new Anchor
                {
                    Id = obj.GetValue("uid").Value<Int32>().ToString(),
                    Name = obj.GetValue("nick").Value<String>(),
                    NickName = obj.GetValue("nick").Value<String>(),
                    Properties = new List<string>()
                    {
                            DanmuHelper.FansNum,
                            DanmuHelper.FightingCapacity,
                            DanmuHelper.StarLight
                    },

                },
                DanmuConfigure = new DanmuConfigure
                {
                    Template = context.Descriptor.Template,
                    FaceTagStartWith = new List<String>() { },
                    ActionMap = context.Descriptor.ActionMap,
                },
                Faces = context.Descriptor.FaceList,
                Gifts = DanmuHelper.GetGiftList(context, baseInfoHelper.roomId, GetGiftList),
                RoomInfo = new Room
                {
                    Id = baseInfoHelper.roomId,
                    Properties = new List<string>()
                    {
                        DanmuHelper.UserCount
                    },
                    Title = obj.GetValue("title").Value<String>(),
                },
                Grades = context.Descriptor.GradeList,
                Titles = new List<UserTitle>()
                {
                    new UserTitle
                    {
                        // Six fixed noble titles follow, levels "1" to "6" as strings, each with
                        // exactly one badge image marked as a user image.
                        TitleType = "贵族",
                        Level = "1",
                        Title = "子爵",
                        Images = new List<Image>()
                        {
                            new Image
                            {
                                Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_zijue_95fdc32.png",
                                Type = ImageType.User,
                            },
                        }
                    },
                    new UserTitle
                    {
                        TitleType = "贵族",
                        Level = "2",
                        Title = "伯爵",
                        Images = new List<Image>()
                        {
                            new Image
                            {
                                Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_bojue_973d4dd.png",
                                Type = ImageType.User,
                            },
                        }
                    },
                    new UserTitle
                    {
                        TitleType = "贵族",
                        Level = "3",
                        Title = "侯爵",
                        Images = new List<Image>()
                        {
                            new Image
                            {
                                Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_hou_f05b6f5.png",
                                Type = ImageType.User,
                            },
                        }
                    },
                    new UserTitle
                    {
                        TitleType = "贵族",
                        Level = "4",
                        Title = "公爵",
                        Images = new List<Image>()
                        {
                            new Image
                            {
                                Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_gong_e8fc876.png",
                                Type = ImageType.User,
                            },
                        }
                    },
                    new UserTitle
                    {
                        TitleType = "贵族",
                        Level = "5",
                        Title = "国王",
                        Images = new List<Image>()
                        {
                            new Image
                            {
                                Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_king_ea67dd2.png",
                                Type = ImageType.User,
                            },
                        }
                    },
                    new UserTitle
                    {
                        TitleType = "贵族",
                        Level = "6",
                        Title = "大帝",
                        Images = new List<Image>()
                        {
                            new Image
                            {
                                Url = "https://static.callarel.tv/public/room/view/widget/chat/images/noble_badge/icon_noble_dadi_1da6dfd.png",
                                Type = ImageType.User,
                            },
                        }
                    },
                },
            };
            return protocolPreparedEventArgs;
        }
        /// <summary>
        /// Builds a chat with color 0, type 0 and an empty recipient list, serializes it, then has
        /// the helper frame it under the "Gateway.Chat.Up" route.
        /// </summary>
        private void SendMsg(string content, IProtocolContext context)
        {
            ChatUp chat = new ChatUp();
            chat.Color = 0;
            chat.ToUsers = new List<La.Ralvovel.Live.Proto.Gateway.User>();
            chat.Type = 0;
            chat.Txt = content;
            byte[] chatByteData = ChatUp.SerializeToBytes(chat);
            BaseInfoHelper baseInfoHelper = context.Get<BaseInfoHelper>();
            byte[] packetData = baseInfoHelper.Packet(chatByteData, "Gateway.Chat.Up");
            // Only the first net link is used, and only if it is a WebSocket link; when no such
            // link exists yet, the message is dropped without error.
            var link = context.ProtocolLink.NetLinks.FirstOrDefault() as IWebSocketLink;
            if(link != null)
            {
                link.Send(new ByteArrayLinkData {Data = packetData });
            }
        }
    }
}
