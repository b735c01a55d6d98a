/*
 * Holds one entry of the platform's gift JSON as read by LaifenDanmu.ToGiftList. That method fills
 * every property, falls back to 0, an empty string or false when a field is absent, and then maps
 * the entry to the model Gift.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json.Linq;
using Calabash.Platform.Utility;

namespace Platforms.Laifeng
{
    internal class Gift
    {
        /// <summary>
        /// Entries with id 0 or below are dropped during conversion, and for a repeated id only the
        /// first entry survives; value becomes the price in 星币.
        /// </summary>
        internal int id
        {
            get;
            set;
        }

        internal string name
        {
            get;
            set;
        }

        internal int value
        {
            get;
            set;
        }

        internal string bigicon
        {
            get;
            set;
        }

        internal string middleicon
        {
            get;
            set;
        }

        internal string smallicon
        {
            get;
            set;
        }

        internal string gificon
        {
            get;
            set;
        }

        internal int type
        {
            get;
            set;
        }

        internal string desc
        {
            get;
            set;
        }

        internal bool isTop
        {
            get;
            set;
        }

        internal bool isLucky
        {
            get;
            set;
        }

        internal bool isEvent
        {
            get;
            set;
        }

        internal bool isJinku
        {
            get;
            set;
        }

        internal bool isTimeLimit
        {
            get;
            set;
        }
    }
}
