using Xunit;

namespace Platforms.Tests;

public class QQLiveTests
{
    [Fact]
    public void Registers_by_descriptor_id_without_sign_in()
    {
        using var room = new Room("QQLive");
        Assert.Equal("鹅币", room.Host.Configure.Descriptor.DefaultCurrency.Name);
    }

    [Fact]
    public void Room_connect_hands_ready_chat_gift_free_gift_and_join_to_the_host()
    {
        using var room = new Room("QQLive");
        room.Host.Join("10117284");
        Site.WaitFor("WS node-31-danmaku.qiecdn.com/sub > hex:0000009d00100001000000070000000");
        room.WaitFor("ready room 10117284 R, anchor A (42), gifts 2");
        room.WaitFor("property Room UserCount = 5000");
        room.WaitFor("property Anchor Weight = 1t");
        room.WaitFor("chat  (): Tom : hi");
        room.WaitFor("gift Tom (7): 5 x2");
        // free gift and join come as two packets of one message
        room.WaitFor("gift Tom (8): 5 x1");
        room.WaitFor("join Tom (1001)");

        // a room id of another length than eight digits: the join packet's length follows it
        using var shortRoom = new Room("QQLive");
        shortRoom.Host.Join("4321");
        Site.WaitFor("WS node-31-danmaku.qiecdn.com/sub > hex:00000099001000010000000700000000", "6f6e6c696e653a2f2f34333231222c226465766963654964");
    }
}
