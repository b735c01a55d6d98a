namespace Platforms.Meipai
{
    /// <summary>
    /// Names of the two links; the convertor passes the link's name on as the message type.
    /// </summary>
    static class LinkType
    {
        internal const string RoomInfo = "RoomInfo";
        internal const string MessageInfo = "MessageInfo";
    }
}
