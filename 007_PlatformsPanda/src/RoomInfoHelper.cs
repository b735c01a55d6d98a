using Calabash.Platform.Model;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.Panda.DTO;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Platforms.Panda
{
    /// <summary>
    /// Per-room data: the chat-server info, and the room page whose "roominfo" script holds the anchor id, fans,
    /// height, viewer counts and badges.
    /// </summary>
    class RoomInfoHelper
    {
        private string roomId;
        private JObject roomData;
        internal Dictionary<int, UserGrade> UserGradeDic;
        internal string hostId;

        internal RoomInfoHelper(string roomId)
        {
            this.roomId = roomId;
        }

        /// <summary>
        /// Loads the room page, then the chat-server info; null when either fails.
        /// </summary>
        internal RoomInfoRespone getRoomInfo()
        {
            try
            {
                GetHtml();
                var json = Get("https://www.panda.tv/ajax_chatinfo?roomid=" + roomId);
                return JsonConvert.DeserializeObject<JsonData<RoomInfoRespone>>(json).data;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// (Re)loads the room page.
        /// </summary>
        internal void GetHtml()
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(Get("https://www.panda.tv/" + roomId));
            var data = JsonConvert.DeserializeObject<JObject>(doc.GetElementbyId("roominfo").InnerText);
            hostId = data["hostid"].Value<string>();
            roomData = data;
        }

        internal List<BadgeItem> GetBadgeItems()
        {
            return (roomData["badges"] as JArray)?.ToObject<List<BadgeItem>>() ?? new List<BadgeItem>();
        }

        internal string GetFansNumber()
        {
            return roomData["fans"].ToString();
        }

        internal string GetHeight()
        {
            return roomData["height"].ToString();
        }

        internal string GetCount()
        {
            return roomData["person_num"].ToString();
        }

        internal string GetSumCount()
        {
            return roomData["total"].ToString();
        }

        private static string Get(string url)
        {
            using (var client = new HttpClient())
            {
                return client.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
            }
        }
    }
}
