using System.Text;
using Calabash.Platform.Hosting;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Platforms.YY;
using Xunit;

namespace Platforms.Tests;

public class YYTests
{
    [Fact]
    public void Registers_by_descriptor_id_without_sign_in()
    {
        using var room = new Room("YY");
        Assert.Equal("UserCount", room.Host.Configure.Descriptor.Properties.Single().PropertyName);
        Assert.Throws<NotSupportedException>(() => room.Host.SignIn(new Dictionary<string, string> { ["a"] = "b" }));
    }

    [Fact]
    public void Room_connect_runs_both_login_chains_and_hands_chat_count_gift_flower_and_joins_to_the_host()
    {
        using var room = new Room("YY");
        var chats = new List<ChatMessage>();
        room.Host.Context.EventMessageService.OnMessage<DanmuReceivedMessage>(m => { if (m.Message is ChatMessage c) lock (chats) chats.Add(c); });
        room.Host.Join("42");
        // Session: key exchange, AP login (app 259), routers to channelAuther and aplbs
        Site.WaitFor("TCP 192.0.2.10:8001 > hex:", "04320000c800");
        Site.WaitFor("TCP 192.0.2.10:8001 > hex:", "04d60b00c800" + "03010000");
        Site.WaitFor("TCP 192.0.2.10:8001 > hex:", "0bd00700c800", Hex("channelAuther"));
        Site.WaitFor("TCP 192.0.2.10:8001 > hex:", "0bd00700c800", Hex("aplbs_webyy"));
        room.WaitFor("chat Tom (1001): hello");
        room.WaitFor("chat Tom (1001): hi there");
        room.WaitFor("chat Eve (1005): plain");
        room.WaitFor("property Channel UserCount = 321");
        // Service: key exchange (its AP login waits for the key reply), user groups, the gift request of app 15012
        Site.WaitFor("TCP 192.0.2.11:8002 > hex:", "04110000c800");
        Site.WaitFor("TCP 192.0.2.11:8002 > hex:", "58ce0900c800");
        Site.WaitFor("TCP 192.0.2.11:8002 > hex:", "58380100", "a43a0000", "d8070000" + "14000000" + "14000000");
        room.WaitFor("gifts changed: 2");
        room.WaitFor("ready room 42", "gifts 4");
        room.WaitFor("gift Ann (2001): 11 x3");
        room.WaitFor("gift Bob (2002): flower2 x5 free");
        room.WaitFor("join Cat (2003)");
        room.WaitFor("join Dan (2004)");
        // the xml chat gives the noble grade, the fan title and the vip type; a yyentnoble without noble gives no grade
        lock (chats)
        {
            var hello = chats.Single(c => c.Text == "hello").FromUser;
            Assert.Equal(3, hello.Grade.Level);
            Assert.Equal("Fans", hello.Titles.Single().Title);
            Assert.Equal("2", hello.Vip);
            Assert.Null(chats.Single(c => c.Text == "hi there").FromUser.Grade);
        }
    }

    [Fact]
    public void A_failed_anonymous_login_sends_no_AP_login_and_a_router_answer_other_than_200_is_dropped()
    {
        using var room = new Room("YY");
        room.Host.Join("43");
        room.WaitFor("chat Tom (1001): after");
        Thread.Sleep(300);
        Assert.DoesNotContain(room.Lines, l => l.Contains("Service"));
        Assert.Null(Site.Lines().FirstOrDefault(l => l.Contains("TCP 192.0.2.20:8001 > hex:") && l.Contains("04d60b00c800")));
    }

    [Fact]
    public void Gift_catalogue_is_the_two_roses()
    {
        using var room = new Room("YY");
        Assert.Equal(new[] { "flower1", "flower2" }, room.Host.GetGifts("42").Select(g => g.Id));
    }

    [Fact]
    public void Each_link_splits_its_own_stream_into_packets()
    {
        IProtocolMessageConvertor convertor = new ProtocolMessageConvertor();
        var factory = new NetLinkFactory();
        ITcpLink a = factory.CreateTcpLink("a", new TcpServerEndpoint(), null), b = factory.CreateTcpLink("b", new TcpServerEndpoint(), null);
        var ping = YYProtoPacketConvertService.Instance.Pack(new PCS_APPing());
        int Count(INetLink link, byte[] data) => ((IProtocolMessage<List<ProtoPacket>>)convertor.ToProtocolMessage(link, new ByteArrayLinkData { Data = data }, null)).Data.Count;
        Assert.Equal(0, Count(a, ping.Take(5).ToArray()));
        Assert.Equal(2, Count(b, ping.Concat(ping).ToArray()));
        Assert.Equal(1, Count(a, ping.Skip(5).ToArray()));
    }

    [Fact]
    public void Router_headers_read_back_and_leave_the_stream_past_the_finish_flag()
    {
        var router = new PAPRouter { m_ururi = 29470, m_strLoad = new byte[] { 1, 2 } };
        router.m_objAPHdr.m_pClientInfo = new CClientInfo { m_serverName = Encoding.UTF8.GetBytes("channelAuther") };
        router.m_objAPHdr.m_pExtentProp = new CExtentProp();
        router.m_objAPHdr.m_pExtentProp.m_mapExtentProp.Add(PAPRouter.USER_INFO_PCINFO, new byte[] { 9 });
        var stream = new YYMemoryStream();
        router.Marshall(stream);
        stream.WriteUInt32(7);
        stream.Position = 0;
        var read = new PAPRouter();
        read.Unmarshall(stream);
        Assert.Null(read.m_objAPHdr.m_pAppUID);
        Assert.Equal("channelAuther", Encoding.UTF8.GetString(read.m_objAPHdr.m_pClientInfo.m_serverName));
        Assert.Equal(new byte[] { 9 }, read.m_objAPHdr.m_pExtentProp.m_mapExtentProp[PAPRouter.USER_INFO_PCINFO]);
        Assert.Equal(7u, stream.ReadUInt32());
    }

    static string Hex(string text) => Convert.ToHexStringLower(Encoding.UTF8.GetBytes(text));
}
