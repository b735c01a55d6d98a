/*
 * Turns batches of decoded live-room messages into platform chat and gift events. Each batch is a
 * list of ConvertTypeModel items. Before those items are handled, the first batch of a session
 * publishes the prepared event stored in the context. Each item is then sent to a converter chosen
 * by its type code. The converter maps the protobuf user, fan-club and gift data to platform
 * models and forwards them through DanmuHelper.Send. Gift conversion reads the gift catalog from
 * the context's ProtocolPreparedEventArgs, so that object must be stored in the context first.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Platforms.DouYin.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Platforms.DouYin
{
    internal class ProtocolMessageHandler : IProtocolMessageHandler
    {
        private ProtocolMessageHandler()
        {
            Dic.Add(0, DanmuHandler);
            Dic.Add(1, GiftHandler);
        }

        /// <summary>
        /// Maps type codes to handlers. 0 is chat and 1 is gift. Items with any other code are
        /// skipped.
        /// </summary>
        Dictionary<int, Action<ConvertTypeModel, INetLink, IProtocolContext>> Dic = new Dictionary<int, Action<ConvertTypeModel, INetLink, IProtocolContext>>();

        #region Danmu
        /// <summary>
        /// Sends the converted chat message on the same context that carried the batch.
        /// </summary>
        private void DanmuHandler(ConvertTypeModel arg1, INetLink arg2, IProtocolContext arg3)
        {
            DanmuHelper.Send(ToChatMessage(arg1, arg2, arg3), arg3);
        }
        #endregion

        #region Gift
        private void GiftHandler(ConvertTypeModel arg1, INetLink arg2, IProtocolContext arg3)
        {
            DanmuHelper.Send(ToSendGiftMessage(arg1, arg2, arg3), arg3);
        }

        #endregion

        /// <summary>
        /// A null message is only logged. Otherwise the message is cast to a list-carrying protocol
        /// message.
        /// </summary>
        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            if (message == null)
            {
                context.ReportService.WriteLog("消息处理失败");
                return;
            }

            var msg = message as IProtocolMessage<List<ConvertTypeModel>>;
            var list = msg.Data;


            if (list.Count >= 0)
            {
                // The isInit flag is cleared before the prepared event is published, so the event
                // goes out once per session. It also goes out before any item from that first
                // batch is dispatched.
                var info = context.Get<RoomSession>();
                if (info.isInit)
                {
                    info.isInit = false;
                    OnLinkOpend(msg.Link, context);
                }
            }


            // Items are dispatched in list order, one handler call each.
            foreach (var item in list)
            {
                if (Dic.ContainsKey(item.type))
                    Dic[item.type](item, msg.Link, context);
            }

        }


        #region Convert

        internal ChatMessage ToChatMessage(ConvertTypeModel arg1, INetLink arg2, IProtocolContext arg3)
        {
            var message = arg1.dc as Platforms.Douyin.Proto.ChatMessage;

            // The flags are tested in order: admin, then muted, then super admin. A user flagged
            // both admin and super admin therefore gets Admin.
            var role = message.User.UserAttrField.IsAdmin ? UserRole.Admin ://管理
                          message.User.UserAttrField.IsMuted ? UserRole.Banned ://禁言
                          message.User.UserAttrField.IsSuperAdmin ? UserRole.SuperAdmin ://超管
                          UserRole.Default;

            // A fan-club title is used only when club data exists and has a club name or preferred
            // entries. An empty ClubName falls back to the first preferred entry. For example,
            // ClubName "" with no preferred entries still yields one title, with empty Level and
            // Title.
            var danmu = new ChatMessage()
            {
                Text = $"{message.User.Nickname} : {message.Content}",
                FromUser = new User
                {
                    Grade = new UserGrade() { Level = (int)message.User.PayGradeField.Level, Text = message.User.PayGradeField.Level.ToString() },
                    Titles = message.User != null && message.User.FansClubField != null && message.User.FansClubField.Data != null && (message.User.FansClubField.Data.ClubName != null || message.User.FansClubField.PreferData.Count != 0) ? new List<UserTitle>
                    {
                        string.IsNullOrEmpty( message.User.FansClubField.Data.ClubName) ? new UserTitle
                        {
                            Level = message.User.FansClubField.PreferData.Count>0? message.User.FansClubField.PreferData[0].Value.Level.ToString():string.Empty,
                            Title = message.User.FansClubField.PreferData.Count>0? message.User.FansClubField.PreferData[0].Value.ClubName : string.Empty
                        }
                        :    new UserTitle
                        {
                            Level = message.User.FansClubField.Data.Level.ToString(),
                            Title = message.User.FansClubField.Data.ClubName
                        }
                    } : null,
                    Role = role
                }
            };
            return danmu;
        }

        internal SendGiftMessage ToSendGiftMessage(ConvertTypeModel arg1, INetLink arg2, IProtocolContext context)
        {
            var sendGift = arg1.dc as Platforms.Douyin.Proto.GiftMessage;
            // Supplies the gift catalog that was stored in the context when the protocol was
            // prepared.
            var prepareMsg = context.Get<ProtocolPreparedEventArgs>();

            var role = sendGift.User.UserAttrField.IsAdmin ? UserRole.Admin ://管理
                          sendGift.User.UserAttrField.IsMuted ? UserRole.Banned ://禁言
                          sendGift.User.UserAttrField.IsSuperAdmin ? UserRole.SuperAdmin ://超管
                          UserRole.Default;

            var user = new User
            {
                Id = sendGift.User.Id.ToString(),
                FaceUrl = "",
                Name = sendGift.User.Nickname,
                NickName = sendGift.User.Nickname,
                Grade = null,
                Role = role,
                Titles = new List<UserTitle>()
            };

            // Catalog ids are strings, so the numeric gift id is compared through ToString.
            var gift = prepareMsg.Gifts.Where(g => g.Id == sendGift.GiftId.ToString()).FirstOrDefault();

            // Counts go through string parsing, so a count beyond int range makes int.Parse throw.
            // IsFree is true only when the gift is in the catalog and its first price is 0.
            return new SendGiftMessage
            {
                FromUser = user,
                GiftId = sendGift.GiftId.ToString(),
                Count = int.Parse(sendGift.GroupCount.ToString()),
                Combo = int.Parse(sendGift.ComboCount.ToString()),
                IsFree = gift != null && gift.Prices[0].Value == 0
            };
        }

        #endregion


        private void OnLinkOpend(INetLink link, IProtocolContext context)
        {
            // Wraps the stored prepared-event data and publishes it through the event message
            // service.
            var message = new ProtocolPreparedMessage { Message = context.Get<ProtocolPreparedEventArgs>() };
            context.EventMessageService.SendMessage(message);
        }


    }
}
