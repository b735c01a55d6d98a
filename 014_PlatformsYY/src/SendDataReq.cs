/*
 * A request that carries a message body in mMsg. The constructor tags it with REQ_LOGIN_SEND_DATA,
 * and mMsg starts as an empty array.
 */
namespace Platforms.YY
{
    /** 
    * 非路由类型的消息
    */
    internal class SendDataReq : ProtoReq
    {
        /// <summary>
        /// 消息内容
        /// </summary>
        internal byte[] mMsg = new byte[] { };

        internal SendDataReq()
        {
            this.reqtype = ProtoReqType.REQ_LOGIN_SEND_DATA;
        }
    }
}
