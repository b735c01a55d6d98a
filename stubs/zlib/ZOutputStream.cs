// Stand-in for zlib.net's ZOutputStream (the package is not served): a write-only stream that collects the zlib
// data written to it and, on Close/Dispose, inflates it into the wrapped stream, which it leaves open.
using System;
using System.IO;
using System.IO.Compression;

namespace zlib
{
    public class ZOutputStream : Stream
    {
        private readonly Stream output;
        private readonly MemoryStream input = new MemoryStream();

        public ZOutputStream(Stream output)
        {
            this.output = output;
        }

        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        public override void Write(byte[] buffer, int offset, int count)
        {
            input.Write(buffer, offset, count);
        }

        public override void Flush()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && input.CanRead)
            {
                input.Position = 0;
                using (var inflater = new ZLibStream(input, CompressionMode.Decompress))
                {
                    inflater.CopyTo(output);
                }
            }
            base.Dispose(disposing);
        }

        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }
}
