/*
 * Plain holder for a packet's bytes, URI, length and result code.
 */
using System;

namespace Platforms.YY
{
    internal class ProtoPacket
    {
        internal byte[] mBuffer;
        internal UInt32 mUri;
        internal int mLen;
        internal short mRes = 200; //默认为成功
    }
}
