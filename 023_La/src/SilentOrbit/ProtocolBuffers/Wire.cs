namespace SilentOrbit.ProtocolBuffers
{
    /// <summary>
    /// Serialization method based on the .proto file
    /// </summary>
    public enum Wire
    {
        /// <summary>Variable sized integers</summary>
        Varint = 0,
        /// <summary>Fixed 64-bit integers</summary>
        Fixed64 = 1,
        /// <summary>Object structure or string</summary>
        LengthDelimited = 2,
        /// <summary>Fixed 32-bit integers</summary>
        Fixed32 = 5
    }
}
