namespace Platforms.YY
{
    /// <summary>
    /// URI_SERVICE_PTextChatServiceRes
    /// </summary>
    internal class PTextChatServiceRes : PTextChatServiceReq
    {
    }
}
