/*
 * Encodes and decodes a channel text chat message. PTextChatServiceRes derives from this class
 * without changes, so both messages share this layout. Marshall writes every field. Unmarshall
 * reads nick and extInfo only when bytes remain after reserver2, so a shorter message decodes with
 * nick empty and extInfo untouched.
 */
using System.Linq;

namespace Platforms.YY
{
    /// <summary>
    /// URI_SERVICE_PTextChatServiceReq
    /// </summary>
    internal class PTextChatServiceReq : ProtoBase
    {
        /** uid */
        internal uint from = 0;
        /** top sid */
        internal uint topsid = 0;
        /** sub sid */
        internal uint sid = 0;
        /** 文本Json信息 */
        internal byte[] chat = new byte[] { };
        /** reserver1 */
        internal byte[] reserver1 = new byte[] { };
        /** reserver2 */
        internal byte[] reserver2 = new byte[] { };
        /** 昵称 */
        internal byte[] nick = new byte[] { };
        /** 扩展属性 **/
        internal TextChatExProperties extInfo = new TextChatExProperties();

        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            this.stream.WriteUInt32(from);
            this.stream.WriteUInt32(topsid);
            this.stream.WriteUInt32(sid);
            this.stream.WriteBytes(chat);
            this.stream.WriteBytes(reserver1);
            this.stream.WriteBytes(reserver2);
            this.stream.WriteBytes(nick);
            // extInfo writes itself through TextChatExProperties.Marshall, which only calls
            // Properties.Marshall.
            this.extInfo.Marshall(this.stream);
        }

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            this.from = this.stream.ReadUInt32();
            this.topsid = this.stream.ReadUInt32();
            this.sid = this.stream.ReadUInt32();
            this.chat = this.stream.ReadBytes();
            this.reserver1 = this.stream.ReadBytes();
            this.reserver2 = this.stream.ReadBytes();
            // nick and extInfo share one guard, so either both are read or neither is.
            if (this.stream.Length > this.stream.Position)
            {
                this.nick = this.stream.ReadBytes();
                // Decodes into the existing extInfo instance instead of a new one, unlike the
                // nested reads in PDlUserGroupMsg and PSS_GetSubChannelInfoRes.
                this.extInfo.Unmarshall(this.stream);
            }
        }
    }
}
