#pragma warning disable CS1591, CS0612, NRT
namespace Platforms.Quarevio.Proto2
{
  /// <summary>
  /// Request to enter a room as the session's user.
  /// </summary>
  internal class EnterRoomReq
  {

    internal byte[] Roomid { get; set; }
    internal byte[] Uuid { get; set; }
    internal uint NeedNum { get; set; }

    internal static void Serialize(System.IO.Stream stream, EnterRoomReq instance)
    {
       System.IO.MemoryStream stack = ProtocolParser.Stack.Pop();
      if (instance.Roomid != null)
      {
       stream.WriteByte(10);
      ProtocolParser.WriteBytes(stream, instance.Roomid);
      }
      if (instance.Uuid != null)
      {
       stream.WriteByte(18);
      ProtocolParser.WriteBytes(stream, instance.Uuid);
      }
       stream.WriteByte(24);
      ProtocolParser.WriteUInt32(stream, instance.NeedNum);
      ProtocolParser.Stack.Push(stack);
    }

    internal static byte[] SerializeToBytes(EnterRoomReq instance)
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
