namespace Platforms.YY
{
    /// <summary>
    /// Result codes as the server sends them. Handlers compare these values directly, so each must
    /// match the server's numbering exactly; renumbering any entry breaks matching. Success is 200,
    /// and most failure codes follow HTTP-style ranges. Codes 625 and above are service-specific. A
    /// 625 reply must be read for routing only, since its data fields are null.
    /// </summary>
    internal static class ProtoRes
    {
        /// <summary>
        /// 正确返回
        /// </summary>
        internal const uint RES_SUCCESS = 200;

        /// <summary>
        /// 重试
        /// </summary>
        internal const uint RES_ERETRY = 300;

        /// <summary>
        /// 认证失败
        /// </summary>
        internal const uint RES_EAUTH = 401;

        /// <summary>
        /// 越权操作
        /// </summary>
        internal const uint RES_EPERM = 403;

        /// <summary>
        /// 数据不存在
        /// </summary>
        internal const uint RES_ENONEXIST = 404;

        /// <summary>
        /// 权限不够
        /// </summary>
        internal const uint RES_EACCESS = 405;

        /// <summary>
        /// 配额不够
        /// </summary>
        internal const uint RES_EQUOTA = 406;

        /// <summary>
        /// 数据不稳定，需要重试
        /// </summary>
        internal const uint RES_EVOLATILE = 407;

        /// <summary>
        /// 数据冲突
        /// </summary>
        internal const uint RES_ECONFLICT = 409;
       
        /// <summary>
        /// 参数为空或格式不对
        /// </summary>
        internal const uint RES_EPARAM = 414;

        /// <summary>
        /// 未知错误，服务器出错
        /// </summary>
        internal const uint RES_EUNKNOWN = 500;

        /// <summary>
        /// 协议格式错误
        /// </summary>
        internal const uint RES_EPROT = 505;

        /// <summary>
        /// 真的不存在
        /// </summary>
        internal const uint RES_ENONEXIST_REAL = 508;
        
        /// <summary>
        /// 通道已被分裂，服务器端返回的数据只有路由信息，通道id等数据信息为null
        /// </summary>
        internal const uint RES_CHANNEL_MOVED = 625;

        /// <summary>
        /// 视频登录失败
        /// </summary>
        internal const uint RES_VIDEO_LOGIN_FAIL = 1000;

        /// <summary>
        /// 视频订阅失败
        /// </summary>
        internal const uint RES_VIDEO_SUBSCRIBE_FAIL = 1001;


    }
}
