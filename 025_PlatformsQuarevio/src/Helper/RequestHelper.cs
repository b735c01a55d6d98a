/*
 * Builds the request packets of the room protocol. Each builder serializes one message,
 * DES-encrypts it and wraps it with a CSHead holding a command and subcommand pair, leaving the
 * sending to PacketHelper.Send. Every builder except GetTokenReq reads RoomSession from the
 * context and encrypts with its gtKey. Those builders also put iRoomId as RouteKey and aUuid as
 * Uuid in the head, so they work only after OnGetTokenRsp has filled those fields.
 * SubscribeAnchorSumReq and GetArtistIncomeReq also need aArtistId, which OnEnterRoomRsp sets
 * before sending them.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json.Linq;
using Platforms.Quarevio.Model;
using Platforms.Quarevio.Proto2;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
namespace Platforms.Quarevio.Helper
{
	static class RequestHelper
	{
		/// <summary>
		/// First request of the sequence: a tourist token request with an empty account name and
		/// empty auth data, needing no session state, so its head has no RouteKey or Uuid.
		/// </summary>
		internal static Packet GetTokenReq(this IProtocolContext context)
		{
			GetTokenReq getTokenReq = new GetTokenReq
			{
				IsTourist = 1u,
				LoginType = 8u,
				AccountName = Encoding.UTF8.GetBytes(""),
				AuthData = Encoding.UTF8.GetBytes(""),
				Password = Encoding.UTF8.GetBytes(PacketHelper.password)
			};
			// Uses the fixed default key because the session key only arrives in the response to
			// this request.
			byte[] body = EncryptHelper.DESEncrypt(getTokenReq.SerializeToBytes(), PacketHelper.defautGtKey, "");
			return new Packet
			{
				head = new CSHead
				{
					Command = 112u,
					Subcmd = 1u
				},
				body = body
			};
		}
		internal static Packet TcpHelloReq(this IProtocolContext context)
		{
			// sUuid is the string form of aUuid; both come from the token response.
			RoomSession roomSession = context.Get<RoomSession>();
			TcpHelloReq tcpHelloReq = new TcpHelloReq
			{
				Uuid = roomSession.sUuid
			};
			byte[] body = EncryptHelper.DESEncrypt(tcpHelloReq.SerializeToBytes(), roomSession.gtKey, "");
			return new Packet
			{
				head = new CSHead
				{
					Command = 122u,
					Subcmd = 0u,
					RouteKey = roomSession.iRoomId,
					Uuid = roomSession.aUuid
				},
				body = body
			};
		}
		internal static Packet EnterRoomReq(this IProtocolContext context)
		{
			RoomSession roomSession = context.Get<RoomSession>();
			EnterRoomReq enterRoomReq = new EnterRoomReq
			{
				Roomid = Encoding.UTF8.GetBytes(roomSession.iRoomId.ToString()),
				Uuid = roomSession.aUuid,
				NeedNum = 0u
			};
			byte[] body = EncryptHelper.DESEncrypt(enterRoomReq.SerializeToBytes(), roomSession.gtKey, "");
			return new Packet
			{
				head = new CSHead
				{
					Command = 601u,
					Subcmd = 1u,
					RouteKey = roomSession.iRoomId,
					Uuid = roomSession.aUuid
				},
				body = body
			};
		}
		/// <summary>
		/// Shares command 600 with GetUserNumReq; only the subcommand (1 here, 5 there) tells the
		/// two apart.
		/// </summary>
		internal static Packet RoomHelloReq(this IProtocolContext context)
		{
			RoomSession roomSession = context.Get<RoomSession>();
			RoomHelloReq roomHelloReq = new RoomHelloReq
			{
				Roomid = roomSession.aRoomid,
				Uuid = roomSession.aUuid
			};
			byte[] body = EncryptHelper.DESEncrypt(roomHelloReq.SerializeToBytes(), roomSession.gtKey, "");
			return new Packet
			{
				head = new CSHead
				{
					Command = 600u,
					Subcmd = 1u,
					RouteKey = roomSession.iRoomId,
					Uuid = roomSession.aUuid
				},
				body = body
			};
		}
		internal static Packet GetUserNumReq(this IProtocolContext context)
		{
			RoomSession roomSession = context.Get<RoomSession>();
			GetUserNumReq getUserNumReq = new GetUserNumReq
			{
				Roomid = roomSession.aRoomid
			};
			byte[] body = EncryptHelper.DESEncrypt(getUserNumReq.SerializeToBytes(), roomSession.gtKey, "");
			return new Packet
			{
				head = new CSHead
				{
					Command = 600u,
					Subcmd = 5u,
					RouteKey = roomSession.iRoomId,
					Uuid = roomSession.aUuid
				},
				body = body
			};
		}
		/// <summary>
		/// Reads aArtistId, so it must be built after OnEnterRoomRsp has stored the artist id from
		/// the enter-room response.
		/// </summary>
		internal static Packet SubscribeAnchorSumReq(this IProtocolContext context)
		{
			RoomSession roomSession = context.Get<RoomSession>();
			SubscribeAnchorSumReq subscribeAnchorSumReq = new SubscribeAnchorSumReq
			{
				ArtistId = roomSession.aArtistId
			};
			byte[] body = EncryptHelper.DESEncrypt(subscribeAnchorSumReq.SerializeToBytes(), roomSession.gtKey, "");
			return new Packet
			{
				head = new CSHead
				{
					Command = 121u,
					Subcmd = 5u,
					RouteKey = roomSession.iRoomId,
					Uuid = roomSession.aUuid
				},
				body = body
			};
		}
		internal static Packet GetRoomCollectCntReq(this IProtocolContext context)
		{
			RoomSession roomSession = context.Get<RoomSession>();
			GetRoomCollectCntReq getRoomCollectCntReq = new GetRoomCollectCntReq
			{
				Roomid = roomSession.aRoomid
			};
			byte[] body = EncryptHelper.DESEncrypt(getRoomCollectCntReq.SerializeToBytes(), roomSession.gtKey, "");
			return new Packet
			{
				head = new CSHead
				{
					Command = 120u,
					Subcmd = 12u,
					RouteKey = roomSession.iRoomId,
					Uuid = roomSession.aUuid
				},
				body = body
			};
		}
		/// <summary>
		/// Has the same dependency on aArtistId as SubscribeAnchorSumReq.
		/// </summary>
		internal static Packet GetArtistIncomeReq(this IProtocolContext context)
		{
			RoomSession roomSession = context.Get<RoomSession>();
			GetArtistIncomeReq getArtistIncomeReq = new GetArtistIncomeReq
			{
				ArtistId = roomSession.aArtistId
			};
			byte[] body = EncryptHelper.DESEncrypt(getArtistIncomeReq.SerializeToBytes(), roomSession.gtKey, "");
			return new Packet
			{
				head = new CSHead
				{
					Command = 117u,
					Subcmd = 13u,
					RouteKey = roomSession.iRoomId,
					Uuid = roomSession.aUuid
				},
				body = body
			};
		}
		/// <summary>
		/// Carries aUuid both in the encrypted body and in the plain head.
		/// </summary>
		internal static Packet GetGiftCfgReq(this IProtocolContext context)
		{
			RoomSession roomSession = context.Get<RoomSession>();
			GetGiftCfgReq getGiftCfgReq = new GetGiftCfgReq
			{
				Uuid = roomSession.aUuid
			};
			byte[] body = EncryptHelper.DESEncrypt(getGiftCfgReq.SerializeToBytes(), roomSession.gtKey, "");
			return new Packet
			{
				head = new CSHead
				{
					Command = 106u,
					Subcmd = 10u,
					RouteKey = roomSession.iRoomId,
					Uuid = roomSession.aUuid
				},
				body = body
			};
		}
	}
}
