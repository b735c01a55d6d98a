/*
 * Plain data holder for a gift's id, name, gold-coin price and cover image.
 */
using Calabash.Platform.Model;

namespace Platforms.Yizhibo.Model
{
    class Gift
    {
        internal int giftid { get; set; }

        internal string name { get; set; }

        internal int goldcoin { get; set; }

        internal string cover { get; set; }
    }
}
