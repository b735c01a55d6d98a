/*
 * Splits a stream of received byte chunks into framed JSON messages, keeping unparsed bytes in one
 * buffer across calls to parse. Each frame is a 12-byte header whose 4-byte length at offset 6
 * gives the body size, followed by a UTF-8 JSON body. mStart and mLen mark the unparsed region of
 * the buffer, and every complete frame found in a call is returned in arrival order.
 */
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Platforms.Zhanqi.Tcp
{
    class ConvertorContext
    {
        /// <summary>
        /// Holds incoming bytes; consumed frames stay in it until mLen drops to zero, when writing
        /// restarts at offset 0.
        /// </summary>
        MemoryStream mRecvBuff = new MemoryStream();
        /// <summary>
        /// Offset of the first byte not yet parsed.
        /// </summary>
        int mStart = 0;
        /// <summary>
        /// Count of buffered bytes not yet parsed, starting at mStart.
        /// </summary>
        int mLen = 0;
        byte[] head = new byte[12];
        internal List<JToken> parse(byte[] data, IProtocolContext context)
        {
            List<JToken> messages = new List<JToken>();
            if (data == null) return messages;
            // New data is appended after the unparsed bytes, then the read position returns to
            // mStart so parsing resumes at the oldest unread byte.
            mRecvBuff.Position = mStart + mLen;
            mRecvBuff.Write(data, 0, data.Length);
            mRecvBuff.Position = mStart;
            mLen += data.Length;
            while (true)
            {
                if (mLen < 12) // no enough data to parse head
                    break;
                long position = mRecvBuff.Position;
                mRecvBuff.Read(head, 0, head.Length);
                // Body length read in machine byte order from header bytes 6 to 9.
                int packageLen = BitConverter.ToInt32(head, 6);
                // A negative length cannot be resynchronised, so every buffered byte is dropped
                // and the next call starts fresh.
                if (packageLen < 0) // invalid head, discard buffered data
                {
                    context.ReportService.WriteLog(string.Format("数据包长度无效:{0}", packageLen));
                    mStart = 0;
                    mLen = 0;
                    mRecvBuff.SetLength(0);
                    mRecvBuff.Position = 0;
                    break;
                }
                // Partial body: the position is rewound to the header start so the next call
                // rereads the same header once more bytes arrive.
                if (mLen - 12 < packageLen) // no enough data to parse body
                {
                    mRecvBuff.Position = position;
                    break;
                }
                byte[] body = new byte[packageLen];
                mRecvBuff.Read(body, 0, packageLen);
                string json = Encoding.UTF8.GetString(body);
                // A body that fails to parse is logged and skipped; its bytes are still consumed
                // below.
                try
                {
                    messages.Add(JsonConvert.DeserializeObject<JToken>(json));
                }
                catch
                {
                    context.ReportService.WriteLog(string.Format("数据包转换失败:{0}", json));
                }

                // Example: 30 bytes holding one frame with a 10-byte body gives mStart 22 and mLen
                // 8; the loop then stops because 8 is less than 12.
                mStart = mStart + head.Length + packageLen;
                mLen = mLen - head.Length - packageLen;
                // When everything is consumed, the buffer is reused from offset 0.
                if (mLen == 0)
                {
                    mStart = 0;
                    mLen = 0;
                    mRecvBuff.Position = 0;
                }
            }
            return messages;
        }
    }
}
