/*
 * Holds one decoded packet: its numeric message type and raw payload bytes.
 */
namespace Platforms.Bilibili.Model {
    class BilibiliPacket {
        internal int MsgType;
        internal byte[] Content;
    }
}
