/*
 * Fetches room data over HTTP for the initializer. GetRoomSession resolves a room id to the chat
 * id used in the WebSocket address. GetGiftList, an extension on RoomSession, downloads the room's
 * gift catalogue and maps it to platform Gift objects. Both wait on their requests with .Result
 * and dispose their own HttpClient. getMd5 produces the signature the gift request carries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Http;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Platforms.Iqiyi
{
    static class RoomHelper
    {

        internal static List<Calabash.Platform.Model.Gift> GetGiftList(this RoomSession room)
        {
            var list = new List<Calabash.Platform.Model.Gift>();
            // The signature input joins the room id, the tl value and a fixed suffix with pipes.
            // Its MD5 hex becomes the sn parameter, so rd and tl in the URL must match the values
            // used here.
            string tail = "rd=" + room.roomId + "|tl=xhl|YOUR_GIFT_SIGN_SECRET";
            string md5 = getMd5(tail);

            using (var client = new System.Net.Http.HttpClient())
            {
                var tresult = client.GetAsync("https://apis-live.game.iqiyi.com/plugin/giftlist.action?rd=" + room.roomId + "&tl=xhl&sn=" + md5);
                var content = tresult.Result.Content.ReadAsStringAsync();
                var result = content.Result;

                var obj = JsonConvert.DeserializeObject<JObject>(result);
                var arr = obj.GetValue("data") as JArray;

                foreach (var item in arr)
                {
                    JObject temp = (JObject)item;

                    Calabash.Platform.Model.Gift gift = new Calabash.Platform.Model.Gift();
                    // gd is read as an int and stored as its string, and ge fills both Name and
                    // Nickname. hgf becomes the only Images entry and bg the only effect
                    // background image.
                    gift.Id = (temp.GetValue("gd")).Value<int>().ToString();
                    gift.Name = gift.Nickname = temp.GetValue("ge").Value<string>();
                    gift.Images = new List<Calabash.Platform.Model.Image>();
                    gift.Images.Add(new Calabash.Platform.Model.Image()
                    {
                        Url = temp.GetValue("hgf").Value<string>(),
                    });
                    gift.EffectBackgroundImages = new List<Calabash.Platform.Model.Image>();
                    gift.EffectBackgroundImages.Add(new Calabash.Platform.Model.Image()
                    {
                        Url = temp.GetValue("bg").Value<string>()
                    });
                    gift.Prices = new List<Calabash.Platform.Model.Money>();
                    // The default currency is valued at 0.01 RMB per unit, and a cy of 1 switches
                    // to the other currency valued at 0. For example, a pe of 100 is stored as
                    // Value 100 with whichever currency was chosen.
                    var price = new Calabash.Platform.Model.PlatformCurrency()
                    {
                        Name = "奇豆",
                        RMB = 0.01m,
                    };
                    if (temp.GetValue("cy").Value<int>() == 1)
                    {
                        price =new Calabash.Platform.Model.PlatformCurrency()
                        {
                            Name = "金豆",
                            RMB = (decimal) 0
                        };
                    }
                    gift.Prices.Add(new Calabash.Platform.Model.Money()
                    {
                        Current = price,
                        Value = temp.GetValue("pe").Value<int>()

                    });
                    list.Add(gift);
                }
            }
            return list;
        }


        internal static RoomSession GetRoomSession(string roomId)
        {
            var session = new RoomSession();
            session.roomId = roomId;
            using (var client = new System.Net.Http.HttpClient())
            {
                var tresult = client.GetAsync("https://apis-live.game.iqiyi.com/live/room/getRoomInfoOrChatId?tl=xhl&roomId=" + roomId);
                var content = tresult.Result.Content.ReadAsStringAsync();
                var result = content.Result;
                var obj = JsonConvert.DeserializeObject<JObject>(result);
                var data = obj.GetValue("data") as JObject;
                // When the response has no data object, chatId stays null and the session carries
                // only the room id.
                if (data != null)
                {
                    // The chat id is read as a long and kept as its decimal string for use in the
                    // URL.
                    session.chatId = data.GetValue("chatId").Value<long>().ToString();
                }
            }
            return session;
        }

        internal static string getMd5(string s)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            // The bytes come from Encoding.Default, so non-ASCII input hashes according to that
            // encoding. Each of the 16 hash bytes becomes two lowercase hex digits, giving 32
            // characters.
            byte[] r = System.Text.Encoding.Default.GetBytes(s);
            r = md5.ComputeHash(r);
            StringBuilder sb = new StringBuilder();
            foreach (byte item in r)
            {
                sb.Append(item.ToString("x2"));
            }
            return sb.ToString();
        }
    }
    /// <summary>
    /// Per-room state stored in the protocol context: roomId is set from the request, and chatId
    /// only when the lookup returns data.
    /// </summary>
    class RoomSession
    {
        internal  String roomId;
        internal String chatId;
    }
}
