using h = handle;
using Platforms.YY.AP.RC4.NET;

namespace Platforms.YY
{
    internal class CRoutingKey : ProtoBase
    {

        /// <summary>
        /// CRoutingKey规定的Marshall方法
        /// </summary>
        /// <param name="stream">输出的二进制流</param>
        internal  override void Marshall(YYMemoryStream stream)
        {

            base.Marshall(stream);
            // m_uRealUri is the only field after the base and defaults to 0. Unmarshall reads it
            // back at the same position.
            this.stream.WriteUInt32(m_uRealUri);   // ITE-U
        }


        /// <summary>
        /// CRoutingKey规定的Unmarshall方法
        /// </summary>
        /// <param name="stream">输入的二进制流</param>
        internal override void Unmarshall(YYMemoryStream stream)
        {

            base.Unmarshall(stream);
            m_uRealUri = this.stream.ReadUInt32();   // FTE-U;
        }

        /// <summary>
        /// 成员变量m_uRealUri
        /// 类型：unsigned int
        /// 定义：unsigned int         m_uRealUri = 0;
        /// 缺省值：0
        /// </summary>
        internal uint m_uRealUri = 0;   // FT-V

    }
}
