using Xunit;

namespace Platforms.Tests;

public class ZhangyuTests
{
    /// <summary>A printed line, waiting 20 s: the convertor sleeps 10 s on the link after the Asign.</summary>
    static string WaitLong(Room room, string part) => Wait.For(() => room.Lines.FirstOrDefault(l => l.Contains(part)), part, 20);

    [Fact]
    public void Registers_by_descriptor_id_without_sign_in()
    {
        using var room = new Room("Zhangyu");
        Assert.Equal(3, room.Host.Configure.Descriptor.Properties.Count);
    }

    [Fact]
    public void Room_connect_joins_three_channels_and_hands_figures_and_chat_to_the_host()
    {
        using var room = new Room("Zhangyu");
        room.Host.Join("1");
        Site.WaitFor("TCP 127.0.0.1:3945 > hex:000000020a00");
        // joins carry sid 9 and magic 7 of the Asign: msg_all, global#<fengyuncid>, Uztmp_<n>
        Site.WaitFor("TCP 127.0.0.1:3945 >", "080910071a", "6d73675f616c6c");
        Site.WaitFor("TCP 127.0.0.1:3945 >", "080910071a", "676c6f62616c2346");
        Site.WaitFor("TCP 127.0.0.1:3945 >", "080910071a", "557a746d705f");
        room.WaitFor("ready room 1", "gifts 2");
        room.WaitFor("property ChatRoom Starfish = 1");
        room.WaitFor("property ChatRoom Popularity = 2");
        room.WaitFor("property ChatRoom FansNum = 3");
        WaitLong(room, "chat zed (u7): hello");
    }

    [Fact]
    public void A_frame_that_fails_is_logged_and_the_rest_of_the_read_is_decoded_up_to_a_cut_length()
    {
        using var room = new Room("Zhangyu");
        room.Host.Join("1");
        // one read: a frame with field 0, a Close, a join without chat, a chat, then two bytes of a next length
        WaitLong(room, "chat zed (u7): still here");
        room.WaitFor("log 包解析异常:Invalid field id: 0");
        room.WaitFor("log Close");
        Assert.Equal(2, room.Lines.Count(l => l.StartsWith("chat")));
    }

    [Fact]
    public void Gift_catalogue_is_the_starfish_and_the_page_gifts_with_id_and_name()
    {
        using var room = new Room("Zhangyu");
        var gifts = room.Host.GetGifts("1");
        Assert.Equal(new[] { "haixing", "g1" }, gifts.Select(g => g.Id));
        Assert.Equal(100m, gifts[1].Prices[0].Value);
        Assert.Equal("章鱼币", gifts[1].Prices[0].Current.Name);
    }
}
