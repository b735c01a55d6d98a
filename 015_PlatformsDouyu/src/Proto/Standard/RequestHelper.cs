/*
 * Builds the text requests sent over the danmu TCP link as extensions on the protocol context.
 * Each method fills an Encode with a type field and its parameters and returns the encoded string.
 * SessionUserLogin and UserJoinGroup read roomId from the RoomSession, so InitializeSession must
 * have stored it first. SessionLinkKeepLive supplies the heartbeat payload for the link created in
 * Initialize.
 */
using System;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Platforms.Douyu.Model;

namespace Platforms.Douyu.Proto.Standard
{
    static class RequestHelper
    {
        internal static string SessionUserLogin(this IProtocolContext context)
        {
            var session = context.Get<RoomSession>();
            var roomId = session.Get<int>(RoomSession.roomId);

            var encode = new Encode();
            encode.AddItem("type", "loginreq");
            encode.AddItem_int("roomid", roomId);
            return encode.SttString;
        }

        internal static string UserJoinGroup(this IProtocolContext context)
        {
            var roomId = context.Get<RoomSession>().Get<int>(RoomSession.roomId);
            var gid = -9999;
            var encode = new Encode();
            encode.AddItem("type", "joingroup");
            encode.AddItem_int("rid", roomId);
            encode.AddItem_int("gid", gid);
            return encode.SttString;
        }

        internal static string SessionLinkKeepLive(this IProtocolContext context)
        {
            // The tick is the current local time converted by CustomTicket and sent as an int
            // field.
            var tick = DateTime.Now.CustomTicket();
            var encode = new Encode();
            encode.AddItem("type", "keeplive");
            encode.AddItem_int("tick", tick);
            return encode.SttString;
        }


        internal static string DanmuLinkKeepLive(this IProtocolContext context)
        {
            var encode = new Encode();
            encode.AddItem("type", "mrkl");
            return encode.Get_SttString();
        }
    }
}
