/*
 * Collects a room's gift catalog by calling the gift endpoint once for each client key in
 * Platform.Dic, parsing each response into Gift models, and merging them by id. A built-in bamboo
 * gift always comes first. ParseGift also records id, name and comboStyle in a static list shared
 * across calls, and GetGiftList writes that whole list as JSON to combo.txt in the application
 * base directory after each call. Every HTTP call blocks on .Result, so the method is fully
 * synchronous.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Calabash.Platform.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Platforms.Panda.DTO;
using System.Net.Http;
using System.IO;

namespace Platforms.Panda
{
    static class GiftItmeService
    {
        /// <summary>
        /// Process-wide and never cleared; it grows across rooms and calls, but the id check keeps
        /// each gift id only once.
        /// </summary>
        private static List<ComboItem> testList = new List<ComboItem>();

        internal static List<Gift> GetGiftList(string id)
        {
            // Seed entry with no images or prices; a fetched gift with id "bamboo" would be
            // skipped by the merge.
            List<Gift> giftList = new List<Gift>
            {
                new Gift
                {
                    Id = "bamboo",
                    Name = "竹子",
                    Nickname = "竹子",
                },
            };

            // Overwritten by each request; ParseGift returns an empty list when it stays null.
            JsonData<JObject> jsonObj = null;


            // Six keys give six requests per call, one catalog per client platform.
            foreach (var item in Platform.Dic)
            {
                using (HttpClient client = new HttpClient())
                {
                    // new DateTime() is DateTime.MinValue, whose Ticks is 0, so the last query
                    // parameter is "_=0".
                    var result = client.GetAsync("https://mall.gate.panda.tv/ajax_gift_gifts_get?roomid=" + id + "&__plat=" + item.Key + "&_=" + (new DateTime()).Ticks.ToString()).Result.Content.ReadAsStringAsync().Result;
                    jsonObj = JsonConvert.DeserializeObject<JsonData<JObject>>(result);
                }

                var parseGift = ParseGift(jsonObj);
                foreach (var gift in parseGift)
                {
                    // The first occurrence of an id wins, so a gift listed by several platforms
                    // keeps the data from the key met first in enumeration.
                    if (giftList.FirstOrDefault(x => x.Id == gift.Id) == null)
                    {
                        giftList.Add(gift);
                    }
                }

            }

            var js = JsonConvert.SerializeObject(testList);
            // StreamWriter with a path overwrites the file, so combo.txt always holds the full
            // accumulated list.
            using (StreamWriter outputFile = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "combo.txt")))
            {
                outputFile.Write(js);
            }

            return giftList;
        }

        /// <summary>
        /// Maps the "items" array under data to Gift models; any item missing pic.pc fields, id,
        /// name, price or comboStyle throws.
        /// </summary>
        private static List<Gift> ParseGift(JsonData<JObject> obj)
        {
            List<Gift> result = new List<Gift>();

            if (obj != null)
            {
                var jsonObj = (obj.data["items"] as JArray);
                foreach (JToken item2 in jsonObj)
                {
                    JObject item = (item2 as JObject);
                    var images = new List<Calabash.Platform.Model.Image>();
                    var bgImages = new List<Calabash.Platform.Model.Image>();
                    // The effect picture becomes the background image, kept apart from the normal
                    // images.
                    bgImages.Add(new Calabash.Platform.Model.Image { Url = ((item["pic"] as JObject)["pc"] as JObject)["effect"].ToString(), Type = ImageType.Area });
                    // Order of images: tips as an area image, then chat and default as icons.
                    images.Add(new Calabash.Platform.Model.Image { Url = ((item["pic"] as JObject)["pc"] as JObject)["tips"].ToString(), Type = ImageType.Area });
                    images.Add(new Calabash.Platform.Model.Image { Url = ((item["pic"] as JObject)["pc"] as JObject)["chat"].ToString(), Type = ImageType.Icon });
                    images.Add(new Calabash.Platform.Model.Image { Url = ((item["pic"] as JObject)["pc"] as JObject)["default"].ToString(), Type = ImageType.Icon });

                    var prices = new List<Calabash.Platform.Model.Money>();
                    // Price is in 猫币 at 0.1 RMB each, so a price of 100 stands for 10 RMB;
                    // decimal.Parse uses the current culture.
                    prices.Add(new Calabash.Platform.Model.Money() { Current = new Calabash.Platform.Model.PlatformCurrency() { Name = "猫币", RMB = 0.1M }, Value = decimal.Parse((item["price"]).ToString()) });

                    // Drops repeated ids inside a single response.
                    if (result.FirstOrDefault(x => x.Id == (item["id"]).ToString()) == null)
                    {
                        result.Add(new Calabash.Platform.Model.Gift
                        {
                            Id = (item["id"]).ToString(),
                            Name = (item["name"]).ToString(),
                            Nickname = (item["name"]).ToString(),
                            Images = images,
                            Prices = prices,
                            EffectBackgroundImages = bgImages,
                        });
                    }

                    // This check is against the static list, so an id recorded by an earlier call
                    // or room is not added again.
                    if (testList.FirstOrDefault(x => x.id == (item["id"]).ToString()) == null)
                    {
                        testList.Add(new ComboItem()
                        {
                            id = (item["id"]).ToString(),
                            name = (item["name"]).ToString(),
                            comboStyle = (item["comboStyle"]).ToString()
                        });
                    }
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Record written to combo.txt; the lowercase field names become the JSON keys.
    /// </summary>
    public class ComboItem
    {
        public string id;
        public string name;
        public string comboStyle;
    }

    /// <summary>
    /// Badge record; ProtocolInitializer stores a list of these in the context.
    /// </summary>
    public class BadgeItem
    {
        public int id;
        public string title;
        public string icon;
    }
}
