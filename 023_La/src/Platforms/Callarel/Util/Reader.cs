/*
 * Reads a four-byte int at an offset, in BitConverter's order or reversed, and returns 0 when
 * fewer than four bytes remain.
 */
using System;
using System.Linq;

namespace Platforms.Callarel.Util
{
    internal static class Reader
    {
      

        internal static int getInt32(this byte[] data, int offset,bool littleEndian = true)
        {
            if (data.Length < offset + 4)
            {
                return 0;
            }

            var result = data.Skip(offset).Take(4).ToArray();
            if (littleEndian)
            {
                return BitConverter.ToInt32(result, 0);//数据小端
            }

            return BitConverter.ToInt32(result.Reverse().ToArray(), 0); //数据大端
        }

    }
}
