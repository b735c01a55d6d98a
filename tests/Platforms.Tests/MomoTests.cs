using System.Collections.Concurrent;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Xunit;

namespace Platforms.Tests;

public class MomoTests
{
    [Fact]
    public void Registers_by_descriptor_id()
    {
        using var room = new Room("Momo");
        Assert.Equal(new[] { "StarThumbs", "FansNum", "UserCount" }, room.Host.Configure.Descriptor.Properties.Select(p => p.PropertyName));
    }

    [Fact]
    public void Room_connect_hands_join_likes_counts_chat_and_gift_to_the_host()
    {
        using var room = new Room("Momo");
        room.Host.Join("42");
        Site.WaitFor("WS www.momo.com/ws open");
        room.WaitFor("ready room 42");
        room.WaitFor("join Tom (1001)");
        room.WaitFor("property Star StarThumbs = 15000.0 (点赞)");
        room.WaitFor("property Room UserCount = 321 (人气)");
        room.WaitFor("property Star FansNum = 7 (粉丝)");
        room.WaitFor("property Star FansNum = 11 (粉丝)");
        room.WaitFor("chat Tom (1001): hi");
        room.WaitFor("gift Tom (1001): p1 x3 free");
    }

    [Fact]
    public void Chat_time_is_ticks_a_reply_is_dropped_and_an_unknown_kind_is_logged()
    {
        using var room = new Room("Momo");
        var got = new ConcurrentQueue<Danmu>();
        room.Host.Context.EventMessageService.OnMessage<DanmuReceivedMessage>(m => got.Enqueue(m.Message));
        room.Host.Join("42");
        room.WaitFor("log unhandl type:9");
        Assert.Equal(new DateTime(638000000000000000), got.OfType<ChatMessage>().Single().RecvTime);
        Assert.DoesNotContain(room.Lines, l => l.Contains(": reply"));
    }

    [Fact]
    public void A_like_count_without_bd_fails_alone_and_the_link_goes_on()
    {
        using var room = new Room("Momo");
        room.Host.Join("42");
        room.WaitFor("log error: FormatException");
        room.WaitFor("property Star StarThumbs = 320");
    }
}
