using h = handle;
using Platforms.YY.AP.RC4.NET;

namespace Platforms.YY
{
    /// <summary>
    /// Only decoded. The layout matches the request, with rescode added between context and ruri.
    /// </summary>
    internal class PCS_CliAPLoginAuth2Res : ProtoBase
    {

        /// <summary>
        /// PCS_CliAPLoginAuth2Res规定的Unmarshall方法
        /// </summary>
        /// <param name="stream">输入的二进制流</param>
        internal override void Unmarshall(YYMemoryStream stream)
        {

            // context and payLoad stay null until this runs, unlike the empty-array defaults
            // elsewhere.
            base.Unmarshall(stream);
            context = this.stream.ReadBytes();   // FTE-S
            rescode = this.stream.ReadUInt32();   // FTE-U
            ruri = this.stream.ReadUInt32();   // FTE-U
            payLoad = this.stream.ReadBytes32();   // FTE-S;
        }

        /// <summary>
        /// 成员变量context
        /// 类型：Bytes
        /// 定义：Bytes*   context = NULL;
        /// </summary>
        internal byte[] context = null;   // FT-V
        /// <summary>
        /// 成员变量rescode
        /// 类型：unsigned int
        /// 定义：unsigned int rescode = 0;
        /// 缺省值：0
        /// </summary>
        internal uint rescode = 0;   // FT-V
        /// <summary>
        /// 成员变量ruri
        /// 类型：unsigned int
        /// 定义：unsigned int ruri = 0;
        /// 缺省值：0
        /// </summary>
        internal uint ruri = 0;   // FT-V
        /// <summary>
        /// 成员变量payLoad
        /// 类型：Bytes
        /// 定义：Bytes*   payLoad = NULL;
        /// </summary>
        internal byte[] payLoad = null;   // FT-V

    }
}
