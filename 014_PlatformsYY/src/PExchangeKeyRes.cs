using h = handle;
using Platforms.YY.AP.RC4.NET;

namespace Platforms.YY
{
    internal class PExchangeKeyRes : ProtoBase
    {

        /// <summary>
        /// PExchangeKeyRes规定的Unmarshall方法
        /// </summary>
        /// <param name="stream">输入的二进制流</param>
        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            // The reply carries only mRc4Key, which stays empty until this runs.
            mRc4Key = this.stream.ReadBytes();   // FTE-S;
        }

        /// <summary>
        /// 成员变量mRc4Key
        /// 类型：Bytes
        /// 定义：Bytes mRc4Key;
        /// </summary>
        internal byte[] mRc4Key = new byte[0];   // FT-V

    }
}
