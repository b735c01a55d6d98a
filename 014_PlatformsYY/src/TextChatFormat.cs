/*
 * Encodes and decodes the display format of a text chat: effects, name, clr and height, in that
 * order after the base part. TextChat derives from this class and appends its own fields, so
 * changing this order shifts every TextChat field as well.
 */
namespace Platforms.YY
{
    internal class TextChatFormat : ProtoBase
    {
        internal uint effects = 0;
        internal byte[] name = new byte[] { };
        internal uint clr = 0;
        internal uint height = 0;

        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            this.stream.WriteUInt32(effects);
            this.stream.WriteBytes32(name);
            this.stream.WriteUInt32(clr);
            this.stream.WriteUInt32(height);
        }

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            this.effects = this.stream.ReadUInt32();
            this.name = this.stream.ReadBytes32();
            this.clr = this.stream.ReadUInt32();
            this.height = this.stream.ReadUInt32();
        }
    }
}
