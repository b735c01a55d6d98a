// Stand-in for the host program's chat-server links: WebSocket and TCP over real sockets, through the
// HTTP_PROXY / HTTPS_PROXY proxy with CONNECT when those are set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;

namespace Calabash.Platform.Hosting
{
    public class NetLinkFactory : INetLinkFactory
    {
        public ITcpLink CreateTcpLink(string name, TcpServerEndpoint endpoint, IProtocolContext context, INetLinkHeartbeat heartbeat = null)
        {
            return new TcpLink(name, endpoint, context, heartbeat);
        }

        public IWebSocketLink CreateWebSocketLink(string name, WebScoketServerEndpoint endpoint, IProtocolContext context, INetLinkHeartbeat heartbeat = null)
        {
            return new WebSocketLink(name, endpoint, context, heartbeat);
        }
    }

    /// <summary>
    /// Opens the link in the background, raises OnOpen, calls the heartbeat at open and then every
    /// HeartbeatTimer seconds, and raises OnReceived for each chunk read until the link ends.
    /// </summary>
    public abstract class NetLinkBase : INetLink
    {
        protected readonly IProtocolContext context;
        private readonly INetLinkHeartbeat heartbeat;
        private readonly SemaphoreSlim sending = new SemaphoreSlim(1, 1);
        private ICryptoTransform crypto;
        private CancellationTokenSource closing;

        protected NetLinkBase(string name, IProtocolContext context, INetLinkHeartbeat heartbeat)
        {
            Name = name;
            this.context = context;
            this.heartbeat = heartbeat;
        }

        public string Name { get; }
        public event EventHandler OnOpen;
        public event Action<INetLink, INetLinkData> OnReceived;
        public event Action<INetLink> OnClosed;

        public void Connect()
        {
            Task.Run(RunAsync);
        }

        public void Close()
        {
            closing?.Cancel();
        }

        public void SetCryptoTransform(ICryptoTransform transform)
        {
            crypto = transform;
        }

        public void Send(INetLinkData data)
        {
            if (crypto != null && data is IByteArrayLinkData bytes)
            {
                data = new ByteArrayLinkData { Data = crypto.Encrypt(bytes.Data) };
            }
            sending.Wait();
            try
            {
                SendAsync(data).GetAwaiter().GetResult();
            }
            finally
            {
                sending.Release();
            }
        }

        protected abstract string Address { get; }
        protected abstract Task OpenAsync(CancellationToken token);
        protected abstract Task ReceiveAsync(CancellationToken token);
        protected abstract Task SendAsync(INetLinkData data);
        protected abstract void Dispose();

        protected void Received(INetLinkData data)
        {
            if (crypto != null && data is IByteArrayLinkData bytes)
            {
                data = new ByteArrayLinkData { Data = crypto.Decrypt(bytes.Data) };
            }
            OnReceived?.Invoke(this, data);
        }

        private async Task RunAsync()
        {
            var cts = closing = new CancellationTokenSource();
            try
            {
                await OpenAsync(cts.Token);
                context.ReportService.WriteLog("link " + Name + " open: " + Address);
                OnOpen?.Invoke(this, EventArgs.Empty);
                if (heartbeat != null && heartbeat.OnHeart != null)
                {
                    _ = BeatAsync(cts.Token);
                }
                await ReceiveAsync(cts.Token);
            }
            catch (Exception ex) when (!cts.IsCancellationRequested)
            {
                context.ReportService.WriteLog("link " + Name + " error: " + Address + ": " + ex.GetBaseException().Message);
            }
            catch (Exception)
            {
            }
            cts.Cancel();
            Dispose();
            context.ReportService.WriteLog("link " + Name + " closed");
            OnClosed?.Invoke(this);
        }

