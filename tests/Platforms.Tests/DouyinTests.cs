using System.Collections.Concurrent;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Xunit;

namespace Platforms.Tests;

public class DouyinTests
{
    [Fact]
    public void Registers_by_descriptor_id()
    {
        using var room = new Room("Douyin");
        Assert.Equal("抖音直播", room.Host.Configure.Descriptor.FullName);
        Assert.False(room.Host.Configure.Descriptor.CanSendDanmum);
    }

    [Fact]
    public void Room_connect_hands_ready_chat_and_gift_to_the_host()
    {
        using var room = new Room("Douyin");
        room.Host.Join("42");
        Site.WaitFor("WS live.douyin.com/42/ws open");
        room.WaitFor("ready room 42", "gifts 2");
        room.WaitFor("chat  (): dy : yo");
        Assert.Equal("gift dy (7): 42 x1", room.WaitFor("gift dy (7): 42"));
    }

    [Fact]
    public void Gift_catalogue_comes_from_the_room_gift_list()
    {
        using var room = new Room("Douyin");
        Assert.Equal(new[] { "gift 42 rose 1 RMB", "gift 43 heart 0 RMB" },
            room.Host.GetGifts("42").Select(Calabash.Platform.Hosting.PlatformHost.Describe));
    }

    [Fact]
    public void User_flags_give_the_role_in_order_and_the_fans_club_gives_the_title()
    {
        using var room = new Room("Douyin");
        var danmus = new ConcurrentQueue<UserDanmu>();
        room.Host.Context.EventMessageService.OnMessage<DanmuReceivedMessage>(m => danmus.Enqueue(m.Message as UserDanmu));
        room.Host.Join("42");
        room.WaitFor("gift su (8): 43 x3 free");
        User From(string text) => danmus.OfType<ChatMessage>().First(c => c.Text.StartsWith(text)).FromUser;
        // admin and muted: admin wins; the club name gives the title
        var ad = From("ad :");
        Assert.Equal(UserRole.Admin, ad.Role);
        Assert.Equal(1, ad.Grade.Level);
        Assert.Equal(("3", "fans"), (ad.Titles.Single().Level, ad.Titles.Single().Title));
        // an empty club name takes the first prefer-data entry
        var mu = From("mu :");
        Assert.Equal(UserRole.Banned, mu.Role);
        Assert.Equal(("5", "pre"), (mu.Titles.Single().Level, mu.Titles.Single().Title));
        var dy = From("dy : yo");
        Assert.Equal(UserRole.Default, dy.Role);
        Assert.Null(dy.Titles);
        var gift = danmus.OfType<SendGiftMessage>().First(g => g.GiftId == "43");
        Assert.Equal(UserRole.SuperAdmin, gift.FromUser.Role);
        Assert.True(gift.IsFree);
        Assert.Equal(2, danmus.OfType<SendGiftMessage>().First(g => g.GiftId == "42").Combo);
    }

    [Fact]
    public void Ready_goes_out_once_a_gift_outside_the_list_is_handed_on_and_a_user_without_flags_is_lost_while_the_link_goes_on()
    {
        using var room = new Room("Douyin");
        room.Host.Join("42");
        room.WaitFor("chat  (): dy : still here");
        Assert.Single(room.Lines, l => l.Contains("error: NullReferenceException"));
        Assert.Single(room.Lines, l => l == "gift dy (7): 99 x1");
        Assert.DoesNotContain(room.Lines, l => l.Contains("na :"));
        Assert.Single(room.Lines, l => l.StartsWith("ready room"));
        // the MemberMessage of the first frame is skipped
        Assert.Equal(7, room.Lines.Count(l => l.StartsWith("chat") || l.StartsWith("gift")));
    }
}
