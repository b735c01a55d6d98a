#pragma warning disable CS1591, CS0612, NRT
namespace Platforms.Quarevio.Proto2
{
  /// <summary>
  /// Reply to the enter request: Result and the room's artist id.
  /// </summary>
  internal class EnterRoomRsp
  {

    internal uint Result { get; set; }
    internal byte[] Artistid { get; set; }

    internal static EnterRoomRsp Deserialize(byte[] buffer)
    {
        var instance = new EnterRoomRsp();
        using (var stream = new System.IO.MemoryStream(buffer))
            Deserialize(stream, instance);
        return instance;
    }

    internal static EnterRoomRsp Deserialize(System.IO.Stream stream, EnterRoomRsp instance)
    {
        while (true)
        {
            int keyByte = stream.ReadByte();
            if (keyByte == -1)
                break;

        switch (keyByte)
        {
          case 8:
              instance.Result = ProtocolParser.ReadUInt32(stream);
              break;
          case 18:
              instance.Artistid = ProtocolParser.ReadBytes(stream);
              break;
          default:
            var key = ProtocolParser.ReadKey((byte) keyByte, stream);
            switch(key.Field)
            {
            	case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }
  }
}

#pragma warning restore CS1591, CS0612, NRT
