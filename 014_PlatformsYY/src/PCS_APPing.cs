/*
 * A ping message with no fields of its own; Marshall_vs writes only what the base class writes.
 */
using h = handle;
using Platforms.YY.AP.RC4.NET;

namespace Platforms.YY
{
    internal class PCS_APPing : ProtoBaseEx
    {

           /// <summary>
           /// PCS_APPing规定的Marshall_vs方法
           /// </summary>
           /// <param name="stream">输出的二进制流</param>
        internal  override void Marshall_vs(YYMemoryStream stream)
        {

            base.Marshall_vs(stream);
        }

    }
}
