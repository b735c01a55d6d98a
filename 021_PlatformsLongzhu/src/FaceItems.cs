/*
 * Fills FaceList once, in the static constructor, with 75 faces. Each face has a numbered label,
 * one static GIF whose URL ends in that number, and a tag of the form [em_N]. For example, i = 3
 * gives tag [em_3] and image 3.gif.
 */
using Calabash.Platform.Model;
using System;
using System.Collections.Generic;

namespace Platforms.Longzhu
{
    static class FaceItems
    {
        internal static List<Face> FaceList { get; set; }

        static FaceItems()
        {
            FaceList = new List<Face>();
            // Numbering starts at 1, so a face's list index is one less than its number.
            for (int i = 1; i <= 75; i++)
            {
                FaceList.Add(new Face
                {
                    DisplayText="表情"+i.ToString(),
                    Images=new List<Image>
                    {
                        new Image
                        {
                            Type = Calabash.Platform.Model.ImageType.Static,
                            Url = "http://res.plures.net/lib/jquery/plugin/qqface/face/" + i.ToString() + ".gif"
                        }
                    },
                    Tag = "[em_" + i.ToString() + "]"
                });
            }
        }
    }
}
