#pragma warning disable CS1591, CS0612, NRT
namespace Platforms.Quarevio.Proto2
{
  /// <summary>
  /// Game gift broadcast; none of its fields is read, so every field is skipped.
  /// </summary>
  internal class GamevGiftMsg
  {

    internal static GamevGiftMsg Deserialize(byte[] buffer)
    {
        var instance = new GamevGiftMsg();
        using (var stream = new System.IO.MemoryStream(buffer))
            Deserialize(stream, instance);
        return instance;
    }

    internal static GamevGiftMsg Deserialize(System.IO.Stream stream, GamevGiftMsg instance)
    {
        while (true)
        {
            int keyByte = stream.ReadByte();
            if (keyByte == -1)
                break;

        switch (keyByte)
        {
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
