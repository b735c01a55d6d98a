using Xunit;

namespace Platforms.Tests;

public class KuaishouTests
{
    [Fact]
    public void Registers_by_descriptor_id()
    {
        using var room = new Room("Kuaishou");
        Assert.Equal("快手直播", room.Host.Configure.Descriptor.FullName);
    }

    [Fact]
    public void Room_connect_enters_the_room_and_hands_chat_gifts_and_counts_to_the_host()
    {
        using var room = new Room("Kuaishou");
        room.Host.Join("kwai01");
        // CS_ENTER_ROOM with token tk1 and stream id ls1 from the session, then CS_HEARTBEAT
        Site.WaitFor("> hex:080210011a", "0a03746b3112036c7331");
        Site.WaitFor("> hex:08011001");
        room.WaitFor("ready room kwai01", "gifts 2");
        room.WaitFor("chat Tom (u1): hi");
        // gift 1 is a free gift of the session, 2 a paid one, 9 not in its list
        room.WaitFor("gift Tom (u1): 1 x2 free");
        Assert.Equal("gift Tom (u1): 2 x3", room.WaitFor("gift Tom (u1): 2 x3"));
        Assert.Equal("gift Tom (u1): 9 x1", room.WaitFor("gift Tom (u1): 9 x1"));
        room.WaitFor("property Room UserCount = 1.2万");
        room.WaitFor("property Anchor ThumbUp = 345");
        // a comment of show type FEED_HIDDEN is dropped; only the signed-in join says who signed in
        Assert.DoesNotContain(room.Lines, l => l.Contains("hidden") || l.Contains("signed in"));
    }

    [Fact]
    public void Sign_in_reads_the_owner_and_the_room_says_who_signed_in()
    {
        using var room = new Room("Kuaishou");
        var user = room.Host.SignIn(new Dictionary<string, string> { ["userId"] = "1" });
        Assert.Equal("ann01", user.Id);
        Assert.Equal("Ann", user.NickName);
        room.Host.Join("kwai01");
        room.WaitFor("signed in Ann (ann01)");
    }

    [Fact]
    public void Typed_chat_is_sent_for_the_live_stream()
    {
        using var room = new Room("Kuaishou");
        room.Host.SignIn(new Dictionary<string, string> { ["userId"] = "1" });
        room.Host.Join("kwai01");
        Assert.True(room.Host.Say("kuaishou says hi"));
        Site.WaitFor("SendLiveComment", "\"liveStreamId\":\"ls1\",\"content\":\"kuaishou says hi\"");
    }

    [Fact]
    public void A_room_whose_page_fails_fails_the_join()
    {
        using var room = new Room("Kuaishou");
        Assert.ThrowsAny<Exception>(() => room.Host.Join("no-such-room"));
    }
}
