using System.Collections.Concurrent;
using System.Text;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Xunit;

namespace Platforms.Tests;

public class LaTests
{
    [Fact]
    public void Registers_by_descriptor_id()
    {
        using var room = new Room("Callarel");
        Assert.True(room.Host.Configure.Descriptor.CanSendDanmum);
    }

    [Fact]
    public void Room_connect_logs_in_joins_and_hands_chat_gift_join_follow_and_figures_to_the_host()
    {
        using var room = new Room("Callarel");
        room.Host.Join("42");
        // Login.Req, the header-only heartbeat, then RoomJoin.Req for the anchor's uid 7
        Site.WaitFor("m-ws.callarel.tv/ws > hex:00000000200000007bf41f61");
        Site.WaitFor("m-ws.callarel.tv/ws > hex:00000000100000000000000000000000");
        Site.WaitFor("m-ws.callarel.tv/ws > hex:0000000012000000e8b7dcb4000000000807");
        room.WaitFor("ready room 42 show, anchor Amy (7), gifts 2");
        room.WaitFor("property Room FansNum = 3");
        room.WaitFor("chat Tom (1001): hi");
        // gift 1 costs 0, gift 2 costs 10, gift 9 is not in the list
        room.WaitFor("gift Tom (1001): 1 x2 free");
        Assert.Equal("gift Tom (1001): 2 x3", room.WaitFor("gift Tom (1001): 2 x3"));
        Assert.Equal("gift Tom (1001): 9 x1", room.WaitFor("gift Tom (1001): 9 x1"));
        room.WaitFor("join Tom (1001)");
        room.WaitFor("follow Tom (1001)");
        room.WaitFor("property User StarLight = 5");
        room.WaitFor("property Room UserCount = 100");
        room.WaitFor("property User FightingCapacity = 123");
    }

    [Fact]
    public void Gift_catalogue_comes_from_the_gift_list()
    {
        using var room = new Room("Callarel");
        var gifts = room.Host.GetGifts("42");
        Assert.Equal(new[] { "1", "2" }, gifts.Select(g => g.Id));
        Assert.Equal(new[] { 0m, 10m }, gifts.Select(g => g.Prices[0].Value));
    }

    [Fact]
    public void Typed_chat_goes_out_as_chat_up()
    {
        using var room = new Room("Callarel");
        room.Host.Join("42");
        room.WaitFor("ready room 42");
        Assert.True(room.Host.Say("la says hi"));
        Site.WaitFor("m-ws.callarel.tv/ws > hex:", "2301d670", Convert.ToHexStringLower(Encoding.UTF8.GetBytes("la says hi")));
    }

    [Fact]
    public void Chat_keeps_the_portrait_id_reads_role_and_client_and_drops_h1_and_unknown_types()
    {
        using var room = new Room("Callarel");
        var chats = new ConcurrentQueue<ChatMessage>();
        room.Host.Context.EventMessageService.OnMessage<DanmuReceivedMessage>(m => { if (m.Message is ChatMessage c) chats.Enqueue(c); });
        room.Host.Join("42");
        room.WaitFor("chat Ann (1002): yo");
        var hi = chats.Single(c => c.Text == "hi");
        Assert.Equal("https://aimg.shouyintv.cn/abc.png", hi.FromUser.FaceUrl);
        Assert.Equal(UserRole.Anchor, hi.FromUser.Role);
        Assert.Equal(ClientType.IOS, hi.FromClient);
        // an unknown platform is logged and read as PC
        room.WaitFor("log 未处理的设备类型web");
        Assert.Equal(ClientType.PC, chats.Single(c => c.Text == "yo").FromClient);
        Assert.DoesNotContain(chats, c => c.Text == "hidden");
        room.WaitFor("log TypeNumber：5");
    }

    [Fact]
    public void A_room_without_info_fails_the_join()
    {
        using var room = new Room("Callarel");
        Assert.ThrowsAny<Exception>(() => room.Host.Join("43"));
    }
}
