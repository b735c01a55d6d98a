/*
 * Builds outgoing requests. Callers queue typed values with the add methods. Then packWrap runs
 * Packet.pack, which calls back into Marshal because the request is its own contents. The queued
 * values are written in the order they were added.
 */
namespace Platforms.YY {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Net.Sockets;
	
	using Calabash.YYConnector;

	/// <summary>
	/// Example: Request(5, 7, 2008) produces outer header 300/101, the UInt16 body length, then
	/// module header 2008/5/7, the queued values as one byte blob, and the module extend map.
	/// </summary>
	class Request : Packet,IMarshallable{
		private ModuleHeader moduleHeader;
		/// <summary>
		/// Set only when headerMinType is 123. It makes Marshal append extendInfo at the end.
		/// </summary>
		private bool isPackExtendInfo = false;

		/// <summary>
		/// Deferred writers. Each add call queues a closure, and nothing is written until Marshal
		/// runs.
		/// </summary>
		protected IList<Action<Pack>> mars = new List<Action<Pack>>();
		
		/// <summary>
		/// extendInfo is written only when headerMinType was 123. mdExtendInfo is written only when
		/// a module header exists.
		/// </summary>
		private IDictionary<string,string> extendInfo = new Dictionary<string,string>();  
	    private IDictionary<string,string> mdExtendInfo = new Dictionary<string,string>();  
	
		/// <summary>
		/// If moduleId is below -1, the outer header is left with zero types and no module header is
		/// written. Otherwise moduleMaxType and moduleMinType become the module header's types, and the outer header
		/// is 300/headerMinType. The default moduleId of -1 gives moduleId unchecked((uint)-1) = 4294967295.
		/// </summary>
		internal Request(uint moduleMaxType,uint moduleMinType,int moduleId = -1,uint headerMinType = 101){//消息头分类id，请求id，模块大类id
			YYProtoHeader h = null;
			// Only a moduleId below -1 (for example -2) skips the module header. -1 itself still
			// builds one.
			if(moduleId < -1){
				h = new YYProtoHeader();
			}else{
				moduleHeader = new ModuleHeader(){
					maxType = moduleMaxType,
					minType = moduleMinType,
					moduleId = unchecked((uint)moduleId)
				};
				h = new YYProtoHeader(){maxType = EntComType.MAX_RSP_COM,minType = headerMinType};
			}
			if(headerMinType == 123){
				isPackExtendInfo = true;
			}
			header = h;
			// Setting contents to this makes Packet.pack call this request's own Marshal for the
			// body.
			contents = this;
		}
		internal YYProtoHeader YYHeader {
			get{
				return header as YYProtoHeader;
			}
		}
		internal Pack packWrap(){
			return pack(new Pack());
		}
		/// <summary>
		/// Without a module header, queued values go straight into the body. With one, they are
		/// first packed into a separate stream and written as a single byte blob after the module
		/// header.
		/// </summary>
		internal void Marshal(Pack stream){
			if(moduleHeader == null){
				foreach(Action<Pack> m in mars)
					m(stream);
			}else{
				moduleHeader.Marshal(stream);
				Pack p = new Pack();
				foreach(Action<Pack> m in mars)
					m(p);
				stream.WriteBytes(p.ToArray());
				// The module extend map follows the blob and is written even when empty.
				stream.WriteDictionary<string,string>(mdExtendInfo,(x,y)=>x.WriteString(y),(x,y)=>x.WriteString(y));
			}
			if(isPackExtendInfo) stream.WriteDictionary<string,string>(extendInfo,(x,y)=>x.WriteString(y),(x,y)=>x.WriteString(y));
		}

		/// <summary>
		/// Always throws, so requests can be encoded but never decoded. Decoding goes through
		/// Response.
		/// </summary>
		internal void Unmarshal(Unpack stream){
			throw new Exception("不支持该包的解，请分步解析");
		}
		
		/// <summary>
		/// The closure captures the argument at call time, so the value is fixed when queued.
		/// </summary>
		internal void addInt(int value){
			Action<Pack> h = p=>p.WriteInt32(value);
			mars.Add(h);
		}	
		
		internal void addBoolean(bool value){
			Action<Pack> h = p=>p.WriteBoolean(value);
			mars.Add(h);
		}
		
		internal void addNumber(double value){
			Action<Pack> h = p=>p.WriteNumber(value);
			mars.Add(h);
		}
		
		internal void addStr(string value){
			Action<Pack> h = p=>p.WriteString(value);
			mars.Add(h);
		}
		
		internal void addUint(uint value){
			Action<Pack> h = p=>p.WriteUInt32(value);
			mars.Add(h);
		}
		
		/// <summary>
		/// The dictionary is captured by reference, so changes made to it before packing show up in
		/// the output.
		/// </summary>
		internal void addMap(IDictionary<string,string> value){
			Action<Pack> h = p=>p.WriteDictionary<string,string>(value,(x,y)=>x.WriteString(y),(x,y)=>x.WriteString(y));
			mars.Add(h);
		}

        /// <summary>
        /// Stores a copy of the input, so later changes by the caller have no effect. A null input
        /// leaves the map empty.
        /// </summary>
        internal void addAppExtendInfo(IDictionary<string,string> value){
	    	extendInfo.Clear();
	    	if(value != null)
				extendInfo = value.ToDictionary(p=>p.Key,p=>p.Value);
	    }

	    /// <summary>
	    /// Same replace-with-copy behaviour for the module-level map.
	    /// </summary>
	    internal void addModuleExtendInfo(IDictionary<string,string> value){
	    	mdExtendInfo.Clear();
	    	if(value != null)
			    mdExtendInfo = value.ToDictionary(p=>p.Key,p=>p.Value);
	    }
	
		internal void addBytes(byte[] value){
			Action<Pack> h = p=>p.WriteBytes(value);
			mars.Add(h);
		}

		/// <summary>
		/// Lets Packet reach the request's Marshal through its IMarshallable contents field.
		/// </summary>
		void IMarshallable.Marshal(Pack stream)
		{
			Marshal(stream);
		}

		void IMarshallable.Unmarshal(Unpack stream)
		{
			Unmarshal(stream);
		}
	}
}
