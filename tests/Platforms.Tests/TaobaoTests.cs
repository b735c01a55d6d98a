using Xunit;

namespace Platforms.Tests;

public class TaobaoTests
{
    [Fact]
    public void Registers_its_own_descriptor_and_sign_in_on_Zhihus_protocol()
    {
        using var room = new Room("Taobao");
        var configure = room.Host.Configure;
        Assert.Equal("淘宝", configure.Descriptor.FullName);
        Assert.Equal(typeof(Zhihu.ProtocolInitializer), configure.ProtocolContextInitializer);
        Assert.Equal(typeof(Taobao.AuthService), configure.AuthService);
    }

    [Fact]
    public void Sign_in_reads_the_actor_from_its_own_address()
    {
        using var room = new Room("Taobao");
        var user = room.Host.SignIn(new Dictionary<string, string> { ["token"] = "tok" });
        Assert.Equal("t1", user.Id);
        Assert.Equal("掌柜", user.NickName);
        Site.WaitFor("HTTP GET https://open.taobao.com/drama/xiaohulu/actor");
    }

    [Fact]
    public void Room_connect_runs_through_Zhihus_classes()
    {
        using var room = new Room("Taobao");
        room.Host.Join("tok");
        room.WaitFor("ready room u1", "gifts 1");
        room.WaitFor("chat Tom (u2): hi");
        // Taobao's descriptor lists no properties: the values come without display text
        Assert.Equal("property Room hot_count = 1", room.WaitFor("property Room hot_count"));
    }
}
