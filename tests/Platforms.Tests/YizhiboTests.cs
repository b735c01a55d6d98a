using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Platforms.Yizhibo.Model;
using Xunit;

namespace Platforms.Tests;

public class YizhiboTests
{
    [Fact]
    public void Registers_by_descriptor_id_with_its_gold_coin()
    {
        using var room = new Room("Yizhibo");
        Assert.Equal("金币", room.Host.Configure.Descriptor.DefaultCurrency.Name);
    }

    [Fact]
    public void Room_connect_logs_in_and_hands_chat_follow_join_count_gifts_and_gift_notices_to_the_host()
    {
        using var room = new Room("Yizhibo");
        room.Host.Join("42");
        Site.WaitFor("WS ws.yizhibo.com/websocket > {\"body\":", "token_\\\":\\\"T\\\",\\\"scid_\\\":\\\"S\\\"", "\"cmdId\":2");
        room.WaitFor("ready room 42 , anchor N (S), gifts 2");
        room.WaitFor("property Room UserCount = 10");
        room.WaitFor("chat a (u1): hi");
        room.WaitFor("follow d (u4)");
        room.WaitFor("join b (u2)");
        room.WaitFor("property Room UserCount = 123");
        room.WaitFor("gift c (u3): 2 x1 free");
        room.WaitFor("gift c (u3): 1 x3");
        room.WaitFor("gift c (u3): 3 x1");
        room.WaitFor("gift g (u7): 1 x1");
        // the join below level 6 and the gift for another room are dropped
        Assert.DoesNotContain(room.Lines, l => l.StartsWith("join e") || l.StartsWith("gift f"));
    }

    [Fact]
    public void Chat_and_follow_read_the_grade_from_level_()
    {
        using var room = new Room("Yizhibo");
        var danmus = new List<Danmu>();
        room.Host.Context.EventMessageService.OnMessage<DanmuReceivedMessage>(m => { lock (danmus) danmus.Add(m.Message); });
        room.Host.Join("42");
        room.WaitFor("follow d");
        lock (danmus)
        {
            Assert.Equal("LV3", danmus.OfType<ChatMessage>().Single().FromUser.Grade.Text);
            var follow = danmus.OfType<FollowMessage>().Single();
            Assert.Equal("attention", follow.ActionId);
            Assert.Equal(1, follow.FromUser.Grade.Level);
        }
    }

    [Fact]
    public void Gift_catalogue_is_priced_in_gold_coins()
    {
        using var room = new Room("Yizhibo");
        var gifts = room.Host.GetGifts("42");
        Assert.Equal(new[] { "1 Rose 10 http://img/1.png", "2 Heart 0 http://img/2.png" }, gifts.Select(g => g.Id + " " + g.Name + " " + g.Prices[0].Value + " " + g.Images[0].Url));
        Assert.Equal("金币", gifts[0].Prices[0].Current.Name);
    }

    [Fact]
    public void Signed_in_user_sends_typed_chat()
    {
        using var room = new Room("Yizhibo");
        // an empty cookie file: GetUser hands back no task, and nobody is signed in
        Assert.Null(room.Host.SignIn(new Dictionary<string, string>()));
        Assert.Equal("me", room.Host.SignIn(new Dictionary<string, string> { ["uid"] = "1" }).NickName);
        // SetAuth fills the session in the background
        Wait.For(() => room.Host.Context.Get<RoomSession>()?.LoginUser?.Id, "the signed-in user");
        room.Host.Join("42");
        room.WaitFor("signed in me (1)");
        Assert.True(room.Host.Say("hello & there"));
        Site.WaitFor("body: scid=S&comment=hello+%26+there&is_carousel=false");
    }

    [Fact]
    public void Query_reloads_the_page_and_sends_gold_coins_and_fans()
    {
        using var room = new Room("Yizhibo");
        room.Host.Join("42");
        int Fans() => room.Lines.Count(l => l == "property Anchor FansNum = 7 (关注)");
        // one from the first frame, one from the query task's first run
        Wait.For(() => Fans() == 2 ? "" : null, "two fan counts");
        room.Host.Query();
        Assert.Equal(3, Fans());
        Assert.Equal(3, room.Lines.Count(l => l == "property Anchor Goldcoin = 5 (金币)"));
    }
}
