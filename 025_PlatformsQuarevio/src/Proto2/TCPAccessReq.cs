#pragma warning disable CS1591, CS0612, NRT
namespace Platforms.Quarevio.Proto2
{
  /// <summary>
  /// Access request sent with the token of GetTokenRsp.
  /// </summary>
  internal class TCPAccessReq
  {

    internal byte[] AccessToken { get; set; }

    internal static void Serialize(System.IO.Stream stream, TCPAccessReq instance)
    {
       System.IO.MemoryStream stack = ProtocolParser.Stack.Pop();
      if (instance.AccessToken != null)
      {
       stream.WriteByte(10);
      ProtocolParser.WriteBytes(stream, instance.AccessToken);
      }
      ProtocolParser.Stack.Push(stack);
    }

    internal static byte[] SerializeToBytes(TCPAccessReq instance)
    {
        using (var stream = new System.IO.MemoryStream())
        {
          Serialize(stream, instance);
          return stream.ToArray();
        }
    }
  }
}

#pragma warning restore CS1591, CS0612, NRT
