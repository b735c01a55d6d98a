using Xunit;

namespace Platforms.Tests;

public class IqiyiTests
{
    [Fact]
    public void Registers_by_descriptor_id()
    {
        using var room = new Room("Iqiyi");
        Assert.Equal("爱奇艺", room.Host.Configure.Descriptor.FullName);
    }

    [Fact]
    public void Room_connect_hands_chat_gift_follow_join_and_forbid_notice_to_the_host()
    {
        using var room = new Room("Iqiyi");
        room.Host.Join("42");
        room.WaitFor("ready room 42", "gifts 1");
        room.WaitFor("chat Tom (1001): hi");
        room.WaitFor("gift Tom (1001): 7 x3");
        // gift 7 is not in the catalogue: it joins it
        room.WaitFor("gifts changed: 2");
        room.WaitFor("follow Tom");
        room.WaitFor("join Tom");
        room.WaitFor("notice Tom被禁言");
        Site.WaitFor("WS livechat-ws.iqiyi.com/ws open");
    }

    [Fact]
    public void Sign_in_gives_an_empty_user()
    {
        using var room = new Room("Iqiyi");
        var user = room.Host.SignIn(new Dictionary<string, string> { ["P00001"] = "x" });
        Assert.NotNull(user);
        Assert.Null(user.Id);
    }
}
