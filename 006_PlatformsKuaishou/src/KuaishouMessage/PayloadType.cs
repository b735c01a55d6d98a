namespace Platforms.Kuaishou.KuaishouMessage
{
    /// <summary>
    /// Kind of the message in a SocketMessage payload. The numbers are chosen (see README).
    /// </summary>
    public enum PayloadType
    {
        
        UNKNOWN = 0,
        
        CS_HEARTBEAT = 1,
        
        CS_ENTER_ROOM = 2,
        
        SC_ENTER_ROOM_ACK = 3,
        
        SC_FEED_PUSH = 4,
        
        SC_LIVE_WATCHING_LIST = 5,
    }
    
}
