/*
 * Request holder; reqtype starts at 0, which no ProtoReqType constant equals.
 */
using System;

namespace Platforms.YY
{
    internal class ProtoReq
    {
        internal UInt32 reqtype = 0;
    }
}
