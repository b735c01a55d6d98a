/*
 * Extends TextChatFormat with the message body and sd. The base Marshall and Unmarshall handle
 * effects, name, clr and height first; then msg goes through WriteBytes32/ReadBytes32 and sd as a
 * uint32.
 */
namespace Platforms.YY
{
    /// <summary>
    /// Json转成的byte[]
    /// </summary>
    internal class TextChat : TextChatFormat
    {
        /// <summary>
        /// utf8
        /// </summary>
        internal byte[] msg = new byte[] { };
        internal uint sd = 0;

        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            this.stream.WriteBytes32(msg);
            this.stream.WriteUInt32(sd);
        }

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            this.msg = this.stream.ReadBytes32();
            this.sd = this.stream.ReadUInt32();
        }
    }
}
