/*
 * Reassembles length-prefixed text messages from byte chunks that may split or join packets. parse
 * appends each chunk to one MemoryStream kept across calls, turns every complete packet into a
 * Decode and leaves any partial packet buffered, so chunks must be passed in arrival order.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol;
using Calabash.Platform.Protocol.ServerContract;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Platforms.Douyu.Proto
{
    class ConvertorContext
    {
        System.IO.MemoryStream mRecvBuff = new System.IO.MemoryStream();
        /// <summary>
        /// mStart is the stream offset of the first unconsumed byte and mLen the number of
        /// unconsumed bytes after it; new data is written at mStart + mLen.
        /// </summary>
        int mStart = 0, mLen = 0;
        byte[] buffer = new byte[4];

        internal List<Decode> parse(byte[] data, IProtocolContext context)
        {
            var list = new List<Decode>();

            if (data == null)
                return list;

            mRecvBuff.Position = mStart + mLen;
            mRecvBuff.Write(data, 0, data.Length);
            mRecvBuff.Position = mStart;
            mLen += data.Length;

            while ((true))
            {

                if (mLen < 4)
                {
                    break;
                }


                long pos0 = mRecvBuff.Position;
                mRecvBuff.Read(buffer, 0, 4);
                mLen -= 4;

                
                // The 4-byte prefix, read in machine byte order, counts the bytes after it, and
                // the first 8 of those are skipped below. Example: prefix 20 with 30 bytes
                // buffered takes one packet and leaves mStart 24, mLen 6; if the next prefix also
                // says 20, only 2 bytes follow it, so mLen returns to 6 and the position rewinds
                // to 24 to wait.
                var packet_len = BitConverter.ToInt32(buffer, 0);
                if (packet_len < 0)
                {
                    // A negative length cannot be framed, so all buffered data is dropped.
                    mStart = 0;
                    mLen = 0;
                    mRecvBuff.SetLength(0);
                    mRecvBuff.Position = 0;
                    break;
                }
                if (mLen < packet_len)
                {
                    mLen += 4;
                    mRecvBuff.Position = pos0;
                    break;
                }

                byte[] buffer2 = new byte[packet_len];
                mRecvBuff.Read(buffer2, 0, packet_len);

                var content = buffer2.Skip(8).ToArray();
                var text = Encoding.UTF8.GetString(content);

                if (text.Contains('\0'))
                {
                    var index = text.IndexOf('\0');
                    text = text.Substring(0, index - 1);
                }
                var item = Decode.Parse(text);
                list.Add(item);

                mStart += packet_len + 4;
                mLen -= packet_len;
                // The stream is rewound to offset 0 only once every buffered byte is consumed;
                // otherwise unconsumed bytes stay where they are.
                if (mLen == 0)
                {
                    mStart = 0;
                    mLen = 0;
                    mRecvBuff.Position = 0;
                    break;
                }
            }
            return list;
        }
    }
}
