/*
 * Reads big-endian integers from byte arrays as extension methods.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using HtmlAgilityPack;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Web;

namespace Platforms.Huomao
{
    static class Util
    {
        #region public method
        internal static int readInt32(this byte[] data, int index)
        {
            // Takes the bytes at index and reverses them for BitConverter, so on a little-endian
            // host the bytes 00 00 01 02 give 258. A short buffer returns 0, just as a real zero
            // does.
            if (data.Length >= (index + 4))
                return BitConverter.ToInt32(data.Skip(index).Take(4).Reverse().ToArray(), 0);
            else
                return 0;
        }
        internal static short readInt16(this byte[] data, int index)
        {
            if (data.Length >= (index + 2))
                return BitConverter.ToInt16(data.Skip(index).Take(2).Reverse().ToArray(), 0);
            else
                return 0;
        }
        #endregion
    }
}
