using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Platforms.Yingke;
using Platforms.Yingke.InkeMessage;
using Xunit;

namespace Platforms.Tests;

public class YingkeTests
{
    /// <summary>A package as the server sends it: the header, and the body encrypted with the folder's own RC4.</summary>
    internal static byte[] Pack(string buzid, string key, byte[] body) =>
        new Package(1000, IKHead.SerializeToBytes(new IKHead { Appid = "s", Buzid = buzid }), Util.RC4(body, key)).Serializer();

    /// <summary>A buzmsg body: each message in repeated field 1 (key byte 10).</summary>
    internal static byte[] Body(params BusinessMessage[] items)
    {
        var stream = new MemoryStream();
        foreach (var item in items)
        {
            stream.WriteByte(10);
            BusinessMessage.SerializeLengthDelimited(stream, item);
        }
        return stream.ToArray();
    }

    internal static UserInfo Ann => new UserInfo { Nick = "ann", Ptr = "http://x/a.png", Level = 5 };

    [Fact]
    public void Registers_by_descriptor_id_and_offers_no_sign_in()
    {
        using var room = new Room("Yingke");
        Assert.Equal("UserCount", Assert.Single(room.Host.Configure.Descriptor.Properties).PropertyName);
        Assert.Throws<NotImplementedException>(() => room.Host.SignIn(new Dictionary<string, string>()));
    }

    [Fact]
    public void Room_connect_gets_the_token_joins_and_hands_chat_gift_join_count_follow_and_notice_to_the_host()
    {
        using var room = new Room("Yingke");
        room.Host.Join("42");
        // gettoken, body under the placeholder key; joinroom, body under the token "K"
        Site.WaitFor("TCP 127.0.0.1:8300 > hex:", "676574746f6b656e", Convert.ToHexStringLower(Util.RC4(GetTokenReq.SerializeToBytes(new GetTokenReq { Appid = "<APP_ID>", AppToken = "<RC4_KEY>", Uid = 42 }), "<RC4_KEY>")));
        Site.WaitFor("TCP 127.0.0.1:8300 > hex:", "6a6f696e726f6f6d", Convert.ToHexStringLower(Util.RC4(JoinRoomReq.SerializeToBytes(new JoinRoomReq { Uid = 42 }), "K")));
        room.WaitFor("ready room 42");
        room.WaitFor("chat ann (ann): hello");
        room.WaitFor("gifts changed: 1");
        room.WaitFor("gift ann (ann): 7 x1");
        room.WaitFor("join ann (ann)");
        room.WaitFor("property Room UserCount = 321 (在线)");
        room.WaitFor("follow ann (ann)");
        room.WaitFor("notice ann关注了主播");
        room.WaitFor("notice 欢迎来到直播间");
        var gift = Assert.Single(room.Host.Context.Descriptor.GiftList);
        Assert.Equal("玫瑰 10 5", gift.Name + " " + gift.Prices[0].Value + " " + gift.Prices[1].Value);
    }

    [Fact]
    public void Packages_of_one_read_run_in_order_and_failures_unknown_ids_and_types_are_logged()
    {
        using var room = new Room("Yingke");
        var context = room.Host.Context;
        context.Set(new RoomInfo { RC4Key = "K" });
        context.Set(new ProtocolPreparedEventArgs { Gifts = context.Descriptor.GiftList });
        context.Descriptor.GiftList.Add(new Gift { Id = "7" });
        var read = Pack("joinroom", "K", JoinRoomRes.SerializeToBytes(new JoinRoomRes { IkError = 1 }))
            .Concat(Pack("push", "K", new byte[0]))
            .Concat(Pack("buzmsg", "K", Body(
                new BusinessMessage { Buztype = "gift", Content = "我送了2个玫瑰", FromUser = Ann, Gift = new GiftInfo { GiftId = 7, GiftNum = 2 } },
                new BusinessMessage { Buztype = "pk" },
                new BusinessMessage { Buztype = "sysnotify", Content = "ann分享了直播", FromUser = Ann }))).ToArray();
        IProtocolMessageConvertor convertor = new ProtocolMessageConvertor();
        context.ProtocolMessageHandler.Handler(convertor.ToProtocolMessage(null, new ByteArrayLinkData { Data = read }, context), context);

        Assert.Equal(new[] { "log 加入房间失败", "log 未处理包,Buzid：push", "log gift", "log gift record BusinessMessage",
            "gift ann (ann): 7 x2 free", "log 未处理的消息Buztype:pk", "log sysnotify", "notice ann分享了直播" }, room.Lines);
    }
}
