#pragma warning disable CS1591, CS0612, NRT
namespace Platforms.Quarevio.Proto2
{
  /// <summary>
  /// Reply to the token request: Result, the session's Uuid, the access Token and the AuthKey the session key is decrypted from.
  /// </summary>
  internal class GetTokenRsp
  {

    internal uint Result { get; set; }
    internal byte[] Uuid { get; set; }
    internal byte[] Token { get; set; }
    internal byte[] AuthKey { get; set; }

    internal static GetTokenRsp Deserialize(byte[] buffer)
    {
        var instance = new GetTokenRsp();
        using (var stream = new System.IO.MemoryStream(buffer))
            Deserialize(stream, instance);
        return instance;
    }

    internal static GetTokenRsp Deserialize(System.IO.Stream stream, GetTokenRsp instance)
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
              instance.Uuid = ProtocolParser.ReadBytes(stream);
              break;
          case 26:
              instance.Token = ProtocolParser.ReadBytes(stream);
              break;
          case 34:
              instance.AuthKey = ProtocolParser.ReadBytes(stream);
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
