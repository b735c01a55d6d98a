/*
 * Carries a single uint32, f1, after the base part. Marshall and Unmarshall mirror each other, so
 * a value that is written reads back unchanged.
 */
namespace Platforms.YY
{
    ///<remarks>generic context</remarks>
    internal class PContextField1 : ProtoBase
    {
        internal uint f1 = 0;

        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            this.stream.WriteUInt32(f1);
        }

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            this.f1 = this.stream.ReadUInt32();
        }
    }
}
