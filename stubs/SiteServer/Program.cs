// Stand-in for the streaming sites' web and chat servers: starts the proxy of SiteProxy.cs.
// dotnet run --project stubs/SiteServer -- <data folder> <port>
using SiteServer;

if (args.Length < 2) { Console.WriteLine("usage: SiteServer <data folder> <port>"); return 1; }
var proxy = new SiteProxy(args[0], int.Parse(args[1]));
proxy.Logged += Console.WriteLine;
var caFile = Environment.GetEnvironmentVariable("SSL_CERT_FILE");
if (!string.IsNullOrEmpty(caFile)) Console.WriteLine("CA written to " + SiteProxy.WriteAuthority(caFile));
proxy.Start();
await Task.Delay(Timeout.Infinite);
return 0;
