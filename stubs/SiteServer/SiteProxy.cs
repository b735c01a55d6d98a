// Stand-in for the streaming sites' web and chat servers: an HTTP proxy on 127.0.0.1 that answers plain HTTP,
// HTTPS (ended with certificates of its own authority), WebSocket and raw TCP tunnels from files in a data folder,
// and logs everything a client sends.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace SiteServer
{
    public class SiteProxy
    {
        static readonly Lazy<X509Certificate2> Authority = new Lazy<X509Certificate2>(CreateAuthority);
        static readonly ConcurrentDictionary<string, X509Certificate2> Leaves = new ConcurrentDictionary<string, X509Certificate2>();

        readonly string data;
        readonly int port;

        public event Action<string> Logged;

        public SiteProxy(string dataFolder, int port)
        {
            data = Path.GetFullPath(dataFolder);
            this.port = port;
        }

        public void Start()
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Log($"listening on 127.0.0.1:{port}, data {data}");
            _ = Task.Run(async () =>
            {
                while (true)
                {
                    var client = await listener.AcceptTcpClientAsync();
                    _ = Task.Run(() => Serve(client));
                }
            });
        }

        /// <summary>Writes the authority's certificate as PEM to path (overwriting) and returns path. A file that holds
        /// other certificates (SSL_CERT_FILE may point at the system bundle) is left alone: that throws.</summary>
        public static string WriteAuthority(string path)
        {
            var found = new X509Certificate2Collection();
            if (File.Exists(path)) found.ImportFromPemFile(path);
            if (found.Any(c => c.Subject != "CN=SiteServer CA"))
                throw new InvalidOperationException($"{path} holds other certificates: not overwritten; point SSL_CERT_FILE at a file of its own");
            File.WriteAllText(path, Authority.Value.ExportCertificatePem() + "\n");
            return path;
        }

        void Log(string line) => Logged?.Invoke(line);

        #region connections

        async Task Serve(TcpClient client)
        {
            string what = "";
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var req = await ReadRequest(stream);
                    if (req == null) return;
                    what = req.Method + " " + req.Target + ": ";
                    if (req.Method == "CONNECT") await Tunnel(client, stream, req.Target);
                    else await Answer(stream, req, new Uri(req.Target).Host, "http");
                }
                catch (Exception e)
                {
                    Log("error: " + what + e.Message + (e.InnerException != null ? " (" + e.InnerException.Message + ")" : ""));
                }
            }
        }

        async Task Tunnel(TcpClient client, Stream stream, string target)
        {
            await Write(stream, "HTTP/1.1 200 Connection Established\r\n\r\n");
            Log("CONNECT " + target);
            int colon = target.LastIndexOf(':');
            string host = target.Substring(0, colon).Trim('[', ']').ToLowerInvariant(), port = target.Substring(colon + 1);

            // Peek (without taking them off the socket) at the first bytes the client sends, waiting at most 500 ms
            // where a raw tunnel has frames to push, else until they come (a busy client may start TLS late).
            var first = new byte[8];
            int wait = File.Exists(Path.Combine(data, $"{host}_{port}.frames")) ? 500_000 : -1;
            int n = client.Client.Poll(wait, SelectMode.SelectRead) ? client.Client.Receive(first, SocketFlags.Peek) : 0;
            if (n > 0 && first[0] == 0x16)
            {
                var ssl = new SslStream(stream);
                await ssl.AuthenticateAsServerAsync(new SslServerAuthenticationOptions { ServerCertificate = Leaves.GetOrAdd(host, CreateLeaf) });
                var req = await ReadRequest(ssl);
                if (req != null) await Answer(ssl, req, host, "https");
                try { await ssl.ShutdownAsync(); } catch { }
            }
            else if (IsRequestLine(first, n))
            {
                var req = await ReadRequest(stream);
                if (req != null) await Answer(stream, req, host, "http");
            }
            else
            {
                var buffer = new byte[65536];
                await Link($"TCP {host}:{port}", Path.Combine(data, $"{host}_{port}.frames"),
                    (bytes, binary) => stream.WriteAsync(bytes).AsTask(),
                    async () =>
                    {
                        int read = await stream.ReadAsync(buffer);
                        return read == 0 ? null : "hex:" + Convert.ToHexStringLower(buffer, 0, read);
                    });
            }
        }

        static bool IsRequestLine(byte[] b, int n)
        {
            int i = 0;
            while (i < n && b[i] >= 'A' && b[i] <= 'Z') i++;
            return i >= 3 && i < n && b[i] == ' ';
        }

        /// <summary>One HTTP request (target absolute or origin-form) on host: a WebSocket upgrade or a file.</summary>
        async Task Answer(Stream stream, Request req, string host, string scheme)
        {
            string pathAndQuery = req.Target.StartsWith('/') ? req.Target : new Uri(req.Target).PathAndQuery;
            string path = pathAndQuery.Split('?')[0];
            if (string.Equals(req.Header("Upgrade"), "websocket", StringComparison.OrdinalIgnoreCase))
            {
                await WebSocketLink(stream, req, host, path);
                return;
            }

            Log($"HTTP {req.Method} {(req.Target.StartsWith('/') ? $"{scheme}://{host}{req.Target}" : req.Target)}");
            if (int.TryParse(req.Header("Content-Length"), out int length) && length > 0)
            {
                var body = new byte[length];
                await stream.ReadExactlyAsync(body);
                Log("  body: " + Encoding.UTF8.GetString(body));
            }

            string file = Path.Combine(data, host, Uri.UnescapeDataString(path).TrimStart('/'));
            if (path.EndsWith('/')) file = Path.Combine(file, "index.html");
            if (!File.Exists(file))
            {
                await Write(stream, "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                return;
            }
            var content = File.ReadAllBytes(file);
            await Write(stream, $"HTTP/1.1 200 OK\r\nContent-Type: {ContentType(file)}\r\nContent-Length: {content.Length}\r\nConnection: close\r\n\r\n");
            if (req.Method != "HEAD") await stream.WriteAsync(content);
        }

        static string ContentType(string file) => Path.GetExtension(file).ToLowerInvariant() switch
        {
            ".json" => "application/json; charset=utf-8",
            ".html" or ".htm" => "text/html; charset=utf-8",
            ".js" => "application/javascript",
            ".xml" => "text/xml",
            "" => "text/plain; charset=utf-8",
            _ => "application/octet-stream",
        };

        async Task WebSocketLink(Stream stream, Request req, string host, string path)
        {
            string accept = Convert.ToBase64String(SHA1.HashData(Encoding.ASCII.GetBytes(req.Header("Sec-WebSocket-Key") + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            string protocol = req.Header("Sec-WebSocket-Protocol")?.Split(',')[0].Trim();
            await Write(stream, "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept
                + (protocol != null ? "\r\nSec-WebSocket-Protocol: " + protocol : "") + "\r\n\r\n");
            var ws = WebSocket.CreateFromStream(stream, new WebSocketCreationOptions { IsServer = true, KeepAliveInterval = TimeSpan.Zero, SubProtocol = protocol });
            string name = (path.EndsWith('/') ? path + "index" : path).TrimStart('/');
            var buffer = new byte[65536];
            await Link($"WS {host}{path}", Path.Combine(data, host, Uri.UnescapeDataString(name) + ".frames"),
                (bytes, binary) => ws.SendAsync(bytes, binary ? WebSocketMessageType.Binary : WebSocketMessageType.Text, true, CancellationToken.None),
                async () =>
                {
                    var message = new MemoryStream();
                    while (true)
                    {
                        var r = await ws.ReceiveAsync(buffer, CancellationToken.None);
                        if (r.MessageType == WebSocketMessageType.Close)
                        {
                            await ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                            return null;
                        }
                        message.Write(buffer, 0, r.Count);
                        if (r.EndOfMessage)
                            return r.MessageType == WebSocketMessageType.Text ? Encoding.UTF8.GetString(message.ToArray()) : "hex:" + Convert.ToHexStringLower(message.ToArray());
                    }
                });
        }

        #endregion

        #region frames

        /// <summary>Pushes the frames of file while logging what receive returns (null: the client closed).</summary>
        async Task Link(string label, string file, Func<byte[], bool, Task> send, Func<Task<string>> receive)
        {
            Log(label + " open");
            var received = new SemaphoreSlim(0);
            var stop = new CancellationTokenSource();
            var push = Task.Run(async () =>
            {
                try
                {
                    await Push(label, file, send, received, stop.Token);
                }
                catch (Exception e) when (!stop.IsCancellationRequested)
                {
                    Log($"error: {label}: {e.Message}");
                }
            });
            try
            {
                string message;
                while ((message = await receive()) != null)
                {
                    Log($"{label} > {message}");
                    received.Release();
                }
                Log(label + " closed");
            }
            finally
            {
                stop.Cancel();
                try { await push; } catch { }
            }
        }

        async Task Push(string label, string file, Func<byte[], bool, Task> send, SemaphoreSlim received, CancellationToken stop)
        {
            if (!File.Exists(file))
            {
                Log($"{label}: no {file}");
                return;
            }
            foreach (var line in File.ReadAllLines(file))
            {
                if (string.IsNullOrWhiteSpace(line) || line.StartsWith('#')) continue;
                if (line == "wait") await received.WaitAsync(stop);
                else if (line.StartsWith("hex:")) await send(Convert.FromHexString(line.Substring(4).Replace(" ", "")), true);
                else await send(Encoding.UTF8.GetBytes(line), false);
            }
        }

        #endregion

        #region HTTP heads

        class Request
        {
            public string Method, Target;
            public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public string Header(string name) => Headers.TryGetValue(name, out var v) ? v : null;
        }

        /// <summary>Reads a request head byte by byte (so no body byte is taken); null when the client sent nothing.</summary>
        static async Task<Request> ReadRequest(Stream stream)
        {
            var head = new List<byte>();
            var one = new byte[1];
            while (!(head.Count >= 4 && head[^4] == '\r' && head[^3] == '\n' && head[^2] == '\r' && head[^1] == '\n'))
            {
                if (await stream.ReadAsync(one) == 0)
                {
                    if (head.Count == 0) return null;
                    throw new IOException("connection closed inside a request head");
                }
                head.Add(one[0]);
            }
            var lines = Encoding.Latin1.GetString(head.ToArray()).Split("\r\n", StringSplitOptions.RemoveEmptyEntries);
            var parts = lines[0].Split(' ');
            var req = new Request { Method = parts[0], Target = parts[1] };
            foreach (var line in lines.Skip(1))
            {
                int colon = line.IndexOf(':');
                if (colon > 0) req.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            return req;
        }

        static Task Write(Stream stream, string text) => stream.WriteAsync(Encoding.ASCII.GetBytes(text)).AsTask();

        #endregion

        #region certificates

        static X509Certificate2 CreateAuthority()
        {
            var rsa = RSA.Create(2048);
            var req = new CertificateRequest("CN=SiteServer CA", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            req.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
            req.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
            req.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(req.PublicKey, false));
            return req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(10));
        }

        static X509Certificate2 CreateLeaf(string host)
        {
            var rsa = RSA.Create(2048);
            var req = new CertificateRequest("CN=" + host, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var names = new SubjectAlternativeNameBuilder();
            if (IPAddress.TryParse(host, out var ip)) names.AddIpAddress(ip); else names.AddDnsName(host);
            req.CertificateExtensions.Add(names.Build());
            req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
            req.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
            // Key identifiers: strict verifiers (OpenSSL's X509_STRICT, as Python 3.13 sets) want them.
            req.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(req.PublicKey, false));
            req.CertificateExtensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(Authority.Value, true, false));
            var serial = RandomNumberGenerator.GetBytes(16);
            serial[0] &= 0x7f;
            using var cert = req.Create(Authority.Value, DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1), serial);
            using var withKey = cert.CopyWithPrivateKey(rsa);
            // Re-imported so that SslStream on Linux can use the private key.
            return X509CertificateLoader.LoadPkcs12(withKey.Export(X509ContentType.Pfx), null);
        }

        #endregion
    }
}
