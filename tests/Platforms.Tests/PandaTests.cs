using System.Text;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Platforms.Panda;
using Platforms.Panda.DTO;
using Xunit;

namespace Platforms.Tests;

public class PandaTests
{
    static readonly Dictionary<string, string> Cookies = new Dictionary<string, string> { ["I"] = "r%3D1%26t%3Dtok" };

    [Fact]
    public void Registers_by_descriptor_id()
    {
        using var room = new Room("Panda");
        Assert.True(room.Host.Configure.Descriptor.CanSendDanmum);
    }

    [Fact]
    public void Room_connect_binds_and_hands_chat_counts_gifts_height_join_and_notices_to_the_host()
    {
        using var room = new Room("Panda");
        room.Host.Join("42");
        room.WaitFor("ready room 42", "gifts 2");
        room.WaitFor("property User UserCount = 88");
        room.WaitFor("property User UserSumCount = 9000");
        var bind = "u:-1@1\nts:1\nsign:s\nauthtype:4\nplat:jssdk_pc_web\nversion:0.5.9\npdft:\nnetwork:unknown\ncompress:zlib";
        Site.WaitFor("WS danmu.panda.tv/ > hex:0006000200" + bind.Length.ToString("x2") + Convert.ToHexStringLower(Encoding.ASCII.GetBytes(bind)));
        Site.WaitFor("WS danmu.panda.tv/ > hex:00060000");
        room.WaitFor("log 心跳确认");
        room.WaitFor("chat bob (42): hi");
        room.WaitFor("property ROOM UserCount = 120");
        room.WaitFor("gift amy (43): bamboo x50 free");
        // gift g9 is not in the catalogue: it joins it
        room.WaitFor("gifts changed: 3");
        room.WaitFor("gift amy (43): g9 x2");
        room.WaitFor("property PLATFORM Height = 12 ");
        room.WaitFor("join cat (44)");
        room.WaitFor("log  请 dog吃3个佛跳墙");
        room.WaitFor("log amy 陪 dog看了一场流星雨");
        room.WaitFor("log type:999");
        // a total of 0 is not sent
        Assert.DoesNotContain(room.Lines, l => l.StartsWith("property ROOM UserSumCount"));
    }

    [Fact]
    public void Chat_sender_gets_role_medal_badge_vip_titles_and_avatar()
    {
        using var room = new Room("Panda");
        ChatMessage chat = null;
        room.Host.Context.EventMessageService.OnMessage<DanmuReceivedMessage>(m => chat = chat ?? m.Message as ChatMessage);
        room.Host.Join("42");
        room.WaitFor("chat bob");
        Assert.Equal(UserRole.Manager, chat.FromUser.Role);
        Assert.Equal(ClientType.Android, chat.FromClient);
        Assert.Equal("http://x/a.png", chat.FromUser.FaceUrl);
        Assert.Equal(new[] { "猫 2", "先锋 ", "骑士 " }, chat.FromUser.Titles.Select(t => t.Title + " " + t.Level));
    }

    [Fact]
    public void Room_without_room_info_fails_to_initialize()
    {
        using var room = new Room("Panda");
        Assert.Equal("房间信息获取失败", Assert.Throws<Exception>(() => room.Host.Join("404")).Message);
    }

    [Fact]
    public void Gift_catalogue_is_bamboo_and_the_merged_lists()
    {
        using var room = new Room("Panda");
        var gifts = room.Host.GetGifts("42");
        Assert.Equal(new[] { "bamboo", "g1" }, gifts.Select(g => g.Id));
        Assert.Equal(0.5m, gifts[1].Prices[0].Value);
        Site.WaitFor("ajax_gift_gifts_get?roomid=42&__plat=android_hd");
    }

    [Fact]
    public void Sign_in_reads_the_token_from_cookie_I()
    {
        using var room = new Room("Panda");
        var user = room.Host.SignIn(Cookies);
        Assert.Equal("N (1)", user.NickName + " (" + user.Id + ")");
        Site.WaitFor("ajax_get_myinfo?token=tok");
    }

    [Fact]
    public void Typed_chat_goes_to_the_send_url_with_the_anchor_id()
    {
        using var room = new Room("Panda");
        room.Host.SignIn(Cookies);
        room.Host.Join("42");
        room.WaitFor("signed in N (1)");
        Assert.True(room.Host.Say("hi there"));
        Site.WaitFor("ajax_send_group_msg?token=tok&roomid=42&type=1&content=hi+there&hostid=7");
    }

    [Fact]
    public void Query_reloads_the_page_and_sends_fans_and_height()
    {
        using var room = new Room("Panda");
        room.Host.Join("42");
        int Heights() => room.Lines.Count(l => l == "property Room Height = 345 (身高mm)");
        // one from the link's open, one from the query task's first run
        Wait.For(() => Heights() == 2 ? "" : null, "two heights");
        room.Host.Query();
        Assert.Equal(3, Heights());
        Assert.Equal(3, room.Lines.Count(l => l == "property Room FansNum = 1200 (订阅)"));
    }

    [Fact]
    public void Frames_without_zlib_are_read_plain_and_bad_heads_or_binds_throw()
    {
        using var room = new Room("Panda");
        var context = room.Host.Context;
        context.Set(new Flag());
        IProtocolMessageConvertor convertor = new ProtocolMessageConvertor();
        List<object> Read(string hex) =>
            ((IProtocolMessage<List<object>>)convertor.ToProtocolMessage(null, new ByteArrayLinkData { Data = Convert.FromHexString(hex) }, context)).Data;

        Assert.Empty(Read("000600060003" + "723a30"));
        var json = Encoding.UTF8.GetBytes("{\"type\":\"999\",\"time\":\"1\"}");
        var record = new byte[12].Concat(new byte[] { 0, 0, 0, (byte)json.Length }).Concat(json).ToArray();
        var item = Assert.Single(Read("00060003" + "0000" + ((uint)record.Length).ToString("x8") + Convert.ToHexString(record)));
        Assert.Equal("999", ((WebSocketResult<Newtonsoft.Json.Linq.JObject>)item).type);
        Assert.Equal("bind user failed!", Assert.Throws<Exception>(() => Read("000600060003" + "723a31")).Message);
        Assert.Equal("Wrong value of ve: 5", Assert.Throws<Exception>(() => Read("00050001")).Message);
    }
}
