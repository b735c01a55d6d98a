/*
 * Carries a map of 16-bit keys to raw byte arrays and writes or reads it as one dictionary on the
 * stream.
 */
using System.Collections.Generic;

namespace Platforms.YY
{
    internal class Properties : ProtoBase
    {
        internal IDictionary<ushort, byte[]> props = new Dictionary<ushort, byte[]>();

        internal override void Marshall(YYMemoryStream stream)
        {
            // Must come first: it stores the stream in this.stream, which starts null and which
            // the next line writes through.
            base.Marshall(stream);
            this.stream.WriteDictionary(props, (x, y) => x.WriteUInt16(y), (x, y) => x.WriteBytes(y));
        }

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            props = this.stream.ReadDictionary(x => x.ReadUInt16(), x => x.ReadBytes());
        }
    }
}
