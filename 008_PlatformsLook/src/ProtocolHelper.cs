/*
 * Fetches the platform's gift catalogue over HTTP and turns it into host Gift objects. GetGiftList
 * calls GetGiftListFromWeb, which gets the parsed response from GetGiftJson and maps each entry's
 * id, name, description, worth and images. Every call goes to the network; nothing is cached, and
 * the request blocks the calling thread until the body arrives.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Platforms.Look
{
    internal static class ProtocolHelper
    {

        private static JObject GetGiftJson()
        {
            string body = null;
            JObject json = new JObject();

            // A new HttpClient is created and disposed per call, and each .Result waits
            // synchronously for its step.
            using (HttpClient _httpClient = new HttpClient())
            {
                HttpContent content = new StringContent("params=vQoXkIDjO3My7ANLusjRp9q0bmwdoYXwJV5VKsAtdoI%3D&encSecKey=3f9c5699c06d5eaa0e7b0db09ce162d4ba6e9434bab1aed91ec9dd3f00bcb869552703e4523920b033c40b8df1736aca0f80b5070d599c2703702985717912f9d1103ffe926fbd3c9e5ddf2abfebdc8715cc2169b2b0d37d1f503c700533e919422ca85723878d5b78e6b72e5cc522b778b96869bc55264b7b0e7bce48a0ca58");
                // StringContent defaults to text/plain, so only the media type is switched to form
                // encoding.
                content.Headers.ContentType.MediaType = "application/x-www-form-urlencoded";
                body = _httpClient.PostAsync("https://api.iplay.163.com/weapi/livestream/gift/list/v1", content).Result.Content.ReadAsStringAsync().Result;
            }
            try
            {
                json = JsonConvert.DeserializeObject<JObject>(body);
            }
            catch (Exception exception)
            {
                // A parse failure is only written to the console, and the empty JObject created
                // above is returned.
                System.Console.WriteLine(exception.Message + "json解析失败");
            }
            return json;
        }

        internal static List<Gift> GetGiftList(IProtocolContext context, params object[] param)
        {
            return ProtocolHelper.GetGiftListFromWeb();
        }
        internal static List<Gift> GetGiftListFromWeb()
        {
            List<Gift> list = new List<Gift>();
            JObject giftData = GetGiftJson();
            // Gifts sit under data.list; a list that is missing or not an array yields an empty
            // result.
            JObject data = giftData["data"].Value<JObject>();

            JArray array = data["list"] as JArray;
            if (array != null)
            {
                foreach (JToken item in array)
                {                
                    Gift gift1 = new Gift
                    {
                        Id = item["id"].Value<string>(),
                        Name = item["name"].Value<string>(),
                        Nickname = item["description"].Value<string>(),
                        Prices = new List<Money>(),
                    };
                    // Each gift gets exactly one price, in a currency whose RMB field is 0.01; for
                    // example, worth 500 becomes Value 500 in that currency.
                    gift1.Prices.Add(new Money
                    {
                        Current = new PlatformCurrency { Name = "音符", RMB = 0.01M },
                        Value = item["worth"].Value<decimal>(),
                    });
                    JObject resource = item["resource"] as JObject;
                    if (resource != null)
                    {
                        // Images are set only when resource is an object. Both sizes are fixed at
                        // 180 by 180 rather than read from the response.
                        gift1.Images = new List<Image>() { new Image { Url = resource["iconUrl"].Value<string>(), Width = 180, Height = 180, Type = ImageType.Static } };
                        gift1.EffectBackgroundImages = new List<Image>() { new Image { Url = resource["previewWebIconUrl"].Value<string>(), Width = 180, Height = 180, Type = ImageType.Static } };
                    }
                    list.Add(gift1);
                }
            }
            return list;
        }
    }
}
