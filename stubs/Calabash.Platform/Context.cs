// Stand-in for the host program's side of a room: the context, the event, report and query services and
// the protocol link that feeds each received chunk to the plug-in's convertor and handler.
using System;
using System.Collections.Generic;
using System.Linq;
using Calabash.Platform.Model;
using Calabash.Platform.Model.Common;
using Calabash.Platform.Protocol.ServerContract;

namespace Calabash.Platform.Hosting
{
    public class ProtocolContext : IProtocolContext
    {
        private readonly Dictionary<Type, object> values = new Dictionary<Type, object>();

        public T Get<T>()
        {
            lock (values) return values.TryGetValue(typeof(T), out var value) ? (T)value : default(T);
        }

        public void Set<T>(T value)
        {
            lock (values)
            {
                if (value == null) values.Remove(typeof(T));
                else values[typeof(T)] = value;
            }
        }

        public PlatformDescriptor Descriptor { get; set; }
        public IReportService ReportService { get; set; }
        public IEventMessageService EventMessageService { get; set; }
        public IProtocolLink ProtocolLink { get; set; }
        public INetLinkFactory NetLinkFactory { get; set; }
        public IQueryTask QueryTask { get; set; }
        public IProtocolMessageHandler ProtocolMessageHandler { get; set; }
    }

    public class ReportService : IReportService
    {
        public event Action<string> Logged;

        public void WriteLog(string message)
        {
            Logged?.Invoke(message);
        }

        public void Report(Log log)
        {
            Logged?.Invoke(log.Type + " " + log.Content);
        }
    }

    public class EventMessageService : IEventMessageService
    {
        private readonly Dictionary<Type, List<Delegate>> handlers = new Dictionary<Type, List<Delegate>>();

        public void OnMessage<T>(Action<T> handler)
        {
            lock (handlers)
            {
                if (!handlers.TryGetValue(typeof(T), out var list)) handlers[typeof(T)] = list = new List<Delegate>();
                list.Add(handler);
            }
        }

        public Action<T>[] GetHandler<T>()
        {
            lock (handlers) return handlers.TryGetValue(typeof(T), out var list) ? list.Cast<Action<T>>().ToArray() : new Action<T>[0];
        }

        public void RemoveHandler<T>()
        {
            lock (handlers) handlers.Remove(typeof(T));
        }

        public void SendMessage(EventMessage message)
        {
            Delegate[] targets;
            lock (handlers) targets = handlers.TryGetValue(message.GetType(), out var list) ? list.ToArray() : new Delegate[0];
            foreach (var target in targets)
            {
                try
                {
                    target.DynamicInvoke(message);
                }
                catch (System.Reflection.TargetInvocationException ex)
                {
                    throw ex.InnerException;
                }
            }
        }
    }

    public class QueryTask : IQueryTask
    {
        public System.Action Action { get; set; }
    }

    /// <summary>
    /// Holds the room's links; each link added is opened, and each chunk it receives goes to the convertor
    /// and, when that returns a message, to the handler.
    /// </summary>
    public class ProtocolLink : IProtocolLink
    {
        private readonly List<INetLink> links = new List<INetLink>();
        private readonly IProtocolContext context;
        private readonly IProtocolMessageConvertor convertor;

        public ProtocolLink(IProtocolContext context, IProtocolMessageConvertor convertor)
        {
            this.context = context;
            this.convertor = convertor;
        }

        public Action<ProtocolLinkConnectingEventArgs> OnConnecting { get; set; }

        public IEnumerable<INetLink> NetLinks
        {
            get { lock (links) return links.ToArray(); }
        }

        public void AddNetLink(INetLink link)
        {
            lock (links) links.Add(link);
            link.OnReceived += Dispatch;
            link.Connect();
        }

        private void Dispatch(INetLink link, INetLinkData data)
        {
            try
            {
                var message = convertor.ToProtocolMessage(link, data, context);
                if (message != null) context.ProtocolMessageHandler.Handler(message, context);
            }
            catch (Exception ex)
            {
                context.ReportService.WriteLog("error: " + ex.GetType().Name + ": " + ex.Message);
            }
        }
    }
}
