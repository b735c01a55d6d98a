/*
 * Frames a message. Packet marshals a header and a body into separate streams and joins them with
 * a UInt16 body length. Unpacking reads them back from one stream in the same order.
 */
namespace Platforms.YY {
	using System;
	using System.Linq;
	using System.Net.Sockets;
	
	using Calabash.YYConnector;
	
	class Packet {
		protected internal IMarshallable header = null;//包头
		protected internal IMarshallable contents = null;//包体
		
		private void packHeader(Pack pack){
			header.Marshal(pack);
		}
		
		private void packContent(Pack pack){
			contents.Marshal(pack);
		}
		
		/// <summary>
		/// Writes the body first so its length is known. The header gets the length and then the
		/// body bytes, giving header, length, body. The returned stream is the new header stream.
		/// </summary>
		internal virtual Pack pack(Pack pack){
			Pack bodyPack = new Pack();
			packContent(bodyPack);
			Pack headerPack = new Pack();
			packHeader(headerPack);
			// The length goes through a string into Convert.ToUInt16. A body longer than 65535
			// bytes makes Convert.ToUInt16 throw OverflowException.
			headerPack.WriteUInt16(Convert.ToUInt16(bodyPack.Length.ToString()));
			byte[] content = bodyPack.ToArray();
			headerPack.Write(content,0,content.Length);
			return headerPack;
		}

		/// <summary>
		/// The header must be read before the length. When contents is null, only the header and
		/// length are consumed and the body stays in up for later reads.
		/// </summary>
		internal virtual void unpack(Unpack up){
			header.Unmarshal(up);
			// The length is read to move past it. The body is not checked against it.
			UInt16 len = up.ReadUInt16();
			if(contents != null)
				contents.Unmarshal(up);
		}
	}
}
