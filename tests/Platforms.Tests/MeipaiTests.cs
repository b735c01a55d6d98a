using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Xunit;

namespace Platforms.Tests;

public class MeipaiTests
{
    [Fact]
    public void Registers_by_descriptor_id()
    {
        using var room = new Room("Meipai");
        Assert.Equal(new[] { "commentNum", "smallLikeNum", "bigLikeNum", "likeNum", "meiBean", "totalUserNum", "userNum", "tourist" },
            room.Host.Configure.Descriptor.Properties.Select(p => p.PropertyName));
    }

    [Fact]
    public void Room_connect_hands_room_figures_join_chat_follow_notices_and_gift_to_the_host()
    {
        using var room = new Room("Meipai");
        room.Host.Join("42");
        Site.WaitFor("WS www.meipai.com/ws/RoomInfo open");
        Site.WaitFor("WS www.meipai.com/ws/MessageInfo open");
        room.WaitFor("ready room 42");
        room.WaitFor("property Self commentNum = 1 (评论)");
        room.WaitFor("property Room tourist = 8 (游客)");
        room.WaitFor("join Tom (1001)");
        room.WaitFor("chat Tom (1001): hi");
        room.WaitFor("follow Tom (1001)");
        room.WaitFor("notice welcome");
        room.WaitFor("notice Tom分享了直播间");
        room.WaitFor("notice Tom被取消管理员");
        room.WaitFor("gift Tom (1001): 7 x1");
    }

    [Fact]
    public void Every_gift_sends_the_list_an_unknown_one_joins_it_once_and_price_0_is_free()
    {
        using var room = new Room("Meipai");
        room.Host.Join("42");
        room.WaitFor("gift Ann (1002): 8 x1 free");
        Assert.Equal(new[] { "gifts changed: 1", "gifts changed: 1", "gifts changed: 2" }, room.Lines.Where(l => l.StartsWith("gifts changed")));
        var flower = room.Host.Context.Get<ProtocolPreparedEventArgs>().Gifts[0];
        Assert.Equal(("flower", 10m, "金币"), (flower.Name, flower.Prices[0].Value, flower.Prices[0].Current.Name));
    }

    [Fact]
    public void A_bad_chat_is_logged_and_skipped_a_leave_sends_nothing_and_a_bad_share_stops_the_list()
    {
        using var room = new Room("Meipai");
        room.Host.Join("42");
        room.WaitFor("log ToChatMessage:");
        room.WaitFor("chat Ann (1002): after");
        room.WaitFor("log error: ArgumentNullException");
        Assert.Single(room.Lines, l => l.StartsWith("join"));
        Assert.DoesNotContain(room.Lines, l => l.Contains(": lost"));
    }
}
