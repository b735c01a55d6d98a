using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Platforms.Zhihu.Model
{
    /// <summary>
    /// The room of one drama token: the actor's profile, and whether the link has opened since the
    /// ready message last went out.
    /// </summary>
    class RoomSession
    {
        internal string drama_token;
        internal string uid;
        internal string name;
        internal string url_token;
        internal string avatar_url;
        internal bool isInit;

        /// <summary>
        /// Posts one chat line as {"content": text}, with the headers of every other call.
        /// </summary>
        internal void sendDanmu(string text)
        {
            using (HttpClient hc = new System.Net.Http.HttpClient())
            {
                hc.DefaultRequestHeaders.Add("User-Agent", "DormeLor");
                hc.DefaultRequestHeaders.Add("X-Drama-Token", drama_token);
                var body = new StringContent(new JObject { ["content"] = text }.ToString(Newtonsoft.Json.Formatting.None), Encoding.UTF8, "application/json");
                hc.PostAsync("https://open.zhihu.com/drama/dormelor/bullet", body).Wait();
            }
        }
    }
}
