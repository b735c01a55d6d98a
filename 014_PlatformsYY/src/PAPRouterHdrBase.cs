using h = handle;
using Platforms.YY.AP.RC4.NET;

namespace Platforms.YY
{
    internal class PAPRouterHdrBase : APRouterBase
    {

        /// <summary>
        /// PAPRouterHdrBase规定的Marshall方法
        /// </summary>
        /// <param name="stream">输出的二进制流</param>
        internal  override void Marshall(YYMemoryStream stream)
        {

            base.Marshall(stream);
            // The header object follows the base fields and writes into the same stream.
            m_objAPHdr.Marshall(this.stream);   // ITE-S
        }


        /// <summary>
        /// PAPRouterHdrBase规定的Unmarshall方法
        /// </summary>
        /// <param name="stream">输入的二进制流</param>
        internal override void Unmarshall(YYMemoryStream stream)
        {

            base.Unmarshall(stream);
            // Each decode makes a fresh header object, so nothing from an earlier message carries
            // over.
            m_objAPHdr = new PAPRouterHeaders();   // FTE-CON
            m_objAPHdr.Unmarshall(this.stream);   // FTE-DS;
        }

        /// <summary>
        /// 成员变量m_objAPHdr
        /// 类型：PAPRouterHeaders
        /// 定义：PAPRouterHeaders m_objAPHdr;
        /// </summary>
        internal PAPRouterHeaders m_objAPHdr = new PAPRouterHeaders();   // FT-O

    }
}
