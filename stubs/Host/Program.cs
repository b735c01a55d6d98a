// The start: stand-in for the host program. Joins one room of one platform and prints what the plug-in hands it.
// dotnet run --project stubs/Host -- <platform id> <room id> [--cookies <file of name=value lines>] [--gifts]
using Calabash.Platform.Hosting;

if (args.Length < 2)
{
    Console.WriteLine("usage: Host <platform id> <room id> [--cookies <file>] [--gifts]");
    return 2;
}
var host = PlatformHost.Load(args[0]);
if (host == null)
{
    Console.WriteLine("no platform " + args[0] + "; the platform ids are:");
    PlatformHost.Platforms().ForEach(c => Console.WriteLine("  " + c.Descriptor.Id));
    return 1;
}
host.Output += line => Console.WriteLine(line);
string roomId = args[1];
try
{
    if (args.Contains("--gifts"))
    {
        host.GetGifts(roomId).ForEach(gift => Console.WriteLine(PlatformHost.Describe(gift)));
        return 0;
    }
    int cookies = Array.IndexOf(args, "--cookies");
    if (cookies > 0)
    {
        var user = host.SignIn(PlatformHost.ReadCookies(args[cookies + 1]));
        Console.WriteLine("user " + PlatformHost.Describe(user));
    }
    host.Join(roomId);
}
catch (Exception ex)
{
    // the innermost cause: GetBaseException would stop at a type initializer's exception
    while (ex.InnerException != null) ex = ex.InnerException;
    Console.WriteLine("failed: " + ex.GetType().Name + ": " + ex.Message);
    return 1;
}
string text;
while ((text = Console.ReadLine()) != null)
{
    host.Say(text);
}
Thread.Sleep(Timeout.Infinite);
return 0;
