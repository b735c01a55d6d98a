/*
 * Holds a 64-bit value as two unsigned 32-bit halves kept in longs, built from an int or a long,
 * and reports how many seven-bit varint bytes it needs.
 */
namespace Platforms.Callarel.Util
{
    internal class LongBits
    {
        public long lo;
        public long hi;

        internal LongBits(long e, long t)
        {
            lo = e;
            hi = t;
        }

        /// <summary>
        /// Sign-extends an int to 64 bits: a negative input is negated, both halves are inverted
        /// and one is added with carry, so -1 gives lo = hi = 4294967295.
        /// </summary>
        internal LongBits fromNumber(int e)
        {
            if (e == 0) return new LongBits(0, 0);
            bool negate = e < 0;
            if (negate)
            {
                e = -e;
            }
            long loc = DataUtil.RightMove(e, 0);
            long hic = (e - loc) / 4294967296;
            if (negate)
            {
                hic = DataUtil.RightMove((int) ~hic, 0);
                loc = DataUtil.RightMove((int)~loc, 0);
                if ((loc = loc + 1) > 4294967295)
                {
                    loc = 0;
                    if ((hic = hic + 1) > 4294967295)
                    {
                        hic = 0;
                    }
                }
            }
            return new LongBits(loc, hic);
        }

        internal LongBits from(long e)
        {
            // The long is split into its low and high 32-bit halves.
            return new LongBits(e & 0xFFFFFFFFL, (long)((ulong)e >> 32));
        }

        /// <summary>
        /// Tests bits 0–27, 28–55 and 56 up against 2^7, 2^14 and 2^21; for example, lo = 300, hi =
        /// 0 gives 2, and a negative int gives 10.
        /// </summary>
        internal int length()
        {
            long a = lo, b = (lo >> 28 | hi << 4),
                c = (hi >> 24);
            return c == 0 ? b == 0 ? 16384 > a ? 128 > a ? 1 : 2 : 2097152 > a ? 3 : 4 : 16384 > b ? 128 > b ? 5 : 6 : 2097152 > b ? 7 : 8 : 128 > c ? 9 : 10;
        }


    }
}
