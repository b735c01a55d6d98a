/*
 * Supplies the link's keep-alive: the interface exposes HeartbeatTimer and OnHeart, and each call
 * of OnHeart packs a new PCS_APPing through YYProtoPacketConvertService and sends it over the
 * given link.
 */
using System;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Calabash.JavascriptEngine;

namespace Platforms.YY
{
    internal sealed class LinkHeartbeat : INetLinkHeartbeat
    {
        int INetLinkHeartbeat.HeartbeatTimer { get { return HEART_BEAT_TIMER; } }

        Action<INetLink, IProtocolContext> INetLinkHeartbeat.OnHeart { get { return OnHeart; } }

        #region locals

        private int HEART_BEAT_TIMER = 15;

        /// <summary>
        /// The context argument is not used, and the ping packet is rebuilt on every beat.
        /// </summary>
        private void OnHeart(INetLink link, IProtocolContext context)
        {
            var yyPingProto = new PCS_APPing(); 
            byte[] data = YYProtoPacketConvertService.Instance.Pack(yyPingProto);
            link.Send(new ByteArrayLinkData() { Data = data });
        }

        #endregion
    }
}
