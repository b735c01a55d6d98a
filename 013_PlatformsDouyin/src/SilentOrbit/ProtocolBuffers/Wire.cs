namespace Platforms.Douyin.SilentOrbit.ProtocolBuffers
{
	/// <summary>
	/// Protocol Buffers wire type (internal use only).
	/// </summary>
	public enum Wire
	{
		/// <summary>
		/// Each number is the protobuf wire type kept in the low three bits of every field key.
		/// </summary>
		Varint = 0,
		Fixed64 = 1,
		LengthDelimited = 2,
		Fixed32 = 5
	}
}
