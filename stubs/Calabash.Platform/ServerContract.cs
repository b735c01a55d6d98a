// Stand-in for the host SDK's plug-in contracts (Calabash.Platform.Protocol.ServerContract): what plug-ins
// implement, and the context, services, links and event messages the host hands them.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calabash.Platform.Model;
using Calabash.Platform.Model.Common;

namespace Calabash.Platform.Protocol.ServerContract
{
    public interface IConfigureService
    {
        Configure GetConfigure();
    }

    public class Configure
    {
        public PlatformDescriptor Descriptor { get; set; }
        public int MainVersion { get; set; }
        public int SubVersion { get; set; }
        public Type ProtocolContextInitializer { get; set; }
        public Type ProtocolMessageConvertor { get; set; }
        public Type ProtocolMessageHandler { get; set; }
        public Type AuthService { get; set; }
    }

    public interface IProtocolInitializer
    {
        IDictionary<string, string> OtherConfig { get; set; }
        Task Initialize(string roomId, IProtocolContext context);
        List<Gift> GetRoomGiftList(string roomId, PlatformDescriptor descriptor);
    }

    public interface IProtocolMessageConvertor
    {
        IProtocolMessage ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context);
    }

    public interface IProtocolMessageHandler
    {
        void Handler<T>(T message, IProtocolContext context) where T : IProtocolMessage;
    }

    public interface IAuthService
    {
        Task<User> GetUser(IDictionary<string, string> cookies);
        void SetAuth(IDictionary<string, string> cookies, IProtocolContext context);
    }

    public interface IProtocolMessage
    {
        INetLink Link { get; }
        string MsgType { get; }
        object GetData();
    }

    public interface IProtocolMessage<T> : IProtocolMessage
    {
        T Data { get; }
    }

    public class ProtocolMessage<T> : IProtocolMessage<T>
    {
        public ProtocolMessage(INetLink link, string msgType, T data)
        {
            Link = link;
            MsgType = msgType;
            Data = data;
        }

        public INetLink Link { get; }
        public string MsgType { get; }
        public T Data { get; }
        public object GetData() { return Data; }
    }

    public interface IProtocolContext
    {
        T Get<T>();
        void Set<T>(T value);
        PlatformDescriptor Descriptor { get; }
        IReportService ReportService { get; }
        IEventMessageService EventMessageService { get; }
        IProtocolLink ProtocolLink { get; }
        INetLinkFactory NetLinkFactory { get; }
        IQueryTask QueryTask { get; }
        IProtocolMessageHandler ProtocolMessageHandler { get; }
    }

    public interface IReportService
    {
        void WriteLog(string message);
        void Report(Log log);
    }

    public interface IEventMessageService
    {
        void SendMessage(EventMessage message);
        void OnMessage<T>(Action<T> handler);
        Action<T>[] GetHandler<T>();
        void RemoveHandler<T>();
    }

    public interface IProtocolLink
    {
        Action<ProtocolLinkConnectingEventArgs> OnConnecting { get; set; }
        IEnumerable<INetLink> NetLinks { get; }
        void AddNetLink(INetLink link);
    }

    public class ProtocolLinkConnectingEventArgs
    {
        public IProtocolContext ProtocolContext { get; set; }
    }

    public interface IQueryTask
    {
        System.Action Action { get; set; }
    }

    public interface INetLinkFactory
    {
        ITcpLink CreateTcpLink(string name, TcpServerEndpoint endpoint, IProtocolContext context, INetLinkHeartbeat heartbeat = null);
        IWebSocketLink CreateWebSocketLink(string name, WebScoketServerEndpoint endpoint, IProtocolContext context, INetLinkHeartbeat heartbeat = null);
    }

    /// <summary>
    /// A link to a chat server. The host opens it with Connect and reads its frames from OnReceived;
    /// OnClosed tells it the link has ended.
    /// </summary>
    public interface INetLink
    {
        string Name { get; }
        event EventHandler OnOpen;
        event Action<INetLink, INetLinkData> OnReceived;
        event Action<INetLink> OnClosed;
        void Send(INetLinkData data);
        void Connect();
        void SetCryptoTransform(ICryptoTransform transform);
    }

    public interface ITcpLink : INetLink
    {
        event EventHandler OnReceiveEmptyPacket;
    }

    public interface IWebSocketLink : INetLink
    {
        string Origin { get; set; }
        void SetCookie(string name, string value);
    }

    public interface INetLinkHeartbeat
    {
        int HeartbeatTimer { get; }
        Action<INetLink, IProtocolContext> OnHeart { get; }
    }

    public interface ICryptoTransform
    {
        byte[] Encrypt(byte[] data);
        byte[] Decrypt(byte[] data);
        string Encrypt(string data);
        string Decrypt(string data);
    }

    public interface INetLinkData
    {
    }

    public interface IStringLinkData : INetLinkData
    {
        string Data { get; }
    }

    public interface IByteArrayLinkData : INetLinkData
    {
        byte[] Data { get; }
    }

    public class StringLinkData : IStringLinkData
    {
        public string Data { get; set; }
    }

    public class ByteArrayLinkData : IByteArrayLinkData
    {
        public byte[] Data { get; set; }
    }

    public enum DataType
    {
        Common = 0
    }

    public class EventMessage
    {
    }

    public class EventMessage<T> : EventMessage
    {
        public T Message { get; set; }
    }

    public class ProtocolPreparedMessage : EventMessage<ProtocolPreparedEventArgs> { }

    public class AuthSuccessedMessage : EventMessage<User> { }

    public class SendDanmuMessage : EventMessage<string>
    {
        public IEnumerable<INetLink> Links { get; set; }
    }

    public class GiftChangedMessage : EventMessage<List<Gift>> { }

    public class DanmuReceivedMessage : EventMessage<Danmu> { }

    public class PropertyValueChangedMessage : EventMessage<PropertyValueList> { }
}
