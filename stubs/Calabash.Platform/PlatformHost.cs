// Stand-in for the host program: loads a platform by its descriptor Id, fills the descriptor, creates the
// plug-in's types and context, joins a room, sends typed chat, runs the query task, and writes one line per
// message and log line the plug-in hands it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;

namespace Calabash.Platform.Hosting
{
    public class PlatformHost : IDisposable
    {
        /// <summary>Seconds between two runs of the query task.</summary>
        public const int QueryInterval = 60;

        private readonly ProtocolContext context;
        private readonly IProtocolInitializer initializer;
        private readonly IAuthService auth;
        private Timer queryTimer;
        private DateTime lastSent = DateTime.MinValue;

        public event Action<string> Output;

        public static List<Configure> Platforms()
        {
            return Assembly.Load("Platforms").GetTypes()
                .Where(t => typeof(IConfigureService).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface)
                .Select(t => ((IConfigureService)Activator.CreateInstance(t, true)).GetConfigure())
                .ToList();
        }

        /// <summary>The platform whose descriptor Id is <paramref name="id"/>, or null.</summary>
        public static PlatformHost Load(string id)
        {
            var configure = Platforms().FirstOrDefault(c => c.Descriptor.Id == id);
            return configure == null ? null : new PlatformHost(configure);
        }

        public PlatformHost(Configure configure)
        {
            Configure = configure;
            var descriptor = FillDefaults(configure.Descriptor);
            initializer = (IProtocolInitializer)Activator.CreateInstance(configure.ProtocolContextInitializer, true);
            var convertor = (IProtocolMessageConvertor)Activator.CreateInstance(configure.ProtocolMessageConvertor, true);
            var handler = (IProtocolMessageHandler)Activator.CreateInstance(configure.ProtocolMessageHandler, true);
            if (configure.AuthService != null && typeof(IAuthService).IsAssignableFrom(configure.AuthService))
            {
                auth = (IAuthService)Activator.CreateInstance(configure.AuthService, true);
            }
            var report = new ReportService();
            report.Logged += line => Write("log " + line);
            var events = new EventMessageService();
            context = new ProtocolContext
            {
                Descriptor = descriptor,
                ReportService = report,
                EventMessageService = events,
                NetLinkFactory = new NetLinkFactory(),
                QueryTask = new QueryTask(),
                ProtocolMessageHandler = handler,
            };
            context.ProtocolLink = new ProtocolLink(context, convertor);
            events.OnMessage<ProtocolPreparedMessage>(m => Write(Describe(m.Message)));
            events.OnMessage<AuthSuccessedMessage>(m => Write("signed in " + Describe(m.Message)));
            events.OnMessage<GiftChangedMessage>(m => Write("gifts changed: " + m.Message?.Count));
            events.OnMessage<DanmuReceivedMessage>(m => Write(Describe(m.Message)));
            events.OnMessage<PropertyValueChangedMessage>(m => m.Message.ForEach(v => Write(Describe(v))));
        }

        public Configure Configure { get; }
        public IProtocolContext Context => context;

        public List<Gift> GetGifts(string roomId)
        {
            return initializer.GetRoomGiftList(roomId, context.Descriptor);
        }

        /// <summary>Reads the viewer from the cookies (null where the platform has no sign-in) and hands them to the plug-in.</summary>
        public User SignIn(IDictionary<string, string> cookies)
        {
            if (auth == null) return null;
            var user = auth.GetUser(cookies)?.Result;
            auth.SetAuth(cookies, context);
            return user;
        }

        /// <summary>Initializes the room, runs OnConnecting (the links open in the background) and starts the query task.</summary>
        public void Join(string roomId, IDictionary<string, string> otherConfig = null)
        {
            initializer.OtherConfig = otherConfig ?? new Dictionary<string, string>();
            initializer.Initialize(roomId, context).Wait();
            context.ProtocolLink.OnConnecting?.Invoke(new ProtocolLinkConnectingEventArgs { ProtocolContext = context });
            queryTimer = new Timer(_ => Query(), null, TimeSpan.Zero, TimeSpan.FromSeconds(QueryInterval));
        }

        public void Query()
        {
            try
            {
                context.QueryTask.Action?.Invoke();
            }
            catch (Exception ex)
            {
                Write("log query error: " + ex.GetBaseException().Message);
            }
        }

