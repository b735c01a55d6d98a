using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Platforms.MomoClient
{
    internal class ProtocolInitializer : IProtocolInitializer
    {
        IDictionary<string, string> IProtocolInitializer.OtherConfig
        {
            get
            {
                return otherConfig;
            }
            set
            {
                this.otherConfig = value;
            }
        }

        /// <summary>
        /// Supplies an empty list to DanmuHelper.GetRoomGiftList; gifts are added later from
        /// incoming gift and list frames.
        /// </summary>
        private List<Gift> getRoomGiftList(PlatformDescriptor descriptor, string id)
        {
            return new List<Gift>();
        }
        List<Gift> IProtocolInitializer.GetRoomGiftList(string roomId, PlatformDescriptor descriptor)
        {
            return DanmuHelper.GetRoomGiftList(descriptor, getRoomGiftList, roomId);
        }

        Task IProtocolInitializer.Initialize(string roomId, IProtocolContext context)
        {
            // Set before the task starts, so the prepared data is in the context when Initialize
            // returns and LoginHandler can find it.
            context.Set<ProtocolPreparedEventArgs>(InitReadyData(roomId, context));   //协议结果集
            return Task.Factory.StartNew(() =>
                {
                    // Registering only when no handler exists keeps repeated initialization from
                    // sending each danmu more than once.
                    if (context.EventMessageService.GetHandler<SendDanmuMessage>().Length == 0)
                    {
                        context.EventMessageService.OnMessage<SendDanmuMessage>(x => /*发弹幕方法*/
                        {
                            byte[] sendData = PackageUtil.SendDanmu(x.Message);
                            // Only the first link is used; with no link yet, the message is
                            // dropped.
                            var link = context.ProtocolLink.NetLinks.FirstOrDefault();
                            if (link != null)
                                link.SendRequest(sendData);
                        });
                    }
                    // The port is read once here and captured by the callback, so every reconnect
                    // uses the same value; it is 0 when the shared-memory check fails.
                    int port = ShareMemoryUtil.GetPort();

                    context.ProtocolLink.OnConnecting = e =>
                    {
                        INetLink link = e.ProtocolContext.NetLinkFactory.CreateTcpLink("MoMo", new TcpServerEndpoint
                        {
                            IPAddr = "127.0.0.1",
                            Port = port
                        }, context);
                        // The login frame goes out on every open, so each new link logs in again.
                        link.OnOpen += (sender, args) =>
                        {
                            link.SendRequest(PackageUtil.LoginData());                 //连接成功发送登陆信息
                        };
                        context.ProtocolLink.AddNetLink(link);
                    };
                });
        }

        /// <summary>
        /// Builds the room data: the id is the room id prefixed with "momoClient", face and gift
        /// lists start empty for the message handler to fill, and template, face tag, action map,
        /// grades and titles come from the descriptor.
        /// </summary>
        private ProtocolPreparedEventArgs InitReadyData(string id, IProtocolContext context)
        {
            ProtocolPreparedEventArgs result = new ProtocolPreparedEventArgs
            {
                AnchorInfo = new Anchor //主播信息
                {
                    Properties = new List<string>
                    {
                    }
                },
                 DanmuConfigure = new DanmuConfigure
                 {
                     Template = context.Descriptor.Template,
                     FaceTagStartWith = context.Descriptor.FaceTagStartWith,
                     ActionMap = context.Descriptor.ActionMap
                 },
                 Faces = new List<Face>(),//表情资料
                 Gifts = new List<Gift>(),//礼物资料
                 RoomInfo = new Room //直播间的信息
                 {
                     Id = "momoClient" + id,
                     Properties = new List<string>
                     {
                        
                     }
                 },
                 Grades = context.Descriptor.GradeList,//直播间会员等级相关
                 Titles = context.Descriptor.Titles //会员头衔相关
            };
            return result;
        }

        private IDictionary<string, string> otherConfig = null;
    }
}
