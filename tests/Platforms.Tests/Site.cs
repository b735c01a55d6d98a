using System.Collections.Concurrent;
using Calabash.Platform.Hosting;

namespace Platforms.Tests;

/// <summary>
/// The site stand-in, started once for the test run by tests/run, which sets the proxy variables, SSL_CERT_FILE
/// and SITESERVER_LOG, the file of what the clients sent.
/// </summary>
static class Site
{
    public static void Start()
    {
        if (Environment.GetEnvironmentVariable("SITESERVER_LOG") == null || Environment.GetEnvironmentVariable("HTTP_PROXY") == null)
            throw new InvalidOperationException("run the tests with tests/run, which starts the site stand-in");
        // Rooms run side by side here, and plug-ins block pool threads (.Result, Zhangyu's 10 s sleeps): without
        // spare threads their links and requests wait long for a thread.
        ThreadPool.SetMinThreads(64, 64);
    }

    /// <summary>The first line the site logged that contains all of <paramref name="parts"/>, waiting up to 10 s.</summary>
    public static string WaitFor(params string[] parts)
    {
        return Wait.For(() => Lines().FirstOrDefault(l => parts.All(l.Contains)), string.Join(" ", parts));
    }

    public static IEnumerable<string> Lines()
    {
        using var file = new FileStream(Environment.GetEnvironmentVariable("SITESERVER_LOG"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        return new StreamReader(file).ReadToEnd().Split('\n');
    }
}

static class Wait
{
    public static string For(Func<string> find, string what, int seconds = 10)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (DateTime.Now < end)
        {
            var found = find();
            if (found != null) return found;
            Thread.Sleep(50);
        }
        throw new TimeoutException("no line with " + what);
    }
}

/// <summary>One platform joined as stubs/Host joins it, with every line it prints.</summary>
sealed class Room : IDisposable
{
    readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string>();

    public Room(string platformId)
    {
        Site.Start();
        Host = PlatformHost.Load(platformId);
        Host.Output += lines.Enqueue;
    }

    public PlatformHost Host { get; }
    public IEnumerable<string> Lines => lines;

    /// <summary>The first printed line that contains all of <paramref name="parts"/>, waiting up to 10 s.</summary>
    public string WaitFor(params string[] parts)
    {
        return Wait.For(() => lines.FirstOrDefault(l => parts.All(l.Contains)), string.Join(" ", parts) + " in:\n" + string.Join("\n", lines));
    }

    public void Dispose()
    {
        Host.Dispose();
    }
}
