/*
 * Holds the parsed data for one room and builds what the chat connection needs: the socket host
 * from a config endpoint, a login frame carrying the room's Uid and Rid, and a heartbeat frame.
 * The constructor fetches and parses the room page at once, so roomInfo is filled before any other
 * member runs, and most later calls read from it. Broadcaster experience and subscriber counts are
 * also read here. Gift lookups run against GiftList, which callers fill.
 */
using System;
using System.Net.Http;
using System.Text;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Net;
using System.Linq;

namespace Platforms.Huomao
{
    internal class BaseInfoHelper
    {
        internal RoomInfo roomInfo;

        private string roomId;
        private IProtocolContext context;
        internal List<Calabash.Platform.Model.Gift> GiftList = new List<Calabash.Platform.Model.Gift>();
        /// <summary>
        /// Blocks while the room page is downloaded and parsed. RoomId is then overwritten with the
        /// id passed in, and the Uid and Rid are logged.
        /// </summary>
        internal BaseInfoHelper(string roomId, IProtocolContext context)
        {
            this.roomId = roomId;
            this.context = context;
            string pageSource = getPage();
            ParsePage(pageSource);
            roomInfo.RoomId = roomId;

            context.ReportService.WriteLog(("获取到房间UID:") + roomInfo.Uid.ToString()+" RID:"+roomInfo.Rid.ToString());
        }

        internal string GetWwbSocketUrl()
        {
            using (var httpClient = new HttpClient())
            {
                string result = "";
                string serverDesc = httpClient.GetAsync("https://www.huomao.com/ajax/goimConf").Result.Content.ReadAsStringAsync().Result;
                JObject serverDescObj = JsonConvert.DeserializeObject<JObject>(serverDesc);
                // A null parse result, such as from an empty body, leaves the empty-string result.
                if (serverDescObj != null)
                {
                    string host = serverDescObj.GetValue("host").Value<string>();
                    result = host.Replace("\\","");
                }
                return result;
            }
        }

        internal byte[] GetWSLoginData()
        {
            return CreateData(roomInfo);
        }

        private string getPage()
        {
            return PageHelper.GetRoomHtmlPage(roomId);
        }

        private RoomInfo ParsePage(string page)
        {
            roomInfo = PageHelper.Parse(page);
            return roomInfo;
        }

        /// <summary>
        /// The frame is a 16-byte header of five big-endian integers (4, 2, 2, 4 and 4 bytes),
        /// followed by the UTF-8 JSON body. NetworkToHostOrder swaps bytes the same way
        /// HostToNetworkOrder does, so BitConverter emits network byte order. The first field is
        /// header length plus body length: for Uid 12 and Rid 34 the body {"Uid":12,"Rid":34} is 19
        /// characters, giving 35.
        /// </summary>
        private byte[] CreateData(RoomInfo d)
        {
            string body = "{\"Uid\":"+d.Uid.ToString()+",\"Rid\":"+d.Rid.ToString()+"}";
            List<byte> result = new List<byte>();
            result.AddRange(BitConverter.GetBytes(IPAddress.NetworkToHostOrder(16 + body.Length)));
            result.AddRange(BitConverter.GetBytes(IPAddress.NetworkToHostOrder((Int16)16)));
            result.AddRange(BitConverter.GetBytes(IPAddress.NetworkToHostOrder((Int16)1)));
            result.AddRange(BitConverter.GetBytes(IPAddress.NetworkToHostOrder((Int32)7)));
            result.AddRange(BitConverter.GetBytes(IPAddress.NetworkToHostOrder((Int32)1)));
            result.AddRange(Encoding.UTF8.GetBytes(body));
            return result.ToArray();
        }

        /// <summary>
        /// Uses the same 16-byte header as the login frame but with no body, so the length field is
        /// 16. Only the fourth field differs, 2 instead of 7.
        /// </summary>
        internal byte[] Heart()
        {
            List<byte> result = new List<byte>();
            result.AddRange(BitConverter.GetBytes(IPAddress.NetworkToHostOrder((Int32)16)));
            result.AddRange(BitConverter.GetBytes(IPAddress.NetworkToHostOrder((Int16)16)));
            result.AddRange(BitConverter.GetBytes(IPAddress.NetworkToHostOrder((Int16)1)));
            result.AddRange(BitConverter.GetBytes(IPAddress.NetworkToHostOrder((Int32)2)));
            result.AddRange(BitConverter.GetBytes(IPAddress.NetworkToHostOrder((Int32)1)));

            return result.ToArray();
        }

        internal string GetRoomInfo()
        {
            return "";
        }

        /// <summary>
        /// Returns a fresh list without storing it, so GiftList is not updated here.
        /// </summary>
        internal List<Calabash.Platform.Model.Gift> GetGiftList()
        {
            var list = PageHelper.GetGiftList(roomInfo, context.Descriptor);
            return list;
        }

        /// <summary>
        /// Unknown ids count as not free. For a known gift only the first entry in Prices is
        /// checked, and a value of zero or less means free. An empty Prices makes First throw.
        /// </summary>
        internal bool GiftIsFree(string giftId)
        {
            bool result = false;
            Calabash.Platform.Model.Gift gift = GiftList.FirstOrDefault(x => x.Id == giftId);
            if (gift != null)
            {
                var priceItem = gift.Prices.First();
                if (priceItem.Value > decimal.Zero)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads data.anchorArr.experience for the broadcaster's Uid. Falls back to "0" when either
        /// object is missing.
        /// </summary>
        internal string GetBeansCount()
        {
            using (var httpClient = new HttpClient())
            {
                string serverDesc = httpClient.GetAsync("https://www.huomao.com/channels/getRoomInfo?cuid=" + roomInfo.Uid.ToString()).Result.Content.ReadAsStringAsync().Result;
                JObject roomInfoObj = JsonConvert.DeserializeObject<JObject>(serverDesc);

                JObject data = roomInfoObj.GetValue("data") as JObject;
                if (data != null)
                {
                    JObject anchorArr = data.GetValue("anchorArr") as JObject;
                    if (anchorArr!=null)
                    {
                        return anchorArr.GetValue("experience").Value<string>();
                    }
                }
            }

            return "0";

        }

        internal string GetSubscribe()
        {
            return roomInfo.Subscribe.ToString();

        }

        private string GetTime()
        {
            // Counts whole minutes between the local clock and the Unix epoch; the long cast
            // truncates any fraction.
            long result = (long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalMinutes;
            return result.ToString();
        }
    }
}
