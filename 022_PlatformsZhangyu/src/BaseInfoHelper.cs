/*
 * Collects the data a room needs before and after its chat connection opens. It scrapes the room
 * page for ids and gifts and reads the channel info page for room statistics. It also builds the
 * first packet sent on the TCP link. The two-argument constructor fetches both pages synchronously
 * and refreshes the info page once more in the background. The one-argument constructor fetches
 * only the room page, which is enough for GetGiftList but leaves the statistic getters without
 * data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Calabash.Platform.Utility;
using Calabash.JavascriptEngine;
using HtmlAgilityPack;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
namespace Platforms.Zhangyu
{
    class BaseInfoHelper
    {
        /// <summary>
        /// Raw HTML of the room page, kept so GetGiftList can parse it later without another
        /// request.
        /// </summary>
        string _page = null;
        /// <summary>
        /// JSON text from the channel info endpoint, read by the three statistic getters; replaced
        /// by the delayed background refresh.
        /// </summary>
        string _infoPage = null;
        internal RoomInfo RoomInfo { get; set; }
        IProtocolContext Context { get; set; }
        /// <summary>
        /// Order matters: SetRoomInfo needs the page just fetched, and the getters need _infoPage
        /// set before the constructor returns. The background task reloads _infoPage once, ten
        /// seconds later, so values read after that reflect the newer response.
        /// </summary>
        internal BaseInfoHelper(string roomId, IProtocolContext context)
        {
            RoomInfo = new RoomInfo(roomId);
            Context = context;
            var page = GetRoomPage();
            _page = page;
            SetRoomInfo(page);
            SetInfoPage();
            Task.Factory.StartNew(() => {
                System.Threading.Thread.Sleep(10000);
                SetInfoPage();
            });
        }
        internal BaseInfoHelper(string roomId)
        {
            RoomInfo = new RoomInfo(roomId);
            var page = GetRoomPage();
            _page = page;
        }


        /// <summary>
        /// Builds the handshake: a packet with only Aloha set, framed as a 4-byte length followed
        /// by the serialized bytes. For example, a 7-byte packet yields 00 00 00 07 followed by
        /// those 7 bytes.
        /// </summary>
        internal byte[] GetConnectData()
        {
            var aloha = new Platforms.Zhangyu.Dalrono.Test.PbAloha();

            Platforms.Zhangyu.Dalrono.Test.PbPacket packet = new Platforms.Zhangyu.Dalrono.Test.PbPacket();
            packet.Aloha = aloha;

            byte[] packetBytes = Platforms.Zhangyu.Dalrono.Test.PbPacket.SerializeToBytes(packet);

            byte[] messageLength = BitConverter.GetBytes(packetBytes.Length);
            // java使用大字节序
            List<byte> reverseMessageLength = new List<byte>();
            // BitConverter returns host byte order, so reversing it gives big-endian on a
            // little-endian host.
            reverseMessageLength.AddRange(messageLength.Reverse());
            reverseMessageLength.AddRange(packetBytes);
            return reverseMessageLength.ToArray();
        }

        string GetRoomPage()
        {
            using (var http = new HttpClient())
            {
                return http.GetAsync($"http://www.zhangyu.tv/{RoomInfo.RoomId}").Result.Content.ReadAsStringAsync().Result;
            }
        }
        /// <summary>
        /// Finds the first script whose text contains the ZY variable and runs it in the JavaScript
        /// engine. The engine's JSON output supplies cid, fengyuncid and uid; Fengyuncid later
        /// names one of the joined rooms.
        /// </summary>
        void SetRoomInfo(string page)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(page);

            var node = doc.DocumentNode.SelectNodes("//script")
                .Where(p => !string.IsNullOrEmpty(p.InnerHtml) && p.InnerHtml.Contains("var ZY")).FirstOrDefault();

            // The script runs inside a function that declares an empty local window, so
            // assignments to window succeed outside a browser. The function returns ZY as JSON
            // through jsonify from CommonFunction.
            var instructions = JavascriptHelper.CommonFunction + @" function my_js_call(){var window={}; " + node.InnerHtml + @";return jsonify(ZY);};";

            using (var engine = Calabash.JavascriptEngine.JavascriptEngineHelper.Create())
            {

                var json = JsonConvert.DeserializeObject<dynamic>(engine.CallFunction<string>(instructions, "my_js_call"));
                RoomInfo.Cid = json.cid;
                RoomInfo.Fengyuncid = json.fengyuncid;
                RoomInfo.Uid = json.uid;
            }
        }

        /// <summary>
        /// Starts from one fixed entry and appends one gift per div whose classes include gift-item
        /// and whose inner HTML is not empty. Ids are not deduplicated.
        /// </summary>
        internal List<Gift> GetGiftList()
        {
            List<Gift> list = new List<Gift>();
            var page = _page;
            list.Add(new Gift() { Id = "haixing", Name = "海星", Nickname = "海星" });


            var doc = new HtmlDocument();
            doc.LoadHtml(page);
            var giftList = doc.DocumentNode.SelectNodes("//div").Where(p =>
            !string.IsNullOrEmpty(p.InnerHtml)
            && p.GetClasses().Contains("gift-item"));


            foreach (var node in giftList)
            {
                var gift = new Gift();
                gift.Name = node.Attributes.Where(p => p.Name == "name").Select(p => p.Value).FirstOrDefault();
                gift.Nickname = gift.Name;
                gift.Id = node.Attributes.Where(p => p.Name == "gid").Select(p => p.Value).FirstOrDefault();
                var node_price = node.Attributes.Where(p => p.Name == "price").FirstOrDefault();

                if (node_price != null)
                {
                    decimal pricenum = 0;
                    var price = node_price.Value;
                    // A price that fails to parse stays 0. For example, price="10" becomes a Money
                    // of 10 in ZhangyuCurrency.
                    decimal.TryParse(price, out pricenum);
                    gift.Prices = new List<Money>() { new Money() { Current = ConfigureService.ZhangyuCurrency, Value = pricenum } };
                }
                node_price = node.Attributes.Where(p => p.Name == "img").FirstOrDefault();
                if (node_price != null)
                {
                    gift.Images = new List<Image>()
                { new Image { Url = node_price.Value, Type = ImageType.Gif } };
                }
                // Price and image are read first, but any node missing a gid or name is dropped
                // here.
                if (string.IsNullOrEmpty(gift.Id) || string.IsNullOrEmpty(gift.Name))
                    continue;


                list.Add(gift);
            }
            return list;
        }

        void SetInfoPage()
        {
            using (var http = new HttpClient())
            {
                _infoPage = http.GetAsync($"http://www.zhangyu.tv/channel/info?cid={RoomInfo.RoomId}").Result.Content.ReadAsStringAsync().Result;
            }
        }

        /// <summary>
        /// Each getter parses _infoPage again and returns the named field as a string, or empty
        /// when the field is absent. This one reads popularity, GetPopularity reads onlinescore and
        /// GetFansNumber reads favorite.
        /// </summary>
        internal string GetStartfish()
        {
            var jobj = JsonConvert.DeserializeObject<JObject>(_infoPage);


            return jobj["popularity"] != null ? (jobj["popularity"].Value<string>()) : string.Empty;
        }

        internal string GetPopularity()
        {
            var jobj = JsonConvert.DeserializeObject<JObject>(_infoPage);


            return jobj["onlinescore"] != null ? (jobj["onlinescore"].Value<string>()) : string.Empty;
        }

        internal string GetFansNumber()
        {
            var jobj = JsonConvert.DeserializeObject<JObject>(_infoPage);


            return jobj["favorite"] != null ? (jobj["favorite"].Value<string>()) : string.Empty;

        }
    }
    class RoomInfo
    {
        public string RoomId { get; set; }
        public string Cid { get; set; }
        public string Uid { get; set; }

        public string Fengyuncid { get; set; }

        internal RoomInfo(string roomId)
        {
            RoomId = roomId;
        }
    }
}
