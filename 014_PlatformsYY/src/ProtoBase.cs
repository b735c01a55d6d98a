/*
 * Base for wire messages; Marshall and Unmarshall only store the stream for subclasses to use as
 * this.stream.
 */
namespace Platforms.YY
{
    internal class ProtoBase
    {
        protected YYMemoryStream stream = null;
        internal virtual void Marshall(YYMemoryStream stream)
        {
            this.stream = stream;
        }
        internal virtual void Unmarshall(YYMemoryStream stream)
        {
            this.stream = stream;
        }
    }
}
