using System.Collections.Concurrent;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Xunit;

namespace Platforms.Tests;

public class LaifengTests
{
    [Fact]
    public void Registers_by_descriptor_id()
    {
        using var room = new Room("Laifeng");
        Assert.True(room.Host.Configure.Descriptor.CanSendDanmum);
    }

    [Fact]
    public void Room_connect_hands_ready_counts_join_chat_star_gift_notice_and_follow_to_the_host()
    {
        using var room = new Room("Laifeng");
        room.Host.Join("42");
        Site.WaitFor("websocket/ > 5:::{\"name\":\"enter\"", "\"isPushHis\":\"1\",\"roomid\":\"42\"");
        Site.WaitFor("websocket/ > 5:::{\"name\":\"ScreenStatInfo\"");
        // the gift map's two gifts and the three free stars
        room.WaitFor("ready room 42", "anchor Anna (7)", "gifts 5");
        room.WaitFor("property Room UserCount = 1");
        room.WaitFor("join bob (9)");
        room.WaitFor("chat bob (9): hello");
        room.WaitFor("gift bob (9): Free_Star2 x1 free");
        room.WaitFor("gift bob (9): 1 x3");
        room.WaitFor("follow ann (8)");
        room.WaitFor("follow cat (6)");
        room.WaitFor("property User UserCount = 5");
        room.WaitFor("property Room FansNum = 8");
        Site.WaitFor("ws.notify.laifeng.com/socket.io/1/websocket/ > 2::");
    }

    [Fact]
    public void Gift_catalogue_keeps_the_gifts_of_the_gift_array()
    {
        using var room = new Room("Laifeng");
        var gift = Assert.Single(room.Host.GetGifts("42"));
        Assert.Equal("1 rose 10 星币", gift.Id + " " + gift.Name + " " + gift.Prices[0].Value + " " + gift.Prices[0].Current.Name);
    }

    [Fact]
    public void Sign_in_from_cookies_puts_the_link_cookies_in_enter_and_chat_goes_out_as_the_user()
    {
        using var room = new Room("Laifeng");
        var user = room.Host.SignIn(new Dictionary<string, string> { ["uk"] = "u1", ["yktk"] = "abc", ["other"] = "x" });
        Assert.Equal("me u1", user.NickName + " " + user.Id);
        room.Host.Join("42");
        room.WaitFor("signed in me (u1)");
        Site.WaitFor("> 5:::{\"name\":\"enter\"", "\"yktk\":\"abc\"");
        room.WaitFor("ready room 42");
        room.Host.Say("hi from u1");
        Site.WaitFor("> 5:::{\"name\":\"Chat\",\"args\":[{\"m\":\"hi from u1\",\"ai\":\"0\",\"r\":\"u1\"");
    }

    [Fact]
    public void Medals_give_the_admin_role_and_stage_titles_and_the_anchor_id_the_anchor_role()
    {
        using var room = new Room("Laifeng");
        var users = new ConcurrentQueue<User>();
        room.Host.Context.EventMessageService.OnMessage<DanmuReceivedMessage>(m => users.Enqueue(((UserDanmu)m.Message).FromUser));
        room.Host.Join("42");
        // printed after the last chat is handed on
        room.WaitFor("property Room UserCount = 11");
        var bob = users.First(u => u.Id == "9");
        Assert.Equal(UserRole.RoomAdmin, bob.Role);
        // medal 5 is of type 7, named by the stage map "am"; the admin medal 3 is no title
        Assert.Equal("s", Assert.Single(bob.Titles).Title);
        Assert.Equal("http://x/f.png", bob.FaceUrl);
        Assert.Equal(UserRole.Anchor, users.Last(u => u.Id == "7").Role);
    }

    [Fact]
    public void A_broken_event_is_logged_and_a_second_stats_reply_as_on_reconnect_is_ready_again()
    {
        using var room = new Room("Laifeng");
        room.Host.Join("42");
        room.WaitFor("log Value cannot be null");
        room.WaitFor("chat Anna (7): still here");
        room.WaitFor("property Room UserCount = 11");
        Assert.Equal(2, room.Lines.Count(l => l.StartsWith("ready room 42")));
    }

    [Fact]
    public void A_room_not_live_sends_enter_only_and_logs_it()
    {
        using var room = new Room("Laifeng");
        room.Host.Join("43");
        room.WaitFor("log Information 目前暂无直播");
        Site.WaitFor("ws2.notify.laifeng.com/socket.io/1/websocket/ > 5:::{\"name\":\"enter\"", "\"isPushHis\":\"0\"");
        Assert.DoesNotContain(room.Lines, l => l.StartsWith("ready"));
    }
}
