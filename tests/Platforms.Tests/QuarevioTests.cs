using Xunit;

namespace Platforms.Tests;

/// <summary>Frames in tests/data/127.0.0.1_8173.frames, built with the folder's own PacketHelper, EncryptHelper and
/// Proto2 classes: session key "k3y5eed8", uuid u173, artist a1.</summary>
public class QuarevioTests
{
    [Fact]
    public void Registers_by_descriptor_id_without_sign_in_or_chat()
    {
        using var room = new Room("173");
        Assert.False(room.Host.Configure.Descriptor.CanSendDanmum);
    }

    [Fact]
    public void Room_connect_logs_in_enters_and_hands_chat_gifts_join_and_counts_to_the_host()
    {
        using var room = new Room("173");
        room.Host.Join("173");
        // heads of GetTokenReq 112/1, TCPAccessReq 123/0, EnterRoomReq 601/1
        Site.WaitFor("TCP 127.0.0.1:8173 > hex:", "57000608701001");
        Site.WaitFor("TCP 127.0.0.1:8173 > hex:", "570006087b1000");
        Site.WaitFor("TCP 127.0.0.1:8173 > hex:", "08d9041001");
        room.WaitFor("ready room 173", "anchor  (a1)", "gifts 2");
        room.WaitFor("property Room OnlineCount = 42");
        room.WaitFor("property Anchor FansNum = 7");
        room.WaitFor("property Anchor GiftScore = 900");
        room.WaitFor("chat zed (u9): hello");
        room.WaitFor("gift zed (u9): 10000 x3 free");
        room.WaitFor("gift zed (u9): 33 x2");
        room.WaitFor("join amy (u8)");
        // one frame in two writes
        room.WaitFor("chat zed (u9): split");
    }

    [Fact]
    public void Broadcasts_for_another_room_or_artist_joins_without_user_and_game_gifts_are_dropped()
    {
        using var room = new Room("173");
        room.Host.Join("173");
        room.WaitFor("chat zed (u9): to the artist");
        room.WaitFor("chat zed (u9): split");
        Assert.DoesNotContain(room.Lines, l => l.Contains("other") || l.Contains("(u7)"));
        Assert.Equal(2, room.Lines.Count(l => l.StartsWith("gift")));
    }

    [Fact]
    public void Gift_catalogue_is_the_config_list_and_the_fixed_fruit()
    {
        using var room = new Room("173");
        var gifts = room.Host.GetGifts("173");
        Assert.Equal(new[] { "33", "10000" }, gifts.Select(g => g.Id));
        Assert.Equal("http://picture.show.173.com/x.png", gifts[0].Images[0].Url);
        Assert.Equal(10m, gifts[0].Prices[0].Value);
    }

    [Fact]
    public void Periodic_query_asks_again_for_the_three_counts()
    {
        using var room = new Room("173");
        room.Host.Join("173");
        room.WaitFor("property Room OnlineCount = 42");
        int before = Requests("08d8041005");
        room.Host.Query();
        // GetUserNumReq 600/5, SubscribeAnchorSumReq 121/5, GetArtistIncomeReq 117/13
        Wait.For(() => Requests("08d8041005") > before ? "" : null, "a second 600/5");
        Site.WaitFor("TCP 127.0.0.1:8173 > hex:", "08791005");
        Site.WaitFor("TCP 127.0.0.1:8173 > hex:", "0875100d");
    }

    static int Requests(string head) => Site.Lines().Where(l => l.StartsWith("TCP 127.0.0.1:8173 >")).Sum(l => l.Split(head).Length - 1);
}
