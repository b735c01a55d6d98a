using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using Calabash.Platform.Model;
using La.Ralvovel.Live.Proto.Gateway;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.Callarel.Util;

namespace Platforms.Callarel
{
    /// <summary>
    /// Room data over HTTP and the gateway's frames. Building one fetches nothing; each call asks
    /// the site again, with the cookie when one is given.
    /// </summary>
    class BaseInfoHelper
    {
        internal string roomId;
        CookieContainer cookie;

        internal BaseInfoHelper(string roomId)
        {
            this.roomId = roomId;
        }

        internal BaseInfoHelper(string roomId, CookieContainer cookie) : this(roomId)
        {
            this.cookie = cookie;
        }

        string Get(string url)
        {
            var handler = new HttpClientHandler();
            if (cookie != null)
                handler.CookieContainer = cookie;
            using (var client = new HttpClient(handler))
            {
                return client.GetStringAsync(url).Result;
            }
        }

        /// <summary>
        /// Room JSON: uid (the anchor), nick, title, follow.
        /// </summary>
        internal string GetRoomInfo()
        {
            return Get("https://www.callarel.tv/api/room/" + roomId);
        }

        /// <summary>
        /// Gift JSON: an array of {id, name, price}; a price of 0 is a free gift.
        /// </summary>
        internal List<Gift> GetGiftList()
        {
            var gifts = JsonConvert.DeserializeObject<JArray>(Get("https://www.callarel.tv/api/gift/" + roomId));
            return gifts.Select(x => new Gift
            {
                Id = x.Value<int>("id").ToString(),
                Name = x.Value<string>("name"),
                Prices = new List<Money> { new Money { Value = x.Value<decimal>("price") } },
            }).ToList();
        }

        internal List<Gift> GetRoomGiftList()
        {
            return GetGiftList();
        }

        /// <summary>
        /// 16-byte header, then the body: the whole length at offset 4 and the Crc32 of the
        /// message name at offset 8, both little-endian; the other bytes are 0.
        /// </summary>
        internal byte[] Packet(byte[] body, string name)
        {
            var data = new byte[16 + body.Length];
            BitConverter.GetBytes(data.Length).CopyTo(data, 4);
            BitConverter.GetBytes(DataUtil.Crc32(name)).CopyTo(data, 8);
            body.CopyTo(data, 16);
            return data;
        }

        internal byte[] GetWSLoginData()
        {
            // 游客登录
            var login = new LoginReq { Uid = 0, Pwd = "", Devid = "", App = "", Rt = 0, Vk = "", Ver = "", Channel = "" };
            return Packet(LoginReq.SerializeToBytes(login), "Gateway.Login.Req");
        }

        internal byte[] GetWSRoomJoinData()
        {
            var owid = JsonConvert.DeserializeObject<JObject>(GetRoomInfo()).GetValue("uid").Value<int>();
            return Packet(RoomJoinReq.SerializeToBytes(new RoomJoinReq { Owid = owid }), "Gateway.RoomJoin.Req");
        }

        /// <summary>
        /// Header alone, type 0 (the Crc32 of an empty name).
        /// </summary>
        internal byte[] Heart()
        {
            return Packet(new byte[0], "");
        }
    }
}
