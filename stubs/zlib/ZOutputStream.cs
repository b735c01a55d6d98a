// Stand-in for zlib.net's ZOutputStream (not served by the package registry), inflating only: what is written is
// buffered and, on Close/Dispose, inflated (zlib format) into the wrapped stream, which stays open.
using System.IO;
using System.IO.Compression;

namespace zlib
{
    public class ZOutputStream : Stream
    {
        private readonly Stream output;
        private readonly MemoryStream input = new MemoryStream();
        private bool closed;

        public ZOutputStream(Stream output)
        {
            this.output = output;
        }

        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => input.Length;
        public override long Position { get => input.Position; set => throw new System.NotSupportedException(); }

        public override void Write(byte[] buffer, int offset, int count) => input.Write(buffer, offset, count);
        public override void Flush() { }
        public override int Read(byte[] buffer, int offset, int count) => throw new System.NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new System.NotSupportedException();
        public override void SetLength(long value) => throw new System.NotSupportedException();

        protected override void Dispose(bool disposing)
        {
            if (disposing && !closed)
            {
                closed = true;
                input.Position = 0;
                using (var inflater = new ZLibStream(input, CompressionMode.Decompress)) inflater.CopyTo(output);
            }
            base.Dispose(disposing);
        }
    }
}
