/*
 * Basic two-field header: maxType then minType.
 */
namespace Platforms.YY {
	using System.Net.Sockets;
	
	using Calabash.YYConnector;
	
	class YYProtoHeader : Marshallable{
		protected internal uint maxType = 0;
		protected internal uint minType = 0;
		
		/// <summary>
		/// The base call stores the stream first. Then both fields are written as UInt32, maxType
		/// first.
		/// </summary>
		internal override void Marshal(Pack p){
			base.Marshal(p);
			stream.WriteUInt32(maxType);
			stream.WriteUInt32(minType);
		}
		/// <summary>
		/// Reads the two values back in the order Marshal wrote them.
		/// </summary>
		internal override void Unmarshal(Unpack up){
			base.Unmarshal(up);
			maxType = stream.ReadUInt32();
			minType = stream.ReadUInt32();
		}
	}
}
