// Stand-in for the host SDK's helpers (Calabash.Platform.Utility) that plug-ins call.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;

namespace Calabash.Platform.Utility
{
    /// <summary>
    /// Hands what a plug-in decodes to the host. Non-static so that a plug-in can derive its own keys class.
    /// </summary>
    public class DanmuHelper
    {
        public delegate List<Gift> GetGiftListAction(IProtocolContext context, params object[] parameter);

        public static void Send(Danmu danmu, IProtocolContext context)
        {
            if (danmu == null) return;
            context.EventMessageService.SendMessage(new DanmuReceivedMessage { Message = danmu });
        }

        public static void Send(IEnumerable<Danmu> danmus, IProtocolContext context)
        {
            if (danmus == null) return;
            foreach (var danmu in danmus) Send(danmu, context);
        }

        public static void Send(PropertyValue value, IProtocolContext context)
        {
            if (value == null) return;
            Send(new PropertyValueList { value }, context);
        }

        public static void Send(PropertyValueList values, IProtocolContext context)
        {
            if (values == null) return;
            context.EventMessageService.SendMessage(new PropertyValueChangedMessage { Message = values });
        }

        /// <summary>
        /// Gets the raw gift record before the gift message is built; the stand-in writes its type to the log.
        /// </summary>
        public static void CheckGift(object data, IProtocolContext context)
        {
            context.ReportService.WriteLog("gift record " + (data == null ? "null" : data.GetType().Name));
        }

        public static List<Gift> GetGiftList(IProtocolContext context, string roomId, GetGiftListAction loader, bool flag = false, params object[] parameter)
        {
            return loader(context, parameter) ?? new List<Gift>();
        }

        public static List<Gift> GetRoomGiftList(PlatformDescriptor descriptor, Func<PlatformDescriptor, string, List<Gift>> loader, string roomId)
        {
            return loader(descriptor, roomId);
        }

        public static List<Face> GetFaceList(PlatformDescriptor descriptor, string roomId, Func<object[], List<Face>> loader, params object[] parameter)
        {
            return loader(parameter);
        }
    }

    public static class NetLinkHelper
    {
        public static void SendRequest(this INetLink link, byte[] data, DataType type = DataType.Common)
        {
            link.Send(new ByteArrayLinkData { Data = data });
        }

        public static void SendRequest(this INetLink link, string data)
        {
            link.Send(new StringLinkData { Data = data });
        }
    }

    public class NetLinkHeartbeat : INetLinkHeartbeat
    {
        public NetLinkHeartbeat(int seconds, Action<INetLink, IProtocolContext> onHeart)
        {
            HeartbeatTimer = seconds;
            OnHeart = onHeart;
        }

        public int HeartbeatTimer { get; }
        public Action<INetLink, IProtocolContext> OnHeart { get; }
    }

    /// <summary>
    /// Caches what the loader gives per key; the int is the number of minutes an entry lives.
    /// </summary>
    public class ConcurrentCacheService<TKey, TValue>
    {
        private readonly Func<TKey, IDictionary<string, string>, TValue> loader;
        private readonly TimeSpan life;
        private readonly ConcurrentDictionary<TKey, Tuple<TValue, DateTime>> cache = new ConcurrentDictionary<TKey, Tuple<TValue, DateTime>>();

        public ConcurrentCacheService(Func<TKey, IDictionary<string, string>, TValue> loader, int minutes)
        {
            this.loader = loader;
            life = TimeSpan.FromMinutes(minutes);
        }

        public TValue Get(TKey key, IDictionary<string, string> cookies)
        {
            if (cache.TryGetValue(key, out var hit) && hit.Item2 > DateTime.Now) return hit.Item1;
            try
            {
                var value = loader(key, cookies);
                cache[key] = Tuple.Create(value, DateTime.Now + life);
                return value;
            }
            catch (Exception)
            {
                return default(TValue);
            }
        }
    }

    public static class JavascriptHelper
    {
        /// <summary>Defines jsonify(obj): JSON.stringify that leaves out objects already written.</summary>
        public static string CommonFunction = @"
function jsonify(obj) {
    var seen = [];
    return JSON.stringify(obj, function (key, value) {
        if (typeof value === 'object' && value !== null) {
            if (seen.indexOf(value) >= 0) return undefined;
            seen.push(value);
        }
        return value;
    });
}
";
    }

    public static class EnumerableHelper
    {
        private static readonly Random random = new Random();

        public static T Random<T>(this IEnumerable<T> source)
        {
            var list = source.ToList();
            lock (random) return list[random.Next(list.Count)];
        }
    }
}
