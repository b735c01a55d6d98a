/*
 * Extension methods that map Kuaishou feed entries into the host's chat and gift messages. Both
 * build a viewer User from the feed user's name and principal id, with an empty grade and no
 * titles. The gift mapping also checks the gift through the shared helper and decides whether it
 * is free from the prepared gift list.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using Platforms.Kuaishou.KuaishouMessage;

namespace Platforms.Kuaishou
{
   static class ResponeDataHelper
    {
        internal static SendGiftMessage ToSendGiftMessage(this WebGiftFeed data,IProtocolContext context)
        {
            Calabash.Platform.Utility.DanmuHelper.CheckGift(data, context);
            
            UserGrade grade = new UserGrade();
            User user = new User
            {

                Name = data.User.UserName,
                NickName = data.User.UserName,
                Grade = grade,
                Id = data.User.PrincipalId,
                Role = UserRole.Viewer,
                Titles = new List<UserTitle> {  }
            };
            bool isfree = false;
            // Finds the gift in the list stored by ProtocolInitializer by comparing ids as
            // strings. It counts as free only when it is found, has prices, and its first price is
            // zero or less. For example, a first price of 0 gives IsFree true, and an unknown id
            // gives false.
            var gifts = context.Get<ProtocolPreparedEventArgs>().Gifts;
            var gift = gifts.FirstOrDefault(x => x.Id == data.GiftId.ToString());
            if (gift != null)
            {
                if (gift.Prices != null && gift.Prices.Count > 0)
                {
                    if (gift.Prices.First().Value <= 0)
                    {
                        isfree = true;
                    }
                }
            }
            // BatchSize becomes Count, and Combo is set to 0.
            return new SendGiftMessage
            {
                FromClient = ClientType.Kuaishou,
                GiftId = data.GiftId.ToString(),
                FromUser = user,
                Combo = 0,
                Count = (int)data.BatchSize,
                IsFree = isfree,
               SendActionId=null
            };
        }
        internal static ChatMessage ToChatMessage(this WebCommentFeed data,IProtocolContext context)
        {
            ChatMessage chatMessage = new ChatMessage
            {
                Text = data.Content
            };
            UserGrade grade = new UserGrade();
            User user = new User
            {

                Name = data.User.UserName,
                NickName = data.User.UserName,
                Grade = grade,
                Id = data.User.PrincipalId,
                Role = UserRole.Viewer,
                Titles = new List<UserTitle> { },
                FaceUrl=data.User.HeadUrl
            };
            chatMessage.FromUser = user;
            // Receive time is the local clock at conversion, not a time taken from the feed.
            chatMessage.RecvTime = DateTime.Now;
            chatMessage.FromClient = ClientType.Kuaishou;
            return chatMessage;
        }
    }
}
