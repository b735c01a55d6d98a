/*
 * Decodes a received message. The constructor reads the framing header and length. The pop methods
 * then read fields one at a time from the current position in up, and uncompress swaps in
 * decompressed data partway through.
 */
namespace Platforms.YY {
	using System;
	using System.Net.Sockets;
	
	using Calabash.YYConnector;
	
	class Response : Packet {
		
		protected internal Unpack up;
		
		/// <summary>
		/// With unpack false, nothing is read yet, so the caller starts reading from the first
		/// byte. With unpack true, header, length and any given contents are consumed first.
		/// </summary>
		internal Response(byte[] data,Marshallable contents = null,bool unpack = true){
			header = new YYProtoHeader();
			this.contents = contents;
			up = new Unpack(data);
			if(unpack)
				base.unpack(up);
		}
		
		internal YYProtoHeader YYHeader {
			get{
				return header as YYProtoHeader;
			}
			set{
				header = value;
			}
		}
		
		/// <summary>
		/// Reads moduleId, maxType and minType from the current position. Call it only when the
		/// next bytes are a module header.
		/// </summary>
		internal ModuleHeader popMoudleHeader(){
			ModuleHeader header = new ModuleHeader();
			header.Unmarshal(up);
			return header;
		}
		
		/// <summary>
		/// Reads a UInt32 length and then a 32-bit-prefixed compressed block, in that order. It
		/// decompresses the block, then replaces up, so later pops read the decompressed bytes and
		/// whatever followed in the old stream is dropped.
		/// </summary>
		internal void uncompress(){
	        uint len = popUint();
			byte[] realzy = popVarbin32();
			byte[] val = up.ZipUncompress(realzy);
			// If the decompressed size differs from the stated length, it throws, and up keeps the
			// old stream.
			if(len != val.Length)
		        throw new Exception("解压失败");
			
			up = new Unpack(val);
		}
		
		internal int popInt(){
			return up.ReadInt32();
		}
		
		/// <summary>
		/// The 16-bit value is widened to int. popUnsignedShort likewise returns a uint.
		/// </summary>
		internal int popShort(){
			return up.ReadInt16();
		}

		internal uint popUnsignedShort(){
			return up.ReadUInt16();
		}
		
		internal double popNumber(){
			return up.ReadDouble();
		}

		internal uint popUint(){
			return up.ReadUInt32();
		}
		
		internal string popString(){
			return up.ReadString();
		}
		
		internal byte[] popVarbin(){
			return up.ReadBytes();
		}
		
		internal byte[] popVarbin32(){
			return up.ReadBytes32();
		}
		
		/// <summary>
		/// Reads raw bytes with no length prefix. The caller supplies the count.
		/// </summary>
		internal byte[] popVarbinLength(int length){
			byte[] b =  new byte[length];
			up.Read(b,0,length);
			return b;
		}
		
		internal bool popBoolean(){
			return up.ReadBoolean();
		}
	}
}
