using System.Collections.Concurrent;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Xunit;

namespace Platforms.Tests;

public class BilibiliTests
{
    static readonly Dictionary<string, string> Cookies = new Dictionary<string, string> { ["DedeUserID"] = "5", ["bili_jct"] = "c1" };

    [Fact]
    public void Registers_by_descriptor_id()
    {
        using var room = new Room("Bilibili");
        Assert.True(room.Host.Configure.Descriptor.CanSendDanmum);
    }

    [Fact]
    public void Room_connect_authenticates_and_hands_figures_count_join_chat_and_gifts_to_the_host()
    {
        using var room = new Room("Bilibili");
        room.Host.Join("1001");
        // auth packet (op 7) with the room_id of get_info, then the heartbeat (op 2)
        Site.WaitFor("WS live.bilibili.com/ws > hex:0000001f0010000100000007000000017b22726f6f6d6964223a313030317d");
        Site.WaitFor("WS live.bilibili.com/ws > hex:00000010001000010000000200000001");
        room.WaitFor("ready room 1001 t1, anchor anchor (7), gifts 4");
        room.WaitFor("property Room UserCount = 50 (在线)");
        room.WaitFor("property Anchor GiftScore = 3 (积分)");
        room.WaitFor("property 房间 UserCount = 300");
        room.WaitFor("join bob (9)");
        room.WaitFor("chat bob (9): hi");
        // gift 4 is priced in silver seeds in the catalogue, gift 1 in gold
        Assert.Equal("gift bob (9): 1 x2", room.WaitFor("gift bob (9): 1"));
        room.WaitFor("gift bob (9): 4 x1 free");
        room.WaitFor("join cat (8)");
        Assert.DoesNotContain(room.Lines, l => l.StartsWith("signed in"));
    }

    [Fact]
    public void Packets_are_cut_across_and_within_frames_and_ready_goes_out_once()
    {
        using var room = new Room("Bilibili");
        room.Host.Join("1001");
        // after a frame too short to cut, the anchor's chat comes in two frames
        room.WaitFor("chat anchor (7): yo");
        room.WaitFor("log {\"cmd\":\"ROOM_RANK\"");
        Assert.Single(room.Lines, l => l.StartsWith("ready room"));
    }

    [Fact]
    public void Chat_sender_gets_role_vip_grade_face_and_titles()
    {
        using var room = new Room("Bilibili");
        room.Host.Context.Descriptor.GradeList.Add(new UserGrade { Level = 3, Text = "LV3" });
        var users = new ConcurrentQueue<User>();
        room.Host.Context.EventMessageService.OnMessage<DanmuReceivedMessage>(m => { if (m.Message is ChatMessage c) users.Enqueue(c.FromUser); });
        room.Host.Join("1001");
        room.WaitFor("chat anchor (7): yo");
        var bob = users.First(u => u.Id == "9");
        Assert.Equal((UserRole.管理员, "老爷", 3, "http://x/f.png"), (bob.Role, bob.Vip, bob.Grade.Level, bob.FaceUrl));
        Assert.Equal(new[] { "5 fan", " title1" }, bob.Titles.Select(t => t.Level + " " + t.Title));
        var anchor = users.First(u => u.Id == "7");
        Assert.Equal((UserRole.主人, "年费老爷", null), (anchor.Role, anchor.Vip, anchor.Grade));
        Assert.Empty(anchor.Titles);
    }

    [Fact]
    public void Sign_in_from_cookies_is_confirmed_by_the_auth_reply()
    {
        using var room = new Room("Bilibili");
        var user = room.Host.SignIn(Cookies);
        Assert.Equal(("5", "me"), (user.Id, user.NickName));
        room.Host.Join("1001");
        room.WaitFor("signed in me (5)");
    }

    [Fact]
    public void Typed_chat_is_cut_to_20_characters_and_posted_with_the_csrf_cookie()
    {
        using var room = new Room("Bilibili");
        room.Host.SignIn(Cookies);
        room.Host.Join("1001");
        room.WaitFor("signed in me (5)");
        Assert.True(room.Host.Say("0123456789abcdefghijKLMNO"));
        Site.WaitFor("body: ", "msg=0123456789abcdefghij&", "roomid=1001&csrf_token=c1&csrf=c1");
    }

    [Fact]
    public void The_query_task_refreshes_fans_and_gift_score()
    {
        using var room = new Room("Bilibili");
        room.Host.Join("1001");
        room.WaitFor("property 主播 FansNum = 5 (关注)");
        room.WaitFor("property 主播 GiftScore = 3 (积分)");
    }
}
