/*
 * Turns JSON payloads into platform message objects through two extension methods, one for gifts
 * and one for chat lines. Each reads fixed keys from the JObject and builds a User whose Name,
 * NickName and Id all come from the same field. Only the gift path calls DanmuHelper.CheckGift
 * first.
 */
using System;
using System.Collections.Generic;
using Platforms.MomoClient;
using Newtonsoft.Json.Linq;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;


namespace Platforms.MomoClient
{
    internal static class ResponeDataHelper
    {
        internal static SendGiftMessage ToSendGiftMessage(this JObject data, IProtocolContext context)
        {
            DanmuHelper.CheckGift(data, context);

            // The gift sender gets an empty grade and no titles, because the payload only supplies
            // "userName".
            var user = new User()
            {
                Name = data.GetValue("userName").Value<string>()
            ,
                NickName = data.GetValue("userName").Value<string>()
            ,
                Id = data.GetValue("userName").Value<string>()
            ,
                Grade = new UserGrade()
            ,

                Titles = new List<UserTitle>()
            ,
                Role = UserRole.User
            };

            // GiftId holds the gift's "name" string. Combo is fixed at 1, so a payload with num 3
            // gives one message with Count 3.
            var g = new SendGiftMessage
            {
                GiftId = data.GetValue("name").Value<string>()
                ,
                Combo = 1
                ,
                Count = data.GetValue("num").Value<int>()
            };
            g.FromClient = ClientType.LiveCenter;
            g.FromUser = user;

            // Every gift is marked as paid.
            g.IsFree = false;
            g.SendActionId =null;
            return g;
        }



        internal static ChatMessage ToChatMessage(this JObject data, IProtocolContext context)
        {
            var x = new ChatMessage()
            {
                Text = data.GetValue("data").Value<string>(),
            };


            var grade = new UserGrade();
            // Level and its display Text both come from "lvl", so lvl 12 gives Level 12 and Text
            // "12".
            grade.Level = data.GetValue("lvl").Value<int>();
            grade.Text = data.GetValue("lvl").Value<int>().ToString();

            var user = new User
            {
                Name = data.GetValue("name").Value<string>(),
                NickName = data.GetValue("name").Value<string>(),
                Grade = grade,
                Id = data.GetValue("name").Value<string>(),
                Role = UserRole.User,
                Titles = new List<UserTitle>(),
                FaceUrl= data.GetValue("faceUrl").Value<string>()
            };

            x.FromUser = user;
            // The receive time is local machine time, not a time taken from the payload.
            x.RecvTime = DateTime.Now;
            return x;
        }
    }
}
