/*
 * Reassembles length-prefixed packets from bytes that may arrive split or merged across calls. One
 * MemoryStream keeps unconsumed bytes between parse calls, with start marking the first unread
 * byte and len the count of unread bytes, so an instance holds the state of a single byte stream.
 */
using Calabash.Platform.Protocol.ServerContract;
using Platforms.Quarevio.Model;
using Platforms.Quarevio.Proto2;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Platforms.Quarevio.Helper
{
    class MessageConvertor
    {
        private MemoryStream stream = new MemoryStream();
        private int start = 0;
        private int len = 0;
        private byte[] lengthBuffer = new byte[2];

        internal List<Packet> parse(byte[] data, IProtocolContext context)
        {
            List<Packet> list = new List<Packet>();
            if (data == null)
                return list;

            //写数据到内存流的末尾
            stream.Position = start + len;
            stream.Write(data, 0, data.Length);
            stream.Position = start;
            len += data.Length;

            while (true)
            {
                // At least 3 buffered bytes are required before a header is read.
                if (len < 3)
                {
                    break;
                }
                var position = stream.Position;//记录读取包头前的位置
                stream.Read(lengthBuffer, 0, lengthBuffer.Length);//读出包长2字节
                // The header is big-endian and is reversed for BitConverter on a little-endian
                // host. The length includes the header, since bodyLen bytes from the header on are
                // read: 00 0A gives 10, read as one 10-byte packet once len reaches 10.
                var bodyLen = BitConverter.ToUInt16(lengthBuffer.Reverse().ToArray(), 0);//包长
                stream.Position = position;//回退到包头开始
                // An incomplete packet stops the loop; its bytes stay buffered for the next call.
                if (len < bodyLen)
                {
                    break;
                }

                var buffer = new byte[bodyLen];//读取整个包
                stream.Read(buffer, 0, bodyLen);
                try
                {
                    list.Add(PacketHelper.ToPacket(buffer));
                }
                catch 
                {
                    // A packet that fails to convert is logged and skipped, but its bytes are
                    // still consumed.
                    context.ReportService.WriteLog(string.Format("数据包转换失败"));
                }
                start += bodyLen;
                len -= bodyLen;

                // Rewinding only when nothing is left lets the next write start at 0, while
                // leftover partial bytes keep their offset.
                if (len == 0)//包读完
                {
                    start = 0;
                    len = 0;
                    stream.Position = 0;
                }
            }
            return list;
        }
    }
}
