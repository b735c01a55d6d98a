/*
 * Frames a message body with a 4-byte header: bits 28 to 31 hold mProtoVer and bits 0 to 27 hold
 * the body length. Marshall reserves the header, lets Marshall_vs write the body, then goes back
 * to fill the header in. Unmarshall reads the header, runs Unmarshall_vs, then sets Position just
 * past the body, whatever that call read.
 */
using System;

namespace Platforms.YY
{
    internal class ProtoBaseEx : ProtoBase
    {
        protected UInt32 mProtoVer = 0;
        internal override void Marshall(YYMemoryStream stream)
        {
            this.stream = stream;
            Int64 pos2 = this.stream.Position;
            this.stream.WriteUInt32(0);
            Marshall_vs(stream);

            Int64 pos3 = this.stream.Position;
            // Header at 10, body ends at 30: len = 30 - 10 - 4 = 16.
            Int64 len = pos3 - pos2 - 4;

            UInt32 v = (UInt32)((mProtoVer << 28) | (len & 0x0FFFFFFF));
            this.stream.Position = pos2;
            this.stream.WriteUInt32(v);
            this.stream.Position = pos3;
        }

        internal override void Unmarshall(YYMemoryStream stream)
        {
            this.stream = stream;
            Int64 pos1 = this.stream.Position;
            UInt32 v = this.stream.ReadUInt32();
            mProtoVer = (v >> 28) & 0x0F;
            UInt32 len = v & 0x0FFFFFFF;
            Unmarshall_vs(this.stream);

            this.stream.Position = pos1 + 4 + len;
        }

        internal virtual void Marshall_vs(YYMemoryStream stream)
        {
            this.stream = stream;
        }

        internal virtual void Unmarshall_vs(YYMemoryStream stream)
        {
            this.stream = stream;
        }
    }
}
