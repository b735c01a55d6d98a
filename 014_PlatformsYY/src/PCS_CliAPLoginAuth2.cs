using h = handle;
using Platforms.YY.AP.RC4.NET;

namespace Platforms.YY
{
    internal class PCS_CliAPLoginAuth2 : ProtoBase
    {

        /// <summary>
        /// PCS_CliAPLoginAuth2规定的Marshall方法
        /// </summary>
        /// <param name="stream">输出的二进制流</param>
        internal  override void Marshall(YYMemoryStream stream)
        {

            base.Marshall(stream);
            // context uses WriteBytes but payLoad uses WriteBytes32. The reply reads the same two
            // encodings, so keep them in step.
            this.stream.WriteBytes(context);   // ITE-S
            this.stream.WriteUInt32(ruri);   // ITE-U
            this.stream.WriteBytes32(payLoad); //ITE-S
        }


        /// <summary>
        /// PCS_CliAPLoginAuth2规定的Unmarshall方法
        /// </summary>
        /// <param name="stream">输入的二进制流</param>
        internal override void Unmarshall(YYMemoryStream stream)
        {

            base.Unmarshall(stream);
            // Reads must follow the write order: context, ruri, payLoad.
            context = this.stream.ReadBytes();   // FTE-S
            ruri = this.stream.ReadUInt32();   // FTE-U
            payLoad = this.stream.ReadBytes32();   // FTE-S;
        }

        /// <summary>
        /// 成员变量context
        /// 类型：Bytes
        /// 定义：Bytes context = "";
        /// 缺省值：""
        /// </summary>
        internal byte[] context = new byte[0];   // FT-V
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
        /// 定义：Bytes payLoad;
        /// </summary>
        internal byte[] payLoad = new byte[0];   // FT-V

    }
}
