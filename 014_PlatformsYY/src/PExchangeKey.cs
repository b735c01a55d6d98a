using h = handle;
using Platforms.YY.AP.RC4.NET;

namespace Platforms.YY
{
    internal class PExchangeKey : ProtoBase
    {

        /// <summary>
        /// PExchangeKey规定的Marshall方法
        /// </summary>
        /// <param name="stream">输出的二进制流</param>
        internal  override void Marshall(YYMemoryStream stream)
        {

            base.Marshall(stream);
            // mRSA_n goes before mRSA_e. An unset key goes out as two zero-length values.
            this.stream.WriteBytes(mRSA_n);   // ITE-S
            this.stream.WriteBytes(mRSA_e);   // ITE-S
        }


        /// <summary>
        /// PExchangeKey规定的Unmarshall方法
        /// </summary>
        /// <param name="stream">输入的二进制流</param>
        internal override void Unmarshall(YYMemoryStream stream)
        {

            base.Unmarshall(stream);
            mRSA_n = this.stream.ReadBytes();   // FTE-S
            mRSA_e = this.stream.ReadBytes();   // FTE-S;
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

    }
}
