/*
 * Decodes a message that carries encSessionKey, optionally followed by extentPayload; both fields
 * keep empty arrays when nothing is read into them.
 */
using h = handle;
using Platforms.YY.AP.RC4.NET;

namespace Platforms.YY
{
    internal class PExchangeKeyExtRes : ProtoBase
    {

        /// <summary>
        /// PExchangeKeyExtRes规定的Unmarshall方法
        /// </summary>
        /// <param name="stream">输入的二进制流</param>
        internal override void Unmarshall(YYMemoryStream stream)
        {

            base.Unmarshall(stream);
            encSessionKey = this.stream.ReadBytes();   // FTE-S
            // The payload is optional; a message that ends right after the key leaves
            // extentPayload at its empty default instead of reading past the end of the stream.
            if (this.stream.Position < this.stream.Length)
            {
                extentPayload = this.stream.ReadBytes32();   // FTE-Q                
            }
        }

        /// <summary>
        /// 成员变量encSessionKey
        /// 类型：Bytes
        /// 定义：Bytes encSessionKey = "";
        /// 缺省值：""
        /// </summary>
        internal byte[] encSessionKey = new byte[0];   // FT-V
        internal byte[] extentPayload = new byte[0];   // FT-V
    }
}
