using Xunit;

namespace Platforms.Tests;

public class LookTests
{
    [Fact]
    public void Registers_by_descriptor_id()
    {
        using var room = new Room("Look");
        Assert.Equal("Look直播", room.Host.Configure.Descriptor.FullName);
    }

    [Fact]
    public void Room_connect_hands_history_chat_gift_follow_and_join_to_the_host()
    {
        using var room = new Room("Look");
        room.Host.Join("look-room");
        room.WaitFor("ready room 123 Look room, anchor Anna (9), gifts 1");
        Site.WaitFor("> 3:::{\"SID\":13,\"CID\":2", "nimanon_");
        Site.WaitFor("> 3:::{ \"SID\":13,\"CID\":9");
        room.WaitFor("chat zed", ": earlier");
        room.WaitFor("chat zed", ": hello");
        room.WaitFor("gift zed", ": g1 x2");
        room.WaitFor("follow zed");
        room.WaitFor("join zed");
        // the chat without a user is dropped, and the link goes on
        room.WaitFor("chat zed", ": still here");
        Assert.DoesNotContain(room.Lines, l => l.StartsWith("chat") && l.Contains("no user"));
        Site.WaitFor("sid123 > 2::");
    }

    [Fact]
    public void Gift_catalogue_comes_from_the_gift_list_post()
    {
        using var room = new Room("Look");
        var gift = Assert.Single(room.Host.GetGifts("look-room"));
        Assert.Equal("g1", gift.Id);
        Assert.Equal("Rose", gift.Name);
    }
}
