/*
 * Reassembles whole packets from byte chunks that may split or join packets. Each call appends the
 * chunk after the bytes still unconsumed in one growing buffer, then reads a length at the current
 * start. That length covers the whole packet, prefix included, since exactly that many bytes are
 * read from the start. Full packets go to the convert service; a partial tail stays in the buffer
 * for the next call.
 */
using System;
using System.Collections.Generic;

namespace Platforms.YY
{
    sealed class ProtocolMessageToPacketConvertor
    {
        public ProtocolMessageToPacketConvertor() { }
        YYProtoPacketConvertService service = YYProtoPacketConvertService.Instance;
        YYMemoryStream mRecvBuff = new YYMemoryStream();
        int mStart = 0;
        int mLen = 0;

        internal List<ProtoPacket> GeneratePacket(byte[] data)
        {
            List<ProtoPacket> pks = new List<ProtoPacket>();
            if (data == null)
                return pks;
            int size = 0;
            mRecvBuff.Position = mStart + mLen;
            mRecvBuff.Write(data, 0, data.Length);
            mRecvBuff.Position = mStart;
            mLen += data.Length;
            // The loop runs only while more than 10 bytes are buffered. For example, with 30 bytes
            // and a length of 20, one packet is taken and the 10 left wait for more data.
            while (mLen > 10)
            {
                uint packetLen = mRecvBuff.ReadUInt32();
                // A length above int.MaxValue makes Convert.ToInt32 throw an OverflowException
                // before the range check below.
                size = Convert.ToInt32(packetLen);
                // A length of zero or below, or above 0x800000, drops everything buffered and
                // starts a fresh stream.
                if (size > 0x0800000 || size <= 0)
                {
                    mRecvBuff.Close();
                    mRecvBuff.Dispose();
                    mRecvBuff = new YYMemoryStream();
                    mLen = 0;
                    mStart = 0;
                    break;
                }
                if (size > mLen)
                {
                    mRecvBuff.Position = mStart;
                    break;
                }
                mRecvBuff.Position = mStart;
                byte[] tmp = new byte[size];
                mRecvBuff.Read(tmp, 0, size);
                var pk = service.GetPacket(tmp);
                if (pk != null)
                    pks.Add(pk);
                mStart += size;
                mLen -= size;
                // Once the buffer is empty, writing starts again at offset 0.
                if (mLen == 0) mStart = 0;
            }
            return pks;
        }
    }
}
