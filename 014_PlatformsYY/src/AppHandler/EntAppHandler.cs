using System.Collections.Generic;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;

namespace Platforms.YY.AppHandler
{
    /// <summary>
    /// The entertainment app (service type 0x3AA4): the gift module's catalogue and gifts, flowers, car joins
    /// and join effects.
    /// </summary>
    internal sealed class EntAppHandler : IAppHandler
    {
        /// <summary>Major type of the gift module's catalogue reply (that of the request, ProtocolMessageHandler).</summary>
        internal static uint GIFT_LIST = 20;
        internal static uint JOIN_EFFECT = 0x2261;

        uint IAppHandler.AppId { get { return 0x3AA4; } }

        void IAppHandler.HandlerMessage(AppDataEvent appEvent, IProtocolContext context)
        {
            var rsp = new Response(appEvent.msg);
            if (rsp.YYHeader.minType == EntComType.COMBO_SRV_APP_ACTION_ZIP)
                rsp.uncompress();
            var header = rsp.popMoudleHeader();
            if (header.moduleId == EntModuleType.GIFT && header.maxType == GIFT_LIST)
                context.Get<YYBaseData>().Gifts = ReadGifts(rsp.up);
            else if (header.moduleId == EntModuleType.GIFT)
                DanmuHelper.Send(rsp.ToSendGiftMessage(header.minType, context), context);
            else if (header.moduleId == EntModuleType.FLOWER)
                DanmuHelper.Send(YYProtocolDanmuHelper.ToSendFlower(rsp.up, context), context);
            else if (header.moduleId == EntModuleType.CAR_SHOW)
                DanmuHelper.Send(rsp.ToJoinRoomMessage(context), context);
            else if (header.moduleId == JOIN_EFFECT)
                DanmuHelper.Send(rsp.ToJoinRoomMessage_Effct(context), context);
        }

        /// <summary>
        /// map&lt;u32 gift kind (SendEventVo.PAID_GIFT / FREE_GIFT), list&lt;u32 type, string name, u32 price (1/100), string imageUrl&gt;&gt;
        /// </summary>
        private static Dictionary<uint, List<GiftVo>> ReadGifts(YYMemoryStream up)
        {
            var gifts = new Dictionary<uint, List<GiftVo>>();
            foreach (var kind in up.ReadDictionary(x => x.ReadUInt32(), x => x.ReadList(y => new GiftVo { type = y.ReadUInt32(), name = y.ReadString(), price = y.ReadUInt32(), imageUrl = y.ReadString() })))
                gifts.Add(kind.Key, new List<GiftVo>(kind.Value));
            return gifts;
        }
    }
}
