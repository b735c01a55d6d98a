using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Xunit;

namespace Platforms.Tests;

public class LongzhuTests
{
    [Fact]
    public void Registers_by_descriptor_id()
    {
        using var room = new Room("Longzhu");
        Assert.True(room.Host.Configure.Descriptor.CanSendDanmum);
    }

    [Fact]
    public void Room_connect_hands_counts_chat_joins_and_gifts_to_the_host()
    {
        using var room = new Room("Longzhu");
        room.Host.Join("42");
        Site.WaitFor("WS mbgo.plu.cn/chat/42 open");
        room.WaitFor("ready room 42 Hello, anchor host (7), gifts 2");
        room.WaitFor("property Room Usercount = 120 (在线)");
        room.WaitFor("property Room FansNum = 5 (订阅)");
        room.WaitFor("chat Ann (9): hithere");
        room.WaitFor("join a (9)");
        room.WaitFor("join b (8)");
        room.WaitFor("log 未处理类型：unknown");
        room.WaitFor("gift host (7): 2 x2");
        room.WaitFor("gift b (8): 1 x1 free");
    }

    [Fact]
    public void Senders_get_their_role_and_titles()
    {
        using var room = new Room("Longzhu");
        var danmus = new List<UserDanmu>();
        room.Host.Context.EventMessageService.OnMessage<DanmuReceivedMessage>(m => { lock (danmus) danmus.Add((UserDanmu)m.Message); });
        room.Host.Join("42");
        room.WaitFor("gift b (8)");
        string Describe(UserDanmu d) => d.GetType().Name + " " + d.FromUser.Name + " " + d.FromUser.Role + string.Concat(d.FromUser.Titles.Select(t => " " + t.Title + t.Level));
        lock (danmus)
            Assert.Equal(new[]
            {
                "ChatMessage a Guest M2 守护1",
                "JoinRoomMessage a Guest VIP2",
                "JoinRoomMessage b Manager",
                // a gift sender's medal is dropped
                "SendGiftMessage host Host",
                "SendGiftMessage b Manager",
            }, danmus.Select(Describe));
    }

    [Fact]
    public void Room_without_room_info_fails_to_initialize()
    {
        using var room = new Room("Longzhu");
        Assert.Contains("404", Assert.ThrowsAny<Exception>(() => room.Host.Join("43")).GetBaseException().Message);
    }

    [Fact]
    public void Gift_catalogue_comes_from_the_room_gift_list()
    {
        using var room = new Room("Longzhu");
        Assert.Equal(new[] { "1 Rose 0", "2 Car 100" }, room.Host.GetGifts("42").Select(g => g.Id + " " + g.Name + " " + g.Prices[0].Value));
    }

    [Fact]
    public void Sign_in_asks_the_user_api_only_for_a_signed_in_p1u_id()
    {
        using var room = new Room("Longzhu");
        Assert.Null(room.Host.SignIn(new Dictionary<string, string> { ["p1u_id"] = "-1" }));
        var user = room.Host.SignIn(new Dictionary<string, string> { ["p1u_id"] = "123" });
        Assert.Equal("me (123)", user.Name + " (" + user.Id + ")");
        room.Host.Join("42");
        room.WaitFor("signed in me (123)");
    }
}
