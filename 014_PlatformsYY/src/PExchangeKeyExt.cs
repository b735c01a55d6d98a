using h = handle;
using Platforms.YY.AP.RC4.NET;

namespace Platforms.YY
{
    /// <summary>
    /// The layout is PExchangeKey's plus a trailing extentPayload, so the first two fields decode
    /// alike in both.
    /// </summary>
    internal class PExchangeKeyExt : ProtoBase
    {

        /// <summary>
        /// PExchangeKeyExt规定的Marshall方法
        /// </summary>
        /// <param name="stream">输出的二进制流</param>
        internal  override void Marshall(YYMemoryStream stream)
        {

            base.Marshall(stream);
            this.stream.WriteBytes(mRSA_n);   // ITE-S
            this.stream.WriteBytes(mRSA_e);   // ITE-S
            // extentPayload is last and uses WriteBytes32, unlike the two key fields.
            this.stream.WriteBytes32(extentPayload);
        }


        /// <summary>
        /// PExchangeKeyExt规定的Unmarshall方法
        /// </summary>
        /// <param name="stream">输入的二进制流</param>
        internal override void Unmarshall(YYMemoryStream stream)
        {

            base.Unmarshall(stream);
            mRSA_n = this.stream.ReadBytes();   // FTE-S
            mRSA_e = this.stream.ReadBytes();   // FTE-S
            extentPayload = this.stream.ReadBytes32();
        }

        /// <summary>
        /// 成员变量mRSA_n
        /// 类型：Bytes
        /// 定义：Bytes mRSA_n = "";
        /// 缺省值：""
        /// </summary>
        internal byte[] mRSA_n = new byte[0];   // FT-V
        /// <summary>
        /// 成员变量mRSA_e
        /// 类型：Bytes
        /// 定义：Bytes mRSA_e = "";
        /// 缺省值：""
        /// </summary>
        internal byte[] mRSA_e = new byte[0];   // FT-V
        /// <summary>
        /// 成员变量extentPayload
        /// 类型：Bytes
        /// 定义：Bytes extentPayload;
        /// </summary>
        internal byte[] extentPayload = new byte[0]; //FT-V

    }
}
