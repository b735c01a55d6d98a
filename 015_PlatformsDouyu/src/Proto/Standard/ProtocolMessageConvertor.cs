/*
 * Implements IProtocolMessageConvertor by passing the link, the received link data and the context
 * unchanged to this class's own ToProtocolMessage, which builds the protocol message.
 */
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Calabash.Platform.Model;
using Platforms.Douyu.Model;

namespace Platforms.Douyu.Proto.Standard
{
    partial class ProtocolMessageConvertor : IProtocolMessageConvertor
    {
        IProtocolMessage IProtocolMessageConvertor.ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            return ToProtocolMessage(link, linkData, context);
        }
    }
}
