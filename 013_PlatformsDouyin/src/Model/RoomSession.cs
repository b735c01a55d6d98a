namespace Platforms.DouYin.Model
{
    /// <summary>
    /// The room's state in the context: isInit is set when the link opens, so the handler sends the ready notice once.
    /// </summary>
    class RoomSession
    {
        internal bool isInit;
    }
}
