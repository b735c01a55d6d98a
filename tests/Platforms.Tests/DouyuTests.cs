using System.Text;
using Platforms.Douyu.Model;
using Platforms.Douyu.Proto;
using Xunit;

namespace Platforms.Tests;

public class DouyuTests
{
    static string Hex(string stt) => Convert.ToHexStringLower(Encoding.UTF8.GetBytes(stt));

    [Fact]
    public void Registers_by_descriptor_id_without_sign_in_or_chat()
    {
        using var room = new Room("DouyuSea");
        Assert.False(room.Host.Configure.Descriptor.CanSendDanmum);
        Assert.Throws<NotSupportedException>(() => room.Host.SignIn(new Dictionary<string, string> { ["a"] = "b" }));
    }

    [Fact]
    public void Room_connect_hands_login_reply_chat_join_gifts_deserve_noble_and_counts_to_the_host()
    {
        using var room = new Room("DouyuSea");
        room.Host.Join("10");
        Site.WaitFor("TCP 127.0.0.1:8601 > hex:", Hex("type@=loginreq/roomid@=10/"));
        room.WaitFor("ready room 10 r, anchor a (1), gifts 2");
        room.WaitFor("property Anchor Weight = 7");
        room.WaitFor("property Anchor FansNum = 8");
        Site.WaitFor("TCP 127.0.0.1:8601 > hex:", Hex("type@=joingroup/rid@=10/gid@=-9999/"));
        room.WaitFor("chat Tom (5): hi");
        room.WaitFor("join Ann (6)");
        room.WaitFor("gift Tom (5): 1 x2");
        // 191 is in the free list
        room.WaitFor("gift Tom (5): 191 x1 free");
        room.WaitFor("gift Ann (7): Deserve_lev2 x1");
        room.WaitFor("notice Tom开通了贵族[n]");
        room.WaitFor("property Room UserCount = 100");
        room.WaitFor("property User Hot = 200");
        room.WaitFor("property Room NobleOnlieCount = 3");
        // the noble notice of another room is dropped
        Assert.DoesNotContain(room.Lines, l => l.StartsWith("notice Bob"));
    }

    [Fact]
    public void Gift_catalogue_comes_from_the_room_template()
    {
        using var room = new Room("DouyuSea");
        var gift = Assert.Single(room.Host.GetGifts("10"));
        Assert.Equal("g", gift.Name);
        Assert.Equal(1m, gift.Prices.Single().Value);
    }

    [Fact]
    public void Query_stores_the_fetched_room_info_and_hands_it_to_the_host()
    {
        using var room = new Room("DouyuSea");
        room.Host.Join("10");
        room.WaitFor("ready room 10");
        // the query task's first run at join
        room.WaitFor("property User Hot = 9 (热度)");
        var session = room.Host.Context.Get<RoomSession>();
        session.SetValue(DouyuDanmu.FansNum, 0);
        var fetched = new[] { "property Anchor FansNum = 8 (关注)", "property Anchor Weight = 7", "property User Hot = 9 (热度)" };
        int Count(string line) => room.Lines.Count(l => l == line);
        var before = fetched.Select(Count).ToArray();
        room.Host.Query();
        Assert.Equal(8, session.Get<int>(DouyuDanmu.FansNum));
        Assert.Equal(before.Select(n => n + 1), fetched.Select(Count));
    }

    [Fact]
    public void Room_without_a_page_fails_to_join()
    {
        using var room = new Room("DouyuSea");
        Assert.ThrowsAny<Exception>(() => room.Host.Join("404"));
        Assert.DoesNotContain(room.Lines, l => l.Contains("link default open"));
    }

    [Fact]
    public void Stream_parser_keeps_a_partial_frame_and_splits_joined_frames()
    {
        var packet = "type@=keeplive/uc@=1/".ToTcpPacket();
        var joined = packet.Concat("type@=uenter/uid@=2/".ToTcpPacket()).ToArray();
        var parser = new ConvertorContext();
        Assert.Empty(parser.parse(packet.Take(10).ToArray(), null));
        var first = Assert.Single(parser.parse(packet.Skip(10).ToArray(), null));
        Assert.Equal("1", first["uc"]);
        Assert.Equal(new[] { "keeplive", "uenter" }, parser.parse(joined, null).Select(d => d["type"]));
    }
}
