namespace Platforms.Yizhibo.Model
{
    using Calabash.Platform.Model;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;

    /// <summary>
    /// Per-room state stored in the protocol context: the page's anchor JSON and cookies, the token,
    /// the gift maps and the signed-in user's cookies.
    /// </summary>
    internal class RoomSession
    {
        internal string roomId;

        internal string scid;

        internal string anchorMemberId;

        internal string did;

        internal JObject anchorInfo;

        internal JObject token;

        internal Dictionary<string, string> cookies;

        /// <summary>
        /// Set by the first frame, so that the prepared message goes out once per session.
        /// </summary>
        internal bool isConnect;

        internal IDictionary<string, string> AuthCookies = new Dictionary<string, string>();

        internal Calabash.Platform.Model.User LoginUser;

        internal CookieContainer AuthCookieContainer = new CookieContainer();

        internal Dictionary<string, Calabash.Platform.Model.Gift> GiftMap = new Dictionary<string, Calabash.Platform.Model.Gift>();

        /// <summary>
        /// Keyed by the gift's cover URL, which type-5 frames carry in suffix_.
        /// </summary>
        internal Dictionary<string, Calabash.Platform.Model.Gift> GiftMap2 = new Dictionary<string, Calabash.Platform.Model.Gift>();

        /// <summary>
        /// 获取礼物列表: data[] of giftid, name, goldcoin and cover, priced in the platform's gold coins.
        /// </summary>
        internal List<Calabash.Platform.Model.Gift> GetGiftList()
        {
            var url = string.Format("http://www.yizhibo.com/www/gift/get_gift_list?scid={0}", anchorInfo["scid"].Value<string>());
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = new CookieContainer();
            foreach (var p in cookies)
            {
                request.CookieContainer.Add(new Uri("http://www.yizhibo.com"), new Cookie(p.Key, p.Value));
            }
            string html;
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                html = new StreamReader(response.GetResponseStream(), Encoding.UTF8).ReadToEnd();
            }
            // Gift 的属性是 internal，JsonConvert 填不上，只能逐个读
            var json = Newtonsoft.Json.JsonConvert.DeserializeObject<JObject>(html);
            return json["data"].Select(p => new Gift { giftid = p["giftid"].Value<int>(), name = p["name"].Value<string>(), goldcoin = p["goldcoin"].Value<int>(), cover = p["cover"].Value<string>() })
                .Select(p => new Calabash.Platform.Model.Gift
                {
                    Id = p.giftid.ToString(),
                    Name = p.name,
                    Nickname = p.name,
                    Images = new List<Image> { new Image { Url = p.cover } },
                    Prices = new List<Money> { new Money { Current = ConfigureService.YizhiboCurrency, Value = p.goldcoin } }
                }).ToList();
        }
    }
}
