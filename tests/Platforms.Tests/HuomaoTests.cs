using System.Collections.Concurrent;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Xunit;

namespace Platforms.Tests;

public class HuomaoTests
{
    [Fact]
    public void Registers_by_descriptor_id()
    {
        using var room = new Room("Huomao");
        Assert.Equal(new[] { "UserCount", "FansNum", "BeansCount" }, room.Host.Configure.Descriptor.Properties.Select(p => p.PropertyName));
    }

    [Fact]
    public void Room_connect_logs_in_beats_and_hands_chat_join_gifts_and_online_count_to_the_host()
    {
        using var room = new Room("Huomao");
        room.Host.Join("888");
        room.WaitFor("ready room 888 Night, anchor Cat (1001), gifts 3");
        // op 7 with {"Uid":1001,"Rid":2002}, then the bare op 2 heartbeat
        Site.WaitFor("WS goim.huomao.com/sub > hex:000000270010000100000007000000017b22556964223a313030312c22526964223a323030327d");
        Site.WaitFor("WS goim.huomao.com/sub > hex:00000010001000010000000200000001");
        room.WaitFor("chat Tom (7): hi");
        room.WaitFor("join Star (1870709)");
        room.WaitFor("gift Tom (7): beans x4 free");
        room.WaitFor("gift Tom (7): 2 x3");
        room.WaitFor("property Room UserCount = 12 (在线)");
    }

    [Fact]
    public void Gift_catalogue_is_beans_then_both_labels_without_repeats()
    {
        using var room = new Room("Huomao");
        var gifts = room.Host.GetGifts("888");
        Assert.Equal(new[] { "beans", "1", "2" }, gifts.Select(g => g.Id));
        Assert.Equal(10, gifts[2].Prices[0].Value);
        Assert.Equal("https://www.huomao.com/c.png", gifts[2].EffectBackgroundImages.Single().Url);
        // a page without channelOneInfo gives the room's ids from its chat config script
        Assert.Equal(gifts.Select(g => g.Id), room.Host.GetGifts("889").Select(g => g.Id));
    }

    [Fact]
    public void Sign_in_reads_the_user_and_the_link_reports_it()
    {
        using var room = new Room("Huomao");
        var user = room.Host.SignIn(new Dictionary<string, string> { ["token"] = "x" });
        Assert.Equal("42", user.Id);
        room.Host.Join("888");
        room.WaitFor("signed in Ann (42)");
    }

    [Fact]
    public void Query_sends_subscribers_from_the_page_and_beans_from_the_room_info()
    {
        using var room = new Room("Huomao");
        room.Host.Join("888");
        room.WaitFor("property Broadcaster FansNum = 77 (关注)");
        room.WaitFor("property Broadcaster BeansCount = 5 (仙能)");
    }

    [Fact]
    public void Chat_and_join_take_titles_role_grade_time_and_client_from_the_message()
    {
        using var room = new Room("Huomao");
        var got = Received(room);
        room.Host.Join("888");
        room.WaitFor("join Star");
        var chat = got.OfType<ChatMessage>().First();
        Assert.Equal(UserRole.Allowner, chat.FromUser.Role);
        Assert.Equal(new[] { "F", "子爵" }, chat.FromUser.Titles.Select(t => t.Title));
        Assert.Equal("3", chat.FromUser.Grade.Text);
        Assert.Equal(new DateTime(2020, 9, 13, 20, 26, 40), chat.RecvTime);
        Assert.Equal(ClientType.WebSite, chat.FromClient);
        var join = got.OfType<JoinRoomMessage>().Single();
        Assert.Equal(UserRole.MediaStar, join.FromUser.Role);
        Assert.Equal(ClientType.MobileApp, join.FromClient);
    }

    [Fact]
    public void A_gift_not_in_the_list_joins_it_at_price_0_and_counts_free()
    {
        using var room = new Room("Huomao");
        room.Host.Join("888");
        room.WaitFor("gifts changed: 3");
        room.WaitFor("gifts changed: 4");
        room.WaitFor("gift Tom (7): 9 x1 free");
        var added = room.Host.Context.Get<ProtocolPreparedEventArgs>().Gifts.Last();
        Assert.Equal("9", added.Id);
        Assert.Equal("猫币", added.Prices[0].Current.Name);
        Assert.DoesNotContain(room.Lines, l => l.StartsWith("gift Tom (7): 2 x3 free"));
    }

    [Fact]
    public void A_chat_without_barrage_and_a_cut_packet_are_dropped_and_the_link_goes_on()
    {
        using var room = new Room("Huomao");
        room.Host.Join("888");
        room.WaitFor("log error: NullReferenceException");
        room.WaitFor("property Room UserCount = 12");
        Assert.DoesNotContain(room.Lines, l => l.Contains("UserCount = 99"));
    }

    static ConcurrentQueue<Danmu> Received(Room room)
    {
        var got = new ConcurrentQueue<Danmu>();
        room.Host.Context.EventMessageService.OnMessage<DanmuReceivedMessage>(m => got.Enqueue(m.Message));
        return got;
    }
}
