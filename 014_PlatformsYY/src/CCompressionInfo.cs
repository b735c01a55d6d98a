/*
 * Wire record holding one codec number as a UInt32.
 */
namespace Platforms.YY {
	using System.Net.Sockets;
	
	using Calabash.YYConnector;

	class CCompressionInfo : ProtoBase {
		internal uint m_uCodec = 0;
		
		/// <summary>
		/// The base call runs before the field write.
		/// </summary>
		internal override void Marshall(YYMemoryStream stream) {
			base.Marshall(stream);
			this.stream.WriteUInt32(m_uCodec);
		}
		/// <summary>
		/// Reads back the single UInt32 in the order Marshall wrote it.
		/// </summary>
		internal override void Unmarshall(YYMemoryStream stream) {
			base.Unmarshall(stream);
			m_uCodec = this.stream.ReadUInt32();
		}		
	}
}
