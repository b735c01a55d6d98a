/*
 * Decodes a channel id as a uint32, then a 16-bit roler value, after the base part; nothing is
 * written back.
 */
namespace Platforms.YY
{
    internal class MRolerAndCh : ProtoBase
    {
        ///<remarks>更新的频道</remarks>
        internal uint cid = 0;
        ///<remarks>需要修改的状态</remarks>
        internal ushort roler = 0;

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            this.cid = this.stream.ReadUInt32();
            this.roler = this.stream.ReadUInt16();
        }
    }
}
