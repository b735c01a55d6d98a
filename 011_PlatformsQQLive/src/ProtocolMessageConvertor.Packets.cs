using Calabash.Platform.Protocol.ServerContract;
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Text;

namespace Platforms.QQ.Live
{
    partial class ProtocolMessageConvertor
    {
        /// <summary>
        /// 每包：16字节大端包头（总长、头长、版本、操作、序号）+ UTF-8 JSON 正文
        /// </summary>
        private IProtocolMessage ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            byte[] data = (linkData as IByteArrayLinkData).Data;
            List<string> bodies = new List<string>();
            int offset = 0;
            while (offset + 16 <= data.Length)
            {
                int length = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(offset));
                int header = BinaryPrimitives.ReadInt16BigEndian(data.AsSpan(offset + 4));
                if (header < 16 || length < header || offset + length > data.Length)
                    break;
                bodies.Add(Encoding.UTF8.GetString(data, offset + header, length - header));
                offset += length;
            }
            return new ProtocolMessage<string[]>(link, "", bodies.ToArray());
        }
    }
}
