/*
 * Holds one medal entry and turns it into a UserTitle for display. The title normally takes the
 * medal's name and description, and only medals whose type is listed in StageMedalType can take
 * their title from a map the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calabash.Platform.Model;

namespace Platforms.Laifeng
{
    internal class MedalItem
    {
        internal int medalId
        {
            get;
            set;
        }

        internal string name
        {
            get;
            set;
        }

        internal string description
        {
            get;
            set;
        }

        internal string medalUrl
        {
            get;
            set;
        }

        internal string medalUrlMobile
        {
            get;
            set;
        }

        internal int medalType
        {
            get;
            set;
        }

        internal string typeOrder
        {
            get;
            set;
        }

        internal string medalOrder
        {
            get;
            set;
        }

        internal int bzid
        {
            get;
            set;
        }

        internal int position
        {
            get;
            set;
        }

        internal bool status
        {
            get;
            set;
        }

        internal int medalStatus
        {
            get;
            set;
        }

        internal long ctime
        {
            get;
            set;
        }

        private static int[] StageMedalType= new int[]{7,8,9};

        /// <summary>
        /// Builds a title with an empty Level and Weight 0, and TitleType is always the
        /// description. With medalType 8 and stageMap {8: "Gold"}, the title becomes "Gold". With
        /// type 8 but no such key, with a null map, or with type 5, the title stays name.
        /// </summary>
        internal UserTitle ToUserTitle(Dictionary<int,string> stageMap)
        {
            var title = new UserTitle
            {
                Level=string.Empty,
                Title=name,
                TitleType=description,
                Weight=0,
            };

            if(StageMedalType.Contains(medalType)&& stageMap!=null&& stageMap.ContainsKey(medalType))
            {
                title.Title = stageMap[medalType];
            }
            return title;
        }
    }
}
