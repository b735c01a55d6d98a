using Calabash.Platform.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Platforms.Kuaishou.Model
{
    /// <summary>
    /// One room's session: the page, the live stream id, the socket token and URLs and the gifts,
    /// fetched in the order ProtocolInitializer calls them. Every request carries the container.
    /// </summary>
    internal class RoomSession
    {
        private const string GraphqlUrl = "https://live.kuaishou.com/graphql";

        internal string roomId;
        internal string liveStreamId;
        internal string token;
        internal List<string> webSocketUrls = new List<string>();
        internal List<Gift> Gifts = new List<Gift>();
        internal CookieContainer cookieContainer = new CookieContainer();
        internal string PageId = Guid.NewGuid().ToString("N");
        private string html;

        internal RoomSession(string roomId)
        {
            this.roomId = roomId;
        }

        internal void GetHtml()
        {
            using (HttpClient httpClient = new HttpClient(new HttpClientHandler { CookieContainer = cookieContainer }))
            {
                html = httpClient.GetStringAsync("https://live.kuaishou.com/u/" + roomId).Result;
            }
        }

        internal void GetLiveStreamId()
        {
            var data = Query("LiveDetail", "query LiveDetail($principalId: String) { liveDetail(principalId: $principalId) { liveStream { id } } }",
                new JObject { ["principalId"] = roomId });
            liveStreamId = data?.SelectToken("liveDetail.liveStream.id")?.Value<string>();
        }

        /// <summary>
        /// The page holds the stream id as "liveStreamId":"…".
        /// </summary>
        internal void ParseLiveStreamIdFromPage()
        {
            var match = Regex.Match(html ?? "", "\"liveStreamId\"\\s*:\\s*\"([^\"]+)\"");
            if (match.Success)
            {
                liveStreamId = match.Groups[1].Value;
            }
        }

        internal void GetWebSocketInfo()
        {
            var data = Query("WebSocketInfoQuery", "query WebSocketInfoQuery($liveStreamId: String) { webSocketInfo(liveStreamId: $liveStreamId) { token webSocketUrls } }",
                new JObject { ["liveStreamId"] = liveStreamId });
            var info = data?.GetValue("webSocketInfo") as JObject;
            if (info != null)
            {
                token = info.Value<string>("token");
                webSocketUrls = info["webSocketUrls"]?.Values<string>().ToList() ?? webSocketUrls;
            }
        }

        internal void GetFreeGift()
        {
            var data = Query("FreeGiftQuery", "query FreeGiftQuery { freeGifts { id name } }", new JObject());
            AddGifts(data?["freeGifts"] as JArray, true);
        }

        internal void GetSendGift()
        {
            var data = Query("GiftListQuery", "query GiftListQuery($liveStreamId: String) { giftList(liveStreamId: $liveStreamId) { id name price } }",
                new JObject { ["liveStreamId"] = liveStreamId });
            AddGifts(data?["giftList"] as JArray, false);
        }

        internal void SendDanmu(string content)
        {
            Query("SendLiveComment", "mutation SendLiveComment($liveStreamId: String, $content: String) { sendLiveComment(liveStreamId: $liveStreamId, content: $content) { result } }",
                new JObject { ["liveStreamId"] = liveStreamId, ["content"] = content });
        }

        /// <summary>
        /// Free gifts get the price 0, so the gift messages mark them free.
        /// </summary>
        private void AddGifts(JArray list, bool free)
        {
            if (list == null)
            {
                return;
            }
            foreach (JObject item in list)
            {
                Gifts.Add(new Gift
                {
                    Id = item.Value<string>("id"),
                    Name = item.Value<string>("name"),
                    Prices = new List<Money> { new Money { Value = free ? 0 : item.Value<decimal?>("price") ?? 0 } }
                });
            }
        }

        /// <summary>
        /// POSTs one GraphQL operation; returns the reply's data, null when it has none.
        /// </summary>
        private JObject Query(string operationName, string query, JObject variables)
        {
            string post = new JObject { ["operationName"] = operationName, ["variables"] = variables, ["query"] = query }.ToString(Formatting.None);
            using (HttpClient httpClient = new HttpClient(new HttpClientHandler { CookieContainer = cookieContainer }))
            {
                var content = new StringContent(post);
                content.Headers.Remove("content-type");
                content.Headers.Add("content-type", "application/json");
                var result = httpClient.PostAsync(GraphqlUrl, content).Result.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<JObject>(result).GetValue("data") as JObject;
            }
        }
    }
}
