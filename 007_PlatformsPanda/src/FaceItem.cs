/*
 * Builds the static emoji list from two parallel tables: the names in jsStrList and a CSS string
 * with one image url per icon class. The static constructor runs a regex over the CSS and pairs
 * the i-th name with the i-th url match, adding a Face whose tag is the name wrapped as "[:name]"
 * and which has one area image. Pairing is purely by position, so both tables must stay in the
 * same order and have matching lengths. If the CSS yields fewer urls than there are names, the
 * guard skips the whole loop and faceList stays empty rather than partly filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;

namespace Platforms.Panda
{
    static class FaceItem
    {
        /// <summary>
        /// Twenty-four names; position n must belong to the n-th url in imageStr.
        /// </summary>
        private static List<string> jsStrList = new List<string> { "喜欢", "哭", "闭嘴","睡", "惊讶", "酷", "流汗", "努力", "愤怒", "疑问", "秘密", "晕", "疯", "哀", "骷髅", "害羞", "抠鼻", "呵欠", "鄙视", "撒花", "亲", "可怜", "233", "666"};
        /// <summary>
        /// Only the url(...) parts of this CSS are read; selectors and other rules are ignored.
        /// </summary>
        private static string imageStr = ".icon-panda-emoji-0{background:url(https://i.h2.pdim.gs/092f915e4e76e7f7fdfcfcb5c424e8f1.gif) no-repeat}.icon-panda-emoji-1{background:url(https://i.h2.pdim.gs/eac966e11b5e8123615d110ed7f2f33f.gif) no-repeat}.icon-panda-emoji-2{background:url(https://i.h2.pdim.gs/cb7af00ff55ffdcf5e7c81efa6eaa020.gif) no-repeat}.icon-panda-emoji-3{background:url(https://i.h2.pdim.gs/9ddfdd38f02966a3b7a744b9d489afbd.gif) no-repeat}.icon-panda-emoji-4{background:url(https://i.h2.pdim.gs/0fc3b8fae699227076ccd69a2e8171bf.gif) no-repeat}.icon-panda-emoji-5{background:url(https://i.h2.pdim.gs/77aba556a6cad2047fdc6d0367c1f884.gif) no-repeat}.icon-panda-emoji-6{background:url(https://i.h2.pdim.gs/cd293cd01d3344e89112114e981ba90c.gif) no-repeat}.icon-panda-emoji-7{background:url(https://i.h2.pdim.gs/3c8fd6d42481922cb27dbe54b6216130.gif) no-repeat}.icon-panda-emoji-8{background:url(https://i.h2.pdim.gs/b9c930be4086cb191ac1cae66001c097.gif) no-repeat}.icon-panda-emoji-9{background:url(https://i.h2.pdim.gs/8ec6a6ff56bbde3a4f08ae6a05170e19.gif) no-repeat}.icon-panda-emoji-10{background:url(https://i.h2.pdim.gs/1f4296cbdfc91808e8d87e2f8804d9ea.gif) no-repeat}.icon-panda-emoji-11{background:url(https://i.h2.pdim.gs/9df2a3465e57915aabca6d38314d751c.gif) no-repeat}.icon-panda-emoji-12{background:url(https://i.h2.pdim.gs/5129141c2ed1fd55c1c0625998895e1d.gif) no-repeat}.icon-panda-emoji-13{background:url(https://i.h2.pdim.gs/7af3880609807140de78a256af8c61aa.gif) no-repeat}.icon-panda-emoji-14{background:url(https://i.h2.pdim.gs/d65ac1e3806e1a813ac1ef1711c42009.gif) no-repeat}.icon-panda-emoji-15{background:url(https://i.h2.pdim.gs/7598258e4ded180c3057272c607b5975.gif) no-repeat}.icon-panda-emoji-16{background:url(https://i.h2.pdim.gs/f03f1ded964b4a6d0aa9d9e5e01327fe.gif) no-repeat}.icon-panda-emoji-17{background:url(https://i.h2.pdim.gs/890be3f04dc43230a1438db0d747e2f6.gif) no-repeat}.icon-panda-emoji-18{background:url(https://i.h2.pdim.gs/0fc0f6f4df6d21ac729a6ea0599a428b.gif) no-repeat}.icon-panda-emoji-19{background:url(https://i.h2.pdim.gs/96a5ee99a8150f4e1a8bb0f6c1d750f9.gif) no-repeat}.icon-panda-emoji-20{background:url(https://i.h2.pdim.gs/90554b008515d3f482318ef879860f10.gif) no-repeat}.icon-panda-emoji-21{background:url(https://i.h2.pdim.gs/8807ecb593c42d0ce193c3e6b05a999d.gif) no-repeat}.icon-panda-emoji-22{background:url(https://i.h2.pdim.gs/8f9644807021e93dc1a15ef63291c81c.gif) no-repeat}.icon-panda-emoji-23{background:url(https://i.h2.pdim.gs/300ab0a4d1f2ed0fe21748704778f548.gif) no-repeat}";

        private static Dictionary<int, string> cssDic = new Dictionary<int, string>();
        /// <summary>
        /// Filled once when the class is first used and shared by every caller afterwards.
        /// </summary>
        internal static List<Face> faceList = new List<Face>();

        static FaceItem()
        {
            // The parentheses form a regex group, not literal text, so the pattern is "url"
            // followed by non-space characters; "url(a.gif) no-repeat" matches "url(a.gif)"
            // because the match stops at the space.
            Regex r = new Regex(@"url([^ ]+)", System.Text.RegularExpressions.RegexOptions.ECMAScript);
            var match = r.Matches(imageStr);
            // Each name needs its own url; with 24 names and 24 matches the loop runs fully.
            if (match.Count >= jsStrList.Count)
            {
                var i = 0;
                foreach (var item in jsStrList)
                {
                    // The tag is the text form of the face in chat, e.g. "哭" becomes "[:哭]".
                    faceList.Add(new Calabash.Platform.Model.Face()
                    {
                        DisplayText = item,
                        Tag = "[:" + item + "]",
                        Images = new List<Calabash.Platform.Model.Image>()
                        {
                            new Calabash.Platform.Model.Image()
                            {
                                Type = ImageType.Area,
                                Url = match[i].Value.Replace("url(", "").Replace(")", ""),
                            }
                        }
                    });

                    // Moves to the next url so it lines up with the next name.
                    if (i < match.Count) i++;
                }
            }
        }
    }
}
