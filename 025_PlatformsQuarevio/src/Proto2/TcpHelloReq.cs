#pragma warning disable CS1591, CS0612, NRT
namespace Platforms.Quarevio.Proto2
{
  /// <summary>
  /// Link heartbeat carrying the session's uuid as text.
  /// </summary>
  internal class TcpHelloReq
  {

    internal string Uuid { get; set; }

    internal static void Serialize(System.IO.Stream stream, TcpHelloReq instance)
    {
       System.IO.MemoryStream stack = ProtocolParser.Stack.Pop();
      if (instance.Uuid != null)
      {
       stream.WriteByte(10);
      ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Uuid));
      }
      ProtocolParser.Stack.Push(stack);
    }

    internal static byte[] SerializeToBytes(TcpHelloReq instance)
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
