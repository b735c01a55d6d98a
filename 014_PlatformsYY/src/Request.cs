namespace Platforms.YY {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Net.Sockets;
	
	using Calabash.YYConnector;

	/// <summary>
	/// Values go on the wire in the order the add methods are called.
	/// </summary>
	class Request : Packet,IMarshallable{
		private ModuleHeader moduleHeader;
		private bool isPackExtendInfo = false;

		protected IList<Action<Pack>> mars = new List<Action<Pack>>();
		
		private IDictionary<string,string> extendInfo = new Dictionary<string,string>();  
	    private IDictionary<string,string> mdExtendInfo = new Dictionary<string,string>();  
	
		/// <summary>
		/// If arg3 is below -1, the outer header is left with zero types and no module header is
		/// written. Otherwise arg1 and arg2 become the module header's types, and the outer header
		/// is 300/arg4. The default arg3 of -1 gives moduleId unchecked((uint)-1) = 4294967295.
		/// </summary>
		internal Request(uint arg1,uint arg2,int arg3 = -1,uint arg4 = 101){//消息头分类id，请求id，模块大类id
			YYProtoHeader h = null;
			if(arg3 < -1){
				h = new YYProtoHeader();
			}else{
				moduleHeader = new ModuleHeader(){
					maxType = arg1,
					minType = arg2,
					moduleId = unchecked((uint)arg3)
				};
				h = new YYProtoHeader(){maxType = EntComType.MAX_RSP_COM,minType = arg4};
			}
			// Only minor type 123 appends the app extend info.
			if(arg4 == 123){
				isPackExtendInfo = true;
			}
			header = h;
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
		/// With a module header, the queued values are packed into a separate Pack and written as
		/// one block with WriteBytes. The module extend info follows. Without a module header, the
		/// values go inline and no module extend info is written.
		/// </summary>
		internal void Marshal(Pack arg1){
			if(moduleHeader == null){
				foreach(Action<Pack> m in mars)
					m(arg1);
			}else{
				moduleHeader.Marshal(arg1);
				Pack p = new Pack();
				foreach(Action<Pack> m in mars)
					m(p);
				arg1.WriteBytes(p.ToArray());
				arg1.WriteDictionary<string,string>(mdExtendInfo,(x,y)=>x.WriteString(y),(x,y)=>x.WriteString(y));
			}
			// When enabled, the app extend info always comes last.
			if(isPackExtendInfo) arg1.WriteDictionary<string,string>(extendInfo,(x,y)=>x.WriteString(y),(x,y)=>x.WriteString(y));
		}

		internal void Unmarshal(Unpack arg1){
			// Requests are only ever sent. Responses are read field by field through Response.
			throw new Exception("不支持该包的解，请分步解析");
		}
		
		/// <summary>
		/// Each add captures its argument now. For addMap and addBytes the reference is captured,
		/// so changes made before Marshal are sent.
		/// </summary>
		internal void addInt(int arg1){
			Action<Pack> h = p=>p.WriteInt32(arg1);
			mars.Add(h);
		}	
		
		internal void addBoolean(bool arg1){
			Action<Pack> h = p=>p.WriteBoolean(arg1);
			mars.Add(h);
		}
		
		internal void addNumber(double arg1){
			Action<Pack> h = p=>p.WriteNumber(arg1);
			mars.Add(h);
		}
		
		internal void addStr(string arg1){
			Action<Pack> h = p=>p.WriteString(arg1);
			mars.Add(h);
		}
		
		internal void addUint(uint arg1){
			Action<Pack> h = p=>p.WriteUInt32(arg1);
			mars.Add(h);
		}
		
		internal void addMap(IDictionary<string,string> arg1){
			Action<Pack> h = p=>p.WriteDictionary<string,string>(arg1,(x,y)=>x.WriteString(y),(x,y)=>x.WriteString(y));
			mars.Add(h);
		}

        /// <summary>
        /// A null argument leaves the info empty. Otherwise a copy is stored, so later changes to
        /// the caller's dictionary are not sent.
        /// </summary>
        internal void addAppExtendInfo(IDictionary<string,string> arg1){
	    	extendInfo.Clear();
	    	if(arg1 != null)
				extendInfo = arg1.ToDictionary(p=>p.Key,p=>p.Value);
	    }

	    internal void addModuleExtendInfo(IDictionary<string,string> arg1){
	    	mdExtendInfo.Clear();
	    	if(arg1 != null)
			    mdExtendInfo = arg1.ToDictionary(p=>p.Key,p=>p.Value);
	    }
	
		internal void addBytes(byte[] arg1){
			Action<Pack> h = p=>p.WriteBytes(arg1);
			mars.Add(h);
		}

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
