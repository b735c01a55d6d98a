using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.Douyu.Model;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Platforms.Douyu
{
    internal static class WebRequstHelper
    {
        /// <summary>
        /// 房间页：首个含 room_id 的脚本即 ROOM 对象
        /// </summary>
        internal static Task<WebData> GetDouyuWebData(string roomId)
        {
            return Task.Factory.StartNew(() =>
            {
                using (HttpClient client = new HttpClient())
                {
                    string html = client.GetAsync($"https://www.douyu.com/{roomId}").Result.Content.ReadAsStringAsync().Result;
                    HtmlDocument doc = new HtmlDocument();
                    doc.LoadHtml(html);
                    string room = doc.DocumentNode.SelectNodes("//script").Select(p => p.InnerHtml)
                        .FirstOrDefault(p => !string.IsNullOrEmpty(p) && p.Contains("room_id"));
                    return new WebData { ROOM = JsonConvert.DeserializeObject<JObject>(room) };
                }
            });
        }

        /// <summary>
        /// 房间统计：主播体重、关注数、热度
        /// </summary>
        internal static RoomInfo GetRoomInfo(string roomId)
        {
            using (HttpClient client = new HttpClient())
            {
                string json = client.GetAsync($"https://www.douyu.com/roominfo/{roomId}").Result.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<RoomInfo>(json);
            }
        }

        internal class RoomInfo
        {
            public int owner_weight;
            public int fans_num;
            public int hn;
        }
    }
}
