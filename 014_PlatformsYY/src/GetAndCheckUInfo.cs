using h = handle;
using Platforms.YY.AP.RC4.NET;

namespace Platforms.YY
{
    /// <summary>
    /// There is no Unmarshall override, so decoding this message never fills ver, uid, password or
    /// m_contex.
    /// </summary>
    internal class GetAndCheckUInfo : ProtoBase
    {

        /// <summary>
        /// GetAndCheckUInfo规定的Marshall方法
        /// </summary>
        /// <param name="stream">输出的二进制流</param>
        internal  override void Marshall(YYMemoryStream stream)
        {

            base.Marshall(stream);
            this.stream.WriteUInt32(ver);   // ITE-U
            this.stream.WriteUInt32(uid);   // ITE-U
            // password and m_contex are written with WriteBytes32, not WriteBytes. Both default to
            // empty arrays.
            this.stream.WriteBytes32(password);   // ITE-S
            this.stream.WriteBytes32(m_contex);   // ITE-S
        }


        /// <summary>
        /// 成员变量ver
        /// 类型：unsigned int
        /// 定义：unsigned int ver = 0;
        /// 缺省值：0
        /// </summary>
        internal uint ver = 0;   // FT-V
        /// <summary>
        /// 成员变量uid
        /// 类型：unsigned int
        /// 定义：unsigned int uid = 0;
        /// 缺省值：0
        /// </summary>
        internal uint uid = 0;   // FT-V
        /// <summary>
        /// 成员变量password
        /// 类型：Bytes
        /// 定义：Bytes password = "";
        /// 缺省值：""
        /// </summary>
        internal byte[] password = new byte[0];   // FT-V
        /// <summary>
        /// 成员变量m_contex
        /// 类型：Bytes
        /// 定义：Bytes m_contex;
        /// </summary>
        internal byte[] m_contex = new byte[0];   // FT-V

    }
}
