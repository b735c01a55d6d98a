using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json.Linq;

namespace Platforms.YY
{
    /// <summary>
    /// Looks the room up over HTTP (channel ids, name, Session addresses, faces, cars), keeps YYRoomInfo and
    /// YYBaseData in the context, and opens the Session link, which starts the key exchange on open.
    /// </summary>
    sealed class ProtocolContextInitializer : IProtocolInitializer
    {
        internal static string RoomUrl = "https://www.yy.com/room/{0}.json";

        IDictionary<string, string> otherConfig = null;

        IDictionary<string, string> IProtocolInitializer.OtherConfig
        {
            get { return otherConfig; }
            set { otherConfig = value; }
        }

        Task IProtocolInitializer.Initialize(string roomId, IProtocolContext context)
        {
            return Task.Factory.StartNew(() =>
            {
                JObject room;
                using (var client = new HttpClient())
                    room = JObject.Parse(client.GetStringAsync(string.Format(RoomUrl, roomId)).Result);
                var info = new YYRoomInfo
                {
                    id = roomId,
                    sid = room.Value<uint>("sid"),
                    subsid = room.Value<uint>("subsid"),
                    roomName = room.Value<string>("name"),
                    pcInfo = Encoding.UTF8.GetBytes("pc"),
                    ips = room.Value<JArray>("ips")
                };
                context.Set(info);
                var data = new YYBaseData(context);
                context.Set(data);
                // 礼物由礼物模块的应答填入 (AppHandler)
                data.Faces = room.Value<JArray>("faces").ToDictionary(p => p.Value<string>("shortcut"), p => new Face
                {
                    Tag = p.Value<string>("shortcut"),
                    DisplayText = p.Value<string>("name"),
                    Images = new List<Image> { new Image { Url = p.Value<string>("url_gif_pc"), Type = ImageType.Gif } }
                });
                data.Cars = room.Value<JArray>("cars").Select(p => new CarItem { carid = p.Value<string>("carid"), nameInChinese = p.Value<string>("nameInChinese") }).ToList();
                context.ProtocolLink.OnConnecting = args =>
                {
                    var ip = info.ips.Random();
                    var endpoint = new TcpServerEndpoint { IPAddr = ip.Value<string>("ip"), Port = ip.Value<int>("port") };
                    var link = context.NetLinkFactory.CreateTcpLink(ProtocolMessageHandler.SessionLinkName, endpoint, context, new LinkHeartbeat());
                    link.OnOpen += (s, e) => YYProtocolHelper.Instance.SendPacket<PExchangeKeyExt>(link, context);
                    context.ProtocolLink.AddNetLink(link);
                };
            });
        }

        List<Gift> IProtocolInitializer.GetRoomGiftList(string roomId, PlatformDescriptor descriptor)
        {
            return Calabash.Platform.Utility.DanmuHelper.GetRoomGiftList(descriptor,
                (d, id) => new List<Gift> { YYProtocolDanmuHelper.RedRose, YYProtocolDanmuHelper.BlueRose }, roomId);
        }
    }
}
