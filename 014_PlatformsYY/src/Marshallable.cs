/*
 * Base for protocol records: it remembers the stream it was given so subclasses can read or write
 * through the shared stream field.
 */
namespace Platforms.YY {
	using Calabash.YYConnector;
	
	class Marshallable : IMarshallable{
		protected internal YYMemoryStream stream = null;
		
		/// <summary>
		/// Pack derives from YYMemoryStream, so it can be stored directly in the field.
		/// </summary>
		internal virtual void Marshal(Pack stream){
			this.stream = stream;
		}
		
		internal virtual void Unmarshal(Unpack stream){
			this.stream = stream;
		}
		
		/// <summary>
		/// The explicit interface members call the virtual methods. Overrides in YYProtoHeader and
		/// ModuleHeader therefore run even when the record is reached only as IMarshallable.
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
