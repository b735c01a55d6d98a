namespace Platforms.Quarevio.Proto2
{
    /// <summary>
    /// Instance form of the generated static SerializeToBytes, as the request builders call it.
    /// </summary>
    internal static class SerializeExtensions
    {
        internal static byte[] SerializeToBytes(this CSHead m) => CSHead.SerializeToBytes(m);
        internal static byte[] SerializeToBytes(this GetTokenReq m) => GetTokenReq.SerializeToBytes(m);
        internal static byte[] SerializeToBytes(this TcpHelloReq m) => TcpHelloReq.SerializeToBytes(m);
        internal static byte[] SerializeToBytes(this EnterRoomReq m) => EnterRoomReq.SerializeToBytes(m);
        internal static byte[] SerializeToBytes(this RoomHelloReq m) => RoomHelloReq.SerializeToBytes(m);
        internal static byte[] SerializeToBytes(this GetUserNumReq m) => GetUserNumReq.SerializeToBytes(m);
        internal static byte[] SerializeToBytes(this SubscribeAnchorSumReq m) => SubscribeAnchorSumReq.SerializeToBytes(m);
        internal static byte[] SerializeToBytes(this GetRoomCollectCntReq m) => GetRoomCollectCntReq.SerializeToBytes(m);
        internal static byte[] SerializeToBytes(this GetArtistIncomeReq m) => GetArtistIncomeReq.SerializeToBytes(m);
        internal static byte[] SerializeToBytes(this GetGiftCfgReq m) => GetGiftCfgReq.SerializeToBytes(m);
        internal static byte[] SerializeToBytes(this TCPAccessReq m) => TCPAccessReq.SerializeToBytes(m);
    }
}
