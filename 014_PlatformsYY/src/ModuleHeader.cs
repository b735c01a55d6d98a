/*
 * Module header: a moduleId written in front of the inherited maxType and minType.
 */
namespace Platforms.YY {
	using System.Net.Sockets;
	
	using Calabash.YYConnector;
	
	class ModuleHeader:YYProtoHeader{
		
		internal uint moduleId = 0;

		/// <summary>
		/// The field order on the wire is moduleId, maxType, minType. The stream field is set here
		/// because the base call that would also set it runs only after moduleId is written.
		/// </summary>
		internal override void Marshal(Pack p)
		{
			stream = p;
			stream.WriteUInt32(moduleId);
			base.Marshal(p);
		}
		
		/// <summary>
		/// Reads in the same order as Marshal. A swap on either side would misplace all three
		/// values.
		/// </summary>
		internal override void Unmarshal(Unpack up){	
			stream = up;
			moduleId = stream.ReadUInt32();
			base.Unmarshal(up);
		}
	}
}