        private async Task BeatAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    heartbeat.OnHeart(this, context);
                }
                catch (Exception ex)
                {
                    context.ReportService.WriteLog("link " + Name + " heartbeat error: " + ex.GetBaseException().Message);
                }
                try
                {
                    await Task.Delay(TimeSpan.FromSeconds(heartbeat.HeartbeatTimer), token);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }
    }

    public class WebSocketLink : NetLinkBase, IWebSocketLink
    {
        private readonly Uri uri;
        private readonly Dictionary<string, string> cookies = new Dictionary<string, string>();
        private ClientWebSocket socket;

        public WebSocketLink(string name, WebScoketServerEndpoint endpoint, IProtocolContext context, INetLinkHeartbeat heartbeat)
            : base(name, context, heartbeat)
        {
            uri = new Uri(endpoint.Uri);
        }

        public string Origin { get; set; }

        public void SetCookie(string name, string value)
        {
            cookies[name] = value;
        }

        protected override string Address => uri.ToString();

        protected override async Task OpenAsync(CancellationToken token)
        {
            socket = new ClientWebSocket();
            if (Origin != null) socket.Options.SetRequestHeader("Origin", Origin);
            if (cookies.Count > 0)
            {
                socket.Options.SetRequestHeader("Cookie", string.Join("; ", cookies.Select(c => c.Key + "=" + c.Value)));
            }
            bool secure = uri.Scheme == "wss";
            var handler = new SocketsHttpHandler
            {
                UseProxy = false,
                ConnectCallback = (ctx, ct) => ProxyTunnel.OpenAsync(ctx.DnsEndPoint.Host, ctx.DnsEndPoint.Port, secure, ct)
            };
            await socket.ConnectAsync(uri, new HttpMessageInvoker(handler), token);
        }

        protected override async Task ReceiveAsync(CancellationToken token)
        {
            var buffer = new byte[64 * 1024];
            var message = new MemoryStream();
            while (true)
            {
                var result = await socket.ReceiveAsync(buffer, token);
                if (result.MessageType == WebSocketMessageType.Close) return;
                message.Write(buffer, 0, result.Count);
                if (!result.EndOfMessage) continue;
                var bytes = message.ToArray();
                message.SetLength(0);
                if (result.MessageType == WebSocketMessageType.Text)
                {
                    Received(new StringLinkData { Data = Encoding.UTF8.GetString(bytes) });
                }
                else
                {
                    Received(new ByteArrayLinkData { Data = bytes });
                }
            }
        }

        protected override Task SendAsync(INetLinkData data)
        {
            if (data is IStringLinkData text)
            {
                return socket.SendAsync(Encoding.UTF8.GetBytes(text.Data), WebSocketMessageType.Text, true, CancellationToken.None);
            }
            return socket.SendAsync(((IByteArrayLinkData)data).Data, WebSocketMessageType.Binary, true, CancellationToken.None);
        }

        protected override void Dispose()
        {
            socket?.Dispose();
        }
    }

    public class TcpLink : NetLinkBase, ITcpLink
    {
        private readonly TcpServerEndpoint endpoint;
        private Stream stream;

        public TcpLink(string name, TcpServerEndpoint endpoint, IProtocolContext context, INetLinkHeartbeat heartbeat)
            : base(name, context, heartbeat)
        {
            this.endpoint = endpoint;
        }

        public event EventHandler OnReceiveEmptyPacket;

        protected override string Address => endpoint.IPAddr + ":" + endpoint.Port;

        protected override async Task OpenAsync(CancellationToken token)
        {
            stream = await ProxyTunnel.OpenAsync(endpoint.IPAddr, endpoint.Port, false, token);
        }

        protected override async Task ReceiveAsync(CancellationToken token)
        {
            var buffer = new byte[64 * 1024];
            while (true)
            {
                int n = await stream.ReadAsync(buffer, token);
                if (n == 0)
                {
                    OnReceiveEmptyPacket?.Invoke(this, EventArgs.Empty);
                    return;
                }
                Received(new ByteArrayLinkData { Data = buffer.Take(n).ToArray() });
            }
        }

        protected override Task SendAsync(INetLinkData data)
        {
            var bytes = data is IStringLinkData text ? Encoding.UTF8.GetBytes(text.Data) : ((IByteArrayLinkData)data).Data;
            return stream.WriteAsync(bytes, 0, bytes.Length);
        }

        protected override void Dispose()
        {
            stream?.Dispose();
        }
    }

    /// <summary>
    /// Opens a TCP stream to host:port, through the proxy of HTTP_PROXY / HTTPS_PROXY with CONNECT when one is set.
    /// </summary>
    public static class ProxyTunnel
    {
        public static async ValueTask<Stream> OpenAsync(string host, int port, bool secure, CancellationToken token)
        {
            string http = Variable("HTTP_PROXY"), https = Variable("HTTPS_PROXY");
            string proxy = secure ? https ?? http : http ?? https;
            var client = new TcpClient();
            if (proxy == null)
            {
                await client.ConnectAsync(host, port, token);
                return client.GetStream();
            }
            var proxyUri = new Uri(proxy);
            await client.ConnectAsync(proxyUri.Host, proxyUri.Port, token);
            var stream = client.GetStream();
            var request = Encoding.ASCII.GetBytes("CONNECT " + host + ":" + port + " HTTP/1.1\r\nHost: " + host + ":" + port + "\r\n\r\n");
            await stream.WriteAsync(request, token);
            var head = new StringBuilder();
            var one = new byte[1];
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                if (await stream.ReadAsync(one, token) == 0) throw new IOException("proxy closed the tunnel to " + host + ":" + port);
                head.Append((char)one[0]);
            }
            if (head.ToString().Split(' ')[1] != "200")
            {
                client.Dispose();
                throw new IOException("proxy refused " + host + ":" + port + ": " + head.ToString().Split('\r')[0]);
            }
            return stream;
        }

        private static string Variable(string name)
        {
            var value = Environment.GetEnvironmentVariable(name) ?? Environment.GetEnvironmentVariable(name.ToLowerInvariant());
            return string.IsNullOrEmpty(value) ? null : value;
        }
    }
}
