/*
 * Converts values into wire form. CustomTicket turns a local time into a whole-second count since
 * 1970, which requests carry as a timestamp. ToTcpPacket wraps a text message, or an Encode's
 * serialized text, in a binary frame prefixed with its length.
 */
using System;
using System.IO;

namespace Platforms.QQ.Live.Proto
{
    internal static class ProtoHelper
    {
        private static System.Random rd = new System.Random();

        //获取格林尼治时间（单位秒）
        internal static int CustomTicket(this DateTime time)
        {
            int result = 0;

            DateTime dtUTCBase = new DateTime(1970, 1, 1);
            // The base is built with an unspecified kind, which ToLocalTime treats as UTC and
            // shifts into local time. A local argument such as DateTime.Now can then be subtracted
            // from it directly.
            dtUTCBase = TimeZone.CurrentTimeZone.ToLocalTime(dtUTCBase);

            // One tick is 100 ns, so dividing by 10,000,000 gives whole seconds. For example, 90 s
            // after the epoch is 900,000,000 ticks, giving 90. The narrowing to int is an
            // unchecked cast.
            long lTickCount = (time.Ticks - dtUTCBase.Ticks) / 10000000;
            result = (int)lTickCount;

            return result;
        }

        internal static byte[] ToTcpPacket(this String str)
        {
            // Null or empty input returns null rather than a frame, so callers must check the
            // result.
            if (string.IsNullOrEmpty(str))
                return null;

            MemoryStream m1 = new MemoryStream();
            byte[] tempBuffer;

            m1.Write(tempBuffer = string.IsNullOrEmpty(str) ? new byte[0] : System.Text.Encoding.UTF8.GetBytes(str), 0, tempBuffer.Length);
            m1.WriteByte(0);

            // The frame is: length, the length again, 0x02b1 as two little-endian bytes, two zero
            // bytes, then the UTF-8 text ending in a zero byte. The length counts everything after
            // the first field. For "ab" the body is 3 bytes, the length is 11, and the frame is 15
            // bytes.
            uint temppacklen = 4 + 4 + Convert.ToUInt32(m1.Length);

            MemoryStream m2 = new MemoryStream();
            BinaryWriter bw2 = new BinaryWriter(m2);
            bw2.Write(temppacklen);
            bw2.Write((Int16)0x02b1);
            bw2.Write((byte)0);
            bw2.Write((byte)0);

            MemoryStream m3 = new MemoryStream();
            BinaryWriter bw3 = new BinaryWriter(m3);
            bw3.Write(temppacklen);
            tempBuffer = m2.ToArray();
            bw3.Write(tempBuffer, 0, tempBuffer.Length);
            tempBuffer = m1.ToArray();
            bw3.Write(tempBuffer, 0, tempBuffer.Length);

            byte[] x = m3.ToArray();

            m1.Close();
            m1.Dispose();

            m2.Close();
            m2.Dispose();

            m3.Close();
            m3.Dispose();

            return x;
        }
        /// <summary>
        /// Serializes the Encode with Get_SttString and frames that text through the string
        /// overload, including its null result for empty text.
        /// </summary>
        internal static byte[] ToTcpPacket(this Encode param1)
        {
            return ToTcpPacket(param1.Get_SttString());
        }
    }
}
