using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Calabash.Platform.Protocol.ServerContract;

namespace Platforms.Zhihu
{
    /// <summary>
    /// The drama's chat link: a WebSocket opened with the drama token header, each text frame handed
    /// on as StringLinkData. Nothing is sent on open.
    /// </summary>
    class ZhihuLink : INetLink
    {
        private readonly string token;
        private readonly IProtocolContext context;
        private readonly ClientWebSocket socket = new ClientWebSocket();

        public ZhihuLink(string token, IProtocolContext context)
        {
            this.token = token;
            this.context = context;
        }

        string INetLink.Name => "zhihu";

        public event EventHandler OnOpen;
        public event Action<INetLink, INetLinkData> OnReceived;
        public event Action<INetLink> OnClosed;

        void INetLink.Connect()
        {
            Task.Run(Run);
        }

        void INetLink.Send(INetLinkData data)
        {
            socket.SendAsync(Encoding.UTF8.GetBytes(((IStringLinkData)data).Data), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
        }

        void INetLink.SetCryptoTransform(ICryptoTransform transform)
        {
            // The link carries plain JSON.
        }

        private async Task Run()
        {
            try
            {
                socket.Options.SetRequestHeader("User-Agent", "DormeLor");
                socket.Options.SetRequestHeader("X-Drama-Token", token);
                await socket.ConnectAsync(new Uri("wss://open.zhihu.com/drama/dormelor/ws"), CancellationToken.None);
                OnOpen?.Invoke(this, EventArgs.Empty);
                var buffer = new byte[64 * 1024];
                var message = new MemoryStream();
                while (true)
                {
                    var result = await socket.ReceiveAsync(buffer, CancellationToken.None);
                    if (result.MessageType == WebSocketMessageType.Close) break;
                    message.Write(buffer, 0, result.Count);
                    if (!result.EndOfMessage) continue;
                    var bytes = message.ToArray();
                    message.SetLength(0);
                    if (result.MessageType == WebSocketMessageType.Text)
                    {
                        OnReceived?.Invoke(this, new StringLinkData { Data = Encoding.UTF8.GetString(bytes) });
                    }
                }
            }
            catch (Exception ex)
            {
                context.ReportService.WriteLog("zhihu link error: " + ex.GetBaseException().Message);
            }
            socket.Dispose();
            OnClosed?.Invoke(this);
        }
    }
}
