#pragma warning disable CS1591, CS0612, NRT
namespace Platforms.Quarevio.Proto2
{
  /// <summary>
  /// The joining user inside RoomJoinNotify: nickname and authority.
  /// </summary>
  internal class RoomUserInfo
  {

    internal byte[] Nick { get; set; }
    internal uint Authority { get; set; }

    internal static RoomUserInfo DeserializeLengthDelimited(System.IO.Stream stream)
    {
        var instance = new RoomUserInfo();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }

    /// <summary>
    /// The body is taken whole by its varint length, then read like an unbounded message.
    /// </summary>
    internal static RoomUserInfo DeserializeLengthDelimited(System.IO.Stream stream, RoomUserInfo instance)
    {
        using (var body = new System.IO.MemoryStream(ProtocolParser.ReadBytes(stream)))
            Deserialize(body, instance);
        return instance;
    }

    internal static RoomUserInfo Deserialize(System.IO.Stream stream, RoomUserInfo instance)
    {
        while (true)
        {
            int keyByte = stream.ReadByte();
            if (keyByte == -1)
                break;

        switch (keyByte)
        {
          case 10:
              instance.Nick = ProtocolParser.ReadBytes(stream);
              break;
          case 16:
              instance.Authority = ProtocolParser.ReadUInt32(stream);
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

    internal static void Serialize(System.IO.Stream stream, RoomUserInfo instance)
    {
       System.IO.MemoryStream stack = ProtocolParser.Stack.Pop();
      if (instance.Nick != null)
      {
       stream.WriteByte(10);
      ProtocolParser.WriteBytes(stream, instance.Nick);
      }
       stream.WriteByte(16);
      ProtocolParser.WriteUInt32(stream, instance.Authority);
      ProtocolParser.Stack.Push(stack);
    }
  }
}

#pragma warning restore CS1591, CS0612, NRT