        /// <summary>Sends a line of chat as the host does, when the platform allows it and not closer than its interval.</summary>
        public bool Say(string text)
        {
            var descriptor = context.Descriptor;
            if (!descriptor.CanSendDanmum || (DateTime.Now - lastSent).TotalSeconds < descriptor.SendDanmuInterval)
            {
                Write("log chat not sent: " + (descriptor.CanSendDanmum ? "too soon" : "this platform does not send chat"));
                return false;
            }
            lastSent = DateTime.Now;
            try
            {
                context.EventMessageService.SendMessage(new SendDanmuMessage { Message = text, Links = context.ProtocolLink.NetLinks });
                return true;
            }
            catch (Exception ex)
            {
                Write("log chat not sent: " + ex.GetBaseException().Message);
                return false;
            }
        }

        public void Dispose()
        {
            queryTimer?.Dispose();
            foreach (var link in context.ProtocolLink.NetLinks.OfType<NetLinkBase>()) link.Close();
        }

        /// <summary>Reads a cookies file: one name=value a line.</summary>
        public static Dictionary<string, string> ReadCookies(string path)
        {
            return File.ReadAllLines(path).Where(l => l.Contains('='))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')).Trim(), l => l.Substring(l.IndexOf('=') + 1).Trim());
        }

        public static string Describe(Gift gift)
        {
            var price = gift.Prices?.FirstOrDefault();
            return "gift " + gift.Id + " " + gift.Name + (price == null ? "" : " " + price.Value + " " + price.Current?.Name);
        }

        private void Write(string line)
        {
            Output?.Invoke(line);
        }

        private static PlatformDescriptor FillDefaults(PlatformDescriptor descriptor)
        {
            descriptor.Properties = descriptor.Properties ?? new List<DisplayProperty>();
            descriptor.GradeList = descriptor.GradeList ?? new List<UserGrade>();
            descriptor.Titles = descriptor.Titles ?? new List<UserTitle>();
            descriptor.FaceList = descriptor.FaceList ?? new List<Face>();
            descriptor.GiftList = descriptor.GiftList ?? new List<Gift>();
            descriptor.FaceTagStartWith = descriptor.FaceTagStartWith ?? new List<string>();
            descriptor.Template = descriptor.Template ?? new DanmuDisplayTemplate();
            descriptor.ActionMap = descriptor.ActionMap ?? new ActionMap();
            descriptor.ActionMap.FollowAction = descriptor.ActionMap.FollowAction ?? new List<Model.Action>();
            descriptor.ActionMap.JoinAction = descriptor.ActionMap.JoinAction ?? new List<Model.Action>();
            descriptor.ActionMap.JoinTransport = descriptor.ActionMap.JoinTransport ?? new List<Model.Action>();
            descriptor.ActionMap.SendAction = descriptor.ActionMap.SendAction ?? new List<Model.Action>();
            descriptor.DefaultCurrency = descriptor.DefaultCurrency ?? new PlatformCurrency { Name = "RMB", RMB = 1 };
            descriptor.CurrencyList = descriptor.CurrencyList ?? new List<PlatformCurrency> { descriptor.DefaultCurrency };
            return descriptor;
        }

        public static string Describe(User user)
        {
            return user == null ? "(nobody)" : (user.NickName ?? user.Name) + " (" + user.Id + ")";
        }

        private static string Describe(ProtocolPreparedEventArgs args)
        {
            return "ready room " + args?.RoomInfo?.Id + " " + args?.RoomInfo?.Title + ", anchor " + Describe(args?.AnchorInfo)
                + ", gifts " + (args?.Gifts?.Count ?? 0);
        }

        private string Describe(PropertyValue value)
        {
            var property = context.Descriptor.Properties.FirstOrDefault(p => p.PropertyName == value.Property);
            return "property " + value.Owner + " " + value.Property + " = " + value.Value
                + (property == null ? "" : " (" + property.DisplayText + property.ValueUint + ")");
        }

        private static string Describe(Danmu danmu)
        {
            var from = danmu is UserDanmu user ? Describe(user.FromUser) : "";
            switch (danmu)
            {
                case ChatMessage chat: return "chat " + from + ": " + chat.Text;
                case SendGiftMessage gift: return "gift " + from + ": " + gift.GiftId + " x" + gift.Count + (gift.IsFree ? " free" : "");
                case JoinRoomMessage _: return "join " + from;
                case FollowMessage _: return "follow " + from;
                case NoticeMessage notice: return "notice " + notice.Content;
                default: return danmu.GetType().Name + " " + from;
            }
        }
    }
}
