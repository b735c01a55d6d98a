/*
 * Pairs a message body with a server name. The constructor sets reqtype to
 * REQ_LOGIN_SEND_ROUTE_DATA.
 */
namespace Platforms.YY
{
    /** 
     * 路由类型的消息
     */
    internal class SendRouteDataReq : ProtoReq
    {
        /// <summary>
        /// 路由消息内容
        /// </summary>
        internal byte[] mMsg = null;

        /// <summary>
        /// 服务者名称
        /// </summary>
        internal byte[] mServerName = null;

        internal SendRouteDataReq()
        {
            this.reqtype = ProtoReqType.REQ_LOGIN_SEND_ROUTE_DATA;
        }
    }
}
