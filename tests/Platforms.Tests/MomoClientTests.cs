using System.Text;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Platforms.MomoClient;
using Xunit;

namespace Platforms.Tests;

public class MomoClientTests
{
    /// <summary>A frame of the local client: the 24-byte header (name in both name fields, code at 16) and the JSON body.</summary>
    static byte[] Frame(char type, string name, string json = "", int code = 0)
    {
        var body = Encoding.UTF8.GetBytes(json);
        var head = new byte[24];
        new byte[] { 0xFA, 0xFF, 1, (byte)type }.CopyTo(head, 0);
        Encoding.ASCII.GetBytes(name).CopyTo(head, 4);
        Encoding.ASCII.GetBytes(name).CopyTo(head, 8);
        BitConverter.GetBytes(body.Length).CopyTo(head, 12);
        BitConverter.GetBytes(code).CopyTo(head, 16);
        head[23] = PackageUtil.Check(head.Take(23).ToArray());
        return head.Concat(body).ToArray();
    }

    /// <summary>Joins as the host does (the room connect fails here, after the room data is set) and returns a reader of chunks.</summary>
    static Action<byte[]> Joined(Room room)
    {
        var cause = Assert.ThrowsAny<Exception>(() => room.Host.Join("1"));
        while (cause.InnerException != null) cause = cause.InnerException;
        Assert.IsType<PlatformNotSupportedException>(cause);
        IProtocolMessageConvertor convertor = new ProtocolMessageConvertor();
        var context = room.Host.Context;
        return chunk => context.ProtocolMessageHandler.Handler(convertor.ToProtocolMessage(null, new ByteArrayLinkData { Data = chunk }, context), context);
    }

    [Fact]
    public void Registers_by_descriptor_id()
    {
        using var room = new Room("MomoClient");
        Assert.Equal("陌陌开播器版", room.Host.Configure.Descriptor.FullName);
        Assert.True(room.Host.Configure.Descriptor.CanSendDanmum);
    }

    [Fact]
    public void Sign_in_gives_the_fixed_user()
    {
        using var room = new Room("MomoClient");
        Assert.Equal("陌陌开播器", room.Host.SignIn(new Dictionary<string, string>()).NickName);
    }

    [Fact]
    public void Room_connect_cannot_open_the_named_map_here_and_a_login_reply_of_code_0_alone_makes_the_room_ready()
    {
        using var room = new Room("MomoClient");
        var read = Joined(room);
        read(Frame('R', "LG", code: 1));
        Assert.Empty(room.Lines);
        read(Frame('R', "LG"));
        Assert.Equal(new[] { "ready room momoClient1 , anchor  (), gifts 0", "signed in 陌陌开播器 ()" }, room.Lines);
    }

    [Fact]
    public void List_gift_and_chat_frames_reach_the_host_across_reads_and_other_names_empty_bodies_and_types_are_dropped()
    {
        using var room = new Room("MomoClient");
        var read = Joined(room);
        var chat = Frame('Q', "CHAT", "{\"Message\":[{\"data\":\"hi\",\"lvl\":12,\"name\":\"u2\",\"faceUrl\":\"http://x/f.png\"}]}");
        // a frame of an unknown type is stepped over, so the reader ends
        var first = Task.Run(() => read(Frame('Q', "LIST", "{\"products\":[{\"name\":\"rose\",\"image\":\"http://x/r.png\",\"price\":1}]}")
            .Concat(Frame('Q', "GIFT", "{\"gift\":[{\"name\":\"rose\",\"price\":1,\"userName\":\"u1\",\"num\":3},{\"name\":\"lily\",\"price\":5,\"userName\":\"u1\",\"num\":1}]}"))
            .Concat(Frame('Q', "XXXX", "{}")).Concat(Frame('Q', "NONE")).Concat(Frame('S', "XXXX")).Concat(chat.Take(30)).ToArray()));
        Assert.True(first.Wait(5000));
        read(chat.Skip(30).ToArray());
        Assert.Equal(new[] { "gifts changed: 1", "log gift record JObject", "gift u1 (u1): rose x3", "gifts changed: 2",
            "log gift record JObject", "gift u1 (u1): lily x1", "chat u2 (u2): hi" }, room.Lines);
        var gifts = room.Host.Context.Get<ProtocolPreparedEventArgs>().Gifts;
        Assert.Equal(new[] { "rose http://x/r.png 1", "lily  5" }, gifts.Select(g => g.Name + " " + g.Images.FirstOrDefault()?.Url + " " + g.Prices[0].Value));
    }
}
