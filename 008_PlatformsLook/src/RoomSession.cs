/*
 * Holds per-room state shared through the context: the page id, the numeric room id scraped from
 * the page, the handshake id, three random ids and the app key used in the login frame, and a
 * level-to-grade map. SetLookRoomId and SetGuid each make one blocking HTTP GET. Both must finish
 * before the socket connects, because the connect callback and the message handler read their
 * results.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Calabash.Platform.Model;
using Platforms.Look.Model;


namespace Platforms.Look
{
    class RoomSession
    {
        internal string Id { get; set; }

        internal string Guid { get; set; }

        internal string RoomId { get; set; }

        internal string RandomId1 { get; set; }

        internal string Appkey = "YOUR_APP_KEY";

        internal string RandomId2 { get; set; }

        internal string RandomId3 { get; set; }

        internal Dictionary<int, UserGrade> map = new Dictionary<int, UserGrade>();

        private static string getTime()
        {
            // Unix time in milliseconds as a string, used to vary the handshake URL.
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds + "";

        }
        public void SetGuid()
        {
            string guid = "";
            using (HttpClient client = new HttpClient())
            {
                var result = client.GetAsync("https://dgphy8.netease.im/socket.io/1/?t=" + getTime()).Result;
                var resultC = result.Content.ReadAsStringAsync().Result;
                // Takes the text before the first colon as the handshake id. Example:
                // abc:60:60:websocket gives abc. A reply without a colon leaves Guid as an empty
                // string.
                string[] sArray = resultC.Split(':');
                if (sArray.Length > 1)
                {
                    guid = sArray[0];
                }
            }


            Guid = guid;
        }

        public void SetLookRoomId(String id)
        {
            using (HttpClient client = new HttpClient())
            {
                var result = client.GetAsync("https://iplay.163.com/live?id=" + id).Result;
                var resultC = result.Content.ReadAsStringAsync().Result;
                // The optional d matches roomI or roomId. The group captures lazily to the next
                // comma, and Remove(0, 2) drops the two leading characters. Example:
                // roomId":12345, gives 12345. No match leaves an empty group, and Remove throws to
                // the caller.
                var roomId = Regex.Match(resultC, @"roomId?(.+?),");
                string roomIdValue = roomId.Groups[1].Value.Remove(0, 2);
                RoomId = roomIdValue;
            }

        }
    }
}
