/*
 * Reads the local port published through a named 8-byte shared-memory block holding a 32-bit port
 * followed by its bitwise complement as a check. GetPort returns the port only when the two agree,
 * otherwise 0.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace Platforms.MomoClient
{
    //{int32——端口，32位——端口校验位}
    public static class ShareMemoryUtil
    {
        /// <summary>
        /// SIZE is a const, so it already holds 8 here even though it is declared below.
        /// </summary>
        private static MemoryMappedFile mmf = MemoryMappedFile.CreateOrOpen("calabash_momo_protocol", SIZE);
        private const int SIZE = 8;

        public static int GetPort()
        {
            int port = 0;
            if (mmf != null)
            {
                using (MemoryMappedViewStream stream = mmf.CreateViewStream())
                {
                    BinaryReader reader = new BinaryReader(stream);
                    // BinaryReader reads both values little-endian from the start of the block.
                    int result = reader.ReadInt32();
                    int check = reader.ReadInt32();
                    if (CheckPort((UInt32)result, (UInt32)check))
                        port = result;
                }
            }
            return port;
        }

        private static bool CheckPort(UInt32 port, UInt32 check)
        {
            // Example: port 8080 (0x00001F90) is accepted only with check 0xFFFFE06F, since XOR
            // with uint.MaxValue flips every bit.
            if (port == (check ^ uint.MaxValue))
                return true;
            return false;
        }
    }
}
