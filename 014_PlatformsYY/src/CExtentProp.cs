/*
 * Wire record holding a map from uint keys to byte arrays.
 */
namespace Platforms.YY {
	using System.Collections.Generic;
	using System.Net.Sockets;
	
	using Calabash.YYConnector;
	

	class CExtentProp : ProtoBase {
		internal IDictionary<uint,byte[]> m_mapExtentProp = new Dictionary<uint,byte[]>();
		
		/// <summary>
		/// The key is written with WriteUInt32 and the value with WriteBytes.
		/// </summary>
		internal override void Marshall(YYMemoryStream stream) {
			base.Marshall(stream);
			this.stream.WriteDictionary<uint,byte[]>(m_mapExtentProp,(x,y)=>x.WriteUInt32(y),(x,y)=>x.WriteBytes(y));
		}
		/// <summary>
		/// Unmarshall replaces the whole map with a new one read from the stream, so entries added
		/// before decoding are lost.
		/// </summary>
		internal override void Unmarshall(YYMemoryStream stream) {
			base.Unmarshall(stream);
			m_mapExtentProp = this.stream.ReadDictionary<uint,byte[]>(x => x.ReadUInt32(), x=> x.ReadBytes());
		}
	}
}
