// The generated message classes import this namespace; nothing in it is used.
namespace Platforms.ProtocolHelper
{
}
