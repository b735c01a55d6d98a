using System.Collections.Concurrent;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Xunit;

namespace Platforms.Tests;

public class QuadarenTests
{
    [Fact]
    public void Registers_by_descriptor_id()
    {
        using var room = new Room("Quadaren");
        Assert.Equal(new[] { "UserCount", "FansNum", "Point" }, room.Host.Configure.Descriptor.Properties.Select(p => p.PropertyName));
    }

    [Fact]
    public void Room_connect_hands_chat_gift_system_text_and_room_figures_to_the_host()
    {
        using var room = new Room("Quadaren");
        room.Host.Join("42");
        Site.WaitFor("WS www.quadaren.com/ws open");
        room.WaitFor("ready room 42", "gifts 0");
        room.WaitFor("chat Tom (1001): hi");
        room.WaitFor("gift Tom (1001): 7 x1");
        room.WaitFor("follow Bob (Bob)");
        room.WaitFor("join Eve (Eve)");
        room.WaitFor("notice 超管提醒: be nice");
        room.WaitFor("property Room UserCount = 5 (在线)");
        room.WaitFor("property Person FansNum = 6 (订阅)");
        room.WaitFor("property Person Point = 7 (触手币)");
    }

    [Fact]
    public void Chat_unwraps_fragments_takes_the_manager_role_and_skips_medals_without_an_image()
    {
        using var room = new Room("Quadaren");
        var got = Received(room);
        room.Host.Join("42");
        room.WaitFor("chat Ann (1002): wrapped");
        var tom = got.OfType<ChatMessage>().First().FromUser;
        Assert.Equal(UserRole.Master, tom.Role);
        Assert.Equal("http://x/m.png", Assert.Single(tom.Titles).Images[0].Url);
        Assert.Equal(UserRole.General, got.OfType<ChatMessage>().Last().FromUser.Role);
    }

    [Fact]
    public void An_unknown_gift_joins_the_list_once_at_its_point_price_and_point_0_is_free()
    {
        using var room = new Room("Quadaren");
        room.Host.Join("42");
        room.WaitFor("gift Ann (1002): 8 x1 free");
        Assert.Equal(new[] { "gifts changed: 1", "gifts changed: 2" }, room.Lines.Where(l => l.StartsWith("gifts changed")));
        Assert.DoesNotContain(room.Lines, l => l.StartsWith("gift Tom (1001): 7 x1 free"));
        var rose = room.Host.Context.Get<ProtocolPreparedEventArgs>().Gifts[0];
        Assert.Equal(("7", 500m, "触手币", 0.001m), (rose.Id, rose.Prices[0].Value, rose.Prices[0].Current.Name, rose.Prices[0].Current.RMB));
    }

    [Fact]
    public void System_text_marks_a_manager_strips_the_join_phrase_and_names_the_welcomed()
    {
        using var room = new Room("Quadaren");
        var got = Received(room);
        room.Host.Join("42");
        room.WaitFor("notice 欢迎新宝宝:Kid");
        Assert.Equal(UserRole.Master, got.OfType<FollowMessage>().Single().FromUser.Role);
        Assert.Equal(UserRole.General, got.OfType<JoinRoomMessage>().Single().FromUser.Role);
    }

    [Fact]
    public void An_item_without_type_stops_its_batch_and_only_the_first_batch_prepares()
    {
        using var room = new Room("Quadaren");
        room.Host.Join("42");
        room.WaitFor("log error: ArgumentNullException");
        Assert.DoesNotContain(room.Lines, l => l.Contains(": lost"));
        Assert.Single(room.Lines, l => l.StartsWith("ready room"));
    }

    static ConcurrentQueue<Danmu> Received(Room room)
    {
        var got = new ConcurrentQueue<Danmu>();
        room.Host.Context.EventMessageService.OnMessage<DanmuReceivedMessage>(m => got.Enqueue(m.Message));
        return got;
    }
}
