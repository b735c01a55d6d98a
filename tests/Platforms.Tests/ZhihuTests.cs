using System.Collections.Concurrent;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Xunit;

namespace Platforms.Tests;

public class ZhihuTests
{
    [Fact]
    public void Registers_by_descriptor_id()
    {
        using var room = new Room("Zhihu");
        Assert.Equal("知乎平台", room.Host.Configure.Descriptor.FullName);
    }

    [Fact]
    public void Room_connect_hands_statistics_chat_gift_join_follow_member_events_and_alert_to_the_host()
    {
        using var room = new Room("Zhihu");
        room.Host.Join("tok");
        Site.WaitFor("WS open.zhihu.com/drama/dormelor/ws open");
        room.WaitFor("ready room u1", "anchor 主播 (u1), gifts 1");
        room.WaitFor("signed in 主播");
        room.WaitFor("property Room hot_count = 1 (热度)");
        room.WaitFor("property User bullet_uv = 5 (弹幕UV)");
        room.WaitFor("chat Tom (u2): hi");
        room.WaitFor("chat Tom (u2): s");
        Assert.Equal("gift Tom (u2): g1 x2", room.WaitFor("gift Tom (u2): g1"));
        room.WaitFor("join Tom (u2)");
        room.WaitFor("follow Tom (u2)");
        room.WaitFor("chat Ann (u3): q");
        room.WaitFor("chat Tom (u2): m");
        room.WaitFor("chat Tom (u2): r");
        room.WaitFor("notice c");
    }

    [Fact]
    public void Ready_goes_out_once_and_bad_frames_are_lost_while_the_link_goes_on()
    {
        using var room = new Room("Zhihu");
        room.Host.Join("tok");
        // a gift outside the catalogue is free; a frame without admin_type is lost
        room.WaitFor("gift Tom (u2): g9 x1 free");
        room.WaitFor("error: ArgumentNullException");
        room.WaitFor("notice c");
        Assert.Single(room.Lines, l => l.StartsWith("ready room"));
        Assert.DoesNotContain(room.Lines, l => l.Contains(": lost"));
    }

    [Fact]
    public void Admin_type_gives_the_role_and_level_and_fans_team_give_grade_and_title()
    {
        using var room = new Room("Zhihu");
        var users = new ConcurrentQueue<User>();
        room.Host.Context.EventMessageService.OnMessage<DanmuReceivedMessage>(m => users.Enqueue((m.Message as UserDanmu)?.FromUser));
        room.Host.Join("tok");
        room.WaitFor("chat Tom (u2): m");
        var ann = users.First(u => u?.Id == "u3");
        Assert.Equal(UserRole.管理员, ann.Role);
        Assert.Equal(7, ann.Grade.Level);
        var title = Assert.Single(ann.Titles);
        Assert.Equal("fans", title.Title);
        Assert.Equal("2", title.Level);
        Assert.Equal(UserRole.未知, users.First(u => u?.Id == "u2").Role);
    }

    [Fact]
    public void Gift_catalogue_comes_from_all_gifts()
    {
        using var room = new Room("Zhihu");
        var gift = Assert.Single(room.Host.GetGifts("tok"));
        Assert.Equal("gift g1 盐 1 盐币", Calabash.Platform.Hosting.PlatformHost.Describe(gift));
    }

    [Fact]
    public void Sign_in_reads_the_actor_of_the_token_cookie_and_without_one_gives_a_placeholder()
    {
        using var room = new Room("Zhihu");
        var user = room.Host.SignIn(new Dictionary<string, string> { ["token"] = "tok" });
        Assert.Equal("u1", user.Id);
        Assert.Equal("主播", user.NickName);
        var nobody = room.Host.SignIn(new Dictionary<string, string>());
        Assert.Null(nobody.Id);
        Assert.Equal("知乎", nobody.NickName);
    }

    [Fact]
    public void Typed_chat_is_posted_to_the_site()
    {
        using var room = new Room("Zhihu");
        room.Host.Join("tok");
        Assert.True(room.Host.Say("hello zhihu"));
        Site.WaitFor("body: {\"content\":\"hello zhihu\"}");
    }
}
