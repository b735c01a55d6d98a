/*
 * Handles responses that drive the login chain. A token response sets up the session and sends a
 * TCP access request. A successful access response sends the enter-room request. A successful
 * enter-room response marks the room as prepared and sends three follow-up queries. Any non-zero
 * Result ends the chain at that step without sending anything further.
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
	static class ResponseHelper
	{
		internal static void OnGetTokenRsp(GetTokenRsp rsp, IProtocolContext context, INetLink link)
		{
			if (rsp.Result != 0u)
			{
				return;
			}
			RoomSession roomSession = context.Get<RoomSession>();
			// The server's auth key is DES-decrypted with MD5(MD5(password)), and the result
			// becomes gtKey for all later requests.
			byte[] twiceMd5Key = EncryptHelper.MD5Encrypt(EncryptHelper.MD5Encrypt(Encoding.UTF8.GetBytes(PacketHelper.password)));
			roomSession.gtKey = EncryptHelper.DESDecrypt(rsp.AuthKey, twiceMd5Key, "");
			roomSession.aUuid = rsp.Uuid;
			roomSession.sUuid = Encoding.UTF8.GetString(rsp.Uuid);
			TCPAccessReq tCPAccessReq = new TCPAccessReq
			{
				AccessToken = rsp.Token
			};
			// Still uses the default key rather than the newly set gtKey.
			byte[] body = EncryptHelper.DESEncrypt(tCPAccessReq.SerializeToBytes(), PacketHelper.defautGtKey, "");
			PacketHelper.Send(link, new Packet
			{
				head = new CSHead
				{
					Command = 123u,
					Subcmd = 0u
				},
				body = body
			});
		}
		internal static void OnTCPAccessRsp(TCPAccessRsp rsp, IProtocolContext context, INetLink link)
		{
			if (rsp.Result != 0u)
			{
				return;
			}
			PacketHelper.Send(link, context.EnterRoomReq());
		}
		internal static void OnEnterRoomRsp(EnterRoomRsp rsp, IProtocolContext context, INetLink link)
		{
			if (rsp.Result != 0u)
			{
				return;
			}
			RoomSession roomSession = context.Get<RoomSession>();
			// Stored before the follow-up requests are built, since two of them put aArtistId in
			// their bodies.
			roomSession.aArtistId = rsp.Artistid;
			DanmuHelper.OnPrepared(context);
			PacketHelper.Send(link, context.GetUserNumReq());
			PacketHelper.Send(link, context.SubscribeAnchorSumReq());
			PacketHelper.Send(link, context.GetArtistIncomeReq());
		}
	}
}
