using System.Text;
using Platforms.Zhanqi.Tcp;
using Xunit;

namespace Platforms.Tests;

public class ZhanqiTests
{
    static string Hex(string text) => Convert.ToHexStringLower(Encoding.UTF8.GetBytes(text));

    static byte[] Frame(string json)
    {
        var body = Encoding.UTF8.GetBytes(json);
        return new byte[] { 0xbb, 0xcc, 0, 0, 0, 0 }.Concat(BitConverter.GetBytes(body.Length)).Concat(new byte[] { 0x10, 0x27 }).Concat(body).ToArray();
    }

    [Fact]
    public void Registers_by_descriptor_id()
    {
        using var room = new Room("Zhanqi");
        Assert.True(room.Host.Configure.Descriptor.CanSendDanmum);
    }

    [Fact]
    public void Room_connect_runs_the_page_script_and_hands_count_join_guards_chat_and_gifts_to_the_host()
    {
        using var room = new Room("Zhanqi");
        room.Host.Join("88");
        // page gifts 1 and 2, gift 3 from the public list
        room.WaitFor("ready room 88 Zq title, anchor anchor (100), gifts 3");
        Site.WaitFor("15010 >", Hex("{\"cmdid\":\"svrisokreq\"}"));
        Site.WaitFor("15010 >", "bbcc00000000000000005927");
        Site.WaitFor("15010 >", Hex("{\"cmdid\":\"loginreq\""), Hex("\"gid\":1,"), Hex("\"sid\":\"s\""));
        Site.WaitFor("15010 >", Hex("{\"cmdid\":\"getdefaultuc\",\"roomid\":88"));
        room.WaitFor("property Room UserCount = 5");
        room.WaitFor("property User Power = 15000");
        room.WaitFor("property User UserCount = 9");
        room.WaitFor("join f (7)");
        room.WaitFor("property Room DefendTotal = 1/2");
        room.WaitFor("chat f (7): hello");
        room.WaitFor("gift f (7): 1 x2");
        room.WaitFor("gift f (7): 2 x1 free");
        room.WaitFor("gift f (7): 3 x5");
        room.WaitFor("log 未处理:{\"cmdid\":\"other\"}");
        Assert.DoesNotContain(room.Lines, l => l.Contains("1 x2 free") || l.Contains("3 x5 free"));
    }

    [Fact]
    public void Gift_catalogue_is_the_page_gift_list()
    {
        using var room = new Room("Zhanqi");
        var gifts = room.Host.GetGifts("88");
        Assert.Equal(new[] { "1", "2" }, gifts.Select(g => g.Id));
        Assert.Equal(10, Assert.Single(gifts[0].Prices).Value);
        Assert.Empty(gifts[1].Prices);
    }

    [Fact]
    public void Signed_in_viewer_sends_chat_on_the_link()
    {
        using var room = new Room("Zhanqi");
        var user = room.Host.SignIn(new Dictionary<string, string> { ["sid"] = "x" });
        Assert.Equal("1", user.Id);
        room.Host.Join("88");
        room.WaitFor("signed in n (1)");
        // the send handler is in place once the room is ready
        room.WaitFor("ready room 88");
        Assert.True(room.Host.Say("zq hi"));
        Site.WaitFor("15010 >", Hex("{\"cmdid\":\"chatmessage\""), Hex("\"content\":\"zq hi\""), Hex("\"fromid\":2,"));
    }

    [Fact]
    public void Query_reads_follows_and_fire_power_from_the_page()
    {
        using var room = new Room("Zhanqi");
        room.Host.Join("88");
        room.WaitFor("property Room FansNum = 6");
        room.WaitFor("property Room Power = 15000");
    }

    [Fact]
    public void A_page_without_scripts_falls_back_to_the_topic_page_and_no_server_list_fails_the_join()
    {
        using var room = new Room("Zhanqi");
        Assert.Equal(2, room.Host.GetGifts("77").Count);
        var error = Assert.ThrowsAny<Exception>(() => room.Host.Join("77"));
        Assert.Equal("获取弹幕服务器地址失败", error.GetBaseException().Message);
    }

    [Fact]
    public void Convertor_joins_split_frames_and_drops_a_negative_length()
    {
        using var room = new Room("Zhanqi");
        var parser = new ConvertorContext();
        var two = Frame("{\"a\":1}").Concat(Frame("{\"b\":2}")).ToArray();
        Assert.Empty(parser.parse(two.Take(15).ToArray(), room.Host.Context));
        Assert.Equal(2, parser.parse(two.Skip(15).ToArray(), room.Host.Context).Count);
        var bad = Frame("{}");
        bad[9] = 0xff;
        Assert.Empty(parser.parse(bad, room.Host.Context));
        Assert.Single(parser.parse(Frame("{\"c\":3}"), room.Host.Context));
        room.WaitFor("log 数据包长度无效:-");
    }
}
