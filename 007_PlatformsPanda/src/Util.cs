namespace Platforms.Panda
{
    /// <summary>
    /// Big-endian readers of the frames: Huomao's, which give 0 when too few bytes remain.
    /// </summary>
    static class Util
    {
        internal static int readShort(byte[] data, int index)
        {
            return Platforms.Huomao.Util.readInt16(data, index);
        }

        internal static int readInt32(byte[] data, int index)
        {
            return Platforms.Huomao.Util.readInt32(data, index);
        }
    }
}
