/*
 * Rebuilds whole length-prefixed frames from a byte stream whose chunks may split or merge frames,
 * and turns each frame into a Decode. Each call appends the new bytes after the unread region that
 * mStart and mLen describe, then takes off as many whole frames as the buffer holds. Any partial
 * frame at the end stays for the next call, so one instance has to receive one stream's chunks in
 * order.
 */
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Platforms.QQ.Live.Proto
{
    class ConvertorContext
    {
        MemoryStream mRecvBuff = new MemoryStream();

        int mStart = 0;
        int mLen = 0;

        byte[] buffer = new byte[4];

        internal List<Decode> parse(byte[] data, IProtocolContext context)
        {
            List<Decode> dms = new List<Decode>();
            if (data == null)
                return dms;

            mRecvBuff.Position = mStart + mLen;
            mRecvBuff.Write(data, 0, data.Length);
            mRecvBuff.Position = mStart;
            mLen += data.Length;

            for (; ; )
            {
                #region [...]
                if (mLen < 4)
                {
                    break;
                }
                // Saved so that a frame whose body has not fully arrived can be rewound to its
                // length prefix.
                long pos = mRecvBuff.Position;
                mRecvBuff.Read(buffer, 0, 4);
                mLen -= 4;
                // The prefix is read in the platform's byte order and counts only the body bytes
                // that follow, not the 4 prefix bytes.
                int len = BitConverter.ToInt32(buffer, 0);

                if (len < 0)
                {
                    mStart = 0;
                    mLen = 0;
                    mRecvBuff.SetLength(0);
                    mRecvBuff.Position = 0;
                    break;
                }

                if (mLen < len)
                {
                    // Puts the prefix back in the unread count so the whole frame is read again
                    // once more bytes arrive.
                    mLen += 4;//+4为多读取的长度
                    mRecvBuff.Position = pos;
                    break;
                }
                byte[] buf = new byte[len];
                mRecvBuff.Read(buf, 0, len);

                // The first 8 body bytes are not part of the text; only the rest is decoded as
                // UTF-8.
                var buf2 = buf.Skip(8).ToArray();
                var d = Encoding.UTF8.GetString(buf2);

                if (d.Contains('\0'))
                {
                    int index = d.IndexOf('\0');
                    d = d.Substring(0, index - 1);
                }

                Decode ds = Decode.Parse(d);
                dms.Add(ds);

                // For example, a 24-byte chunk with prefix 20 on an empty buffer gives mLen 24,
                // then 20, then 0, and mStart 0 then 24. The reset below then moves writing back
                // to offset 0.
                mStart = mStart + len + 4;
                mLen -= len;
                if (mLen == 0)
                {
                    mStart = 0;
                    mLen = 0;
                    mRecvBuff.Position = 0;
                }
                #endregion

            }

            return dms;
        }


    }
}
