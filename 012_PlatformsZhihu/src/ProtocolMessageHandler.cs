/*
 * Receives JSON protocol messages for a live room, looks up a handler by the message's type
 * string, and converts each payload through ResponeDataHelper into chat, notice, gift, follow or
 * statistics messages that DanmuHelper.Send delivers via the context. The first message that
 * reaches dispatch while the RoomSession's isInit flag is set also announces the prepared event
 * args and an auth-success message for the anchor. The dispatch table is filled once in the
 * private constructor and afterwards only read.
 */
using System;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json.Linq;
using Platforms.Zhihu.Model;
using System.Collections.Generic;
using Calabash.Platform.Model;
using Calabash.Platform.Utility;

namespace Platforms.Zhihu
{
	internal class ProtocolMessageHandler : IProtocolMessageHandler
	{
		#region 构造函数

		/// <summary>
		/// Dictionary.Add throws on a duplicate key, so registering the same message type twice
		/// makes construction fail.
		/// </summary>
		private ProtocolMessageHandler()
		{
			Dic.Add("statistics", RoomInfoHandler);
			Dic.Add("new_bullet", DanmuHandler);
			Dic.Add("new_gift", GiftHandler);
			Dic.Add("new_statement", UserDanmuHandler);
			Dic.Add("interact", InteractDanmuHandler);
			Dic.Add("enter_theater", JoinRoomHandler);
			Dic.Add("follow_actor", FollowHandler);
			Dic.Add("quiet_member", QuiteHandler);
			Dic.Add("cancel_quiet_member", CancelQuiteHandler);
			Dic.Add("eject_member", EjectHandler);
			Dic.Add("obtain_red_packet", ObtainRedHandler);
			Dic.Add("join_fans_team", JoinFansHandler);
			Dic.Add("alert", AlertHandler);
			Dic.Add("member_common", MemberHandler);
		}
		#endregion
		#region 字段

		/// <summary>
		/// Keys are the MsgType strings of incoming messages; types without an entry are ignored by
		/// Handler.
		/// </summary>
		private readonly Dictionary<string, Action<JObject, INetLink, IProtocolContext>> Dic = new Dictionary<string, Action<JObject, INetLink, IProtocolContext>>();

		#endregion



		#region 成员方法

		/// <summary>
		/// The init check runs before the table lookup, so even a message of an unmapped type
		/// triggers the one-time OnLinkOpend.
		/// </summary>
		private void Handler<T>(T message, IProtocolContext context) where T : IProtocolMessage
		{
			if (message == null)
			{
				context.ReportService.WriteLog("消息处理失败");
				return;
			}
			var smessage = message as IProtocolMessage<JObject>;

			var obj = smessage.Data;
			var roomsession = context.Get<RoomSession>();
			if (roomsession.isInit)
			{
				// The flag is cleared before OnLinkOpend runs, so later messages on the same
				// session do not announce the link again.
				roomsession.isInit = false;
				OnLinkOpend(smessage.Link, context);
			}

			if (Dic.ContainsKey(smessage.MsgType))
			{
				Dic[smessage.MsgType].Invoke(obj, smessage.Link, context);
			}

		}

		/// <summary>
		/// Explicit interface implementation that forwards to the private generic Handler.
		/// </summary>
		void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
		{
			this.Handler<T>(message, context);
		}

		/// <summary>
		/// The "type" field names the sibling property that holds the payload; for example, a type
		/// of "member_common" reads arg1["member_common"], and admin_type is passed along as an
		/// int.
		/// </summary>
		private void MemberHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
		{
			var type = arg1.GetValue("type").Value<string>();
			DanmuHelper.Send(ResponeDataHelper.ToChatMessageMember(arg1.GetValue(type) as JObject, arg1.GetValue("admin_type").Value<int>(), arg3), arg3);
		}

		private void AlertHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
		{
			var type = arg1.GetValue("type").Value<string>();
			DanmuHelper.Send(ResponeDataHelper.ToNoticeMessage((arg1.GetValue(type) as JObject).GetValue("content").Value<string>()), arg3);
		}

		/// <summary>
		/// Unlike the type-driven handlers, this one reads the payload from a fixed key.
		/// </summary>
		private void JoinFansHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
		{
			var data = arg1.GetValue("join_fans_team") as JObject;
			DanmuHelper.Send(ResponeDataHelper.ToChatMessageMember(data, arg1.GetValue("admin_type").Value<int>(), arg3), arg3);
		}

