/*
 * Encodes and decodes the voice-disable message, URI_SESS_PDisableVoice. Its value 12290 is the
 * 0x3002 in the class comment. Marshall always writes every field. Unmarshall treats mode with
 * uinfos, and then reason, as optional tails that are read only while bytes remain, so shorter
 * messages still decode.
 */
using System.Collections.Generic;

namespace Platforms.YY
{
    /**
     * URI: 0x3002
     */
    ///URI_SESS_PDisableVoice
    internal class PDisableVoice : ProtoBase
    {
        internal uint uid = 0;
        internal bool disable = false;
        ///<remarks>or top sid</remarks>
        internal uint sid = 0;
        ///<remarks>使用的这个禁言命令请求的用户，uid</remarks>
        internal uint admin = 0;
        internal uint mode = 0;
        internal IList<POnMemberAddExt> uinfos = new List<POnMemberAddExt>();
        ///<remarks>表示禁言原因,为utf8格式</remarks>
        internal byte[] reason = new byte[] { };

        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            this.stream.WriteUInt32(uid);
            this.stream.WriteBoolean(disable);
            this.stream.WriteUInt32(sid);
            this.stream.WriteUInt32(admin);
            this.stream.WriteUInt32(mode);
            // Each POnMemberAddExt is written by its own Marshall, in list order.
            this.stream.WriteList<POnMemberAddExt>(uinfos, (x, y) => y.Marshall(x));
            this.stream.WriteBytes(reason);
        }

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);

            this.uid = this.stream.ReadUInt32();
            this.disable = this.stream.ReadBoolean();
            this.sid = this.stream.ReadUInt32();
            this.admin = this.stream.ReadUInt32();

            // If the stream ends right after admin, mode stays 0 and uinfos keeps its current
            // list, which is empty on a fresh instance.
            if (this.stream.Length > this.stream.Position)
            {
                this.mode = this.stream.ReadUInt32();
                // Each element is decoded into a newly created POnMemberAddExt.
                this.uinfos = this.stream.ReadList<POnMemberAddExt>(x =>
                {
                    POnMemberAddExt ba = new POnMemberAddExt();
                    ba.Unmarshall(x);
                    return ba;
                });
            }
            // This check is separate from the one above, so a message with mode and uinfos but no
            // reason leaves reason as an empty array.
            if (this.stream.Length > this.stream.Position)
            {
                this.reason = this.stream.ReadBytes();
            }
        }
    }
}
