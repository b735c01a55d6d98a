using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json.Linq;

namespace Platforms.Laifeng
{
    internal static partial class LaifenDanmu
    {
        /// <summary>
        /// The sender's body has enterMessage's shape, read the same way: i, l, n and t must be
        /// present, or the read throws; titles and role come from the medal list oms.
        /// </summary>
        private static T ToUserDanmu<T>(JObject data, IProtocolContext context) where T : UserDanmu, new()
        {
            var join = (UserDanmu)ToJoinRoomMessage(data, context);
            return new T { RecvTime = join.RecvTime, FromUser = join.FromUser };
        }

        /// <summary>
        /// The text is in m, as in the Chat frame sent; t is the send time in milliseconds.
        /// </summary>
        private static Calabash.Platform.Model.Danmu ToChatMessage(JObject data, IProtocolContext context)
        {
            var chat = ToUserDanmu<ChatMessage>(data, context);
            var body = data.Value<JObject>("body");
            chat.Text = body.GetValue("m").Value<string>();
            chat.RecvTime = body.GetValue("t").Value<long>().ToDateTime();
            return chat;
        }

        /// <summary>
        /// c is the number of stars, 1, 10 or 50: one free gift of the Stars table. Any other
        /// number throws.
        /// </summary>
        private static Calabash.Platform.Model.Danmu ToSendStar(JObject data, IProtocolContext context)
        {
            var star = ToUserDanmu<SendGiftMessage>(data, context);
            star.GiftId = Stars[data.Value<JObject>("body").GetValue("c").Value<int>()];
            star.Count = 1;
            star.IsFree = true;
            return star;
        }

        /// <summary>
        /// g is the id of the gift map, c the count.
        /// </summary>
        private static Calabash.Platform.Model.Danmu ToSendGift(JObject data, IProtocolContext context)
        {
            var gift = ToUserDanmu<SendGiftMessage>(data, context);
            var body = data.Value<JObject>("body");
            gift.GiftId = body.GetValue("g").Value<string>();
            gift.Count = body.GetValue("c").Value<int>();
            return gift;
        }

        /// <summary>
        /// A viewer became the anchor's patron saint.
        /// </summary>
        private static Calabash.Platform.Model.Danmu TopsNotice(JObject data, IProtocolContext context)
        {
            var notice = ToUserDanmu<FollowMessage>(data, context);
            notice.ActionId = psAction;
            return notice;
        }

        private static Calabash.Platform.Model.Danmu ToUserAttention(JObject data, IProtocolContext context)
        {
            var follow = ToUserDanmu<FollowMessage>(data, context);
            follow.ActionId = attentionAction;
            return follow;
        }
    }
}
