namespace Platforms.Quadaren.Model
{
    /// <summary>
    /// Per-connection state kept in the protocol context.
    /// </summary>
    class RoomSession
    {
        /// <summary>
        /// 房间号标示
        /// </summary>
        internal string roomId;
        /// <summary>
        /// 是否为第一次连接,交给一专门的类来记录
        /// </summary>
        internal bool isInit;
    }
}
