using System.Collections.Generic;
using h = handle;
using Platforms.YY.AP.RC4.NET;

namespace Platforms.YY
{
    /// <summary>
    /// Wire layout is the base fields, then the proxy id list, then the S2S id list, each a list of
    /// 64-bit values.
    /// </summary>
    internal class CRouteStackInfo : ProtoBase
    {

        /// <summary>
        /// CRouteStackInfo规定的Marshall方法
        /// </summary>
        /// <param name="stream">输出的二进制流</param>
        internal  override void Marshall(YYMemoryStream stream)
        {

            base.Marshall(stream);
            // Unmarshall reads the two lists in this same order, so swapping them would exchange
            // proxy and S2S ids.
            this.stream.WriteList<ulong>(m_vecProxyId, (x, y) => x.WriteUInt64(y));   // ITE-F
            this.stream.WriteList<ulong>(m_vecS2SId, (x, y) => x.WriteUInt64(y));   // ITE-F
        }


        /// <summary>
        /// CRouteStackInfo规定的Unmarshall方法
        /// </summary>
        /// <param name="stream">输入的二进制流</param>
        internal override void Unmarshall(YYMemoryStream stream)
        {

            base.Unmarshall(stream);
            m_vecProxyId = this.stream.ReadList<ulong>(x => x.ReadUInt64());   // FTE-IF
            m_vecS2SId = this.stream.ReadList<ulong>(x => x.ReadUInt64());   // FTE-IF;
        }

        /// <summary>
        /// 成员变量m_vecProxyId
        /// 类型：unsigned long
        /// 定义：vector<unsigned long>  m_vecProxyId;
        /// </summary>
        internal IList<ulong> m_vecProxyId = new List<ulong>();   // FT-V
        /// <summary>
        /// 成员变量m_vecS2SId
        /// 类型：unsigned long
        /// 定义：vector<unsigned long>  m_vecS2SId;
        /// </summary>
        internal IList<ulong> m_vecS2SId = new List<ulong>();   // FT-V

    }
}
