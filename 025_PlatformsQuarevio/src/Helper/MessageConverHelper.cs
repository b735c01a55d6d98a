/*
 * Turns an incoming packet into a typed response object by looking up a decoder keyed on the
 * header's command and subcommand pair. A static table, filled once in the type initializer, maps
 * each pair to a delegate that DES-decrypts the body and deserializes it. Two handshake replies
 * use the fixed default key, and most others use the gtKey of the RoomSession in the protocol
 * context, so that session must hold its key before those replies arrive. The broadcast body is
 * deserialized without decryption.
 */
using System;
using System.Collections.Generic;
using Calabash.Platform.Protocol.ServerContract;
using Platforms.Quarevio.Proto2;
using Platforms.Quarevio.Model;

namespace Platforms.Quarevio.Helper
{
    /// <summary>
    /// Dictionary key for the table; with no custom Equals, struct equality compares both fields,
    /// so (600,1) and (600,5) are separate entries.
    /// </summary>
    struct CommandKey
    {
        internal uint command;
        internal uint subcmd;

        internal CommandKey(uint command, uint subcmd)
        {
            this.command = command;
            this.subcmd = subcmd;
        }
    }



    static class MessageConverHelper
    {
        /// <summary>
        /// Add throws on a duplicate pair, so each command and subcommand pair can be registered
        /// only once.
        /// </summary>
        private static Dictionary<CommandKey, Func<byte[], IProtocolContext, object>> convertors = new Dictionary<CommandKey, Func<byte[], IProtocolContext, object>>();

        static MessageConverHelper()
        {
            convertors.Add(new CommandKey(112, 1), (body, context) => GetTokenRsp.Deserialize(EncryptHelper.DESDecrypt(body, PacketHelper.defautGtKey, "")));
            convertors.Add(new CommandKey(123, 0), (body, context) => TCPAccessRsp.Deserialize(EncryptHelper.DESDecrypt(body, PacketHelper.defautGtKey, "")));
            convertors.Add(new CommandKey(601, 1), (body, context) => EnterRoomRsp.Deserialize(EncryptHelper.DESDecrypt(body, context.Get<RoomSession>().gtKey, "")));
            convertors.Add(new CommandKey(600, 1), (body, context) => RoomHelloRsp.Deserialize(EncryptHelper.DESDecrypt(body, context.Get<RoomSession>().gtKey, "")));
            convertors.Add(new CommandKey(122, 0), (body, context) => TcpHelloRsp.Deserialize(EncryptHelper.DESDecrypt(body, context.Get<RoomSession>().gtKey, "")));

            convertors.Add(new CommandKey(600, 5), (body, context) => GetUserNumRsp.Deserialize(EncryptHelper.DESDecrypt(body, context.Get<RoomSession>().gtKey, "")));
            convertors.Add(new CommandKey(121, 5), (body, context) => SubscribeAnchorSumRsp.Deserialize(EncryptHelper.DESDecrypt(body, context.Get<RoomSession>().gtKey, "")));
            convertors.Add(new CommandKey(120, 12), (body, context) => GetRoomCollectCntRsp.Deserialize(EncryptHelper.DESDecrypt(body, context.Get<RoomSession>().gtKey, "")));
            convertors.Add(new CommandKey(117, 13), (body, context) => GetArtistIncomeRsp.Deserialize(EncryptHelper.DESDecrypt(body, context.Get<RoomSession>().gtKey, "")));
            convertors.Add(new CommandKey(106, 10), (body, context) => GetGiftCfgRsp.Deserialize(EncryptHelper.DESDecrypt(body, context.Get<RoomSession>().gtKey, "")));

            convertors.Add(new CommandKey(102, 0), (body, context) => SendBroadcastPkg.Deserialize(body));
        }

        /// <summary>
        /// Returns null for any pair without a registered decoder; exceptions from decryption or
        /// deserialization reach the caller.
        /// </summary>
        internal static object ToMessage(this Packet packet, IProtocolContext context)
        {
            var roomSession = context.Get<RoomSession>();
            object message = null;
            Func<byte[], IProtocolContext, object> createMessageFunc;
            convertors.TryGetValue(new CommandKey(packet.head.Command, packet.head.Subcmd), out createMessageFunc);
            if (createMessageFunc != null)
            {
                message = createMessageFunc(packet.body, context);
            }
            return message;
        }
    }
}
