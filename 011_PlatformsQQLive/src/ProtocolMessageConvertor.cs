/*
 * Meets IProtocolMessageConvertor by passing the link, the link data and the context straight to
 * the class's own ToProtocolMessage.
 */
using Calabash.Platform.Protocol.ServerContract;
using System.Net.WebSockets;
using System.Net.Http;
using Calabash.Platform.Model;
using Platforms.QQ.Live.Model;
using Newtonsoft.Json.Linq;
using Platforms.QQ.Live.Proto;

namespace Platforms.QQ.Live
{
    partial class ProtocolMessageConvertor : IProtocolMessageConvertor
    {
        IProtocolMessage IProtocolMessageConvertor.ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            return ToProtocolMessage(link, linkData, context);
        }
    }
}