		private void ObtainRedHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
		{
			var type = arg1.GetValue("type").Value<string>();
			DanmuHelper.Send(ResponeDataHelper.ToChatMessageObtainer(arg1.GetValue(type) as JObject, arg1.GetValue("admin_type").Value<int>(), arg3), arg3);
		}

		/// <summary>
		/// Eject, cancel-quiet and quiet messages all go through the same operator conversion and
		/// differ only in their registered key.
		/// </summary>
		private void EjectHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
		{
			var type = arg1.GetValue("type").Value<string>();
			DanmuHelper.Send(ResponeDataHelper.ToChatMessageOperator(arg1.GetValue(type) as JObject, arg1.GetValue("admin_type").Value<int>(), arg3), arg3);
		}

		private void CancelQuiteHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
		{
			var type = arg1.GetValue("type").Value<string>();
			DanmuHelper.Send(ResponeDataHelper.ToChatMessageOperator(arg1.GetValue(type) as JObject, arg1.GetValue("admin_type").Value<int>(), arg3), arg3);
		}

		private void QuiteHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
		{
			var type = arg1.GetValue("type").Value<string>();
			DanmuHelper.Send(ResponeDataHelper.ToChatMessageOperator(arg1.GetValue(type) as JObject, arg1.GetValue("admin_type").Value<int>(), arg3), arg3);
		}

		private void FollowHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
		{
			var data = arg1.GetValue("follow_actor") as JObject;
			DanmuHelper.Send(ResponeDataHelper.ToFollowMessage(data, arg1.GetValue("admin_type").Value<int>(), arg3), arg3);
		}

		private void JoinRoomHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
		{
			var data = arg1.GetValue("enter_theater") as JObject;
			DanmuHelper.Send(ResponeDataHelper.ToJoinRoomMessage(data, arg1.GetValue("admin_type").Value<int>(), arg3), arg3);
		}

		/// <summary>
		/// Uses the same conversion as new_bullet but locates the payload through the "type" field.
		/// </summary>
		private void InteractDanmuHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
		{
			var type = arg1.GetValue("type").Value<string>();
			DanmuHelper.Send(ResponeDataHelper.ToChatMessage(arg1.GetValue(type) as JObject, arg1.GetValue("admin_type").Value<int>(), arg3), arg3);
		}

		/// <summary>
		/// Statements use ToChatMessage1 rather than ToChatMessage.
		/// </summary>
		private void UserDanmuHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
		{
			var data = arg1.GetValue("new_statement") as JObject;
			DanmuHelper.Send(ResponeDataHelper.ToChatMessage1(data, arg1.GetValue("admin_type").Value<int>(), arg3), arg3);
		}

		/// <summary>
		/// The whole statistics object is passed to each converter, producing five separate
		/// messages in this order: hot, follow, coin, bullet count and bullet UV.
		/// </summary>
		private void RoomInfoHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
		{
			DanmuHelper.Send(ResponeDataHelper.ToHotCount(arg1, arg3), arg3);
			DanmuHelper.Send(ResponeDataHelper.ToFollowCount(arg1, arg3), arg3);
			DanmuHelper.Send(ResponeDataHelper.ToCoinCount(arg1, arg3), arg3);
			DanmuHelper.Send(ResponeDataHelper.ToBulletCount(arg1, arg3), arg3);
			DanmuHelper.Send(ResponeDataHelper.ToBulletUv(arg1, arg3), arg3);
		}

		private void GiftHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
		{
			var data = arg1.GetValue("new_gift") as JObject;
			DanmuHelper.Send(ResponeDataHelper.ToSendGiftMessage(data, arg1.GetValue("admin_type").Value<int>(), arg3), arg3);
		}

		private void DanmuHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
		{
			var data = arg1.GetValue("new_bullet") as JObject;
			DanmuHelper.Send(ResponeDataHelper.ToChatMessage(data, arg1.GetValue("admin_type").Value<int>(), arg3), arg3);
		}

		private void OnLinkOpend(INetLink link, IProtocolContext context)
		{
			// The prepared event args are taken from the context and sent first; the auth message
			// then reuses their anchor name.
			var msg0 = new ProtocolPreparedMessage { Message = context.Get<ProtocolPreparedEventArgs>() };
			context.EventMessageService.SendMessage(msg0);

			// The anchor name fills both Name and NickName of the authenticated user.
			context.EventMessageService.SendMessage(new AuthSuccessedMessage() { Message = new User { Name = msg0.Message.AnchorInfo.Name, NickName = msg0.Message.AnchorInfo.Name } });
		}
		#endregion
	}
}
