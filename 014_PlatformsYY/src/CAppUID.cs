/*
 * Two-field wire record: an app id and a user id.
 */
namespace Platforms.YY {
	using System.Net.Sockets;
	
	using Calabash.YYConnector;
	

	class CAppUID : ProtoBase {
		internal uint m_uAppID = 0;
		internal ulong m_uUID = 0;
		
		/// <summary>
		/// The base call runs first, then both fields are written to the inherited stream field.
		/// </summary>
		internal override void Marshall(YYMemoryStream stream) {
			base.Marshall(stream);
			this.stream.WriteUInt32(m_uAppID);
			this.stream.WriteUInt64(m_uUID);
		}
		/// <summary>
		/// Reads must follow the write order exactly: the UInt32 first, then the UInt64.
		/// </summary>
		internal override void Unmarshall(YYMemoryStream stream) {
			base.Unmarshall(stream);
			m_uAppID = this.stream.ReadUInt32();
			m_uUID = this.stream.ReadUInt64();
		}		
	}
}
