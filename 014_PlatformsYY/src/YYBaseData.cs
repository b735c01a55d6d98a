/*
 * Caches the gift, face and car lists for one protocol context. Each setter replaces the contents
 * in place and marks its list ready. Setting gifts also publishes a gift-changed message. After
 * all three have been set, CheckPrepared sends the protocol-prepared message, and it sends it
 * again on every later set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Model;

namespace Platforms.YY
{
    sealed class YYBaseData
    {
        Dictionary<uint, List<GiftVo>> gifts = new Dictionary<uint, List<GiftVo>>();
        Dictionary<string, Face> faces = new Dictionary<string, Face>();
        List<CarItem> cars = new List<CarItem>();
        IProtocolContext context;
        bool giftReady;
        bool faceReady;
        bool carReady;
        private void FireGiftListChagned()
        {
            var gvs = new List<Gift>();
            // Only the free and paid groups are published, free first. Other keys are ignored.
            // Each Gift takes the type as its Id and gets an empty price list.
            if (gifts.ContainsKey(SendEventVo.FREE_GIFT))
            {
                gvs.AddRange(gifts[SendEventVo.FREE_GIFT].Select(p => new Gift() { Id = p.type.ToString(), Name = p.name, Prices = new List<Money>(), Nickname = p.name }));
            }
            if (gifts.ContainsKey(SendEventVo.PAID_GIFT))
            {
                gvs.AddRange(gifts[SendEventVo.PAID_GIFT].Select(p => new Gift() { Id = p.type.ToString(), Name = p.name, Prices = new List<Money>(), Nickname = p.name }));
            }
            context.EventMessageService.SendMessage(new GiftChangedMessage() { Message = gvs });
        }

        internal YYBaseData(IProtocolContext context)
        {
            this.context = context;
            this.giftReady = false;
            this.faceReady = false;
            this.carReady = false;
        }

        internal Dictionary<uint, List<GiftVo>> Gifts
        {
            get { return this.gifts; }
            set
            {
                // A null value is ignored, and the ready flag stays as it was.
                if (value == null)
                    return;
                gifts.Clear();
                foreach (var item in value)
                    gifts.Add(item.Key, item.Value);
                // The gift list is published before the ready flag is set, so this message comes
                // before any prepared message raised by this set.
                FireGiftListChagned();
                giftReady = true;
                CheckPrepared();
            }
        }
        internal Dictionary<string, Face> Faces
        {
            get { return this.faces; }
            set
            {
                if (value == null)
                    return;
                faces.Clear();
                foreach (var item in value)
                    faces.Add(item.Key, item.Value);
                faceReady = true;
                CheckPrepared();
            }
        }
        internal List<CarItem> Cars
        {
            get { return this.cars; }
            set
            {
                if (value == null)
                    return;
                cars.Clear();
                foreach (var item in value)
                    cars.Add(item);
                carReady = true;
                CheckPrepared();
            }
        }

        private void CheckPrepared()
        {
            if (giftReady && faceReady && carReady)
            {
                YYProtocolHelper.Instance.SendProtocolPreparedMessage(context);
            }
        }
    }

    static class YYExt
    {
        static Random rd = new Random();
        internal static T Random<T>(this IEnumerable<T> data)
        {
            // data is enumerated twice. An empty sequence gives index 0, and the indexer then
            // throws ArgumentOutOfRangeException.
            int index = rd.Next(0, data.Count());
            return data.ToList()[index];
        }
        internal static int CustomTicket(this DateTime t)
        {
            int ret = 0;
            // The Unix epoch, converted to local time, so a local t gives seconds since the epoch,
            // cut down to int.
            DateTime temp = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            ret = (int)(t - temp).TotalSeconds;
            return ret;
        }
    }
}
